/*
 * Gives other code a public method that calls Reset on this object's transform.
 */
using UnityEngine;
public class TransformEx : MonoBehaviour {

	public void ResetPos(){
		transform.Reset ();
	}
}
