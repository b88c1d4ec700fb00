/*
 * Event carrying a string Key, set by the constructor and read-only outside the class.
 */
using UnityEngine;

namespace Utils {
	public class BackButtonCompletionEvent : IEvent {
		public BackButtonCompletionEvent(string key) {
			Key = key;
		}

		public string Key { get; private set; }
	}
}
