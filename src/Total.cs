using UnityEngine;
/// <summary>
/// 统计成绩 
/// </summary>
public class Total : MonoBehaviour
{
    /// <summary>
    /// 层数
    /// </summary>
    public int Level;
    /// <summary>
    /// 杀敌数
    /// </summary>
    public int Emeny_num;
    /// <summary>
    /// 卡片数
    /// </summary>
    public int Card_num;
    /// <summary>
    /// 拿取的职业专属武器
    /// </summary>
    public int Weapon_type;
    public static Total total;
    void Start()
    {
       
    }
    private void Awake()
    {
        total = this;
    }

    void Update()
    {
        
    }

    /// <summary>
    /// 积分难度系数规则如下
    /// </summary>
    /// <returns>返回积分</returns>
    public int Get_Scorce()
    {
        //每层3分，每个杀敌2分，每张卡片1分
        Level = Game_Manger.game_Manger.Now_Level;
        // Example: level 4, 5 kills, 3 cards gives 12+10+3 = 25.
        return Level * 3 + Emeny_num * 2 + Card_num;
    }

    /// <summary>
    /// 获取杀敌数
    /// </summary>
    public int Get_Enemy_Die_Num()
    {
        return this.Emeny_num;
    }

    /// <summary>
    /// 获取层数
    /// </summary>
    public int Get_ChengShu()
    {
        return Level;
    }

    /// <summary>
    /// 积分转换金币
    /// </summary>
    public int Get_Gold()
    {
        int gold = 0;
        if (!Game_Manger.game_Manger.Luck_Sanyecao)
        {
            // Integer division happens per term. For score 25: 8+5 = 13 without the clover, 8+6 =
            // 14 with it.
            gold = Get_Scorce() / 3 + Get_Scorce() / 5;
        }
        else
        {
            gold = Get_Scorce() / 3 + Get_Scorce() / 4;
        }
        return gold;
    }

    /// <summary>
    /// 获取结算界面进度条
    /// </summary>
    public int Get_pro()
    {
        // Integer math works out to about 11% of the score. Score 25 gives 2+0 = 2.
        return Get_Scorce()* 100 / 1000 + Get_Scorce() * 10 / 1000;
    }
}

/// <summary>
/// 统计 运算 积分
/// </summary>
public class Total_Scoce
{
    /// <summary>
    /// 杀敌总数
    /// </summary>
    public int Emeny_Num { get; set; }
    /// <summary>
    /// 拾取卡片数量
    /// </summary>
    public int Card_num { get; set; }
    /// <summary>
    /// 走过的层数
    /// </summary>
    public int Level { get; set; }
}
