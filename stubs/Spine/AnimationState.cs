// Stand-in for the Spine runtime's AnimationState, AnimationStateData and TrackEntry (timing and events only).
using System;
using System.Collections.Generic;

namespace Spine
{
	public class AnimationStateData
	{
		public SkeletonData skeletonData;

		public AnimationStateData(SkeletonData skeletonData)
		{
			this.skeletonData = skeletonData;
		}
	}

	public class TrackEntry
	{
		internal float lastTime = -1f;

		public Animation Animation { get; internal set; }
		public bool Loop { get; set; }
		public float Time { get; set; }
	}

	public class AnimationState
	{
		public delegate void StartEndDelegate(AnimationState state, int trackIndex);
		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
		public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

		public event StartEndDelegate Start;
		public event StartEndDelegate End;
		public event CompleteDelegate Complete;
		public event EventDelegate Event;

		private readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public AnimationState(AnimationStateData data)
		{
			Data = data;
		}

		public AnimationStateData Data { get; }

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		/// <summary>Ends the track's entry (End, while it is still current), then starts the new one from time 0 (Start).</summary>
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			Animation animation = Data.skeletonData.FindAnimation(animationName);
			if (animation == null)
			{
				throw new ArgumentException("Animation not found: " + animationName, "animationName");
			}
			while (tracks.Count <= trackIndex)
			{
				tracks.Add(null);
			}
			if (tracks[trackIndex] != null && End != null)
			{
				End(this, trackIndex);
			}
			var entry = new TrackEntry { Animation = animation, Loop = loop };
			tracks[trackIndex] = entry;
			if (Start != null)
			{
				Start(this, trackIndex);
			}
			return entry;
		}

		/// <summary>Advances every track; raises Event for each event time crossed and Complete at each end of the animation.</summary>
		public void Update(float delta)
		{
			// In this stub, Update raises Event and Complete itself. In the Spine runtime, Update
			// only advances time, and those callbacks are raised when the state is applied to a
			// skeleton.
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry entry = tracks[i];
				if (entry == null)
				{
					continue;
				}
				var pending = new List<Action>();
				float from = entry.lastTime, to = entry.Time + delta, d = entry.Animation.duration;
				int loops = entry.Loop && d > 0 ? (int)(to / d) + 1 : 1;
				for (int k = entry.Loop && d > 0 ? Math.Max(0, (int)(from / d)) : 0; k < loops; k++)
				{
					foreach (Event e in entry.Animation.Events)
					{
						float t = k * d + e.Time;
						if (t > from && t <= to)
						{
							pending.Add(() => Event?.Invoke(this, i, e));
						}
					}
					float end = (k + 1) * d;
					if (end > from && end <= to)
					{
						int loopCount = k + 1;
						pending.Add(() => Complete?.Invoke(this, i, loopCount));
					}
				}
				entry.Time = entry.Loop || to < d ? to : d;
				entry.lastTime = entry.Time;
				foreach (Action raise in pending)
				{
					if (tracks[i] != entry)
					{
						break;
					}
					raise();
				}
			}
		}
	}
}
