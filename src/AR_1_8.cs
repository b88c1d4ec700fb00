/*
 * Sets or clears the PlayerPrefs key 'xiaoniao' that unlocks AR_1's item 4.
 */
using UnityEngine;

public class AR_1_8 : MonoBehaviour {

    public void setTrue()
    {
        PlayerPrefs.SetInt("xiaoniao", 1);
    }
    public void setFalse()
    {
        PlayerPrefs.SetInt("xiaoniao", 0);
    }
}
