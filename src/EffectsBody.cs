using UnityEngine;

// On each car: whether it is the player's, the driver's IK points, lights and park sensor.
public class EffectsBody : MonoBehaviour
{
	public bool isMine;
	public Transform[] handPoints;
	public Transform[] footPoints;
	public GameObject[] frontLights;
	public ParkSensor parkSensor;

	// 0 turns the front lights off; n turns on the first n.
	public void SetFrontLight(int value)
	{
		for (int i = 0; i < frontLights.Length; i++)
		{
			frontLights[i].SetActive(i < value);
		}
	}
}
