/*
 * Hands one event dispatcher to every argument that implements ICommunicant and skips all others,
 * so callers can pass mixed objects in one call.
 */
namespace Utils
{
    public static class ICommunicantUtils
    {
        public static void RegisterEventDispatcher(IEventDispatcher eventDispatcher, params object[] objects)
        {
            foreach (var o in objects)
            {
                if (o is ICommunicant)
                {
                    (o as ICommunicant).RegisterEventDispatcher(eventDispatcher);
                }
            }
        }
    }
}
