/*
 * Each physics step eases device acceleration, measured from a calibrated zero, into smtAc, scales
 * it by sens and clamps each axis of curAc to -1..1. ResetAxes takes the current reading as zero
 * only under automatic or forced calibration.
 */
using UnityEngine;

public class Gyro : MonoBehaviour {

	public bool autoCalibrate;
	public float sens=1;
	public float lerpSpeed=10;

	public Vector3 curAc;
	Vector3 zeroAc;
	Vector3 smtAc;
	
	void Start(){
		ResetAxes(false);
	}
	
	void OnLevelWasLoaded(int level){
		ResetAxes(false);
	}
	
	public void ResetAxes(bool forceCalib){
		if(autoCalibrate || forceCalib){
			zeroAc=Input.acceleration;
			smtAc=Vector3.zero;
		}
	}
	
	void FixedUpdate(){
		Gyros();
	}
	
	void  Gyros (){
		smtAc= Vector3.Lerp(smtAc,Input.acceleration-zeroAc,Time.deltaTime*lerpSpeed);
		curAc=smtAc*sens; 
		curAc.x=Mathf.Clamp(curAc.x, -1, 1);
		curAc.y=Mathf.Clamp(curAc.y, -1, 1);
		curAc.z=Mathf.Clamp(curAc.z, -1, 1);

	}
	
	void OnDisable(){
		curAc=Vector3.zero;
	}
}
