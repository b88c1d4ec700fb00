/*
 * Plays sounds on global AnimationEvent notices: while enabled, each event plays the first entry
 * whose name equals the event's name, without looping. In the editor, ticking resetNames
 * overwrites every entry's name with its asset's name once, then clears the flag.
 */
using System;
using UnityEngine;

namespace Utils{
    public class PlaySoundOnAnimationEvent : MonoBehaviour {

        [SerializeField]
        private Data[] data;

        [SerializeField]
        private bool resetNames;

        private AudioManager audioManager;

        protected void Awake()
        {
            audioManager = Dependencies.Get<AudioManager>();
        }
        protected void OnEnable()
        {
            GlobalEvents.AddListener<AnimationEvent>(OnAnimationEvent);
        }
        protected void OnDisable()
        {
            GlobalEvents.RemoveListener<AnimationEvent>(OnAnimationEvent);
        }
        private void OnAnimationEvent(AnimationEvent evt)
        {
            for (int i = 0; i < data.Length; i++)
            {
                // The comparison is exact and case-sensitive and stops at the first match, so
                // later entries with the same name never play; unknown names play nothing.
                if (data[i].name.Equals(evt.Name))
                {
                    audioManager.Play(data[i].audioAsset,false);
                    break;
                }
            }
        }
        [ExecuteInEditMode]
        private void OnValidate()
        {
            if (resetNames)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    // Resetting replaces hand-typed names, which changes which events each entry
                    // answers to.
                    data[i].name = data[i].audioAsset.name;
                }

                resetNames = false;
            }
        }

        [Serializable]
        private struct Data
        {
            public string name;
            public AudioAsset audioAsset;
        }
    }
}
