/*
 * At start, raises a StartFreestyleEvent for objects whose name begins with AR_14, and sends cam
 * into tex only while an AR scene is playing, otherwise to the screen.
 */
using UnityEngine;

public class ARRenderTex : MonoBehaviour
{
    public Camera cam;
    public RenderTexture tex;

    void Start()
    {
        if(transform.name.StartsWith("AR_14"))
        {
            Utils.GlobalEvents.Invoke(new SimonSays.StartFreestyleEvent());
        }


        if (ARControl.instance!=null && ARControl.instance.isplaying)
        {
            cam.targetTexture = tex;
        }
        else
        {
            cam.targetTexture = null;
        }
    }
}
