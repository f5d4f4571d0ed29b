/*
 * Shows elapsed game time and drives a repeating progress bar that hands out cards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Chronos;
using DG.Tweening;

/// <summary>
/// 游戏时间
/// </summary>
public class Timer : MonoBehaviour
{
    // 更新时间
    public int hour;
    public int minute;
    public int second;
    public int millisecond;
    // 游戏时间
    public Timeline timeline;
    /// <summary>
    /// Static, so it keeps adding up across instances and is not reset in Start.
    /// </summary>
    public static float timeSpend;
    // 显示时间文本
    public Text text_timeSpend;
    // 进度条
    public Image jindu;
    public float timmm;
    void Start()
    {
        this.timeline = GetComponent<Timeline>();
        Now_Start();
    }

    void Update()
    {
        // Uses the Chronos timeline's deltaTime, so a slowed or stopped clock slows or stops this
        // count.
        timeSpend += this.timeline.deltaTime;
        //游戏时间拆分成时分秒毫秒
        hour = (int)timeSpend / 3600;
        minute = ((int)timeSpend - hour * 3600) / 60;
        second = (int)timeSpend - hour * 3600 - minute * 60;
        // Example: 3725.5 s gives 1 h, 2 min, 5 s and 500 ms, shown as 01:02:05.500.
        millisecond = (int)((timeSpend - (int)timeSpend) * 1000);

        //格式化字符串输出
        this.text_timeSpend.text = string.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}", hour, minute, second, millisecond);
        timmm = timeSpend;
        
    }

    /// <summary>
    /// 开始进度条
    /// </summary>
    public void Now_Start()
    {
        // Grows the bar to 5.55 on X over 60 seconds, resets it to 0, and then, if the hand holds
        // fewer than 4 cards, adds one random allowed card. Go_next is swapped for Att_Card. The
        // method then calls itself to loop.
        this.jindu.transform.DOScaleX(5.55f, 60).OnComplete(delegate () {
            this.jindu.transform.DOScaleX(0, 0);
            if (Card_Manger.Instance.Cards.Length < 4)
            {
                // 占时设置为随机添加卡牌 的情况
                List<Cards_Type> can_list = Scane_Mess.Instate.Can_card_list;
                Card_Ctrl cardType = can_list[Random.Range(0, can_list.Count)].card_type;
                if (cardType == Card_Ctrl.Go_next)
                    cardType = Card_Ctrl.Att_Card;
                Card_Manger.Instance.Add_Card(cardType, false);
            }
            Now_Start();
        });
    }

}
