/*
 * Each physics step copies the Horizontal, Vertical and Jump axes in input mode, or only the
 * gyro's curAc.x as horizontal in gyro mode. Fields that FixedUpdate does not write keep whatever
 * the Set methods last stored, and disabling zeroes all three.
 */
using UnityEngine;

public class MnInput : Singleton<MnInput> {
	
	public float horizontal;
	public float vertical;
	public float jump;
	
	public InputType inputType;
	public Gyro gyro;
	
	void FixedUpdate () {
		if(inputType==InputType.input){
			horizontal=Input.GetAxis("Horizontal");
			vertical=Input.GetAxis("Vertical");
			jump=Input.GetAxis("Jump");
		}
		else if(inputType==InputType.gyro){
			horizontal=gyro.curAc.x;
		}
	}

	void OnDisable(){
		horizontal=0;
		vertical=0;
		jump=0;
	}
	
	public void SetHorizontal(float value){
		horizontal=value;
	}
	
	public void SetVertical(float value){
		vertical=value;
	}

	public void SetJump(float value){
		jump=value;
	}
}
