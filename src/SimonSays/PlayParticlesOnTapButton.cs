/*
 * Plays a particle system, with its children, showDelay seconds after a TapButtonEvent for the
 * linked button. A tap on another button stops it when stopOnNewButton is set, and with
 * stopOnNewRound each RoundCompletedEvent stops it too.
 */
using Utils;
using UnityEngine;
namespace SimonSays {
	public class PlayParticlesOnTapButton : MonoBehaviour {
		#region Properties
		[SerializeField]
		private SSButton simonSaysButton;
		[SerializeField]
		private ParticleSystem particles;
		[SerializeField]
		private float showDelay;
		[SerializeField]
		private bool stopOnNewButton;
		[SerializeField]
		private bool stopOnNewRound;
		#endregion

		#region Methods
		private void Reset() {
			particles = GetComponent<ParticleSystem>();
		}
		private void OnEnable() {
			GlobalEvents.AddListener<TapButtonEvent>(TapButtonEventHandler);
			// The flag is checked again in OnDisable, so keep it unchanged while enabled or the
			// add and remove won't match.
			if (stopOnNewRound) {
				GlobalEvents.AddListener<RoundCompletedEvent>(RoundCompletedEventHandler);
			}
		}
		private void OnDisable() {
			GlobalEvents.RemoveListener<TapButtonEvent>(TapButtonEventHandler);
			if (stopOnNewRound) {
				GlobalEvents.RemoveListener<RoundCompletedEvent>(RoundCompletedEventHandler);
			}
		}
		private void TapButtonEventHandler(TapButtonEvent obj) {
			if (obj.Button == simonSaysButton) {
				Invoke("PlayParticles", showDelay);
			} else if (stopOnNewButton) {
				StopParticles();
			}
		}

		private void RoundCompletedEventHandler(RoundCompletedEvent obj) {
			StopParticles();
		}

		private void PlayParticles() {
			particles.Play(true);
		}

		private void StopParticles() {
			particles.Stop();
		}
		#endregion

	}
}
