/*
 * Lowers or restores the music mixer parameter when a MuzzleBackgroundMusicEvent arrives,
 * listening only while the component is enabled.
 */
using UnityEngine;
using UnityEngine.Audio;

using Utils;

public class MusicMuzzler : MonoBehaviour {

    private const string MIXER_PATH = "AudioMixer";

    private AudioMixer audioMixer;
   
    protected void OnEnable()
    {
        GlobalEvents.AddListener<MuzzleBackgroundMusicEvent>(MusicMuzzleEvent);
    }
    protected void OnDisable()
    {
        GlobalEvents.RemoveListener<MuzzleBackgroundMusicEvent>(MusicMuzzleEvent);
    }

    private void MusicMuzzleEvent(MuzzleBackgroundMusicEvent evt)
    {
        
        if (audioMixer == null)
        {
            // The mixer is loaded from Resources on the first event and reused for later ones.
            audioMixer = Resources.Load<AudioMixer>(MIXER_PATH);
        }

        // Nothing changes unless SFXVolume reads 0, which is also GetInt's result for a
        // never-saved key; keys other than Muzzle and Reset are ignored.
        if (PlayerPrefs.GetInt("SFXVolume") == 0)
        { 
            if (evt.Key == "Muzzle") 
            { 
                audioMixer.SetFloat("MusicGroup", -20f); 
            }
            if(evt.Key == "Reset")
            {
                audioMixer.SetFloat("MusicGroup", 0f);
            }
        }
    }

}
