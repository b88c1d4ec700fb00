/*
 * Drives Vuforia image-target AR. Each frame it finds the "AR" holder if it is missing, turns the
 * pointer into a ray hit stored in inputDot, and spawns or clears the prefab for the tracked
 * target. ChangeScenes loads a Resources prefab named after the first tracked target into Scenes
 * and sets isplaying. When no tracked target ends its scan, it clears Scenes, stops audio and
 * shows the warning. keepTest2 toggles a keep mode that clones the plane and camera so the scene
 * stays up while tracking is ignored, and GetInputDot then casts from spareCamera.
 */
using UnityEngine;
using Vuforia;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ARControl : MonoBehaviour
{
    //预订义变量
    public TrackableBehaviour[] imageStates;
    public GameObject ARCamera;
    public GameObject ARImgTarget;
    /// <summary>
    /// Last pointer hit point, with x scaled by 1.1444445 and y as is; AR_2 and AR_4 scale it again
    /// by 1.8 and 2 before testing their colliders.
    /// </summary>
    public Vector2 inputDot;
    public RenderTexture cameraTexture;
    [SerializeField]
    public bool IsMovePoint;            //移动时是否显示射线
    public GameObject Scenes;
    public bool isplaying;
    public static ARControl instance;
    public bool is14;
    public bool justDoIt = true;


    public GameObject ImageWarning;
    public GameObject UIObj;
    protected Utils.AudioManager audioManager;

    //增加的变量
    private GameObject AR;
    private GameObject tempPlane;
    private GameObject tempPlane2;
    private Texture2D tex;
    private GameObject twoSpare;
    private GameObject twoBG;
    /// <summary>
    /// True while keep mode is on; it stops ChangeScenes from reacting to tracking and switches the
    /// ray source to spareCamera.
    /// </summary>
    private bool IsKeepScene;
    public GameObject spareCamera;
    public Transform standardPlane;     //记录标准Plane的Transform
    public Image image;
    public Sprite sprite_open;
    public Sprite sprite_closs;
    public bool getOut;
    /// <summary>
    /// Set by keepTest2 and read then cleared by AR_4, so AR_4 can ignore input around a keep-mode
    /// toggle.
    /// </summary>
    public bool provisionalBool;
    public VuforiaBehaviour VB;
    




    private void Awake()
    {
        instance = this;
        if (Scenes == null)
        {
            Scenes = GameObject.Find("AR");
        }
        spareCamera.SetActive(false);
    }
    private void OnEnable()
    {
        if (Utils.Dependencies.Get<Utils.AudioManager>() != null)
        {
            audioManager = Utils.Dependencies.Get<Utils.AudioManager>();
        }
    }

    void Update()
    {
        if (Scenes == null)
        {
            Scenes = GameObject.Find("AR");
        }
        GetInputDot();
        ChangeScenes();
    }

    public Ray GetInputDot()
    {
        Ray result = new Ray();
        // Only while a scene is playing; otherwise a default Ray is returned and inputDot keeps
        // its last value.
        if(isplaying)
        {
            Ray ray;
            if (IsKeepScene)
            {
                ray = spareCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            }
            else
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            }
            result = ray;
            Debug.DrawRay(ray.origin, ray.direction * 100, Color.green);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                inputDot = new Vector2(hit.point.x * 1.1444445f, hit.point.y);
            }
        }
        return result;
    }

    /// <summary>
    /// Offset from the first target's position to inputDot in x and y; needs at least one entry in
    /// imageStates.
    /// </summary>
    public Vector2 forAR_1()
    {
        return new Vector2(imageStates[0].transform.position.x,imageStates[0].transform.position.y) - inputDot;
    }

    #region 场景切换
    public void ChangeScenes()
    {
        // In keep mode with a scene up, tracking changes are ignored, so losing the target does
        // not clear the scene.
        if (IsKeepScene && isplaying){ return; }
        // pj counts targets passed without a break and reaches imageStates.Length only when
        // nothing stopped the loop, which triggers the teardown below; with three untracked
        // targets pj ends at 3.
        int pj = 0;
        for (int i = 0; i < imageStates.Length; i++)
        {
            if (imageStates[i].CurrentStatus == TrackableBehaviour.Status.TRACKED)
            {
                if(imageStates[i].transform.name == "AR_14")
                {
                    is14 = true;
                }
                tempPlane = imageStates[i].transform.GetChild(0).gameObject;

                // A scene is spawned only into an empty Scenes; if one already exists the loop
                // stops and keeps it.
                if (Scenes.transform.childCount == 0)
                {
                    if (imageStates[i].name.Contains("AR"))
                    {
                        GameObject objA = Instantiate(Resources.Load(imageStates[i].name) as GameObject, Scenes.transform);
                        if (objA == null) { return; }
                        isplaying = true;
                        OpenAndCloseWarning(false);
                        
                        break;
                    }
                }else { break; }
            }
            pj++;
        }

        if (pj == imageStates.Length)
        {
            if (Scenes != null)
            {
                foreach (Transform child in Scenes.transform)
                {
                    Destroy(child.gameObject);
                }
            }
            // Runs on every frame with no target; audioManager comes from OnEnable.
            audioManager.StopAll(true, false);
            isplaying = false;
            justDoIt = true;
            OpenAndCloseWarning(true);
            pj = 0;
            if (tempPlane) { tempPlane.SetActive(true); }
        }
    }
    #endregion




    //增加的功能

    public void keepTest2()
    {
        // Toggles only while a scene is playing; provisionalBool flags the toggle for AR_4.
        if (!isplaying) { return; }
        provisionalBool = true;
        //keepTest1如果打开穿透模式，就进入isKeep=true
        //如果打开后再次点击关闭穿透模式，就进入isKeep=falses
        IsKeepScene = !IsKeepScene;
        if (IsKeepScene)
        {
            image.sprite = sprite_closs;
            getOut = true;
        }
        else
        {
            image.sprite = sprite_open;
        }
        //开&关
        if (IsKeepScene)
        {
            
            if (tempPlane)
            {
                // The clone sits at the tracked plane's position but takes standardPlane's
                // rotation and scale, and it is not parented to the target.
                tempPlane2 = Instantiate(tempPlane, standardPlane.position, Quaternion.identity);
                tempPlane2.transform.rotation = standardPlane.rotation;
                tempPlane2.transform.localScale = standardPlane.localScale;
                tempPlane2.transform.position = tempPlane.transform.position;
            }
            //克隆相机
            twoSpare = Instantiate(ARCamera, ARCamera.transform.parent);
            //相机下的负面组件关闭
            twoSpare.GetComponent<VideoBackgroundBehaviour>().enabled = false;
            twoSpare.GetComponent<HideExcessAreaBehaviour>().enabled = false;
            twoBG = twoSpare.transform.GetChild(0).gameObject;
            twoBG.GetComponent<BackgroundPlaneBehaviour>().enabled = false;
           

            tex = CaptureScreen(Camera.main, new Rect(0, 0, Screen.width, Screen.height));
            if (!tex) { return; }
            // Only the success of the capture is used, so the texture is released at once.
            Destroy(tex);


            twoSpare.transform.parent = this.transform.parent;
        }
        else
        {
            if (tempPlane2) { Destroy(tempPlane2); }
            if (twoSpare) { Destroy(twoSpare); }
        }

        // Keep mode hides the tracked plane and the AR camera with its child; leaving it shows
        // them again.
        tempPlane.SetActive(!IsKeepScene);
        ARCamera.GetComponent<Camera>().enabled = !IsKeepScene;
        ARCamera.transform.GetChild(0).gameObject.SetActive(!IsKeepScene);
        tex = null;
    }

    //翻转方法
    private Texture2D FlipTexture(Texture2D orig)
    {
        Texture2D retVal = new Texture2D(orig.width, orig.height);
        int origWidth = orig.width;
        int origHeight = orig.height;
        for (int x = 0; x < origWidth; ++x)
            for (int y = 0; y < origHeight; ++y)
                retVal.SetPixel((origWidth - x - 1), y, orig.GetPixel(x, y));
        retVal.Apply();
        return retVal;
    } 
    /// <summary>
    /// Renders the camera once into a temporary RenderTexture the size of r, copies r into a new
    /// RGB24 texture, restores the camera target and active texture, and frees the RenderTexture.
    /// The caller owns the returned texture.
    /// </summary>
    public Texture2D CaptureScreen(Camera came, Rect r)
    {
        RenderTexture renderTexture = new RenderTexture((int)r.width, (int)r.height, 0);
        came.targetTexture = renderTexture;
        came.Render();
        RenderTexture.active = renderTexture;
        Texture2D screenShot = new Texture2D((int)r.width, (int)r.height, TextureFormat.RGB24, false);
        screenShot.ReadPixels(r, 0, 0);
        screenShot.Apply();
        came.targetTexture = null;
        RenderTexture.active = null;
        Destroy(renderTexture);
        return screenShot;
    }
    #region 禁用产生的副作用
    void OnDisable()
    {
        Destroy(tempPlane2);
        Destroy(twoSpare);
    }
    #endregion


    public void OpenAndCloseWarning(bool open)
    {
        ImageWarning.gameObject.SetActive(open); 
    }

    /// <summary>
    /// Ends the AR session: disables Vuforia, shuts the camera device, stops audio, clears the
    /// spawned scene, shows UIObj and the warning, then destroys the parent object and this
    /// component with it.
    /// </summary>
    public void whenARCloss()
    {
        VB.enabled = false;
        isplaying = false;
        justDoIt = true;
        CameraDevice.Instance.Deinit();
        audioManager = Utils.Dependencies.Get<Utils.AudioManager>();
        audioManager.StopAll(true, false);
        if (Scenes != null)
        {
            foreach (Transform child in Scenes.transform)
            {
                Destroy(child.gameObject);
            }
        }
        UIObj.SetActive(true);
        OpenAndCloseWarning(true);
        Destroy(this.transform.parent.gameObject);

    }

}
