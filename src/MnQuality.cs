/*
 * Picks a starting quality tier from hardware info and lets callers change it, asking for
 * confirmation before going above the automatic tier. On Start it reads SystemInfo, turns vRAM,
 * RAM and CPU count into ratios against fixed references, averages them, and keeps the highest
 * tier whose threshold the score reaches. Raising the level above autoLevel goes through an
 * MnPopup confirmation, while equal or lower levels apply at once. Applying a level fires
 * onQualityChange and declining fires onQualityCancel.
 */
using UnityEngine;
using System.Collections.Generic;

public class MnQuality : Singleton<MnQuality> 
{
	/// <summary>
	/// Both events start with empty delegates, so invoking them needs no null check.
	/// </summary>
	public event System.Action onQualityChange = delegate{};
	public event System.Action onQualityCancel = delegate{};

	[Header("System Info")]
	public int shaderLevel;
	public int vRam;
	public int ram;
	public int cpus;
	public long pixelCount;

	[Header("System Score")]
	public float shaderScore;
	public float vRamScore;
	public float ramScore;
	public float cpuScore;
	public float hardwareScore;
	public float screenScore;

	[Header("Final Score")]
	public float systemScore;
	public int autoLevel;
	public int curLevel;

	[Header("Target Scores")]
	public float[] defaultScores = new float[]{0f, 0.6f, 1f};
	public float[] iosScores = new float[]{0f, 0.35f, 0.5f};
	/// <summary>
	/// Returns defaultScores on every platform and logs through MnDebug on each access, which
	/// happens several times per loop pass in GetQualityLevel.
	/// </summary>
	public float[] scores
	{
		get
		{
			MnDebug.Log ("defaultScores");
			return defaultScores;
		}
	}

	void Start()
	{
		AutoQuality();
	}

	void AutoQuality()
	{
		GetInfo();
		GetScore();
		GetQualityLevel();
		DebugAll();
	}

	void GetInfo()
	{
		shaderLevel = SystemInfo.graphicsShaderLevel;
		vRam = SystemInfo.graphicsMemorySize;
		ram = SystemInfo.systemMemorySize;
		cpus = SystemInfo.processorCount;
		pixelCount = Screen.width * Screen.height;
	}
	
	void GetScore()
	{
		// For example, 2048 MB of vRAM, 4096 MB of RAM and 4 CPUs give 2, 2 and 1, which average
		// to about 1.667. The shader and screen scores are computed but are not part of
		// systemScore.
		shaderScore = shaderLevel/30f;
		vRamScore = vRam/1024f;
		ramScore = ram/2048f;
		cpuScore = cpus/4f;
		screenScore = pixelCount/1250000f;

		hardwareScore = vRamScore + ramScore + cpuScore;
		hardwareScore /= 3;

		systemScore = hardwareScore;
	}

	/// <summary>
	/// Keeps the last index whose threshold the score reaches. With the default ascending
	/// thresholds 0, 0.6 and 1, a score of 0.7 gives tier 1.
	/// </summary>
	int GetQualityLevel()
	{
		for (int i = 0; i < scores.Length; i++)
		{
			if (systemScore >= scores[i])
			{
				autoLevel = i;
			}
		}

		return autoLevel;
	}

	void DebugAll()
	{
		MnDebug.Log("shaderLevel:" + shaderLevel);
		MnDebug.Log("vRam:" + vRam);
		MnDebug.Log("ram:" + ram);
		MnDebug.Log("cpus:" + cpus);
		MnDebug.Log("pixelCount:" + pixelCount);
		
		MnDebug.Log("shaderScore:" + shaderScore);
		MnDebug.Log("vRamScore:" + vRamScore);
		MnDebug.Log("ramScore:" + ramScore);
		MnDebug.Log("cpuScore:" + cpuScore);
		MnDebug.Log("hardwareScore:" + hardwareScore);
		MnDebug.Log("screenScore:" + screenScore);
		
		MnDebug.Log("systemScore:" + systemScore);
		MnDebug.Log("autoLevel:" + autoLevel);
	}

	/// <summary>
	/// Maps a name to tier 0, 1 or 2, and any unrecognised name falls back to 0.
	/// </summary>
	public int GetQualityLevel(string value)
	{
		int score = 0;
		switch (value)
		{
			case "low":
				score = 0;
				break;
			case "medium":
				score = 1;
				break;
			case "high":
				score = 2;
				break;
			default:
				score = 0;
				break;
		}
		return score;
	}

	public void SetQualityLevel(int value)
	{
		// A level above the automatic one needs confirmation. Accept applies it through
		// SetQualityLevelNow, and decline only raises onQualityCancel.
		if (value > autoLevel)
		{
			List<EventDelegate> accepts = new List<EventDelegate>(); 
			EventDelegate.Set(accepts, () => SetQualityLevelNow(value));

			List<EventDelegate> declines = new List<EventDelegate>(); 
			EventDelegate.Set(declines, () => onQualityCancel());

			MnPopup.ins.Show(accepts, declines);
			// These texts are set after Show, because Show's DisableAll resets the accept label to
			// the ok text.
			MnPopup.ins.infoLabel.text = Localization.Get("infoQualityUp");
			MnPopup.ins.acceptLabel.text = Localization.Get("accept");
		}
		else
		{
			SetQualityLevelNow(value);
		}
	}

	public void SetQualityLevelNow(int value)
	{
		curLevel = value;
		// The true argument makes expensive changes such as anti-aliasing apply immediately.
		QualitySettings.SetQualityLevel(value, true);
		onQualityChange();
	}
}
