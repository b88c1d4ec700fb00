/*
 * Event carrying a key that MusicMuzzler handles as Muzzle or Reset.
 */
namespace Utils
{
    public class MuzzleBackgroundMusicEvent : IEvent
    {
        public string Key { get; private set; }

        public MuzzleBackgroundMusicEvent(string key)
        {
            Key = key;
        }

    }
}
