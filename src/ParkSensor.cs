using UnityEngine;

// Ratios from 0 (nothing within distance) to 1 (touching), by rays along the front and back points' forward.
public class ParkSensor : MonoBehaviour
{
	public Transform front;
	public Transform back;
	public float distance = 3f;
	public LayerMask mask;
	public float ratioFront;
	public float ratioBack;

	void FixedUpdate()
	{
		ratioFront = GetRatio(front);
		ratioBack = GetRatio(back);
	}

	float GetRatio(Transform point)
	{
		RaycastHit hit;

		if (Physics.Raycast(point.position, point.forward, out hit, distance, mask))
		{
			return 1 - hit.distance / distance;
		}

		return 0;
	}
}
