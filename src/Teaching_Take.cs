/*
 * Runs the tutorial as a chain of coroutines that type lines into doTake and pause between them
 * with WaitForSeconds. Each stage ends by showing a pointer or the next target and then stops, and
 * an outside call starts the next stage: Teach.Do_Die calls Dotake2, and DoTake3 to DoTake6 follow
 * in that order. DontDo, DragUI.NoDrag and Card.isTeaking are set across stages, so running a
 * stage out of order leaves them set in a different way. The last stage ends the game and loads
 * scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// 教学Npc 对话框
/// </summary>
public class Teaching_Take : MonoBehaviour
{
    public Text doTake;
    /// <summary>
    /// Set in Awake, so callers such as Teach can reach the running tutorial without holding a
    /// reference.
    /// </summary>
    public static Teaching_Take Instace;
    /// <summary>
    /// Stays 0 until DotakeF sets it to 1 just before the last pointer, zz4, appears.
    /// </summary>
    public int Types;

    public GameObject gebulin;
    public GameObject Zhizhen;
    /// <summary>
    /// Shown while a stage is typing and hidden when the player may act. DotakeG shows it again for
    /// the closing lines.
    /// </summary>
    public GameObject DontDo;
    public GameObject ZHizhen2;
    public GameObject Gebulin2l;
    public GameObject zz3;
    public GameObject xiangqing;
    public GameObject zz4;
    public GameObject Jiesuan;
    private void Awake()
    {
        Instace = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Start clears the turn flag, calls Hidden_UI(false), starts the intro and stops the
        // player from being injured for the tutorial.
        Player_main_Ctiy.Now_Take = false; //设置轮到与玩家对话
        View_manger.Instace.Hidden_UI(false);
        StartCoroutine(Dotake()); // 执行对话
        Player.Instace.CanInjurd = false;
    }

    IEnumerator Dotake()
    {
        // Random.Range with ints excludes the upper bound, so the number greeted is 1 to 999.
        this.doTake.DOText("Hi,你好! 第  " + Random.Range(1,1000) + " 位骑士", 0.6f);
        yield return new WaitForSeconds(2);
        // Empties the text at once, so the next line types in from blank and not from the last
        // sentence.
        this.doTake.DOText("", 0);
        this.doTake.DOText("就像每个游戏的标配  我是你的教学NPC", 0.6f);
        yield return new WaitForSeconds(2);
        this.doTake.DOText("", 0);
        this.doTake.DOText("我并不想敷衍你   但请让我用几秒钟讲一下游戏的背景故事", 0.6f);
        yield return new WaitForSeconds(3);
        this.doTake.DOText("", 0);
        this.doTake.DOText("邪恶的巨龙抓走了公主  你需要去拯救他", 0.6f);
        yield return new WaitForSeconds(3);
        this.doTake.DOText("", 0);
        this.doTake.DOText("好了好了 这故事很俗套对吧，现在让我们赶紧开始游戏吧", 0.6f);
        yield return new WaitForSeconds(2);
        this.doTake.DOText("", 0);
        this.doTake.DOText("现在移动过去 把他击败", 0.6f);
        yield return new WaitForSeconds(2);
        this.doTake.DOText("", 0);
        // After about 14 seconds of waits, the dialog closes and the first enemy, gebulin,
        // appears.
        View_manger.Instace.Hidden_UI(true);
        gebulin.SetActive(true);
        this.doTake.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reopens the dialog parent that Dotake deactivated, since the coroutine writes into a child
    /// of it.
    /// </summary>
    public void Dotake2()
    {
        this.doTake.transform.parent.gameObject.SetActive(true);
        View_manger.Instace.Hidden_UI(false);
        StartCoroutine(DotakeC());
    }

    IEnumerator DotakeC()
    {
        this.doTake.DOText("真不错,但这只是一个小考验", 0.6f);
        yield return new WaitForSeconds(2);
        this.doTake.DOText("", 0);
        this.doTake.DOText("给你两张卡牌，试着用卡牌打败他", 0.6f);
        yield return new WaitForSeconds(2);
        this.doTake.DOText("", 0);
        this.doTake.DOText("点击这里打开卡牌", 0.6f);
        yield return new WaitForSeconds(2);
        this.doTake.DOText("", 0);
        // The two cards are added only after the pointer is shown, for the player to open in the
        // next stage.
        Zhizhen.SetActive(true);
        Card_Manger.Instance.Add_Card(Card_Ctrl.Add_Heath_Card, false);
        Card_Manger.Instance.Add_Card(Card_Ctrl.Att_Card, false);
    }

    public void DoTake3()
    {
        StartCoroutine(DotakeD());
    }

    IEnumerator DotakeD()
    {
        // Dragging stays off until DotakeE, so the player can only click the card for its details
        // and not play it yet.
        DragUI.NoDrag = true;
        Zhizhen.SetActive(false);
        DontDo.SetActive(true);
        // Stays true until the end of DotakeG.
        Card.isTeaking = true;
        this.doTake.DOText("好了，这样你就能展开你的卡组了", 0.6f);
        yield return new WaitForSeconds(2);
        this.doTake.DOText("", 0);
        this.doTake.DOText("单击这个卡片 可以查看他的信息", 0.6f);
        yield return new WaitForSeconds(2);
        DontDo.SetActive(false);
        ZHizhen2.SetActive(true);
    }

    public void DoTake4()
    {
        StartCoroutine(DotakeE());
    }

    IEnumerator DotakeE()
    {
        // DontDo is set twice here. The sentence is cleared over 0.6 s before the three-second
        // pause.
        DontDo.SetActive(true);
        ZHizhen2.SetActive(false);
        DontDo.SetActive(true);
        this.doTake.DOText("", 0.6f);
        yield return new WaitForSeconds(3);
        // Shrinks the detail view to zero over 0.2 s to close it, and dragging is turned back on.
        xiangqing.transform.DOScale(new Vector3(0, 0, 0), 0.2f);
        this.doTake.DOText("好耶 现在使用这卡片吧", 0.6f);
        DragUI.NoDrag = false;
        yield return new WaitForSeconds(3);
        this.doTake.DOText("", 0);
        Gebulin2l.SetActive(true);
        this.doTake.DOText("长按拖动他，并把它拖到敌人身上", 0.6f);
        yield return new WaitForSeconds(2);
        zz3.SetActive(true);
        DontDo.SetActive(false);
    }

    public void DoTake5()
    {
        StartCoroutine(DotakeF());
    }

    IEnumerator DotakeF()
    {
        DontDo.SetActive(true);
        zz3.SetActive(false);
        DontDo.SetActive(true);
        this.doTake.DOText("", 0.6f);
        yield return new WaitForSeconds(1);
        this.doTake.DOText("干的不错，不同的卡牌有不同的效果", 0.6f);
        yield return new WaitForSeconds(2);
        this.doTake.DOText("", 0);
        this.doTake.DOText("卡牌会从敌人身上掉落 ，但你必须先解锁卡牌", 0.6f);
        yield return new WaitForSeconds(3);
        this.doTake.DOText("", 0);
        // Types changes only here and is never reset in this class.
        Types = 1;
        this.doTake.DOText("点击这里回归正常的战斗吧！", 0.6f);
        zz4.SetActive(true);
        DontDo.SetActive(false);
    }

    public void DoTake6()
    {
        StartCoroutine(DotakeG());
    }

    IEnumerator DotakeG()
    {
        DontDo.SetActive(false);
        zz4.SetActive(false);
        Zhizhen.SetActive(false);
        this.doTake.DOText("", 0.6f);
        yield return new WaitForSeconds(1);
        this.doTake.DOText("这样时间就恢复了", 0.6f);
        yield return new WaitForSeconds(2);
        this.doTake.DOText("", 0);
        this.doTake.DOText("现在我来给你介绍一下卡牌系统吧！", 0.6f);
        DontDo.SetActive(true);
        yield return new WaitForSeconds(2);
        // The game is ended about 5 seconds into this stage, while the card system lines still run
        // for about 26 more seconds.
        Game_Manger.game_Manger.End_Game();
        this.doTake.DOText("", 0);
        this.doTake.DOText("当你每次战斗完之后", 0.6f);
        yield return new WaitForSeconds(3);
        this.doTake.DOText("", 0);
        this.doTake.DOText("会根据你的得分，来进行抽卡！", 0.6f);
        yield return new WaitForSeconds(3);
        this.doTake.DOText("", 0);
        this.doTake.DOText("得分越高抽到卡片的几率越大", 0.6f);
        yield return new WaitForSeconds(4);
        this.doTake.DOText("", 0);
        this.doTake.DOText("除此之外你每局 都能得到相应的金币奖励", 0.6f);
        yield return new WaitForSeconds(3);
        this.doTake.DOText("", 0);
        this.doTake.DOText("更强大的卡组能帮助你前往更高的层次", 0.6f);
        yield return new WaitForSeconds(3);
        this.doTake.DOText("", 0);
        this.doTake.DOText("哦，不要忘记在城堡里开始游戏时", 0.6f);
        yield return new WaitForSeconds(3);
        this.doTake.DOText("", 0);
        this.doTake.DOText("你能携带三张初始卡牌进入战斗", 0.6f);
        yield return new WaitForSeconds(3);
        this.doTake.DOText("", 0);
        this.doTake.DOText("一场战斗中你手牌数量最多有四张", 0.6f);
        yield return new WaitForSeconds(3);
        this.doTake.DOText("", 0);
        this.doTake.DOText("好了，现在回去吧，我要接待下一位骑士了", 0.6f);
        // Cleared before the last wait, so it is already off when scene 0 loads about 4 seconds
        // later.
        Card.isTeaking = false;
        yield return new WaitForSeconds(4);
        SceneManager.LoadScene(0);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
