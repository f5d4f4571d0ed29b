/// <summary>
/// 子弹类型
/// </summary>
public enum Bullet_Type
{
    Font,
    FaZhang
}
