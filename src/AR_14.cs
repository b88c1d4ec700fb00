/*
 * Runs a tap-to-dance AR scene: a release while nothing is playing starts clip cli, switches the
 * SkeAnima skeletons from idle to freestyle and enables the tap targets for the clip's length.
 * While it plays, pressing on target i plays a random one of four moves on a skeleton from
 * SkeAnimaS together with the matching clip on audsS[i]. When the timer runs out the scene returns
 * to idle and disables the targets. Set_AnimaNext switches which set of Complete handlers is
 * subscribed, so each skeleton keeps looping the current mode's animation.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using System.Linq;
using UnityEngine.UI;
using Vuforia;

public class AR_14 : MonoBehaviour {

    public AudioSource auds;
    public SkeletonAnimation[] SkeAnima;
    /// <summary>
    /// Skeletons that play the tapped moves, picked by getAnimation; entries up to index 13 are
    /// used.
    /// </summary>
    public SkeletonAnimation[] SkeAnimaS;
    public AudioClip cli;
    public Collider2D[] colliders;
    //五哥声音
    public AudioSource[] audsS;
    /// <summary>
    /// Clips per target, indexed by the random move 0–3, so each array needs at least four entries.
    /// </summary>
    public AudioClip[] clips0;
    public AudioClip[] clips1;
    public AudioClip[] clips2;
    public AudioClip[] clips3;
    public AudioClip[] clips4;


    #region 泥巴
    //泥巴动画
    public string[] str0;
    public string[] str1;
    public string[] str2;
    public string[] str3;
    public string[] str4;
    #endregion

    /// <summary>
    /// Built in Awake so that list_Audio[i][move] and list_Str[i][move] give the clip and animation
    /// name for target i; both lists must keep the same target order.
    /// </summary>
    List<AudioClip[]> list_Audio = new List<AudioClip[]>();//声音
    List<string[]> list_Str = new List<string[]>();//动画轨道

    /// <summary>
    /// True while cli is playing and the targets are live.
    /// </summary>
    private bool isPlay;
    /// <summary>
    /// Seconds left of cli; it starts at -1 so the first release can start playback, and any value
    /// of 0 or below means ready.
    /// </summary>
    private float timer;
    private bool allow;


    /// <summary>
    /// Only None versus not-None matters: Set_AnimaNext sets a style on its first call and never
    /// changes it again.
    /// </summary>
    enum animaStyle
    {
        None,
        Idle,
        Free
    }
    private animaStyle AnimaStyle;
    private SkeletonAnimation tempSke;
    private SkeletonAnimation retAim;

    private void Awake()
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

        // Targets stay off until playback starts; then the idle names are applied and the idle
        // handlers are subscribed.
        setCollidersEnabled(false);
        timer = -1f;
        setAnimation(false);
    }

    /// <summary>
    /// true gives every skeleton but the last 'freestyle' and the last one 'wave', then swaps to
    /// the freestyle handlers; false restores the idle name of each of indices 0–11 one by one and
    /// swaps to the idle handlers.
    /// </summary>
    private void setAnimation(bool dancing)
    {
        //播放间隔动画
        if (dancing)
        {
            for (int i = 0; i < SkeAnima.Length - 1; i++)
            {
                SkeAnima[i].AnimationName = "freestyle";
            }

            SkeAnima[SkeAnima.Length - 1].AnimationName = "wave";
            Set_AnimaNext(false);

        }
        else
        {
            //播放间隔动画
            SkeAnima[0].AnimationName = "idle";
            SkeAnima[1].AnimationName = "idle";

            SkeAnima[2].AnimationName = "idle 0";
            SkeAnima[3].AnimationName = "idle 1";
            SkeAnima[4].AnimationName = "idle 2";
            SkeAnima[5].AnimationName = "idle 3";

            SkeAnima[6].AnimationName = "idle";
            SkeAnima[7].AnimationName = "idle";
            SkeAnima[8].AnimationName = "idle";
            SkeAnima[9].AnimationName = "idle";

            SkeAnima[10].AnimationName = "idle";
            SkeAnima[11].AnimationName = "idle";
            Set_AnimaNext(true);
        }
    }


    /// <summary>
    /// The reset runs before the release check, so on the frame the timer expires the scene drops
    /// back to idle, and a release in that same frame can restart it at once.
    /// </summary>
    void LateUpdate()
    {

        //播放动画间隔
        if (timer <= 0 && isPlay)
        {
            isPlay = !isPlay;
            setAnimation(isPlay);
            setCollidersEnabled(isPlay);
        }

        if (Input.GetMouseButtonUp(0))
        {

            // Without ARControl the frame ends here, which also skips the timer countdown below.
            if (ARControl.instance == null)
            {
                return;
            }

            // Releases while the clip is still playing are ignored; e.g. with a 12 s clip the
            // timer becomes 12 and counts down by deltaTime until it reaches 0 or below.
            if (timer <= 0)
            {
                isPlay = true;//真正开始
                timer = cli.length;
                auds.clip = cli;
                auds.Play();

                setAnimation(isPlay);
                setCollidersEnabled(isPlay);
            }

        }

        if (isPlay)
        {
            timer -= Time.deltaTime;

            for (int i = 0; i < colliders.Length; i++)
            {
                // Tests the doubled ARControl input point against each target on the press frame;
                // there is no break, so every overlapping target fires.
                if (colliders[i].OverlapPoint(ARControl.instance.inputDot * 2) && Input.GetMouseButtonDown(0))
                {
                    MusicSkeAnim(i);
                }
            }

        }


    }

    private void setCollidersEnabled(bool toBe)
    {
        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = toBe;
        }
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so move is 0–3 and indexes both the
    /// target's name array and its clip array.
    /// </summary>
    private void MusicSkeAnim(int i)
    {
        int move = Random.Range(0, 4);

        tempSke = getAnimation(i, move);

        // Skeletons whose name contains 'Lelie' get the move directly on track 0 of their
        // AnimationState as a one-shot (loop false); the others go through AnimationName instead.
        if (tempSke.gameObject.name.Contains("Lelie"))
        {
            tempSke.state.SetAnimation(0, list_Str[i][move], false);
        }
        else
        {
            tempSke.AnimationName = list_Str[i][move];
        }

        audsS[i].clip = list_Audio[i][move];
        audsS[i].Play();
    }

    /// <summary>
    /// Maps target i and move to a SkeAnimaS entry: targets 0, 2 and 3 have four skeletons each
    /// (0–3, 5–8, 9–12), targets 1 and 4 have one each (4 and 13); e.g. i = 2, move = 1 picks
    /// SkeAnimaS[6]. retAim is a field, so an index outside 0–4 returns the previous pick, and a
    /// null result is only logged.
    /// </summary>
    private SkeletonAnimation getAnimation(int i, int move)
    {
        switch (i)
        {
            case 0:
                retAim = SkeAnimaS[move];
                break;
            case 1:
                retAim = SkeAnimaS[4];
                break;
            case 2:
                retAim = SkeAnimaS[move + 5];
                break;
            case 3:
                retAim = SkeAnimaS[move + 9];
                break;
            case 4:
                retAim = SkeAnimaS[13];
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


    /// <summary>
    /// The first call records a style and subscribes the requested handler set; each later call
    /// first unsubscribes the opposite set, so idle handlers don't pull dancing skeletons back to
    /// idle on their next Complete, or the reverse. setAnimation's calls alternate between the two
    /// modes.
    /// </summary>
    public void Set_AnimaNext(bool idle)
    {
        if (idle)
        {
            if (AnimaStyle == animaStyle.None)
            {
                AnimaStyle = animaStyle.Idle;
            }
            else
            {
                set_free(false);
            }
            set_idle(true);
        }
        else
        {
            if (AnimaStyle == animaStyle.None)
            {
                AnimaStyle = animaStyle.Free;
            }
            else
            {
                set_idle(false);
            }
            set_free(true);
        }
    }
    /// <summary>
    /// Loops over every SkeAnima index, but SkeAnimaEnd acts only for 0–4, where cases 2–4 wire
    /// whole groups, so each of the twelve idle handlers is subscribed or unsubscribed once per
    /// call.
    /// </summary>
    private void set_idle(bool subscribe)
    {
        for (int i = 0; i < SkeAnima.Length; i++)
        {
            SkeAnimaEnd(i, subscribe);
        }
    }

    private void set_free(bool subscribe)
    {
        for (int i = 0; i < SkeAnima.Length; i++)
        {
            free_SkeAnimaEnd(i, subscribe);
        }
    }



    /// <summary>
    /// The null check looks only at SkeAnima[i]'s state; if that skeleton has no state yet, nothing
    /// in its group is wired. Groups are 0, 1, 2–5, 6–9 and 10–11.
    /// </summary>
    private void SkeAnimaEnd(int i, bool subscribe)
    {
        if (SkeAnima[i].state == null)
        {
            return;
        }
        if (subscribe)
        {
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
        else
        {
            switch (i)
            {
                case 0:
                    SkeAnima[i].state.Complete -= ske0;
                    break;
                case 1:
                    SkeAnima[i].state.Complete -= ske1;
                    break;
                case 2:

                    SkeAnima[2].state.Complete -= ske2;
                    SkeAnima[3].state.Complete -= ske3;
                    SkeAnima[4].state.Complete -= ske4;
                    SkeAnima[5].state.Complete -= ske5;
                    break;
                case 3:
                    SkeAnima[7].state.Complete -= ske7;
                    SkeAnima[8].state.Complete -= ske8;
                    SkeAnima[9].state.Complete -= ske9;
                    SkeAnima[6].state.Complete -= ske6;
                    break;
                case 4:
                    SkeAnima[10].state.Complete -= ske10;

                    SkeAnima[11].state.Complete -= ske11;
                    break;
                default:
                    break;
            }
        }
    }


    /// <summary>
    /// Idle handlers set loop before the name so the idle plays looping, and they fire again at
    /// each idle cycle end, reassigning the same name.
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
    /// Skeletons 2–5 use their own numbered idles, matching the names setAnimation(false) gives
    /// them.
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

    //free
    private void free_SkeAnimaEnd(int i, bool subscribe)
    {
        // Matches SkeAnimaEnd for the freestyle handlers, with the same group layout and the same
        // null check.
        if (SkeAnima[i].state == null)
        {
            return;
        }
        if (subscribe)
        {
            switch (i)
            {
                case 0:
                    SkeAnima[i].state.Complete += free_ske0;
                    break;
                case 1:
                    SkeAnima[i].state.Complete += free_ske1;
                    break;
                case 2:

                    SkeAnima[2].state.Complete += free_ske2;
                    SkeAnima[3].state.Complete += free_ske3;
                    SkeAnima[4].state.Complete += free_ske4;
                    SkeAnima[5].state.Complete += free_ske5;
                    break;
                case 3:
                    SkeAnima[7].state.Complete += free_ske7;
                    SkeAnima[8].state.Complete += free_ske8;
                    SkeAnima[9].state.Complete += free_ske9;
                    SkeAnima[6].state.Complete += free_ske6;
                    break;
                case 4:
                    SkeAnima[10].state.Complete += free_ske10;
                    SkeAnima[11].state.Complete += free_ske11;
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (i)
            {
                case 0:
                    SkeAnima[i].state.Complete -= free_ske0;
                    break;
                case 1:
                    SkeAnima[i].state.Complete -= free_ske1;
                    break;
                case 2:

                    SkeAnima[2].state.Complete -= free_ske2;
                    SkeAnima[3].state.Complete -= free_ske3;
                    SkeAnima[4].state.Complete -= free_ske4;
                    SkeAnima[5].state.Complete -= free_ske5;
                    break;
                case 3:
                    SkeAnima[7].state.Complete -= free_ske7;
                    SkeAnima[8].state.Complete -= free_ske8;
                    SkeAnima[9].state.Complete -= free_ske9;
                    SkeAnima[6].state.Complete -= free_ske6;
                    break;
                case 4:
                    SkeAnima[10].state.Complete -= free_ske10;
                    SkeAnima[11].state.Complete -= free_ske11;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Freestyle handlers keep each skeleton looping 'freestyle' while cli plays.
    /// </summary>
    private void free_ske0(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[0].loop = true;
        SkeAnima[0].AnimationName = "freestyle";
    }
    private void free_ske1(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[1].loop = true;
        SkeAnima[1].AnimationName = "freestyle";
    }


    private void free_ske2(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[2].loop = true;
        SkeAnima[2].AnimationName = "freestyle";
    }
    private void free_ske3(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[3].loop = true;
        SkeAnima[3].AnimationName = "freestyle";
    }
    private void free_ske4(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[4].loop = true;
        SkeAnima[4].AnimationName = "freestyle";
    }
    private void free_ske5(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[5].loop = true;
        SkeAnima[5].AnimationName = "freestyle";
    }


    private void free_ske6(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[6].loop = true;
        SkeAnima[6].AnimationName = "freestyle";
    }
    private void free_ske7(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[7].loop = true;
        SkeAnima[7].AnimationName = "freestyle";
    }
    private void free_ske8(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[8].loop = true;
        SkeAnima[8].AnimationName = "freestyle";
    }
    private void free_ske9(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[9].loop = true;
        SkeAnima[9].AnimationName = "freestyle";
    }


    private void free_ske10(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[10].loop = true;
        SkeAnima[10].AnimationName = "freestyle";
    }
    /// <summary>
    /// Skeleton 11 loops 'wave' instead, matching the name setAnimation(true) gives the last
    /// skeleton when SkeAnima has exactly 12 entries.
    /// </summary>
    private void free_ske11(Spine.AnimationState state, int trackIndex, int a)
    {
        SkeAnima[11].loop = true;
        SkeAnima[11].AnimationName = "wave";
    }

}
