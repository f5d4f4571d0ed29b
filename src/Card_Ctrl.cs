/// <summary>
/// 卡片类型，序号即存档里的整数（见 Card_Manger.Init_Card）
/// </summary>
public enum Card_Ctrl
{
    /// <summary>
    /// Values count from 0 in this order, so inserting or reordering names renumbers every later
    /// kind.
    /// </summary>
    Noon,
    Att_Card,
    Att_Super,
    Add_Heath_Card,
    Add_Heath_Super,
    Gold_Sword,
    Iron_Axe,
    Protect,
    Speedup,
    Flame,
    TimeLow,
    Giant_tanks,
    Supplement,
    Nojurct,
    Die_all,
    cold,
    Go_next,
    Bow,
    ChuanSong,
    FaZhang,
    Luck_sanye,
    /// <summary>
    /// devil, Devil_Att, Devil_Diyu and Devil_Zhufu are the four kinds MainCityCards puts in the
    /// devil shop.
    /// </summary>
    devil,
    Devil_Att,
    Devil_Diyu,
    Bow_Lianshe,
    Bow_CLSS,
    BuWen_Shiji,
    Devil_Zhufu,
    Duqi,
    XiuLi,
    ShiZhong,
    Linghun_Xianji
}
