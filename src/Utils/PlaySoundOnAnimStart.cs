/*
 * An animation step that, when its controller starts it, waits the serialized delay in scaled
 * seconds and then plays one AudioAsset, without looping, through the shared AudioManager.
 */
using UnityEngine;
using System.Collections;

namespace Utils
{
	public class PlaySoundOnAnimStart : AnimationComponent
	{
		[SerializeField]
		private AudioAsset asset;

		[SerializeField]
		private float delay;

		private AudioManager audioManager;

		private void Awake()
		{
			audioManager = Dependencies.Get<AudioManager>();
		}

		public override void OnStart(AnimationController animationController, IEventDispatcher eventDispatcher)
		{
			// The coroutine runs on this component, so disabling or destroying it before the delay
			// ends cancels the sound.
			StartCoroutine(PlayMySound());
		}

		private IEnumerator PlayMySound()
		{
			yield return new WaitForSeconds(delay);

			audioManager.Play(asset, false);
		}
	}
}
