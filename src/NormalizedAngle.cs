/*
 * Rotates around local z to an angle interpolated across minMax by a value from 0 to 1.
 */
using UnityEngine;

public class NormalizedAngle : MonoBehaviour 
{
	public Vector2 minMax;
	float curValue;

	public void SetNormal(float value)
	{
		curValue = Mathf.Lerp(minMax.x, minMax.y, value);
		transform.localEulerAngles = new Vector3(0, 0, curValue);
	}
}
