/// <summary>
/// 卡片序号
/// </summary>
public class Card_index
{
    /// <summary>
    /// 卡片类型
    /// </summary>
    public Card_Ctrl card { get; set; }
    /// <summary>
    /// 卡片序号
    /// </summary>
    public int index { get; set; }
}
