/*
 * Each RoundCompletedEvent raised while this component is enabled plays one sound picked at random
 * from the serialized list, without looping. The AudioManager is fetched in Awake, which Unity
 * runs before OnEnable subscribes. In the editor, ticking refreshSounds copies each asset's name
 * into its label and then unticks itself.
 */
using System;
using UnityEngine;
using SimonSays;
using Utils;
using Random = UnityEngine.Random;

public class PlayRandomSoundOnRoundCompleted : MonoBehaviour
{

    [SerializeField]
    private Sound[] sounds;

    [SerializeField]
    private bool refreshSounds;

    private AudioManager audioManager;

    private void OnEnable()
    {
        GlobalEvents.AddListener<RoundCompletedEvent>(RoundCompletedEventHandler);
    }

    private void OnDisable()
    {
        GlobalEvents.RemoveListener<RoundCompletedEvent>(RoundCompletedEventHandler);
    }

    private void Awake()
    {
        audioManager = Dependencies.Get<AudioManager>();
    }

    private void RoundCompletedEventHandler(RoundCompletedEvent obj)
    {
        PlayRandomSound();
    }

    private void PlayRandomSound()
    {
        // The int overload of Random.Range excludes its maximum, so with 3 sounds the index is 0,
        // 1 or 2.
        int randomInt = Random.Range(0, sounds.Length);
        audioManager.Play(sounds[randomInt].Asset,false);

    }

    [ExecuteInEditMode]
    private void OnValidate()
    {
        if (refreshSounds)
        {
            for (int i = 0; i < sounds.Length; i++)
            {
                sounds[i].Name = sounds[i].Asset.name;
            }
            refreshSounds = false;
        }
    }

    /// <summary>
    /// Name is only an inspector label; playback reads Asset alone.
    /// </summary>
    [Serializable]
    private struct Sound
    {
        public string Name;
        public AudioAsset Asset;
    }
}
