/*
 * Runs a two-step tap game. Tapping a character plays its clip and slides it in with a wave; once
 * that animation completes, a plate appears with two random options. The PlayerPrefs key "end"
 * holds which plate (1 or 2) is right, and 0 while none is set. A right pick plays success sounds
 * and a correct animation, then slides the character out and resets; a wrong pick plays fail
 * sounds and leaves the plates active. Update blocks all input while waitMassage is true, for the
 * length of the last voice clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;

public class AR_2 : MonoBehaviour
{
    public Collider2D[] colliders;
    public Collider2D[] colliders2;
    public AudioClip[] clips;
    public AudioClip[] clips2;
    public AudioSource audS;
    public AudioClip SuccessfulClip;
    public AudioClip SuccessfulClip2;
    public AudioClip FailClip;
    public AudioClip FailClip2;
    public AudioSource audMusic;
    public Sprite[] Spr;
    public SkeletonAnimation[] skeAnims;
    [HideInInspector]
    public SkeletonAnimation Aim;
    public GameObject plate;
    public SpriteRenderer option1;
    public SpriteRenderer option2;

    /// <summary>
    /// Phase: 点击事件 handles taps, 动画进场 starts the entry slide, 动画退场 the exit slide; both slide
    /// phases switch back to 点击事件 at once.
    /// </summary>
    private fenGe FenGe;
    enum fenGe
    {
        点击事件,
        动画进场,
        动画退场
    }

    private int index;
    private float time;
    private float waitTime;
    private bool once = true;
    private bool waitMassage = true;
    private int number = 25;
    /// <summary>
    /// Length of a full slide; each step moves changDu / number, 10 / 25 = 0.4 units.
    /// </summary>
    private float changDu = 10;    //根据number计算出每个temp_应该减的值
    void Start()
    {
        waitForAud();
        init();

    }
    
    private void init()
    {
        for (int i = 0; i < colliders2.Length; i++)
        {
            colliders2[i].enabled = false;
        }
        plate.SetActive(false);
        time = 0;
        index = 0;
        // 0 marks that no plate answer exists yet.
        PlayerPrefs.SetInt("end", 0);
        FenGe = fenGe.点击事件;
    }

    void Update()
    {
        // Taps and phase changes wait until time reaches waitTime, so the entry phase set by
        // getBtn starts only after the tapped clip has played.
        if (waitMassage)
        {
            time += Time.deltaTime;
            if (time >= waitTime)
            {
                waitMassage = false;
            }
            return;
        }
        switch (FenGe)
        {
            case fenGe.点击事件:
                if (Input.GetMouseButtonUp(0))
                {
                    if (ARControl.instance == null) { return; }
                    for (int i = 0; i < colliders.Length; i++)
                    {
                        // changeCol switches a whole array at once, so a disabled entry means the
                        // group is off and the loop stops.
                        if (!colliders[i].enabled) { break; }
                        if (colliders[i].OverlapPoint(ARControl.instance.inputDot * 1.8f))
                        {
                            index = i;
                            getBtn(i);
                            break;
                        }
                    }
                    for (int i = 0; i < colliders2.Length; i++)
                    {
                        if (!colliders2[i].enabled) { break; }
                        if (colliders2[i].OverlapPoint(ARControl.instance.inputDot * 1.8f))
                        {
                            if (PlayerPrefs.GetInt("end") == 0) {
                                Debug.LogError("PlayerPrefs.GetInt(\"end\") = " + PlayerPrefs.GetInt("end") + "没有赋值成功~!");
                                break; }

                            // Plate i is right when i + 1 equals the stored answer: plate 0 for 1,
                            // plate 1 for 2.
                            if ((i + 1) == PlayerPrefs.GetInt("end"))
                            {
                                Debug.Log("逻辑走通了1");
                                correct();
                                
                            }
                            else
                            {
                                Debug.Log("逻辑走通了2");
                                wrong();
                            }
                        }
                    }
                }
                break;
            case fenGe.动画进场:
                StartCoroutine(moveSke(true));
                // openThePlate fires when Aim's current animation completes and then unsubscribes
                // itself.
                Aim.state.Complete += openThePlate;
                FenGe = fenGe.点击事件;
                break;
            case fenGe.动画退场:
                StartCoroutine(moveSke(false));
                // Resetting right after the exit slide starts disables the plates and clears the
                // answer to 0, so later plate taps are refused.
                init();
                FenGe = fenGe.点击事件;
                break;
            default:
                break;
        }
    }

    private void correct()
    {
        // Non-looping, so its completion ends the round through waitBack.
        Aim.loop = false;
        string temp = "correct 0";
        if (Aim.name.Contains("Frog"))
        {
            temp = "correct 3";
        }
        audS.clip = SuccessfulClip2;
        audS.Play();
        audMusic.clip = SuccessfulClip;
        audMusic.Play();
        Aim.AnimationName = temp;
        Back();
    }
    private void wrong()
    {
        string temp = "wrong 2";
        if (Aim.name.Contains("Bee"))
        {
            temp = "wrong 1";
        }
        audS.clip = FailClip2;
        audS.Play();
        audMusic.clip = FailClip;
        audMusic.Play();
        Aim.AnimationName = temp;
    }
    private void Back()
    {
        //播完后，进行退场动画    
        changeCol(false);
        // waitBack runs on the next completion of Aim's animation, switches to the exit phase and
        // lifts any input wait.
        Aim.state.Complete += waitBack;
    }
    private void waitBack(Spine.AnimationState state, int trackIndex, int a)
    {
        FenGe = fenGe.动画退场;
        Aim.state.Complete -= waitBack;
        noWait();
    }
    private void getBtn(int i)
    {
        audS.clip = clips[i];
        audS.Play();
        // From here, taps go to the plates, not the characters.
        changeCol(true);
        // Blocks taps for the length of the clip just started.
        waitForAud();
        Aim = skeAnims[i];
        FenGe = fenGe.动画进场;
        Debug.Log("getBtn执行了");
    }

    private void waitForAud()
    {
        waitTime = audS.clip.length;
        waitMassage = true;
        time = 0;
    }
    private void waitTimes(float seconds)
    {
        waitTime = seconds;
        waitMassage = true;
        time = 0;
    }

    private void noWait()
    {
        waitMassage = false;
    }
    /// <summary>
    /// Entry moves left and exit moves right in 24 steps of 0.4 units, one per frame, so each slide
    /// covers 9.6 units. Each entry step also restarts the wave and adds idle, 24 times in all, and
    /// the exit removes idle 24 times.
    /// </summary>
    private IEnumerator moveSke(bool slideIn)
    {
        // Each slide moves the character it began with over its own full count, so tapping the
        // next character during the exit slide leaves both slides whole.
        SkeletonAnimation ske = Aim;
        int temp_ = number;
        Debug.Log(temp_ + " "+slideIn);
        while (temp_ > 1)
        {
            temp_--;
            if (slideIn)
            {
                //进场需为负数
                ske.transform.position -= new Vector3(changDu / number, 0, 0);
                ske.state.SetAnimation(0, wave(), false);
                ske.state.Complete += idle;
            }
            else
            {
                //退场需为正数
                ske.transform.position += new Vector3(changDu / number, 0, 0);
                ske.state.Complete -= idle;
            }
            yield return null;
        }
    }


    /// <summary>
    /// Chooses the wave animation by Aim's object name, with "wave" for names not listed.
    /// </summary>
    private string wave()
    {
        string temp = "wave";
        switch (Aim.transform.name)
        {
            case "Bee-Top-Middle":
                temp = "wave 1";
                break;
            case "ParentBirds":
                temp = "wave 0";
                break;
            case "Frog":
                temp = "wave 0";
                break;
            default:
                break;
        }
        return temp;
    }
    /// <summary>
    /// Loops idle after the wave, using "idle 0" for characters whose name contains "Bee".
    /// </summary>
    private void idle(Spine.AnimationState state, int trackIndex, int a)
    {
        Aim.loop = true;
        string temp = "idle";
        if (Aim.name.Contains("Bee"))
        {
            temp = "idle 0";
        }
        Aim.AnimationName = temp;
    }
    /// <summary>
    /// true enables the plates and disables the characters; false does the reverse.
    /// </summary>
    private void changeCol(bool toPlates)
    {
        Collider2D[] collidersA, collidersB;
        if (toPlates)
        {
            collidersA = colliders;
            collidersB = colliders2;
        }
        else
        {
            collidersA = colliders2;
            collidersB = colliders;
        }
        for (int i = 0; i < collidersA.Length; i++)
        {
            collidersA[i].enabled = false;
        }

        for (int i = 0; i < collidersB.Length; i++)
        {
            collidersB[i].enabled = true;
        }
    }
    //生成盘子，播放引导语
    private void openThePlate(Spine.AnimationState state, int trackIndex, int a)
    {
        if (once)
        {
            audS.clip = clips2[index];
            audS.Play();
        }
        plate.SetActive(true);
        initPlate();
        Aim.state.Complete -= openThePlate;
    }
    private void closeThePlate()
    {
        plate.SetActive(false);
    }
    private void initPlate()
    {
        // Range(0, 5) gives 0 to 4, so Spr needs five entries; the value is redrawn until it
        // differs from the chosen character.
        var wrongIndex = UnityEngine.Random.Range(0, 5);
        Debug.Log("查看这个随机数是否合格(0~4):"+ wrongIndex);
        while (wrongIndex == index)
        {
            wrongIndex = UnityEngine.Random.Range(0, 5);
        }
        // Range(0, 100) gives 0 to 99, so 50 to 99, half the draws, put the right sprite on
        // option1.
        if (UnityEngine.Random.Range(0, 100) > 49)
        {
            //如果随机出来的数是>49，则盘子1时小对，盘子2是大错
            option1.sprite = Spr[index];
            option2.sprite = Spr[wrongIndex];

            //存储记录正确答案
            PlayerPrefs.SetInt("end", 1);
        }
        else
        {
            //否则盘子1时大错，盘子2是小对
            option1.sprite = Spr[wrongIndex];
            option2.sprite = Spr[index];
            PlayerPrefs.SetInt("end", 2);
        }
        //通过判断end=？来判断点击对错
    }

    void OnDisable()
    {
        
        
    }
}
