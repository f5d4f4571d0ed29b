/// <summary>
/// 生成物的类型（Map_Games.Game_Type），代码里没有用到具体的值
/// </summary>
public enum Map_Type
{
}
