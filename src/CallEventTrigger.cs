/*
 * A component whose OnCall method runs the delegates in its onCall list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CallEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onCall = new List<EventDelegate>();

	public void OnCall()
	{
		EventDelegate.Execute(onCall);
	}
}
