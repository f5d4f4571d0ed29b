/// <summary>
/// 排行榜类型：普通 / 地窖
/// </summary>
public enum PHB_TYpe
{
    Normal,
    DiJiao
}
