/*
 * Queues clip on audio to follow the clip already loaded there, but only when ARControl exists and
 * reports isplaying at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AR_3AudioHint : MonoBehaviour {
    public AudioClip clip;              //语音解说的音频
    public AudioSource audio;
    // Use this for initialization

    private void Start()
    {
        if (ARControl.instance != null)
        {
            if (ARControl.instance.isplaying)
            {
                //说完当前解说之后，将clip赋给audio
                StartCoroutine(PlayARHintAudio());
            }
        }
    }

    /// <summary>
    /// Waits the full length of audio's current clip counted from Start, not its remaining time,
    /// then swaps in clip and plays it.
    /// </summary>
    IEnumerator PlayARHintAudio()
    {
        yield return new WaitForSeconds(audio.clip.length);//screnceControllerV4.audioVoice.clip.length在update播放的时候会不停地变化，所以要在Start里边赋值

            audio.clip = clip;
            audio.Play();            
    }


    void Update () {
		
	}
}
