using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Plays AudioAssets on channels, AudioSources on one host GameObject made on first use; a new
    /// channel is added when every channel is playing.
    /// </summary>
    public class AudioManager : IDependency
    {
        private GameObject host;
        private readonly List<AudioChannel> channels = new List<AudioChannel>();

        private List<AudioChannel> Channels
        {
            get
            {
                // A destroyed host compares equal to null, so its channels go and a fresh host is made.
                if (host == null)
                {
                    host = new GameObject("AudioManager");
                    channels.Clear();
                }
                return channels;
            }
        }

        public AudioChannel Play(AudioAsset asset, bool loop)
        {
            var channel = GetAvailableChannel();
            if (channel == null)
            {
                channel = new AudioChannel(host.AddComponent<AudioSource>());
                channels.Add(channel);
            }
            channel.Play(asset, loop);
            return channel;
        }

        public void Stop(AudioAsset asset)
        {
            Channels.FindAll(c => c.Asset == asset).ForEach(c => c.Stop());
        }

        public void Stop(string assetName)
        {
            Channels.FindAll(c => c.Asset.name == assetName).ForEach(c => c.Stop());
        }

        public bool IsPlaying(AudioAsset asset)
        {
            return Channels.Exists(c => c.IsClaimed && c.Asset == asset);
        }

        /// <summary>
        /// Stops every channel, or only the looping ones; without keepChannels those channels are
        /// also removed.
        /// </summary>
        public void StopAll(bool keepChannels = true, bool onlyLoops = false)
        {
            foreach (var c in Channels.FindAll(c => !onlyLoops || c.Loop))
            {
                c.Stop();
                if (!keepChannels)
                {
                    channels.Remove(c);
                    Object.Destroy(c.Source);
                }
            }
        }

        /// <summary>
        /// A channel that is not playing, or null when all are.
        /// </summary>
        public AudioChannel GetAvailableChannel()
        {
            return Channels.Find(c => !c.IsClaimed);
        }

        /// <summary>
        /// Destroys the host and every channel; the next Play makes them again.
        /// </summary>
        public void Dispose()
        {
            if (host != null)
            {
                Object.Destroy(host);
            }
            host = null;
            channels.Clear();
        }
    }
}
