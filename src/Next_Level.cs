/*
 * Acts as the level exit: when a Player-tagged collider enters the trigger and CanNext allows it,
 * Go_Next_Level raises the level counter, clears enemies, copies the hand into Scane_Mess and
 * reloads scene 1 to build the next floor.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
/// <summary>
/// 场景衔接点
/// </summary>
public class Next_Level : MonoBehaviour
{
    public Transform[] trs;
    //下一关是否加载
    public bool CanNext = true;
    public static Next_Level Instance;
    public bool Now_Next =false;
    void Start()
    {

    }
    void Awake()
    {
        // Each instance overwrites the static reference, so Instance points to the most recently
        // woken exit.
        Instance = this;
    }
    /// <summary>
    /// 传送到新场景
    /// </summary>
    /// <param name="collision"></param>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            if(CanNext)
            {
                Now_Next = true;
                Go_Next_Level();
            }
        }
    }

    /// <summary>
    /// 去下一层：手牌存入 Scane_Mess，Next 记下层号与角色状态，重新加载关卡场景生成新的一层
    /// </summary>
    public static void Go_Next_Level()
    {
        Game_Manger.game_Manger.Now_Level++;
        View_manger.Instace.SetLevel(Game_Manger.game_Manger.MapID, Game_Manger.game_Manger.MapSid);
        Game_Manger.game_Manger.Game_Change_Scance(); //换场景
        Ctrl_Creat.ctrl.Clear_ALL_Emeny(); // 清除所有机器人
        // The hand is captured as card_Catrl values here, before scene 1 is loaded.
        Scane_Mess.Instate.SaveCards = Card_Manger.Instance.Cards.Select(c => c.GetComponent<Card>().card_Catrl).ToList();
        Scane_Mess.Instate.Next(Game_Manger.game_Manger.MapID, Game_Manger.game_Manger.MapSid);
        SceneManager.LoadScene(1);
    }

    public void Defeut()
    {
        Time_manger.time_Manger.Time_Cold(false);
    }
}
