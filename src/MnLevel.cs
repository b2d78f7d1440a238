/*
 * Per-level reward settings read by the score panel; BodyTrigger increments penalty.
 */
using UnityEngine;

public class MnLevel : Singleton<MnLevel>
{
	public float baseReward;
	public float levelTime = 60;
	public float rewardForSecond = 10;
	public Transform spawnPoint;
	public QuestType questType;
	public int penalty;
	public float maxSpeed;
	
}
