/// <summary>
/// 远程武器类型
/// </summary>
public enum Weaspon_Far_Type
{
    Gong,
    Fazhang,
    bow_One,
    弓箭
}
