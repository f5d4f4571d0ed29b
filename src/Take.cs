/*
 * Drives an NPC talk panel. Set_Take chooses which child panels and buttons show, based on words
 * in the speaker's name. Take_sm and Take_Big_Take pick a random story and type it line by line
 * through the Take_Smting coroutine, and Close_This scales the panel away. The story arrays are
 * field initialisers copied into two lists in Start, so both story methods rely on Start having
 * run. Awake publishes the component as the static Instance, and the static closeing flag is true
 * only during the one-second close animation.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

//小丑
public class Take : MonoBehaviour
{
   
   /// <summary>
   /// ALL_Close and Close_Imaghe are shown together for small and big stories, and hidden together
   /// when Take_sm opens the option panel instead.
   /// </summary>
   public Button ALL_Close;
   public GameObject Close_Imaghe;
    /// <summary>
    /// Rebuilt in Start from small_stoy1 through small_story30 in that order; Take_sm draws from it
    /// by random index.
    /// </summary>
    public List<string[]> samll_Story_List;
    /// <summary>
    /// Rebuilt in Start from Big_story1 through Big_story9; Take_Big_Take draws from it.
    /// </summary>
    public List<string[]> Big_Story_List;
    public GameObject Total_Panel;
    public GameObject Buy_cards_Panel;
    public Button Buy_card;
    public Button mushi_take;//小喵喵的trigger
    public GameObject Mushi_Panel;
    //实例化
    public static Take Instance;
    public Image image_;
    public Text Name;
    public Text Mess;
    /// <summary>
    /// Only enlarges Total_Panel; Set_Take shows it in the 牧师神父 branch, hides it in the 国王 and
    /// default branches, and leaves it unchanged for 小喵喵.
    /// </summary>
    public Button ltch;
    public Button Button1;
    public Button Button2;
    
    void Start()
    {
        ltch.onClick.AddListener((() =>
        {
            Total_Panel.transform.DOScale(new Vector3(1.38f, 1.36f, 0), 0.8f);
        }));
        // The private arrays are field initialisers, so they already hold their lines when Start
        // adds them. List order follows the add order, with index 0 being small_stoy1.
        samll_Story_List = new List<string[]>();
        Big_Story_List = new List<string[]>();
        samll_Story_List.Add(small_stoy1);
        samll_Story_List.Add(small_stoy2);
        samll_Story_List.Add(small_stoy3);
        samll_Story_List.Add(small_sroy4);
        samll_Story_List.Add(small_story5);
        samll_Story_List.Add(small_story6);
        samll_Story_List.Add(small_story7);
        samll_Story_List.Add(small_story8);
        samll_Story_List.Add(small_story9);
        samll_Story_List.Add(small_story10);
        samll_Story_List.Add(small_story11);
        samll_Story_List.Add(small_story12);
        samll_Story_List.Add(small_story13);
        samll_Story_List.Add(small_story14);
        samll_Story_List.Add(small_story15);
        samll_Story_List.Add(small_story16);
        samll_Story_List.Add(small_story17);
        samll_Story_List.Add(small_story18);
        samll_Story_List.Add(small_story19);
        samll_Story_List.Add(small_story20);
        samll_Story_List.Add(small_story21);
        samll_Story_List.Add(small_story22);
        samll_Story_List.Add(small_story23);
        samll_Story_List.Add(small_story24);
        samll_Story_List.Add(small_story25);
        samll_Story_List.Add(small_story26);
        samll_Story_List.Add(small_story27);
        samll_Story_List.Add(small_story28);
        samll_Story_List.Add(small_story29);
        samll_Story_List.Add(small_story30);

        Big_Story_List.Add(Big_story1);
        Big_Story_List.Add(Big_story2);
        Big_Story_List.Add(Big_story3);
        Big_Story_List.Add(Big_story4);
        Big_Story_List.Add(Big_story5);
        Big_Story_List.Add(Big_story6);
        Big_Story_List.Add(Big_story7);
        Big_Story_List.Add(Big_story8);
        Big_Story_List.Add(Big_story9);
        // Close_button is the object Take_Smting reveals after the last line; clicking it only
        // closes this panel.
        Close_button.GetComponent<Button>().onClick.AddListener((() =>
        {
            Close_This();
        }));
        ALL_Close.onClick.AddListener((() =>
        {
            // Any exception from closeTotalPanel, including one from a missing
            // TotalPanel.instance, is swallowed so the view switch and Close_This below still run.
            try
            {
                TotalPanel.instance.closeTotalPanel();
            }
            catch
            {
            }
            Ctrl_View_Show.Instate.Set_Type(View_Type.Close_All);
            Close_This();
        }));
        Buy_card.onClick.AddListener((() =>
        {
            // Switches to the Buy_Card view, scales the card panel in over 0.3 s and calls
            // hideButton, while this panel stays open.
            Ctrl_View_Show.Instate.Set_Type(View_Type.Buy_Card);
            Buy_cards_Panel.transform.DOScale(new Vector3(1.2125f, 1, 0), 0.3f);
            View_manger.Instace.hideButton();
        }));

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    #region 总故事聚合

    private void Awake()
    {
        // Set in Awake so Take.Instance is assigned before any Start reads it; a second Take
        // component would overwrite it.
        Instance = this;
    }
    
    #endregion
    #region 故事

    private string[] small_stoy1 =
    {
        "可我究竟说的是什么呢  思考的价值吗"
    };
    
    private string[] small_stoy2 =
    {
        "曾经有个和你一样的骑士，他来到这，怀揣着希望"
    };
    
    private string[] small_stoy3 =
    {
        "这是个无尽的故事",
        "从这座城堡建立开始  就已经有无数的骑士来到这里",
        "不要怀疑你的目标 "
    };
    
    private string[] small_sroy4 =
    {
        "可故事的结局终究会是美好的 ",
        "公主被解救  骑士获得了奖赏",
        "没有痛苦的故事真的存在吗"
    };
    
    private string[] small_story5 =
    { 
        "可骑士最终也没有找到自己的位置 他会悲伤",
        "不 不是没有找到公主的悲伤"
    };
    
    private string[] small_story6 =
    { 
        "城堡里会再次响起那悠扬的乐声吗?"
    };
    
    private string[] small_story7 =
    { 
        "拯救公主是你唯一的使命"
    };
    
    private string[] small_story8 =
    { 
        "就像每个故事的标配，正义的骑士和邪恶的巨龙"
    };
    
    private string[] small_story9 =
    { 
        "战斗吧！我的骑士，冲上更高的楼层"
    };
    //10
    private string[] small_story10 =
    { 
        "我听说公主一直被恶龙困在99层"
    };
    
    private string[] small_story11 =
    { 
        "偶尔也要施舍一点广告给开发者，他们真的很累"
    };
    
    private string[] small_story12 =
    { 
        "我在这里只负责给你聊天，创始者赋予我的使命"
    };
    
    private string[] small_story13 =
    { 
        "你要吃水果吗？10金币一个"
    };
    
    private string[] small_story14 =
    { 
        "我接个电话"
    };
    
    private string[] small_story15 =
    { 
        "我喝杯水"
    };
    
    private string[] small_story16 =
    { 
        "明天再说吧，我要睡觉了"
    };
    
    private string[] small_story17 =
    { 
        "偷偷告诉你开发者是两名学生哦"
    };
    
    private string[] small_story18 =
    { 
        "我听说旁边的城堡在招新骑士"
    };
    
    private string[] small_story19 =
    { 
        "卡牌，卡牌，卡牌"
    };
    //20
    private string[] small_story20 =
    { 
        "我的王座呢，我有点累了"
    };
    
    private string[] small_story21 =
    { 
        "如果有很多人在这座城堡，我会很开心的",
        "开发者也会更有动力"
    };
    
    private string[] small_story22 =
    { 
        "公主被邪恶的巨龙抓走了，现在身为骑士的人该去救他了"
    };
    
    private string[] small_story23 =
    { 
        "英雄也会失望   会悲伤"
    };
    
    private string[] small_story24 =
    { 
        "只不过这座城堡没有黑夜，可你能否认悲伤的存在？"
    };
    
    private string[] small_story25 =
    { 
        "因为你会迷失  会怀疑  所以我在这"
    };
    
    private string[] small_story26 =
    { 
        "可故事的结局终究是美好的",
        "公主会被骑士拯救 恶龙终究会被战胜",
        "痛苦不复存在  可这是真的吗"
    };
    
    private string[] small_story27 =
    { 
        "还会有人在阁楼独自哭泣吗"
    };
    
    private string[] small_story28 =
    { 
        "只不过漫漫长夜 或许都只是其中的独步者"
    };
    
    private string[] small_story29 =
    { 
        "这座城堡发生过怪事",
        "黑夜中隐隐约约能听到野兽的撕哄"
    };

    private string[] small_story30 =
    {
        "因为这座城堡在哭泣，每个人都背负着独自的痛苦"
    };



#endregion
    
    #region big的小故事



    /// <summary>
    /// 无冕之王
    /// </summary>
    private string[] Big_story1 =
    {
        "我当然是国王",
        "这顶王冠不就是最好的证明",
        "当我第一次来到这座城堡",
        "从废墟中带上这座王冠",
        "我就是国王了"
    };
    //优雅的提琴手
    private string[] Big_story2 =
    {
        "-优雅的提琴手-",
        "曾经我们每晚都能听到 悠扬的乐曲声",
        "它的演奏者是迪卡斯",
        "一位绝对伟大的音乐家",
        "曾经国王最喜欢听这种音乐",
        "可直到不知是哪天",
        "城堡来了一群不速之客-职业小丑",
        "国王哈哈大笑，当即赐赏他们",
        "国王似乎喜欢上了这种滑稽的娱乐",
        "他们以故意出丑来取悦国王",
        "渐渐的音乐家被不再被重视了",
        "但我们仍然每天能听到",
        "他在自己的房间中",
        "独自拉奏",
        "那声音不再欢乐，充满着悲伤",
        "直到有一天他房间的音乐停止了",
        "我们想他也许是死掉了吧  可他的确是死掉了",
        "只不过宫廷中又多出了   一位取悦国王的小丑"
    };
    
    //哭泣王子
    private string[] Big_story3 =
    {
        "我有没有给你讲过哭泣王子的故事",
        "从前有一位王子  他本是无忧无虑",
        "但在国王外出的时候  一位巫女进入了城堡",
        "给他施加了诅咒",
        "让他从此失去了说话的能力",
        "国王回来之后十分悲伤",
        "但即使最好的御医 也对此无能为力",
        "渐渐的大家都开始远离小王子",
        "没人再愿意陪他玩耍",
        "他渐渐的将自己封闭在房间中",
        "每晚都能听到细微的哭声",
    };
    
    //黑色的白雪
    private string[] Big_story4 =
    {
        "-黑色的白雪-",
        "可这座城堡总有怪事发生",
        "那是一天深夜",
        "小公主还在外面玩耍",
        "突然她跑进来",
        "大声的呼喊着  “黑色的雪！”",
        "是啊，黑色的雪",
        "那当然是黑色的雪",
        "只不过那天深夜 ",
        "似乎所有人都很焦灼"
    };
    
    //灰色骑士
    private string[] Big_story5 =
    {
        "-灰色骑士-",
        "从前有一个比你还优秀的骑士",
        "强大 努力  他本可以一直往上走拯救出公主",
        "可在无休止的挑战中",
        "他对自己产生了怀疑",
        "认为这一切没有意义  甚至认为公主是不存在的",
        "他说这座塔是座监狱",
        "被困住的从来不是公主 而是他自己 ", 
        "真的是不可理喻 ",
        "...",
        "他彻底疯掉了",
        "我们将它囚禁在低下一层"
    };
    
    //夕阳守卫
    private string[] Big_story6 =
    {
        "国王特别喜欢在城堡上面看夕阳",
        "他害怕丢失这么美的景色",
        "于是指派了一名守卫",
        "让他每天盯着太阳",
        "如果哪天太阳没有升起就报告给他",
        "于是在年复一年中  ",
        "“夕阳守卫”只干了一件事",
        "每天盯着太阳",
        "他的工作从来没有疏忽 ",
        "国王说他是最负责的骑士",
        "可被国王认同的价值   真的有价值吗？",
        "还是这一切都是个人价值的谎言呢"
    };
    
    //敲钟人的故事
    private string[] Big_story7 =
    {
        "-敲钟人的故事-",
        "滴答滴答~~",
        "教堂的钟声又一次响起了啊",
        "从前教堂中有个敲钟的怪人",
        "他很奇怪",
        "是在规定的时间起床，敲钟，睡觉",
        "几十年来也吃着一样的饭",
        "他的生活没有变数",
        "他们说他是个怪人 ",
        "没有变数的生活让他安心"
    };
    
    //弱小的骑士
    private string[] Big_story8 =
    {
        "-弱小的骑士-",
        "从前有一个很弱小的骑士",
        "刚开始 大家都很愿意",
        "在各方面都帮帮他",
        "但时间长了",
        "慢慢的所有人都疏远他了  ",
        "小骑士很迷茫",
        "他也不知道自己到底该怎么办了"
    };
    
    //风一样的旅人
    private string[] Big_story9 =
    {
        "-风一样的旅人-",
        "曾经城堡中出现过一位旅行者",
        "谁都不知道他从何而来",
        "他的到来也没有掀起任何波澜",
        "甚至城堡中很多人根本不知道", 
        "他总是默默无闻  ",
        "直到有一天 ",
        "人们猛然发现他已经离开了",
        "人们说他就像一阵风  ",
        "没人会记得他",
        "也更不会有人为他流泪"
    };
    
    /// <summary>
    /// 无望的囚徒
    /// </summary>
    private string[] Big_story10 =
    {
        "-无望的囚徒-",
        "可直到现在也没人知道他是如何消失的", 
        "但准确的说从我来到这座城堡开始",
        "他就一直被囚禁在那里",
        "风声雨声，或是一切不相干的故事" ,
        "似乎都与他无关  ",
        "可那里有什么呢？",
        "昏暗无光，",
        "人们说他就像一阵风  ",
        "没人会记得他",
        "也更不会有人为他流泪"


    };
  

    #endregion

    #region 对应Take的内部按钮的属性和方法

    public GameObject Close_button;
    /// <summary>
    /// Indices 0 to 3 are used, so at least four entries are needed. The entries passed to
    /// Show_Take_Y_ir_N need a Take_Story component.
    /// </summary>
    public GameObject[] shoeTake_s;

    /// <summary>
    /// 给出对应的信息
    /// </summary>
    public void Set_Take(Sprite image,string Names)
    {
        // The branches test Contains in order, so a name holding 国王 takes the first branch even if
        // it also holds another keyword. A name matching none, including an empty one, takes the
        // default branch, which shows shoeTake_s[1] and Buy_card.
        if (Names.Contains("国王"))
        {
            // This branch changes only Buy_card, ltch and shoeTake_s[2] and [3]; shoeTake_s[0] and
            // [1] keep the state the last call left.
            Buy_card.gameObject.SetActive(false);
            ltch.gameObject.SetActive(false);
            shoeTake_s[2].SetActive(false);
            shoeTake_s[3].SetActive(false);
            ltch.gameObject.SetActive(false);
            image_.sprite = image;
            Name.text = Names;
        }
        else if (Names.Contains("牧师神父"))
        {
            shoeTake_s[0].SetActive(false);
            shoeTake_s[1].SetActive(false);
            shoeTake_s[2].SetActive(true);
            shoeTake_s[3].SetActive(false);
            Buy_card.gameObject.SetActive(false);
            ltch.gameObject.SetActive(true);
            image_.sprite = image;
            Name.text = Names;
        }
        else if (Names.Contains("小喵喵"))
        {
            // Buy_card and ltch keep whatever state they had before this call.
            shoeTake_s[0].SetActive(false);
            shoeTake_s[1].SetActive(false);
            shoeTake_s[3].SetActive(true);
            shoeTake_s[2].SetActive(false);
            image_.sprite = image;
            Name.text = Names;
        }
        else
        {
            shoeTake_s[0].SetActive(false);
            shoeTake_s[1].SetActive(true);
            ltch.gameObject.SetActive(false);
            shoeTake_s[2].SetActive(false);
            shoeTake_s[3].SetActive(false);
            Buy_card.gameObject.SetActive(true);
            image_.sprite = image;
            Name.text = Names;
        }
    }
    
    /// <summary>
    /// closeing
    /// </summary>
    public static bool closeing = false;
    /// <summary>
    /// 小故事
    /// </summary>
    public void Take_sm()
    {
        Mess.gameObject.SetActive(true);
        shoeTake_s[0].SetActive(false);
		shoeTake_s[1].SetActive(false);
        // Stops a story still running from an earlier call, so two coroutines never write into
        // Mess at once.
        StopAllCoroutines();
        Mess.text = "";
        // The integer Random.Range excludes its upper bound, so it returns 0 to 9. Values 0 to 5
        // pick a story, which happens in 6 of 10 calls, or 60%.
        if (UnityEngine.Random.Range(0,10) < 6)
        {
            Close_Imaghe.SetActive(true);
            ALL_Close.gameObject.SetActive(true);
            // The index ranges from 0 to Count-1, so each of the 30 lists built in Start is
            // equally likely.
            StartCoroutine(Take_Smting(samll_Story_List[UnityEngine.Random.Range(0, samll_Story_List.Count)]));
        }
        else
        {
            ALL_Close.gameObject.SetActive(false);
            Close_Imaghe.SetActive(false);
            // In the other 40% the close controls are hidden and option panel 0 opens, which
            // Show_Take_Y_ir_N maps to DoTake(0).
            Show_Take_Y_ir_N(0);
        }
    }

    public void Take_Big_Take()
    {
        Mess.gameObject.SetActive(true);
        StopAllCoroutines();
        Mess.text = "";
        Close_Imaghe.SetActive(true);
        ALL_Close.gameObject.SetActive(true);
        shoeTake_s[0].SetActive(false);
		shoeTake_s[1].SetActive(false);
        // Big stories pause 1.5 s per line instead of 2 s, and Button1 and Button2 are hidden
        // while they play.
        StartCoroutine(Take_Smting(Big_Story_List[UnityEngine.Random.Range(0, Big_Story_List.Count)],true));
        Button1.gameObject.SetActive(false);
        Button2.gameObject.SetActive(false);
    }

    //选项
    /// <summary>
    /// 三个选项
    /// </summary>
    /// <param name="index"></param>
    public void Show_Take_Y_ir_N(int index)
    {
        // Maps the panel index to a DoTake argument: 2 first calls chongzhiMushi and then
        // DoTake(2), 3 calls DoTake(7), and any other index passes itself through, so 0 gives
        // DoTake(0).
        shoeTake_s[index].SetActive(true);
        if (index == 2)
        {
            shoeTake_s[index].GetComponent<Take_Story>().chongzhiMushi();
            shoeTake_s[index].GetComponent<Take_Story>().DoTake(2);
        }else if (index == 3)
        {
            shoeTake_s[index].GetComponent<Take_Story>().DoTake(7);
        }
        else
        {
            shoeTake_s[index].GetComponent<Take_Story>().DoTake(index);
        }
    }
    
    /// <summary>
    /// 小故事
    /// </summary>
    /// <param name="takes"></param>
    /// <returns></returns>
    IEnumerator Take_Smting(string[] takes,bool is_Big = false)
    {
        // Each line is typed over 0.5 s, then the loop waits 1.5 s for big stories or 2 s
        // otherwise before clearing Mess. A three-line small story takes 6 s and the 18-line
        // Big_story2 takes 27 s; an empty array shows the close button at once.
        foreach (var oneSentens in takes)
        {
            Mess.text = "";
            Mess.DOText(oneSentens, 0.5f).OnComplete((() =>
            {
             
            }));
            if (is_Big)
            {
                yield return new WaitForSeconds(1.5f);
            }
            else
            {
                yield return new WaitForSeconds(2f);
            }

        }

        Close_button.SetActive(true);
    }
    #endregion

    #region 关闭自身
    public void Close_This()
    {
        // closeing is raised before the tween starts and lowered in its OnComplete, so it stays
        // true for the full 1 s scale-out.
        closeing = true;
        Close_button.SetActive(false);
        gameObject.transform.DOScale(new Vector3(0, 0, 0), 1f).OnComplete((() =>
        {
            closeing = false;
        }));
        // Hidden_UI runs immediately, without waiting for the scale-out to finish.
        View_manger.Instace.Hidden_UI(true);
    }

    #endregion
}
