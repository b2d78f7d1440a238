/*
 * Spins an object with momentum. Drags and auto-rotation add to a velocity that decays every
 * frame, and that velocity moves a clamped target rotation which the transform eases toward.
 * Selected(true) or SetAngle stops the auto-rotation.
 */
using UnityEngine;

public class RotateTarget : MonoBehaviour 
{
	public float speed = 1;
	
	public Vector2 min, max;

	public bool autoRotate = true;

	public Vector3 autoSpeed;

	bool isSelected;

	bool isFocus;

	Vector3 targetEuler;

	Vector3 lastDelta;

	void Start()
	{
		targetEuler = transform.localEulerAngles;
	}

	public void Selected(bool value)
	{
		isSelected = value;
		isFocus = value;
	}
	
	void Update()
	{
		// With no input, the decay roughly halves the velocity in about a third of a second at 60
		// FPS.
		lastDelta = Vector3.Lerp(lastDelta, Vector3.zero, Time.deltaTime * 2);
		if (autoRotate)
		{
			AutoRotate();
		}
		RotateNormalized(lastDelta * Time.deltaTime);
	}

	void AutoRotate()
	{
		if (!isSelected && !isFocus)
		{
			// Adds autoSpeed every frame, so the spin builds until the decay balances it.
			lastDelta += autoSpeed;
		}
	}

	public void Rotate(Vector3 delta)
	{
		lastDelta += delta * speed;
	}

	void RotateNormalized(Vector3 delta)
	{
		targetEuler += delta;
		targetEuler.x = MyMathf.ClampAngle(targetEuler.x, min.x, max.x);
		targetEuler.y = MyMathf.ClampAngle(targetEuler.y, min.y, max.y);
		transform.localEulerAngles = MyVector3.LerpAngle(transform.localEulerAngles, targetEuler, Time.deltaTime * 2);
	}

	public void SetAngle(Vector3 angle)
	{
		isFocus = true;
		targetEuler = angle;
		lastDelta = Vector3.zero;
	}
}
