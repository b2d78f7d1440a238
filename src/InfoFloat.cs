/*
 * Component holding a single float that can be edited in the inspector.
 */
using UnityEngine;

public class InfoFloat : MonoBehaviour {
	
	public float _float;
}
