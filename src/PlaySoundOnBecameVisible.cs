/*
 * Each frame, unless MainMenuButton.buttonClicked is set, plays each entry's sound while its mesh
 * is visible and stops it once the mesh is not. The volume of a playing entry follows how far
 * apart the serialized camera and the mesh sit horizontally in Camera.main's viewport. Disabling
 * the component stops every entry's sound.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using Utils;

public class PlaySoundOnBecameVisible : MonoBehaviour {

    [SerializeField]
    private Camera cam;
    [SerializeField]
    private AudioMixer audioMixer;
    [SerializeField]
    private Data[] data;

    private AudioManager audioManager;

    private void Awake()
    {
        audioManager = Dependencies.Get<AudioManager>();
    }

    private void Update()
    {
        if (!MainMenuButton.buttonClicked) {
            for (int i = 0; i < data.Length; i++)
            {

                if (data[i].meshRenderer.isVisible)
                {

                    float volume = CalculateVolume(data[i].meshRenderer.transform);
                    // The channel exists only after Play, so a sound started this frame gets its
                    // volume on the next frame.
                    if (data[i].channel != null)
                    {
                        data[i].channel.Volume = volume;
                    }

                    if (!audioManager.IsPlaying(data[i].asset))
                    {
                        // The returned channel is kept so later frames can adjust this entry's
                        // volume.
                        data[i].channel = audioManager.Play(data[i].asset, data[i].loop);
                    }
                }
                else
                {
                    if (audioManager.IsPlaying(data[i].asset))
                    {
                        audioManager.Stop(data[i].asset);

                        // Clearing the channel stops later frames from setting volume on a stopped
                        // sound.
                        data[i].channel = null;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Example: camera at viewport x 0.5 and target at 0.8 gives distance 0.3, doubled to 0.6,
    /// volume 0.4; a target at 1.1 gives 1.2 and clamps to 0.
    /// </summary>
    private float CalculateVolume(Transform target)
    { 
        Vector3 playerView = Camera.main.WorldToViewportPoint(cam.transform.position);
        Vector3 targetViewportPoint = Camera.main.WorldToViewportPoint(target.transform.position);

        float distance = Mathf.Abs(playerView.x - targetViewportPoint.x);
        distance = distance * 2;
        float volume = 1 - distance;

        if(volume > 1)
        {
            volume = 1;
        }
        else if (volume < 0)
        {
            volume = 0;
        }

        return volume;
    }

    private void OnDisable()
    {
        for (int i = 0; i < data.Length; i++)
        {
            if (audioManager.IsPlaying(data[i].asset))
            {
                audioManager.Stop(data[i].asset);

                data[i].channel = null;
            }

        }
    }

    /// <summary>
    /// name is an inspector label only; channel is filled at runtime by Play.
    /// </summary>
    [Serializable]
    private struct Data
    {
        public string name;
        public MeshRenderer meshRenderer;
        public AudioAsset asset;
        public bool loop;
        public AudioChannel channel;
    }
}
