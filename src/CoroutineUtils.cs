/*
 * Provides a coroutine that waits a span of real time, unaffected by Time.timeScale, and checks
 * once at the end of each frame.
 */
using System.Collections;
using UnityEngine;

public class CoroutineUtils : MonoBehaviour
{
	public static IEnumerator WaitForUnscaledSeconds(float time)
	{
		float targetTime = Time.realtimeSinceStartup + time;
 
		while (Time.realtimeSinceStartup < targetTime) 
		{
			yield return new WaitForEndOfFrame();
		}
	}
}
