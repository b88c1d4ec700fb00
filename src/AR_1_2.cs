/*
 * Sets or clears the PlayerPrefs key 'mifeng' that unlocks AR_1's item 2.
 */
using UnityEngine;

public class AR_1_2 : MonoBehaviour {

    public void setTrue()
    {
        PlayerPrefs.SetInt("mifeng", 1);
    }
    public void setFalse()
    {
        PlayerPrefs.SetInt("mifeng", 0);
    }
}
