/*
 * Only records which AutoUiType prompt is current; SetType changes nothing else.
 */
using UnityEngine;

/// <summary>
/// 靠近出口等地点时出现的提示 UI，记录当前提示的类型
/// </summary>
public class AutoUI : MonoBehaviour
{
    public AutoUiType type;

    public void SetType(AutoUiType type)
    {
        this.type = type;
    }
}
