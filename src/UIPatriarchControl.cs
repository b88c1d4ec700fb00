/*
 * Runs a parental gate: three distinct digits from 1 to 9 are shown as words in ascending order,
 * and the player must press those three of nine buttons. Each first press flips a button's off and
 * on images and counts as right when its digit is a target; after the third press PassJudge either
 * resets or calls SuccessPass, which fires the one-time handlers, hides the gate, opens the panel
 * chosen by the saved PatriarchControl value and draws new digits.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPatriarchControl : MonoBehaviour
{
    //初始化界面文本数字大小描述
    public Text TxtNumShow;

    //随机出的数字 随机与显示同步
    int[] objNum = new int[3];

    //点击比对时的序号，用于成功给目标数组赋值
    int comparNum;

    string[] numC = new string[] { "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };

    //存储按键的数组
    public List<Button> BtnAllNum = new List<Button>();

    //判断是否为输入正确顺序
    bool[] success = new bool[3];


    public static UIPatriarchControl instance;

    public bool isTimeControl=true;

    /// <summary>
    /// Raised once, on the next correct answer, before the gate closes; returning drops its handlers.
    /// </summary>
    public event System.Action onAnswerCorrect = () => { };

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        //首先生成随机目标数字
        RandomNumCreat();
    }

    // Update is called once per frame
    void Update()
    {
    }

    //每次开启面板随机生成3个不重复的数字，转化成文字形式，并显示
    public void RandomNumCreat()
    {
        objNum = new int[3];

        int[] num = { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        for (int i = 0; i < objNum.Length; i++)
        {
            // An index already taken is zeroed in num, so the loop retries until it hits an unused
            // digit; only three of nine are taken, so one always remains.
            while (objNum[i] == 0)
            {
                int index = Random.Range(0, 9);
                if (num[index] != 0)
                {
                    objNum[i] = num[index];
                    num[index] = 0;
                }
            }
        }
        TxtNumShowOnStar();

        Debug.Log("目标数字：" + objNum[0] + " " + objNum[1] + " " + objNum[2]);

        
    }

    //将数字转换成文字显示
    public void TxtNumShowOnStar()
    {
        List<int> list = new List<int>();
        list.AddRange(objNum);
        // Sorting hides the drawn order: targets 7, 2, 5 display as the words for 2, 5, 7.
        list.Sort();
        TxtNumShow.text = numC[list[0]-1] + "，" + numC[list[1]-1] + "，" + numC[list[2]-1];
    }

    //按钮序号响应
    public void BtnNumOnClick(int num)
    {
        GameObject childObj = BtnAllNum[num - 1].gameObject;
        // A button already on is ignored, so each digit counts at most once.
        if (childObj.transform.Find("off").gameObject.activeSelf)
        {
            childObj.transform.Find("off").gameObject.SetActive(false);
            childObj.transform.Find("on").gameObject.SetActive(true);
            //比对数字
            for (int i = 0; i < objNum.Length; i++)
            {
                if (num == objNum[i])
                {
                    // Order does not matter: press number comparNum is marked right if its digit
                    // is any target.
                    success[comparNum] = true;
                }
            }

            comparNum += 1;
            // With targets 2, 5, 7, pressing 5, 2, 7 passes; pressing 5, 2, 9 leaves success[2]
            // false, so PassJudge resets.
            if (comparNum == objNum.Length)
            {
                PassJudge();
            }
        }
    }

    //判断验证是否成功（数字全部正确）
    public void PassJudge()
    {
        // The first false calls Recover; SuccessPass runs only on reaching the last index, meaning
        // all three are true.
        for (int i = 0; i < success.Length; i++)
        {
            if (success[i]==false)
            {
                Recover();
                break;
            }
            if (i == success.Length-1)
            {
                SuccessPass();
            }
        }
    }

    //恢复初始状态
    public void Recover()
    {
        for (int i = 0; i < BtnAllNum.Count; i++)
        {
            BtnAllNum[i].transform.Find("off").gameObject.SetActive(true);
            BtnAllNum[i].transform.Find("on").gameObject.SetActive(false);
        }

        for (int i = 0; i < success.Length; i++)
        {
            success[i] = false;
        }
        comparNum = 0;
    }

    //验证成功，关闭此面板，开启父面板
    public void SuccessPass()
    {
        Debug.Log("家长控制通过");
        // The handlers are swapped for an empty action before running, so each runs once and any
        // added during the call wait for the next pass.
        System.Action answered = onAnswerCorrect;
        onAnswerCorrect = () => { };
        answered();
        gameObject.SetActive(false);
        // 1 is saved by UIControls and opens ParentCenter; 2 is saved by Deblocking and opens the
        // pay reminder; other values open nothing.
        if (PlayerPrefs.GetInt("PatriarchControl",0)==1)
        {
            UIControls.instance.OpenAndCloseParent(true);
        }
        else if(PlayerPrefs.GetInt("PatriarchControl", 0) == 2)
        {
            Deblocking.instance.OpenAndColsePayReminder(true);
        }
       
        Recover();
        RandomNumCreat();
    }

    /// <summary>
    /// Shows the gate, as the lock of a Utils.Button does.
    /// </summary>
    public void DisplayParentalLock()
    {
        gameObject.SetActive(true);
    }

    //返回
    public void BtnReturnOnClick()
    {
        // Leaving drops pending handlers, so they never run for this opening.
        onAnswerCorrect = () => { };
        if (UIControls.instance)
        {
            // In the menu scene UIControls hides the gate and shows BtnPlay again; elsewhere the
            // gate only hides itself.
            UIControls.instance.OpenAndCloseBtnPlay(true);
            UIControls.instance.OpenAndClosePatriarchCintrol(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
        
        Recover();
        RandomNumCreat();
    }
}
