/*
Usage:
			Create flare anywhere.
			Place this script where you want this flare to be seen properly.
Note:
			You can use LookAtCam.cs to always look at cam. This way flare brigthness properly update itself.
Example:	
			Use MinDot = ~0.8 for Not so close object (fromTheDistance). It can be equal to your distance for example.
			Use MinDot = ~0.98 for really close object
*/

using UnityEngine;

[ExecuteInEditMode]
public class FlareAngle : MonoBehaviour {
	
	public float minDot;
	float curDot;

	public float defaultBrightness=1;

	public LensFlare flare;
	float targetBright;

	void Awake(){
		// Starts dark so the flare fades in from zero rather than starting at full brightness.
		flare.brightness=0;
	}
	
	void Update () {
		CheckVisible();
	}
	
	void CheckVisible(){
		var normalDir    = ( Camera.main.transform.position-transform.position).normalized;
		curDot= Vector3.Dot(transform.forward, normalDir);
		
		// Maps a dot of minDot..1 to brightness 0..defaultBrightness; e.g. minDot 0.8 and dot 0.9
		// give half. Lerp clamps, so below minDot the result is 0.
		targetBright=MyMathf.Normalize(0,defaultBrightness ,minDot,1, curDot);
		
		// Eases toward the target at the flare's own fadeSpeed instead of jumping.
		flare.brightness =Mathf.MoveTowards(flare.brightness,targetBright,Time.deltaTime*flare.fadeSpeed);
	}
}
