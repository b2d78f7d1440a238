/*
 * Initializes OneSignal at Start with one of two configurations chosen by MnDebug.ins.debugMode,
 * registering HandleNotification, whose body is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class MnOneSignal : Singleton<MnOneSignal> 
{
	void Start()
	{
		if(MnDebug.ins.debugMode)
		{
			OneSignal.Init("YOUR_ONESIGNAL_DEBUG_APP_ID", "YOUR_DEBUG_GOOGLE_PROJECT_NUMBER", HandleNotification);
		}
		
		else
		{
			OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
		}
	}
	
	static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
	{	
	}
}
