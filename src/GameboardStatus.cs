/// <summary>
/// The board last chosen in the menu.
/// </summary>
public static class GameboardStatus
{
    public static int currentGameboard;
}
