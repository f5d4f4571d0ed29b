/// <summary>
/// 进入关卡的方式
/// </summary>
public enum LoadMap
{
    Init,
    Next,
    Reset,
    ReLoad
}
