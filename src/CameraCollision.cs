/*
 * Pushes the camera forward along local z when probe rays from dirs find geometry closer than
 * minDistance, and eases it back to its local origin once clearance exceeds 1.5 times minDistance;
 * rays run in FixedUpdate, movement in Update.
 */
using UnityEngine;

public class CameraCollision : MonoBehaviour
{
	public float moveSpeed = 2f;
	public float rayDistance = 5f;
	public float curDistance;
	public float minDistance = 1f;
	public LayerMask mask;
	
	public Transform[] dirs;
	
	void FixedUpdate()
	{
		curDistance = GetMinimum(dirs);
	}
	
	void Update()
	{
		if(curDistance < minDistance)
		{
			transform.localPosition += new Vector3(0, 0, Time.deltaTime * moveSpeed * 2f);
		}
		else if(curDistance > minDistance * 1.5f)
		{
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, Vector3.zero, Time.deltaTime * moveSpeed);	
		}
	}
		
	public float GetMinimum(Transform[] points)
	{
		// Starting from rayDistance means an empty dirs array, or no hits at all, yields
		// rayDistance.
		float minimum = rayDistance;
		
		for(int i = 0; i < points.Length; i++)
		{
			float dist = GetDistance(points[i]);
			
			if(minimum > dist)
			{
				minimum = dist;
			}
		}
		
		return minimum;
	}
	
	public float GetDistance(Transform point)
	{
		RaycastHit hit;
		
		if(Physics.Raycast(point.position, point.forward, out hit, rayDistance, mask))
		{
			return hit.distance;
		}
		else
		{
			return rayDistance;
		}
	}
}
