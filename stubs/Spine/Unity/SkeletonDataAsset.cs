// Stand-in for spine-unity's SkeletonDataAsset: holds skeleton data built in code instead of loaded from exported files.
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonDataAsset : ScriptableObject
	{
		private SkeletonData skeletonData;
		private AnimationStateData stateData;

		/// <summary>Host side: the data this asset holds (Unity would load it from the exported skeleton file).</summary>
		public SkeletonData SkeletonData
		{
			get { return skeletonData; }
			set { skeletonData = value; stateData = null; }
		}

		public SkeletonData GetSkeletonData(bool quiet)
		{
			if (skeletonData == null && !quiet)
			{
				Debug.LogError("Skeleton data not set for SkeletonDataAsset: " + name);
			}
			return skeletonData;
		}

		public AnimationStateData GetAnimationStateData()
		{
			if (stateData == null && skeletonData != null)
			{
				stateData = new AnimationStateData(skeletonData);
			}
			return stateData;
		}
	}
}
