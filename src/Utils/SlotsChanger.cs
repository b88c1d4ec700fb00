/*
 * Keeps an ordered record of slot-to-attachment overrides for a Spine skeleton and writes all of
 * them back through ReSetAttachments when a new one is added. The record is also replayed at each
 * AnimationController animation begin, unless ARControl.instance existed at enable.
 * RemoveAllChangedSlots restores the setup pose and forgets the record, except while
 * ARControl.instance exists. OnEnable caches the skeleton, so both serialized references must be
 * assigned first.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using System.Collections.Generic;
namespace Utils
{
	public class SlotsChanger : MonoBehaviour
	{

		[SerializeField]
		SkeletonAnimation mySkeletonAnimation;
		Skeleton mySkeleton;

		/// <summary>
		/// Parallel lists: entry i of allAttachments belongs to entry i of allSlots. Entries are
		/// never replaced, so a slot set twice is applied twice and the later value wins.
		/// </summary>
		private List<string> allSlots = new List<string>();
		private List<string> allAttachments = new List<string>();

		[SerializeField]
		AnimationController myAnimController;


		void Reset ()
		{
			myAnimController = GetComponent<AnimationController>();
			mySkeletonAnimation = GetComponent<SkeletonAnimation>();
		}

		void OnEnable ()
		{
			mySkeleton = mySkeletonAnimation.Skeleton;

			if(ARControl.instance != null)
			{
				return;
			}
			
			myAnimController.OnAnimationBegin += ReSetAttachments;
		}

		void OnDisable ()
		{
			if(myAnimController == null)
			{
				return;
			}
			myAnimController.OnAnimationBegin -= ReSetAttachments;
		}


		public void ActivateSlot(string chosenSlot, string chosenAttachment, MonoBehaviour element = null)
		{
			if(DebugUtil.ShowDebugs)
			{
				Debug.Log("[SlotChanger] Activating Attachment on: " + gameObject.name + " Fired from: " + element);
			}

			if(chosenAttachment == string.Empty || chosenAttachment == "null")
			{
				chosenAttachment = null;
			}

			// Accepted when the slot exists and the attachment is either null (clears the slot) or
			// one of that slot's attachments.
			if( mySkeleton.FindSlot(chosenSlot) != null && (chosenAttachment == null || mySkeleton.GetAttachment(chosenSlot,chosenAttachment) != null) )
			{
				allSlots.Add(chosenSlot);
				allAttachments.Add(chosenAttachment);
				ReSetAttachments();
			}else
			{
				Debug.LogException( new System.ArgumentException("[SlotChanger] Invalid Slot or Attachment in Current Element: "+element) );
			}
		}

		public void ReSetAttachments()
		{

			Debug.Log("[SlotChanger] Resetting Attachments on: " + gameObject.name);

			for (int i = 0; i < allSlots.Count; i++)
			{
				mySkeleton.SetAttachment(allSlots[i],allAttachments[i]);	
			}
		}


		public void RemoveAllChangedSlots()
		{

			if( ARControl.instance != null )
			{
				return;
			}

			mySkeleton.SetToSetupPose();

			allSlots.Clear();
			allAttachments.Clear();
		}
	}
}
