/*
 * Runs one start action picked by a: AR_3 triggers ssf's tap handler, AR_4 shows the item of
 * change, AR_5 shows the item of every entry in changes, and the other values do nothing.
 */
using SimonSays;
using UnityEngine;

public class AR_3 : MonoBehaviour
{

    public SSFreestyleButton ssf;
    public ChangeSlotOnRoundCompleted change;
    public ARName a;
    /// <summary>
    /// Used only when a is AR_5.
    /// </summary>
    public ChangeSlotOnRoundCompleted[] changes;
    public enum ARName
    {
        AR_3,  //AR_3-AR_12
        AR_4,
        AR_5,
        AR_6,
        AR_7,
        AR_8,
        AR_9,
        AR_10,
        AR_11,
        AR_12
    }
    private void Start()
    {
        way(a);
    }

    /// <summary>
    /// Fields that the chosen case does not use may stay empty.
    /// </summary>
    private void way(ARName a)
    {
        switch (a)
        {
            case ARName.AR_3:
                ssf.TapEventHandler();
                break;
            case ARName.AR_4:
                change.OnShowItemEventHandler();
                break;
            case ARName.AR_5:
                for (int i = 0; i < changes.Length; i++)
                {
                    changes[i].OnShowItemEventHandler();
                }
                break;
            case ARName.AR_6:
                break;
            case ARName.AR_7:
                break;
            case ARName.AR_8:
                break;
            case ARName.AR_9:
                break;
            case ARName.AR_10:
                break;
            case ARName.AR_11:
                break;
            case ARName.AR_12:
                break;
            default:
                break;
        }
    }
}
