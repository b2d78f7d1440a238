using System;
using System.Collections.Generic;

// Messenger for events with 2 arguments
static public class Messenger<T, U> {
		#region Internal variables
		private static Dictionary <string, Delegate> eventTable=MessengerInternal.eventTable;
		#endregion

		#region Add listeners
		public static void AddListener (string eventType, Callback<T, U> handler) {
				MessengerInternal.OnListenerAdding(eventType, handler);
				eventTable[eventType] = (Callback<T, U>) eventTable[eventType] + handler;
		}
		#endregion

		#region Remove listeners
		public static void RemoveListener (string eventType, Callback<T, U> handler) {
				MessengerInternal.OnListenerRemoving(eventType, handler);
				eventTable[eventType] = (Callback<T, U>) eventTable[eventType] - handler;
				MessengerInternal.OnListenerRemoved(eventType);
		}
		#endregion

		#region Broadcasts
		public static void Broadcast(string eventType, T arg1, U arg2) {
				Broadcast(eventType, arg1, arg2, MessengerInternal.DEFAULT_MODE);
		}

		public static void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode) {
				MessengerInternal.OnBroadcasting(eventType, mode);
				Delegate d;
				if (eventTable.TryGetValue(eventType, out d)) {
						var callback = d as Callback<T, U>;

						if (callback != null) {
								callback (arg1, arg2);
						} else {
								throw MessengerInternal.CreateBroadcastSignatureException (eventType);
						}
				}
		}
		#endregion
}
