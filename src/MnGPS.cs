using UnityEngine;

// The mission's GPS points, passed in order; only the current one is shown. Passing the last wins.
public class MnGPS : Singleton<MnGPS>
{
	public Transform[] points;
	public Transform curPoint;
	public Transform gpsArrow;
	int index;

	void Start()
	{
		for (int i = 1; i < points.Length; i++)
		{
			points[i].gameObject.SetActive(false);
		}

		curPoint = points[0];
	}

	public void NextPoint()
	{
		curPoint.gameObject.SetActive(false);
		index++;

		if (index < points.Length)
		{
			curPoint = points[index];
			curPoint.gameObject.SetActive(true);
		}
		else
		{
			Singleton<MnScorePanel>.ins.SetWinPanel();
		}
	}
}
