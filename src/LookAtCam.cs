/*
 * Turns the object toward the main camera every frame, also in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LookAtCam : MonoBehaviour {

	void Start(){
		Look();
	}
	
	void Update () {
		Look();
	}

	void Look(){
		transform.LookAt(Camera.main.transform);
	}
}
