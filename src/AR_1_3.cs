/*
 * Sets or clears the PlayerPrefs key 'heli' that unlocks AR_1's item 1.
 */
using UnityEngine;

public class AR_1_3 : MonoBehaviour {

    public void setTrue()
    {
        PlayerPrefs.SetInt("heli", 1);
    }
    public void setFalse()
    {
        PlayerPrefs.SetInt("heli", 0);
    }
}
