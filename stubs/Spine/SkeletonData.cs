// Stand-in for the Spine runtime's SkeletonData, SlotData, Animation, Event, EventData, Attachment and ExposedList.
using System.Collections.Generic;

namespace Spine
{
	/// <summary>
	/// Spine's ExposedList is its own list class with a public Items array; here it simply derives
	/// from List&lt;T&gt;.
	/// </summary>
	public class ExposedList<T> : List<T>
	{
	}

	public class SkeletonData
	{
		public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();
		public ExposedList<SlotData> Slots { get; } = new ExposedList<SlotData>();

		public Animation FindAnimation(string animationName)
		{
			return Animations.Find(a => a.Name == animationName);
		}

		/// <summary>Host side: adds an animation with events at the given times.</summary>
		public Animation AddAnimation(string name, float duration, params (string name, float time)[] events)
		{
			var animation = new Animation(name, duration);
			foreach (var e in events)
			{
				animation.Events.Add(new Event(e.time, new EventData(e.name)));
			}
			animation.Events.Sort((a, b) => a.Time.CompareTo(b.Time));
			Animations.Add(animation);
			return animation;
		}

		/// <summary>Host side: adds a slot with its attachments; setupAttachment (may be null) is shown in the setup pose.</summary>
		public SlotData AddSlot(string slotName, string setupAttachment, params string[] attachments)
		{
			var slot = new SlotData(Slots.Count, slotName) { AttachmentName = setupAttachment };
			foreach (string a in attachments)
			{
				slot.Attachments[a] = new Attachment(a);
			}
			if (setupAttachment != null && !slot.Attachments.ContainsKey(setupAttachment))
			{
				slot.Attachments[setupAttachment] = new Attachment(setupAttachment);
			}
			Slots.Add(slot);
			return slot;
		}
	}

	public class SlotData
	{
		public SlotData(int index, string name)
		{
			Index = index;
			Name = name;
		}

		public int Index { get; }
		public string Name { get; }
		public string AttachmentName { get; set; }
		public Dictionary<string, Attachment> Attachments { get; } = new Dictionary<string, Attachment>();
	}

	public class Animation
	{
		public float duration;

		public Animation(string name, float duration)
		{
			Name = name;
			this.duration = duration;
		}

		public string Name { get; }
		public float Duration { get { return duration; } }
		/// <summary>
		/// Spine's Animation has no such list and keeps its events in an event timeline; here
		/// AddAnimation stores them directly and sorts them by time.
		/// </summary>
		public List<Event> Events { get; } = new List<Event>();
	}

	public class EventData
	{
		public EventData(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public class Event
	{
		public Event(float time, EventData data)
		{
			Time = time;
			Data = data;
		}

		public EventData Data { get; }
		public float Time { get; }
	}

	public class Attachment
	{
		public Attachment(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
