/// <summary>
/// 主城广告奖励类型
/// </summary>
public enum Main_Ad_Type
{
    Jinbi_x3,
    Devil_RCJ
}
