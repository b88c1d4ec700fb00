/*
 * Boosts the listed particle systems when the completed-round count reaches roundToUpgrade, and
 * undoes the boost at the next StartGameEvent. Only that exact round triggers it, so later rounds
 * leave the boosted values alone.
 */
using UnityEngine;
using Utils;

namespace SimonSays {
	public class UpgradeParticlesOnRound : MonoBehaviour {
		
		#region Properties
		[SerializeField]
		private ParticleSystem[] particles;
		private int round;
		[SerializeField]
		private int roundToUpgrade = 12;

		#endregion
		
		#region Methods

		private void OnEnable()
		{
			GlobalEvents.AddListener<StartGameEvent>(OnStartGameEvent);
			GlobalEvents.AddListener<RoundCompletedEvent>(RoundCompletedEventHandler);
		}

		private void OnDisable()
		{
			GlobalEvents.RemoveListener<StartGameEvent>(OnStartGameEvent);
			GlobalEvents.RemoveListener<RoundCompletedEvent>(RoundCompletedEventHandler);
		}
		
		private void OnStartGameEvent(StartGameEvent evt)
		{
			// The round count resets only on StartGameEvent, so the upgrade applies once per game;
			// an upgrade from the last game is undone first.
			if (round >= roundToUpgrade) {
				foreach (ParticleSystem ps in particles) {
					// EmissionModule is a struct view onto the system, so assigning its rate
					// changes the system itself.
					ParticleSystem.EmissionModule emission = ps.emission;
					emission.rate = new ParticleSystem.MinMaxCurve((emission.rate.constantMax / 2f));
					ps.startSize /= 1.25f;
				}
			}
			round = 0;
		}
		
		private void RoundCompletedEventHandler(RoundCompletedEvent evt)
		{
			round++;
			if (round == roundToUpgrade) {
				foreach (ParticleSystem ps in particles) {
					ParticleSystem.EmissionModule emission = ps.emission;
					// The rate is rebuilt as one constant from constantMax, doubled: 10 becomes 20
					// and returns to 10 next game. startSize 0.8 becomes 1.0.
					emission.rate = new ParticleSystem.MinMaxCurve((emission.rate.constantMax * 2f));
					ps.startSize *= 1.25f;
				}

			}
		}
		#endregion
	}
}
