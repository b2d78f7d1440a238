/*
 * Deactivates the TrafficOptimizer parent of any collider tagged TrafficCar that enters this
 * trigger.
 */
using UnityEngine;

public class SpawnDestroyer : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "TrafficCar")
		{
			// GetComponentInParent also searches the collider's own object first.
			TrafficOptimizer traffic = other.transform.GetComponentInParent<TrafficOptimizer>();
			traffic.gameObject.SetActive(false);
			MnDebug.Log("SpawnDestroyer!!!");
		}
	}
}
