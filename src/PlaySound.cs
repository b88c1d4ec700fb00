/*
 * Plays a given AudioAsset once, without looping, through the AudioManager taken from the shared
 * Dependencies registry.
 */
using UnityEngine;
using Utils;

public class PlaySound : MonoBehaviour {
    private AudioManager manager;

    private void Awake() {
		manager = Dependencies.Get<AudioManager>();
    }

    public void Play(AudioAsset audioAsset) {
        manager.Play(audioAsset, false);
    }
}
