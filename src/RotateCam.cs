/*
 * Turns the object from a 2D drag delta: horizontal movement yaws and vertical movement pitches
 * inversely, each clamped to min and max.
 */
using UnityEngine;

public class RotateCam : MonoBehaviour 
{
	public float speed = 1;
	public Vector2 min, max;
	
	public void Rotate(Vector3 delta)
	{
		var target = transform.localEulerAngles;
		delta *= speed;
		target.x -= delta.y;
		target.y += delta.x;
		target.x = MyMathf.ClampAngle(target.x, min.x, max.x);
		target.y = MyMathf.ClampAngle(target.y, min.y, max.y);
		transform.localEulerAngles = target;
	}
}
