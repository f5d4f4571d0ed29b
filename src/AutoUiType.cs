/// <summary>
/// 自动提示 UI 的类型，Noon 表示不变
/// </summary>
public enum AutoUiType
{
    Noon,
    NextLevel
}
