using Utils;

/// <summary>
/// Raised when a board is completed; carries no data.
/// </summary>
public class GameboardCompletionEvent : IEvent
{
}
