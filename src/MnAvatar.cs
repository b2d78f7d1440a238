using UnityEngine;

// The player's car in the mission.
public class MnAvatar : Singleton<MnAvatar>
{
	public GameObject car;
	public EffectsBody effectsBody;

	public void SetClientAvatar(GameObject value)
	{
		car = value;
		effectsBody = car.GetComponent<EffectsBody>();
		effectsBody.isMine = true;
	}
}
