using Utils;

/// <summary>
/// Carries no data; listeners react to its type alone.
/// </summary>
public class OnNodeInstantiated : IStateEvent
{
    // empty class because it's just an event to let one class know that it's child was instantiated
}
