// Stand-in for the Spine runtime's Skeleton and Slot (slots and attachments only, no bones).
using System;

namespace Spine
{
	/// <summary>
	/// Attachments are looked up only in each slot's own table; this stub has no skins, unlike
	/// Spine's Skeleton, which looks them up through its skins.
	/// </summary>
	public class Skeleton
	{
		public Skeleton(SkeletonData data)
		{
			foreach (SlotData slotData in data.Slots)
			{
				Slots.Add(new Slot(slotData));
			}
			SetToSetupPose();
		}

		public ExposedList<Slot> Slots { get; } = new ExposedList<Slot>();

		public Slot FindSlot(string slotName)
		{
			return Slots.Find(s => s.Data.Name == slotName);
		}

		public Attachment GetAttachment(string slotName, string attachmentName)
		{
			return GetAttachment(Slots.FindIndex(s => s.Data.Name == slotName), attachmentName);
		}

		public Attachment GetAttachment(int slotIndex, string attachmentName)
		{
			Attachment attachment = null;
			// A null attachment name gives null here, while Spine's runtime throws
			// ArgumentNullException.
			if (slotIndex >= 0 && attachmentName != null)
			{
				Slots[slotIndex].Data.Attachments.TryGetValue(attachmentName, out attachment);
			}
			return attachment;
		}

		/// <summary>Shows the named attachment in the slot; a null name clears it.</summary>
		public void SetAttachment(string slotName, string attachmentName)
		{
			Slot slot = FindSlot(slotName);
			if (slot == null)
			{
				throw new ArgumentException("Slot not found: " + slotName, "slotName");
			}
			Attachment attachment = null;
			if (attachmentName != null)
			{
				attachment = GetAttachment(slot.Data.Index, attachmentName);
				if (attachment == null)
				{
					throw new ArgumentException("Attachment not found: " + attachmentName + ", for slot: " + slotName, "attachmentName");
				}
			}
			slot.Attachment = attachment;
		}

		public void SetToSetupPose()
		{
			foreach (Slot slot in Slots)
			{
				slot.Attachment = GetAttachment(slot.Data.Index, slot.Data.AttachmentName);
			}
		}
	}

	public class Slot
	{
		public Slot(SlotData data)
		{
			Data = data;
		}

		public SlotData Data { get; }
		public Attachment Attachment { get; set; }
	}
}
