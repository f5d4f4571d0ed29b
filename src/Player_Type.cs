/// <summary>
/// 角色类型：NorMal_Player 为 0，Bow_Player 为 1（解锁列表存的整数）
/// </summary>
public enum Player_Type
{
    None = -1,
    NorMal_Player,
    Bow_Player,
    WuQi_Player
}
