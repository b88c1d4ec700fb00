/*
 * On its first frame, erases every key and value saved in PlayerPrefs.
 */
using UnityEngine;

public class ClearPlayerPrefs : MonoBehaviour {
    private void Start() {
        PlayerPrefs.DeleteAll();
    }
}
