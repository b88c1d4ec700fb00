/*
 * Declares one method through which an object receives an event dispatcher.
 */
namespace Utils
{
	public interface ICommunicant
	{
		void RegisterEventDispatcher( IEventDispatcher eventDispatcher );
	}
}
