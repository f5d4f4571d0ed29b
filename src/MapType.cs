/// <summary>
/// 房间形状
/// </summary>
public enum MapType
{
    One,
    Two_H,
    Two_V
}
