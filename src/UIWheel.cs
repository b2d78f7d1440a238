/*
 * Turns a UI pivot like a knob by dragging around it. It measures the change in finger angle and
 * either clamps the result to min and max or wraps it at 360. Each applied angle is rotated onto
 * the pivot, normalised into value and reported through trigger.OnCall. When the wheel is released
 * with isLerp set, Update eases it back to defValue.
 */
using UnityEngine;

public class UIWheel : MonoBehaviour 
{
	public Transform pivot;
	public float defValue;
	public float angle;
	public float value;
	public float normalValue;
	public bool isLooping;
	public bool isLerp;
	public float min = -360;
	public float max = 360;
	public float lerpSpeed = 3;
	bool isPressed;
	float prevAngle = 0;
	Vector2 pivotPos;
	public CallEventTrigger trigger;

	void OnPress(bool pressed)
	{
		isPressed = pressed;
	}

	void OnDragStart()
	{
		pivotPos = UICamera.currentCamera.WorldToScreenPoint(pivot.transform.position);
		prevAngle = 0;
	}

	void OnDrag()
	{
		// Vector2.Angle gives 0 to 180 degrees from straight up, and touches right of the pivot
		// are negated so that counterclockwise reads as positive.
		float touchAngle = Vector2.Angle(Vector2.up, UICamera.currentTouch.pos - pivotPos);
		
		if (UICamera.currentTouch.pos.x > pivotPos.x) 
		{
			touchAngle = -touchAngle;
		}

		if (prevAngle == 0)
		{
			prevAngle = touchAngle;
		}

		float angleDelta = touchAngle - prevAngle;
		prevAngle = touchAngle;
		
		// Crossing straight down makes the angle jump between 180 and -180. For example, going
		// from 170 to -170 gives -340, which is corrected to 20.
		if (angleDelta > 180)
		{
			angleDelta -= 360;
		}
		else if (angleDelta < -180)
		{
			angleDelta += 360;
		}
		angle += angleDelta;
		
		if (!isLooping)
		{
			angle = Mathf.Clamp(angle, min, max);
		}
		else
		{
			// Adding 360 before the modulo keeps small negative angles in range, so -10 becomes
			// 350.
			angle += 360;
			angle %= 360;
		}
		ApplyAngle(angle);
	}

	void Update()
	{
		if (!isPressed && isLerp)
		{
			// Within 1 degree it snaps exactly to defValue, which also stops further updates.
			if (Mathf.Abs(angle-defValue) > 1)
			{
				angle = Mathf.Lerp(angle, defValue, Time.unscaledDeltaTime * lerpSpeed);
				ApplyAngle(angle);
			}
			else if (angle != defValue)
			{
				ApplyAngle(defValue);
			}
		}
	}

	public void SetAngle(float _angle)
	{
		var targetEuler = pivot.localEulerAngles;
		angle = _angle;
		
		targetEuler.z = _angle;

		pivot.localEulerAngles = targetEuler;
	}

	public void ApplyAngle(float _angle)
	{
		SetAngle(_angle);
		value = MyMathf.Normalize(1, -1, min, max, _angle);
		trigger.OnCall();
	}
}
