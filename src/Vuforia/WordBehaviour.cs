/*
 * Concrete Vuforia word behaviour with no members of its own, taking everything from
 * WordAbstractBehaviour.
 */
namespace Vuforia
{
    public class WordBehaviour : WordAbstractBehaviour
    {
    }
}
