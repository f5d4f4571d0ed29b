/// <summary>
/// 当前房间类型
/// </summary>
public enum RoomType
{
    NormalRoom,
    SameWarRoom
}
