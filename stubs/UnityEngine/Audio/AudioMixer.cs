// Stand-in for Unity's UnityEngine.Audio.AudioMixer and AudioMixerGroup (made in code; only exposed parameters exist).
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed = new Dictionary<string, float>();

        /// <summary>Not Unity's: makes a parameter exposed, as the mixer asset's editor does.</summary>
        public void ExposeParameter(string name, float value)
        {
            exposed[name] = value;
        }

        public bool SetFloat(string name, float value)
        {
            if (!exposed.ContainsKey(name))
            {
                return false;
            }
            exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return exposed.TryGetValue(name, out value);
        }
    }

    public class AudioMixerGroup : Object
    {
        /// <summary>Not Unity's: groups are made in code under their mixer.</summary>
        public AudioMixerGroup(AudioMixer mixer, string name)
        {
            this.name = name;
        }
    }
}
