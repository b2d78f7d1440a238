/*
 * Singleton that feeds curAc from the accelerometer, smoothed relative to a calibrated zero, or,
 * when simulate is set, from the Horizontal and Vertical axes. Start turns simulate off, so the
 * accelerometer path runs unless other code sets simulate again.
 */
using UnityEngine;

public class MnGyro : Singleton<MnGyro> {
	public bool autoCalibrate;
	public bool simulate=true;
	public float sens=1;
	public float lerpSpeed=10;

	public Vector3 curAc;
	
	Vector3 zeroAc;
	
	Vector3 smtAc;
	
	void Start(){
		ResetAxes(false);
		
		simulate=false;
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
		if(!simulate){
			Gyro();
		}else{
			Simulate();
		}
	}
	
	void  Gyro (){
			smtAc= Vector3.Lerp(smtAc,Input.acceleration-zeroAc,Time.deltaTime*lerpSpeed);
			// Dead zone: a smoothed tilt shorter than about 0.071 (squared length 0.005) snaps to
			// zero.
			if(smtAc.sqrMagnitude<0.005f){
				smtAc=Vector3.zero;
			}
			curAc=smtAc*sens; 
			// A tilt longer than unit length is cut to unit length.
			if(curAc.sqrMagnitude>1){
				curAc.Normalize();
			}
	}
	
	void Simulate(){
		curAc.x=Input.GetAxis("Horizontal");
		curAc.y=Input.GetAxis("Vertical");
	}
	
	public void SetHorizontal(float val){
		curAc.x=val;
	}
	
	void OnDisable(){
		curAc=Vector3.zero;
	}
}
