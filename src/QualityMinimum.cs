/*
 * At Awake, deactivates its object when the quality level is below qualityLevel.
 */
using UnityEngine;

public class QualityMinimum : MonoBehaviour 
{
	public int qualityLevel;

	void Awake()
	{
		Adjust();
	}

	void Adjust()
	{
		if (QualitySettings.GetQualityLevel() < qualityLevel)
		{
			gameObject.SetActive(false);
		}
	}
}
