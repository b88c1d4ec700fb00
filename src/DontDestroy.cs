/*
 * Keeps one object across scene loads, holding the persistent UI object and copying listenerMul
 * into the global AudioListener volume when ChangeListener is called.
 */
using UnityEngine;

//跨场景保留的物体，负责全局音量
public class DontDestroy : MonoBehaviour
{
    public GameObject ui;

    //音量系数
    public float listenerMul;

    public static DontDestroy instance;

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    //应用音量
    public void ChangeListener()
    {
        AudioListener.volume = listenerMul;
        Debug.Log(AudioListener.volume);
    }
}
