/*
 * Plays one stored key on every controller in the array each time this object is enabled, and
 * again right away when setKey replaces the key.
 */
using UnityEngine;


public class PlayMultipleAnimationsOnAwake : MonoBehaviour {

    [SerializeField]
    private Utils.AnimationController[] controllers;

    [SerializeField]
    private string key;

    protected void OnEnable()
    {
        for (int i = 0; i < controllers.Length; i++)
        {
            controllers[i].Play(key);
        }
    }

    public void setKey(string newKey)
    {
        key = newKey;
        for (int i = 0; i < controllers.Length; i++)
        {
            controllers[i].Play(key);
        }
    }

}
