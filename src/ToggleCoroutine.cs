/*
 * Sets the object's active state to startState, then schedules ToggleNow, which flips that state
 * and schedules itself again after toggleTime.
 */
using UnityEngine;

public class ToggleCoroutine : MonoBehaviour {
	public float toggleTime = 1.0f;
    public bool startState;

	void Awake () {
        gameObject.SetActive(startState);
		Invoke("ToggleNow",toggleTime);
	}

	void ToggleNow()
	{
		gameObject.SetActive(!gameObject.activeSelf);		
		Invoke("ToggleNow",toggleTime);
	}
}
