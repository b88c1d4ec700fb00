/*
 * Sets or clears the PlayerPrefs key 'wugui' that unlocks AR_1's item 0.
 */
using UnityEngine;

public class AR_1_1 : MonoBehaviour {

    public void setTrue()
    {
        PlayerPrefs.SetInt("wugui", 1);
    }
    public void setFalse()
    {
        PlayerPrefs.SetInt("wugui", 0);
    }
}
