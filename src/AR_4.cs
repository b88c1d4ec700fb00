/*
 * Runs a tap-to-play game with five colliders over twelve Spine characters. The first tap on a
 * collider plays a wave on its group and plays clips[i] on auds[0]. Later taps pick one of four
 * animations and clips at random from that collider's str and clips arrays and play them on
 * auds[i]. Complete handlers bound in Start return each character to a looping idle. Each press
 * starts a short coroutine that copies ARControl's provisionalBool into approval, and presses are
 * ignored while approval is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
public class AR_4 : MonoBehaviour
{
    public Collider2D[] colliders;
    public AudioClip[] clips;
    public AudioSource[] auds;
    /// <summary>
    /// Entry i holds the arrays for collider i; MusicSkeAnim indexes them with 0 to 3, so each
    /// array needs four entries.
    /// </summary>
    List<AudioClip[]> list_Audio = new List<AudioClip[]>();
    List<string[]> list_Str = new List<string[]>();
    public SkeletonAnimation[] SkeAnima;
    
    public AudioClip[] clips0;
    public AudioClip[] clips1;
    public AudioClip[] clips2;
    public AudioClip[] clips3;
    public AudioClip[] clips4;

    public string[] str0;
    public string[] str1;
    public string[] str2;
    public string[] str3;
    public string[] str4;

    int num;
    /// <summary>
    /// Set to 1 once collider i has had its first tap; there are five entries, one per collider.
    /// </summary>
    int[] twice=new int[5];
    SkeletonAnimation retAim;
    bool approval=false;
    private void Start()
    {
        list_Audio.Add(clips0);
        list_Audio.Add(clips1);
        list_Audio.Add(clips2);
        list_Audio.Add(clips3);
        list_Audio.Add(clips4);

        list_Str.Add(str0);
        list_Str.Add(str1);
        list_Str.Add(str2);
        list_Str.Add(str3);
        list_Str.Add(str4);

        // num is written here but not read.
        for (int i = 0; i < SkeAnima.Length; i++)
        {
            num = i;
            // Only i from 0 to 4 binds handlers: i = 2 binds skeletons 2 to 5, i = 3 binds 6 to 9,
            // and i = 4 binds 10 and 11; larger i binds nothing.
            SkeAnimaEnd(i);
        }
        num = 0;
    }

    private void LateUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {
            StartCoroutine(Waiting_for_approval());
            // approval was set by the coroutine of an earlier press, about 0.1 s plus two frames
            // later, so the press after one that came with a keep-mode toggle is ignored.
            if(ARControl.instance == null||approval) { return; }
            Debug.Log(approval);
            for (int i = 0; i < colliders.Length; i++)
            {
                if (colliders[i].OverlapPoint(ARControl.instance.inputDot * 2))
                {
                    Debug.Log("居然运行了");
                    // A first tap records the collider and stops the loop; later taps do not
                    // break, so every overlapping collider that was already tapped responds.
                    if (twice[i] == 0)
                    {
                        skeAnim(i);
                        auds[0].clip = clips[i];
                        auds[0].Play();
                        twice[i] = 1;
                        break;
                    }
                    else
                    {
                        MusicSkeAnim(i);
                    }
                }
            }
        }
    }




    private IEnumerator Waiting_for_approval()
    {
        // After this delay the flag read includes one set by keepTest2 during the same press; the
        // flag is cleared after reading.
        yield return new WaitForSecondsRealtime(0.1f);
        yield return 0;
        yield return 0;
        if (ARControl.instance == null) { yield break; }
        Debug.Log("provisionalBool ; "+ARControl.instance.provisionalBool);
        if (ARControl.instance.provisionalBool)
        {
            approval = true;
        }else
        {
            approval = false;
        }
        ARControl.instance.provisionalBool = false;
    }

    /// <summary>
    /// Collider groups: 0 maps to skeleton 0, 1 to 1, 2 to 2 through 5, 3 to 6 through 9, and 4 to
    /// 10 and 11, each given its wave animation.
    /// </summary>
    void skeAnim(int i)
    {
        //wave
        switch (i)
        {
            case 0:
                SkeAnima[0].AnimationName = "wave";
                break;
            case 1:
                SkeAnima[1].AnimationName = "wave";
                break;
            case 2:
                SkeAnima[2].AnimationName = "wave 0";
                SkeAnima[3].AnimationName = "wave 1";
                SkeAnima[4].AnimationName = "wave 2";
                SkeAnima[5].AnimationName = "wave 3";
                break;
            case 3:
                for (int j = 6; j < 9; j++)
                {
                    SkeAnima[j].AnimationName = "wave 0";
                }
                SkeAnima[9].AnimationName = "wave";
                break;
            case 4:
                SkeAnima[10].AnimationName = "wave 0";
                SkeAnima[11].AnimationName = "wave";
                break;
            default:
                break;
        }
    }
    void MusicSkeAnim(int i)
    {
        // Range(0, 4) gives 0 to 3. For example, collider 2 with move 1 plays str2[1] on skeleton
        // 3 and clips2[1] on auds[2].
        int move = UnityEngine.Random.Range(0, 4);
        getAnimation(i, move).AnimationName = list_Str[i][move];
        auds[i].clip = list_Audio[i][move];
        auds[i].Play();
    }

    /// <summary>
    /// Picks one skeleton per group: moves 0 to 3 map to 2 through 5 for collider 2 and to 6
    /// through 9 for collider 3, while collider 4 always uses 11. retAim is a field, so an unknown
    /// i returns the previous pick.
    /// </summary>
    SkeletonAnimation getAnimation(int i, int move)
    {
        switch (i)
        {
            case 0:
                retAim = SkeAnima[0];
                break;
            case 1:
                retAim = SkeAnima[1];
                break;
            case 2:
                retAim = SkeAnima[move+2];
                break;
            case 3:
                retAim = SkeAnima[move + 6];
                break;
            case 4:
                retAim = SkeAnima[11];
                break;
            default:
                break;
        }
        if (retAim == null)
        {
            Debug.Log("getAnimation() 出错了");
        }
        return retAim;
    }

    void SkeAnimaEnd(int i)
    {
        // Skips binding when this skeleton's state is not built yet.
        if(SkeAnima[i].state == null)
        {
            return;
        }
        switch (i)
        {
            case 0:
                SkeAnima[i].state.Complete += ske0;
                break;
            case 1:
                SkeAnima[i].state.Complete += ske1;
                break;
            case 2:
                SkeAnima[2].state.Complete += ske2;
                SkeAnima[3].state.Complete += ske3;
                SkeAnima[4].state.Complete += ske4;
                SkeAnima[5].state.Complete += ske5;
                break;
            case 3:
                SkeAnima[7].state.Complete += ske7;
                SkeAnima[8].state.Complete += ske8;
                SkeAnima[9].state.Complete += ske9;
                SkeAnima[6].state.Complete += ske6;
                break;
            case 4:
                SkeAnima[10].state.Complete += ske10;
                SkeAnima[11].state.Complete += ske11;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each handler switches its skeleton to a looping idle variant after any animation on it
    /// completes.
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
