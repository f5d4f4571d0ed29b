using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Dialogue box for an NPC. The Yes-click action depends on this GameObject's name and the matching
/// Player_main_Ctiy flag, and type 0 on the knight deck only closes the message.
/// </summary>
public class Take_Story : MonoBehaviour
{
    public Text tile_Text;
    public Text Yes;
    public Text xian;
    public Text No;
    public Text xian2;
    public Button Yes_button;
    public Button No_button;
    public GameObject jxjsPanel;    // 进行救赎面板
    public bool yes_addHeath;
    public Sprite[] HP;             // 用于呈现的骷髅数量 限制血量上限
    public Image xsHp;              // 新的血量上限
    public int jbNum = 555;         // 需要的金币数量
    private bool isMiaotake;        // 是否正在说话
    public Paizu_Ctrl paiz_Ctrl;    //卡组查看
    public GameObject kazu;         // 卡牌栏
    public int qishitype;
    public GameObject jinxingJiuShuPanel;   // 进行救赎功能面板
    void Start()
    {
        
    }

    /// <summary>
    /// 执行对话 
    /// </summary>
    /// <param name="type">对话类型 0  1  骑士卡组  2 牧师卡组</param>
    public void DoTake(int type)
    {
        // A zero-length fade sets the title to full opacity at once, so text reappears after the
        // No button faded it out.
        DG.Tweening.DOTweenModuleUI.DOFade(this.tile_Text, 1f, 0f);
        if (type == 0) this.tile_Text.DOText("愿意听我讲个故事吗?", .5f);
        else if (type == 1)
        {
            Take.Instance.Mess.gameObject.SetActive(false);
            this.tile_Text.DOText("Hi,有什么需要我帮助的", .5f);
        }
        else if (type == 2)
        {
            Take.Instance.Mess.gameObject.SetActive(false);
            string text1 = "孩子，你需要进行救赎吗？";
            string text2 = "快乐只是人生的瞬间，痛苦才是全部";
            string text3 = "至少我们能够留下那些感动的瞬间吧";
            string text4 = "活在自己世界中的人也一定是孤独的吧";

            // Random.Range with ints excludes the upper bound, so pick is 1 to 4 and always hits one
            // of the four cases.
            int pick = Random.Range(1, 5);
            tile_Text.text = "";
            switch (pick)
            {
                case 1:
                    this.tile_Text.DOText(text1, 0.5f);
                    break;
                case 2:
                    this.tile_Text.DOText(text2, 0.5f);
                    break;
                case 3:
                    this.tile_Text.DOText(text3, 0.5f);
                    break;
                case 4:
                    this.tile_Text.DOText(text4, 0.5f);
                    break;
            }
        }
        else if (type == 3)
        {
            this.tile_Text.text = "";
            // Save stores the health limit as a string. int.Parse throws if the stored value is
            // not a number.
            int maxHp = int.Parse(Save.Instance.load_maxHp());
            this.tile_Text.DOText("你确定使用" + Get_Mushi_GOld(maxHp) + "金币进行增加一格血量上限吗？", .5f).OnComplete(delegate ()
            {
                // The flag is only set after the whole question has typed out, so it never becomes
                // true if the tween is killed early.
                yes_addHeath = true;
            });
        }
        else if (type == 4)
        {
            this.tile_Text.text = "";
            this.tile_Text.DOText("祈祷完成,你的血量上限+1", .8f).OnComplete(delegate ()
            {
                Take.Instance.Close_This();
            });
        }
        else if (type == 5)
        {
            this.tile_Text.text = "";
            this.tile_Text.DOText("你已经是最大血量上限了", .5f);
        }
        else if (type == 6)
        {
            this.tile_Text.text = "";
            this.tile_Text.DOText("你的金币不够哦",.5f);
        }
        else if (type == 7)
        {
            string[] texts = new string[] { "喵喵喵", "喵~喵~", "喵呜", "喵！喵！" };
            // Range(0, Length) gives 0 to 3, always a valid index into texts.
            int pick = Random.Range(0, texts.Length);
            // While a meow is still typing, a new request is dropped. The buttons below are also
            // skipped, so their listeners stay as they are.
            if (isMiaotake) return;
            else
            {
                isMiaotake = true;
                this.tile_Text.text = "";
                this.tile_Text.DOText(texts[pick], 0.3f).OnComplete(delegate ()
                {
                    isMiaotake = false;
                });
            }
        }
        else
        {
            this.tile_Text.text = "";
            this.tile_Text.DOText("Hi,有什么需要我帮助的", .5f);
        }

        Take.Instance.Mess.text = "";
        this.Yes.DOFade(1, 1f);
        this.No.DOFade(1, 1f);
        this.xian.DOFade(1, .8f);
        this.xian2.DOFade(1, .8f);
        Yes_button.gameObject.SetActive(true);
        No_button.gameObject.SetActive(true);
        this.qishitype = type;
        // Each DoTake replaces the listeners of the call before, so one Yes click runs the action once.
        Yes_button.onClick.RemoveAllListeners();
        Yes_button.onClick.AddListener(delegate ()
        {
            if (this.gameObject.name.Contains("骑士卡组") && Player_main_Ctiy.CBqs)
            {
                // 0是第一次进行对话   1 查看   
                Take.Instance.Mess.gameObject.SetActive(false);
                StopAllCoroutines();
                // The first conversation (type 0) only closes the message. The card view opens on
                // later visits.
                if (qishitype != 0)
                {
                    this.paiz_Ctrl.gameObject.SetActive(true);
                    this.paiz_Ctrl.Open(0);
                }
            }
            else if (this.gameObject.name.Contains("牧师神父卡组") && Player_main_Ctiy.mushi)
            {
                Take.Instance.Mess.gameObject.SetActive(false);
                StopAllCoroutines();
                this.jinxingJiuShuPanel.SetActive(true);
            }
            else if (this.gameObject.name.Contains("小喵喵") && Player_main_Ctiy.Xiaomiaomiao)
            {
                // Re-entering DoTake from the click sets both buttons' listeners afresh.
                DoTake(7);
            }
            else if (Player_main_Ctiy.Now_Take)
            {
                Take.Instance.Take_Big_Take();
            }

        });
        // The No listener is replaced the same way. It fades the labels, hides the buttons and
        // shrinks the parent to zero, and the GameObject is deactivated after the last fade
        // finishes.
        No_button.onClick.RemoveAllListeners();
        No_button.onClick.AddListener(delegate ()
        {
            this.tile_Text.DOText("", 0f);
            this.Yes.DOFade(0, .5f);
            this.No.DOFade(0, .5f);
            this.xian.DOFade(0, .5f);
            this.xian2.DOFade(0, .5f).OnComplete(delegate ()
            {
                this.gameObject.SetActive(false);
            });
            this.Yes_button.gameObject.SetActive(false);
            this.No_button.gameObject.SetActive(false);
            View_manger.Instace.Hidden_UI(true);
            this.gameObject.transform.parent.transform.DOScale(new Vector3(0, 0, 0), .5f);
        });
    }

    // 重置牧师卡片
    public void chongzhiMushi()
    {
        Yes.text = "进行救赎";
        yes_addHeath = false;
    }

    /// <summary>
    /// 获取牧师需要金币数量函数  当前最大血量为5 花费666金币 6 花费777 7 花费1100 8 花费1300 9 花费2000 其余为666
    /// </summary>
    /// <param name="maxhp">血量上限</param>
    public int Get_Mushi_GOld(int maxhp)
    {
        jbNum = 666;
        if (maxhp == 5) jbNum = 666;
        if (maxhp == 6) jbNum = 777;
        if (maxhp == 7) jbNum = 1100;
        if (maxhp == 8) jbNum = 1300;
        if (maxhp == 9) jbNum = 2000;
        return jbNum;
    }
    void Update()
    {
        
    }
}
