/*
 * Reset puts a transform back to zero local position and rotation and unit scale.
 */
using UnityEngine;

 public static class TransformExtensions
{

    public static void Reset(this Transform trans)
    {
        trans.localPosition = Vector3.zero;
        trans.localEulerAngles = Vector3.zero;
        trans.localScale = Vector3.one;
    }
    
}
