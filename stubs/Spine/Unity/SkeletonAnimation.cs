// Stand-in for spine-unity's SkeletonAnimation: a skeleton and its AnimationState advanced each frame (nothing is drawn).
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;
		public bool loop;
		public float timeScale = 1f;
		[System.NonSerialized]
		public AnimationState state;

		[SerializeField]
		private string animationName;
		private Skeleton skeleton;

		public Skeleton Skeleton
		{
			get
			{
				Initialize();
				return skeleton;
			}
		}

		/// <summary>Name of the animation on track 0; setting another name plays it there with <see cref="loop"/>.</summary>
		public string AnimationName
		{
			get
			{
				if (state == null)
				{
					return animationName;
				}
				TrackEntry entry = state.GetCurrent(0);
				return entry == null ? null : entry.Animation.Name;
			}
			set
			{
				animationName = value;
				if (state != null && AnimationName != value)
				{
					state.SetAnimation(0, value, loop);
				}
			}
		}

		private void Awake()
		{
			Initialize();
		}

		private void Initialize()
		{
			if (state != null || skeletonDataAsset == null || skeletonDataAsset.GetSkeletonData(false) == null)
			{
				return;
			}
			skeleton = new Skeleton(skeletonDataAsset.GetSkeletonData(false));
			state = new AnimationState(skeletonDataAsset.GetAnimationStateData());
			if (!string.IsNullOrEmpty(animationName))
			{
				state.SetAnimation(0, animationName, loop);
			}
		}

		private void Update()
		{
			if (state != null)
			{
				state.Update(Time.deltaTime * timeScale);
			}
		}
	}
}
