/*
 * Plays a particle system, with its children, when the linked button is shown. A ShowButtonEvent
 * for that button plays it after showDelay with a chanceToShow percent chance. An event for
 * another button stops it if stopOnNewButton is set, and with stopOnNewRound a RoundCompletedEvent
 * stops it too.
 */
using Utils;
using UnityEngine;
namespace SimonSays {
	public class PlayParticlesOnShowButton : MonoBehaviour {
		#region Properties
		[SerializeField]
		private SSButton simonSaysButton;
		[SerializeField]
		private ParticleSystem particles;
		[SerializeField]
		[Range(0f, 100f)]
		private int chanceToShow = 100;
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
			GlobalEvents.AddListener<ShowButtonEvent>(ShowButtonEventHandler);
			// stopOnNewRound is read again on disable, so change it only while disabled or the add
			// and remove won't match.
			if (stopOnNewRound) {
				GlobalEvents.AddListener<RoundCompletedEvent>(RoundCompletedEventHandler);
			}
		}
		private void OnDisable() {
			GlobalEvents.RemoveListener<ShowButtonEvent>(ShowButtonEventHandler);
			if (stopOnNewRound) {
				GlobalEvents.RemoveListener<RoundCompletedEvent>(RoundCompletedEventHandler);
			}
		}
		private void ShowButtonEventHandler(ShowButtonEvent obj) {
			if (obj.Button == simonSaysButton) {
				// Random.Range(0, 100) yields 0..99, so 100 always plays and 0 never does.
				if (Random.Range(0, 100) < chanceToShow) {
					Invoke("PlayParticles", showDelay);
				}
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
