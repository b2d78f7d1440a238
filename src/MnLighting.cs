/*
 * Randomises the directional light's pitch once, on Awake.
 */
using System;
using UnityEngine;

public class MnLighting : MonoBehaviour
{
	public GameObject directionalLight;
	
	
	//***********************************************  
	void Awake () {
		SetupLighting ();
	}
	//***********************************************  
	void SetupLighting () {
		// The integer Range overload excludes its maximum, so the pitch is a whole degree from 15
		// to 89.
		directionalLight.transform.eulerAngles = new Vector3(UnityEngine.Random.Range(15,90),-30,0);
	}
	//***********************************************
}
