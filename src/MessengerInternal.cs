/*
 * Shared bookkeeping for the Messenger classes: one table maps each event name to its listener
 * delegate. Adding a listener makes sure the name has an entry, starting null; removing requires
 * the name and a delegate of the same type, and an entry left null afterwards is dropped.
 */
using System;
using System.Collections.Generic;

static internal class MessengerInternal {
		// One table for all Messenger forms: an event name holds one signature.
		public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
		public static readonly MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

		public static void OnListenerAdding(string eventType, Delegate listenerBeingAdded) {
				if (!eventTable.ContainsKey(eventType)) {
						eventTable.Add(eventType, null);
				}
		}

		public static void OnListenerRemoving(string eventType, Delegate listenerBeingRemoved) {
				Delegate d;
				if (!eventTable.TryGetValue(eventType, out d)) {
						throw new InvalidOperationException("No listeners for event " + eventType);
				}
				// A null entry carries no type to compare, so any listener passes.
				if (d != null && d.GetType() != listenerBeingRemoved.GetType()) {
						throw new InvalidOperationException("Listener of another signature for event " + eventType);
				}
		}

		public static void OnListenerRemoved(string eventType) {
				// The indexer throws if the name is not in the table.
				if (eventTable[eventType] == null) {
						eventTable.Remove(eventType);
				}
		}

		public static void OnBroadcasting(string eventType, MessengerMode mode) {
				// Under the default mode, an event name that is not in the table is no error.
				if (mode == MessengerMode.REQUIRE_LISTENER && !eventTable.ContainsKey(eventType)) {
						throw new InvalidOperationException("No listener for event " + eventType);
				}
		}

		public static Exception CreateBroadcastSignatureException(string eventType) {
				return new InvalidOperationException("Broadcast of event " + eventType + " with a signature its listeners lack");
		}
}
