/// <summary>
/// 主城面板类型（Ctrl_View_Show.Set_Type）
/// </summary>
public enum View_Type
{
    Take,
    Rank,
    GG,
    Cat,
    Luck,
    Day,
    Total,
    Init,
    Card_mess,
    Buy_Card,
    KM,
    /// <summary>
    /// Value 11, counted from Take at 0; reordering the names renumbers every later one.
    /// </summary>
    Close_All,
    Init_set,
    RankSpecial,
    BossTujian,
    ShuGui
}
