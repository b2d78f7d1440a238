/*
 * A string-keyed event bus that stores listeners for zero, one or two arguments as combined
 * delegates in one dictionary shared by all three classes. A broadcast casts the stored delegate
 * back to the expected signature and invokes it. Each add, remove and broadcast first notifies
 * MessengerInternal, which also supplies the table, the default mode and the signature exception.
 */
using System;
using System.Collections.Generic;

static public class Messenger {
		#region Internal variables
		/// <summary>
		/// This field refers to the same dictionary object as the generic versions, so an event
		/// name belongs to one signature across all of them.
		/// </summary>
		private static Dictionary <string, Delegate> eventTable=MessengerInternal.eventTable;
		#endregion

		#region Add listeners
		public static void AddListener (string eventType,  Callback handler) {
				MessengerInternal.OnListenerAdding(eventType, handler);
				// Delegate addition appends handler to the invocation list and yields handler
				// alone when the entry is null; the cast throws if the entry holds a delegate of
				// another signature.
				eventTable [eventType] =  (Callback) eventTable [eventType] + handler;
		}
		#endregion
		
		#region Remove listeners
		public static void RemoveListener (string eventType,  Callback handler) {
				MessengerInternal.OnListenerRemoving(eventType,handler);	
				// Delegate subtraction drops the last matching occurrence and yields null once no
				// handler is left; OnListenerRemoved runs only after the table holds the new
				// value.
				eventTable [eventType] =  (Callback) eventTable [eventType] - handler;
				MessengerInternal.OnListenerRemoved(eventType);
		}
		#endregion
		
		#region Broadcasts
		public static void Broadcast (string eventType) {
				Broadcast(eventType, MessengerInternal.DEFAULT_MODE);
		}
	
		public static void Broadcast (string eventType, MessengerMode mode) {
				MessengerInternal.OnBroadcasting(eventType, mode);		
				Delegate d;
				// With no entry for the name, nothing is called; an entry that is null or has
				// another signature makes the as-cast give null, and then the exception is thrown.
				if (eventTable.TryGetValue(eventType, out d)) {
						var callback = d as Callback;
						if (callback != null) {
								callback();
						} else {
								throw MessengerInternal.CreateBroadcastSignatureException(eventType);
						}
				}
		}
		#endregion
}


// Messenger for events with 1 argument
static public class Messenger<T> {
		#region Internal variables
		private static Dictionary <string, Delegate> eventTable=MessengerInternal.eventTable;
		#endregion

		#region Add listeners
		public static void AddListener (string eventType, Callback<T> handler) {
				MessengerInternal.OnListenerAdding(eventType, handler);
				// Registering a name already used with a different argument count fails here on
				// the cast.
				eventTable[eventType] = (Callback<T>) eventTable[eventType] +  handler;
		}
		#endregion
		
		#region Remove listeners
		public static void RemoveListener (string eventType,  Callback<T> handler) {
				MessengerInternal.OnListenerRemoving(eventType, handler);	
				eventTable[eventType] = (Callback<T>) eventTable[eventType] -  handler;
				MessengerInternal.OnListenerRemoved(eventType);
		}
		#endregion
	
        #region Broadcasts
        public static void Broadcast(string eventType, T arg1) {
            Broadcast(eventType, arg1, MessengerInternal.DEFAULT_MODE);
        }

        public static void Broadcast(string eventType, T arg1, MessengerMode mode) {
				MessengerInternal.OnBroadcasting(eventType, mode);	
				Delegate d;
				if (eventTable.TryGetValue(eventType, out d)) {
						var callback = d as Callback<T>;
			
						if (callback != null) {
								callback (arg1);
						} else {
								throw MessengerInternal.CreateBroadcastSignatureException (eventType);
						}
				}
		}
		#endregion
}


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
						// A mismatch in either type parameter also makes the cast give null.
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
