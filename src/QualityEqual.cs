/*
 * At Awake, deactivates its object unless the quality level equals qualityLevel.
 */
using UnityEngine;

public class QualityEqual : MonoBehaviour 
{
	public int qualityLevel;

	void Awake()
	{
		Adjust();
	}

	void Adjust()
	{
		if (QualitySettings.GetQualityLevel() != qualityLevel)
		{
			gameObject.SetActive(false);
		}
	}
}
