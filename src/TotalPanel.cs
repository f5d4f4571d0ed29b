/*
 * Reads the saved best floor, total kills and player name, then fills four Text fields with a
 * greeting, these stats and a title picked from the best floor; closing shrinks the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class TotalPanel : MonoBehaviour
{
    public Text zero, one, two, three;
    [Header("最大层数")]
    int MaxCheng;
    [Header("累计击杀敌人数")]
    int jsEmenyCount;
    [Header("名字")]
    string name;
    [Header("称号")]
    string chenghao;
    public Button shouxia;

    public static TotalPanel instance;
    void Start()
    {
        // getData must run before zhanshi, since zhanshi formats the fields it fills.
        getData();//执行获取数值方法
        zhanshi();//执行展示方法
        instance = this;//自身实例化
    }
    /// <summary>
    /// 获取游戏数据方法
    /// </summary>
    public void getData()
    {
        // int.Parse throws if the saved string is not a plain integer.
        MaxCheng = int.Parse(Save.Instance.load_MaxCeng());//获取最高挑战层数
        jsEmenyCount = int.Parse(Save.Instance.load_jsEenyCount());//获取累计击杀怪物总数
        name = Save.Instance.load_Data_Name();//获取名字
    }

    /// <summary>
    /// 展示方法
    /// </summary>
    public void zhanshi()
    {
        zero.text = "亲爱的[" + name + "]骑士";//显示玩家名字
        one.text = "- 你最高挑战到：" + MaxCheng + "层";//显示最高挑战层数
        two.text = "- 你已经英勇的击杀了" + jsEmenyCount + "只怪物";//显示累计击杀怪物总数

        // The ranges do not overlap, so at most one title is set; for example, MaxCheng 25 fails
        // the first two tests and matches 20–49, giving 英勇骑士.
        if (MaxCheng < 10) { chenghao = "初入城堡"; }
        if (10 <= MaxCheng && MaxCheng < 20) { chenghao = "锋芒毕露"; }
        if (20 <= MaxCheng && MaxCheng < 50) { chenghao = "英勇骑士"; }
        if (50 <= MaxCheng && MaxCheng < 100) { chenghao = "皇家骑士"; }
        if (100 <= MaxCheng && MaxCheng < 1000) { chenghao = "征服世界"; }
        if (1000 <= MaxCheng && MaxCheng < 100000) { chenghao = "开挂了吧你"; }

        three.text = "- 授予你[" + chenghao + "]称号";
    }

    void Update()
    {

    }

    /// <summary>
    /// 关闭自身方法
    /// </summary>
    public void closeTotalPanel()
    {
        // This animates the scale to zero over 0.5 seconds rather than deactivating the object.
        transform.DOScale(0, 0.5f);
    }
}
