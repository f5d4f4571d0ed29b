/*
 * Stores the remaining enemy count and writes it into EnemyNum_text only when one is assigned;
 * with no Text, the number is still kept.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 遭遇战房间：保存并显示剩余敌人数
/// </summary>
public class WarRoomThis : MonoBehaviour
{
    public int EnemyNum;
    public Text EnemyNum_text;

    public void SetEnemyNum(int num)
    {
        EnemyNum = num;
        if (EnemyNum_text != null)
            EnemyNum_text.text = num.ToString();
    }
}
