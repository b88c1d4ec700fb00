namespace Utils
{
    /// <summary>
    /// Marks what an IEventDispatcher carries.
    /// </summary>
    public interface IEvent
    {
    }
}
