/*
 * A concrete, serializable UnityEvent of one float, so Unity can serialize it in inspectors.
 */
using UnityEngine.Events;

[System.Serializable]
public class EventFloat : UnityEvent<float>
{
}
