/*
 * Eases a horizontal steering value toward a target each frame and pushes the result to
 * MnInput.ins.SetHorizontal; SetHorizontal only changes the target, and Update does the easing.
 */
using UnityEngine;

public class ButtonDir : MonoBehaviour
{
	public float targetHorizontal;
	public float curHorizontal;
	public float speed = 1f;
	
	void Update()
	{
		// Returning to zero, or closing a gap larger than 1, moves three times faster; e.g. with
		// speed 1 at 60 fps the step is 0.05 per frame instead of about 0.0167.
		if (targetHorizontal == 0)
		{
			curHorizontal = Mathf.MoveTowards(curHorizontal, targetHorizontal, speed * Time.deltaTime * 3f);
		}
		else
		{			
			if (Mathf.Abs(targetHorizontal - curHorizontal) > 1)
			{
				curHorizontal = Mathf.MoveTowards(curHorizontal, targetHorizontal, speed * Time.deltaTime * 3f);
			}
			else
			{
				curHorizontal = Mathf.MoveTowards(curHorizontal, targetHorizontal, speed * Time.deltaTime);
			}
		}
		
		MnInput.ins.SetHorizontal(curHorizontal);
	}
	
	public void SetHorizontal(float value)
	{
		targetHorizontal = value;
	}
}
