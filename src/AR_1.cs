/*
 * Handles taps on five revealable items in an AR scene, testing each tap at a point built from the
 * main camera position minus a scaled offset from ARControl rather than at the cursor. A hit on an
 * item's collider in colliders checks that item's PlayerPrefs unlock key. If the item is unlocked,
 * the collider is swapped for its twin in _colliders, the covering sprites are hidden, the item's
 * Spine wave animations start and a reveal clip plays. Later hits on the twin replay the wave with
 * a clip from clips. Complete handlers subscribed in skeAnim move each skeleton to a looping idle
 * once its wave ends.
 */
using UnityEngine;
using Vuforia;
using Spine.Unity;
public class AR_1 : MonoBehaviour {

    
    /// <summary>
    /// Colliders for items not yet revealed; index i lines up with unlockKeys[i], _colliders[i],
    /// _clips[i] and the SkeAnima group chosen in skeAnim.
    /// </summary>
    public Collider2D[] colliders;
    public AudioClip[] clips;

    public AudioSource auds;
    public AudioSource aud;
    /// <summary>
    /// Item 0 and item 1 each own one skeleton, item 2 owns entries 2–5, item 3 owns 6–9 and item 4
    /// owns 10–11, so at least 12 entries are indexed.
    /// </summary>
    public SkeletonAnimation[] SkeAnima;
    /// <summary>
    /// Sprites hidden by closeSprite; item 3 uses entries 3–6 and item 4 uses entry 7, so at least
    /// 8 entries are indexed.
    /// </summary>
    public GameObject[] gameObjs;
    /// <summary>
    /// Colliders for revealed items, switched on one by one as items unlock; index i pairs with
    /// clips[i].
    /// </summary>
    public Collider2D[] _colliders;
    public AudioClip[] _clips;

    public Camera MainCamera;

    Vector2 inputDot;
    Collider2D temp = null;
    /// <summary>
    /// Scale applied to the ARControl offset, set once in Start.
    /// </summary>
    private float Multiple;
    private float num = 2.5f;

    /// <summary>
    /// World-space point tested against both collider arrays, rebuilt every frame.
    /// </summary>
    private Vector3 tapPoint = new Vector3();

    /// <summary>
    /// Unlock keys per item index; a key that reads 0, including one never set since
    /// PlayerPrefs.GetInt then returns 0, keeps the item locked.
    /// </summary>
    string[] unlockKeys = new string[]{ "wugui", "heli", "mifeng", "qingwa" , "xiaoniao"};

    void Start()
    {
        // Revealed-item colliders start off, so the first hit on an item can only land on its
        // entry in colliders.
        for(int i = 0; i < _colliders.Length; i++)
        {
            _colliders[i].enabled = false;
        }
        Multiple = 1.8193549f;
    }

    void Update()
    {

        //计算碰撞偏移
        tapPoint = new Vector3(MainCamera.transform.position.x, MainCamera.transform.position.y, 0f);
        // Camera x/y minus the scaled offset gives the test point; e.g. camera at (1, 2) with
        // offset (0.5, -1) scales to about (0.91, -1.82), giving a point near (0.09, 3.82).
        Vector2 offset = ARControl.instance.forAR_1();
        offset *= Multiple;
        tapPoint = new Vector3(tapPoint.x - offset.x, tapPoint.y - offset.y, 0f);
        // Only the release of the left button triggers the test; the pointer position itself plays
        // no part.
        if (Input.GetMouseButtonUp(0))
        {
            // Revealed items are checked first, so a twin enabled by the loop below is not tested
            // again in the same frame; only the first overlapping twin responds.
            for(int i = 0; i < _colliders.Length; i++)
            {
                if (_colliders[i].OverlapPoint(new Vector2(tapPoint.x, tapPoint.y)))
                {
                    skeAnim(i);
                    auds.clip = clips[i];
                    auds.Play();
                    //修改值，播放声音     
                    break;
                }
            }
            for(int i = 0; i < colliders.Length; i++)
            {
                if (colliders[i].OverlapPoint(new Vector2(tapPoint.x, tapPoint.y)))
                {

                    // A locked item ends the search without revealing anything.
                    if (PlayerPrefs.GetInt(unlockKeys[i]) == 0)
                    {
                        break;
                    }
                    // Swapping the colliders routes later hits on this item through the first loop
                    // instead.
                    colliders[i].enabled = false;
                    _colliders[i].enabled = true;
                    //put out
                    closeSprite(i);
                    skeAnim(i);
                    aud.clip = _clips[i];
                    aud.Play();
                    temp = null;
                    break;
                }
            }
            
        }
    }



    /// <summary>
    /// Hides the sprites covering item i; an index outside 0–4 does nothing.
    /// </summary>
    private void closeSprite(int i)
    {
        if (i < 3)
        {
            gameObjs[i].SetActive(false);
        }
        else if (i == 3)
        {
            gameObjs[i].SetActive(false);
            gameObjs[i + 1].SetActive(false);
            gameObjs[i + 2].SetActive(false);
            gameObjs[i + 3].SetActive(false);
        }
        else if(i == 4)
        {
            gameObjs[7].SetActive(false);
        }
    }

    /// <summary>
    /// Activates item i's skeletons, starts their wave animations and subscribes each one's
    /// matching handler to its Complete event; an index outside 0–4 does nothing.
    /// </summary>
    private void skeAnim(int i)
    {
        switch (i)
        {
            case 0:
                SkeAnima[0].gameObject.SetActive(true);
                SkeAnima[0].AnimationName = "wave";
                SkeAnima[0].state.Complete += ske0;
                break;
            case 1:
                SkeAnima[1].gameObject.SetActive(true);
                SkeAnima[1].AnimationName = "wave";
                SkeAnima[1].state.Complete += ske1;
                break;
            case 2:
                SkeAnima[2].gameObject.SetActive(true);
                SkeAnima[3].gameObject.SetActive(true);
                SkeAnima[4].gameObject.SetActive(true);
                SkeAnima[5].gameObject.SetActive(true);

                SkeAnima[2].AnimationName = "wave 0";
                SkeAnima[3].AnimationName = "wave 1";
                SkeAnima[4].AnimationName = "wave 2";
                SkeAnima[5].AnimationName = "wave 3";

                SkeAnima[2].state.Complete += ske2;
                SkeAnima[3].state.Complete += ske3;
                SkeAnima[4].state.Complete += ske4;
                SkeAnima[5].state.Complete += ske5;

                break;
            case 3:
                SkeAnima[6].gameObject.SetActive(true);
                SkeAnima[7].gameObject.SetActive(true);
                SkeAnima[8].gameObject.SetActive(true);
                SkeAnima[9].gameObject.SetActive(true);

                SkeAnima[6].AnimationName = "wave 0";
                SkeAnima[7].AnimationName = "wave 0";
                SkeAnima[8].AnimationName = "wave 0";
                SkeAnima[9].AnimationName = "wave";

                SkeAnima[6].state.Complete += ske6;
                SkeAnima[7].state.Complete += ske7;
                SkeAnima[8].state.Complete += ske8;
                SkeAnima[9].state.Complete += ske9;

                break;
            case 4:
                SkeAnima[10].gameObject.SetActive(true);
                SkeAnima[11].gameObject.SetActive(true);

                SkeAnima[10].AnimationName = "wave 0";
                SkeAnima[11].AnimationName = "wave";

                SkeAnima[10].state.Complete += ske10;

                SkeAnima[11].state.Complete += ske11;

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets loop before the name so the idle starts looping; the handler fires again at every idle
    /// cycle end and reassigns the same idle.
    /// </summary>
    private void ske0(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[0].loop = true;
        SkeAnima[0].AnimationName = "idle";
    }
    private void ske1(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[1].loop = true;
        SkeAnima[1].AnimationName = "idle";
    }

    /// <summary>
    /// Skeletons 2–5 each return to their own numbered idle, paired with the numbered waves set in
    /// skeAnim.
    /// </summary>
    private void ske2(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[2].loop = true;
        SkeAnima[2].AnimationName = "idle 0";
    }
    private void ske3(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[3].loop = true;
        SkeAnima[3].AnimationName = "idle 1";
    }
    private void ske4(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[4].loop = true;
        SkeAnima[4].AnimationName = "idle 2";
    }
    private void ske5(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[5].loop = true;
        SkeAnima[5].AnimationName = "idle 3";
    }


    /// <summary>
    /// Skeletons 6–11 all return to plain idle, whichever wave name they started with.
    /// </summary>
    private void ske6(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[6].loop = true;
        SkeAnima[6].AnimationName = "idle";
    }
    private void ske7(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[7].loop = true;
        SkeAnima[7].AnimationName = "idle";
    }
    private void ske8(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[8].loop = true;
        SkeAnima[8].AnimationName = "idle";
    }
    private void ske9(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[9].loop = true;
        SkeAnima[9].AnimationName = "idle";
    }

    private void ske10(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[10].loop = true;
        SkeAnima[10].AnimationName = "idle";
    }
    private void ske11(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[11].loop = true;
        SkeAnima[11].AnimationName = "idle";
    }
}
