namespace Utils
{
    /// <summary>
    /// Marks the events that move the state graph between nodes.
    /// </summary>
    public interface IStateEvent : IEvent
    {
    }
}
