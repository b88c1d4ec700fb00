namespace Utils
{
    /// <summary>
    /// The game's parental gate, UIPatriarchControl, under the name Button's lock uses.
    /// </summary>
    public class ParentalLock : UIPatriarchControl
    {
    }
}
