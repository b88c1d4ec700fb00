/*
 * Shrinks a particle system's shape radius toward radius once any listed FollowPathParticles
 * signals a triggered follow, and restores the radius when particles arrive. The starting radius
 * is recaptured on each enable.
 */
using UnityEngine;

public class ChangeParticleRadiusOnFollow : MonoBehaviour {
	#region Properties
	[SerializeField]
	private ParticleSystem system;
	[SerializeField]
	private FollowPathParticles[] follows;
	[SerializeField]
	private float radius;
	[SerializeField]
	private float speed;
	private float oldRadius;
	private bool triggered;
	#endregion
	
	#region Methods
	private void OnEnable() {
		oldRadius = system.shape.radius;
		foreach (FollowPathParticles fpp in follows) {
			// Handlers are added on each enable and removed on disable.
			fpp.onParticleFollowTriggered += Trigger;
			fpp.onParticlesArrived += Arrived;
		}
	}

	private void OnDisable() {
		foreach (FollowPathParticles fpp in follows) {
			fpp.onParticleFollowTriggered -= Trigger;
			fpp.onParticlesArrived -= Arrived;
		}
	}

	private void Trigger() {
		triggered = true;
	}

	private void Arrived() {
		triggered = false;
        ParticleSystem.ShapeModule spm = system.shape;
		spm.radius = oldRadius;
    }

	private void Update() {
		if (triggered && system.shape.radius > radius) {
            ParticleSystem.ShapeModule spm = system.shape;
			// Each frame covers a speed·deltaTime fraction of the gap: radius 5, target 1, speed 2
			// and dt 0.016 give 4.872.
			spm.radius = Mathf.Lerp(system.shape.radius, radius, speed * Time.deltaTime);
		} else if (triggered) {
			triggered = false;
		}
	}
	#endregion
}
