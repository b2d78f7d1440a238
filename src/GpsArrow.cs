/*
 * Registers its transform with MnGPS.ins and turns each frame to face MnGPS.ins.curPoint.
 */
using UnityEngine;

public class GpsArrow : MonoBehaviour
{
	void Start()
	{
		MnGPS.ins.gpsArrow = transform;
	}
	
	void Update()
	{
		transform.LookAt(MnGPS.ins.curPoint);
	}
}
