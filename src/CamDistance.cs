/*
 * Each LateUpdate, casts a ray from origin toward target and reports the hit distance, or the full
 * distance when nothing is hit, through setDistance.
 */
using UnityEngine;

public class CamDistance : MonoBehaviour
{
	public Transform origin;
	public Transform target;
	public float distance;
	public LayerMask mask;
	public EventFloat setDistance;
	
	void LateUpdate()
	{
		RaycastHit hit;
		
		if(Physics.Raycast(origin.position, target.position - origin.position, out hit, distance, mask))
		{
		}
		else
		{
			hit.distance = distance;
		}
		
		setDistance.Invoke(hit.distance);
	}
}
