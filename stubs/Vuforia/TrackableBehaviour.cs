// Stand-in for the Vuforia SDK's TrackableBehaviour and ITrackableEventHandler; the host side plays the camera's recognition.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	public class TrackableBehaviour : MonoBehaviour
	{
		public enum Status
		{
			NOT_FOUND,
			DETECTED,
			TRACKED
		}

		private readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

		public Status CurrentStatus { get; private set; }

		[SerializeField]
		private string mTrackableName;

		/// <summary>The target's name in its database, kept with the scene; set by the host side.</summary>
		public string TrackableName { get { return mTrackableName; } set { mTrackableName = value; } }

		public void RegisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler)
		{
			handlers.Add(trackableEventHandler);
		}

		/// <summary>Host side: the camera recognised (or lost) the target; a change notifies every registered handler.</summary>
		public void SetStatus(Status newStatus)
		{
			Status previous = CurrentStatus;
			if (previous == newStatus)
			{
				return;
			}
			CurrentStatus = newStatus;
			foreach (ITrackableEventHandler handler in handlers.ToArray())
			{
				handler.OnTrackableStateChanged(previous, newStatus);
			}
		}
	}

	public abstract class WordAbstractBehaviour : TrackableBehaviour
	{
	}
}
