/*
 * Plays the set particle system on each tap, after the base Tap handling.
 */
using UnityEngine;

public class PlayParticleOnTap : Utils.Tap {
    #region Properties
    [SerializeField]
    private ParticleSystem particle;
    #endregion

    #region Methods
    protected override void OnTap()
    {
		base.OnTap();
        particle.Play();
    }
    #endregion

}
