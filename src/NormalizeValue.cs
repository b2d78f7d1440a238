/*
 * LerpTo maps a value from minIn..maxIn onto minOut..maxOut and stores it in output, clamped to
 * that range.
 */
using UnityEngine;

public class NormalizeValue : MonoBehaviour {

	public float minIn;
	public float maxIn;
	public float minOut;
	public float maxOut;
	
	public float output;

	public void LerpTo(float value){
		output=MyMathf.Normalize(minOut,maxOut,minIn,maxIn,value);
	}

}
