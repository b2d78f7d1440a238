/*
 * Invokes onCall once at Awake when the quality level equals qualityLevel, or, for any other
 * condition, when the level is below it.
 */
using UnityEngine;
using UnityEngine.Events;

public class QualityEvent : MonoBehaviour 
{
	public int qualityLevel;
	public QualityCondition condition;
	public UnityEvent onCall;

	void Awake()
	{
		Adjust();
	}

	void Adjust()
	{
		if (condition == QualityCondition.Equal)
		{
			if (QualitySettings.GetQualityLevel() == qualityLevel)
			{
				onCall.Invoke();
			}
		}
		else
		{
			if (QualitySettings.GetQualityLevel() < qualityLevel)
			{
				onCall.Invoke();
			}
		}
	}
}
