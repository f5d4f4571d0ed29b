/// <summary>
/// Boss 类型
/// </summary>
public enum Boos_Type
{
    DLQS,
    TYXC
}
