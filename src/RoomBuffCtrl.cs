using System.Collections.Generic;
using UnityEngine;

public class RoomBuffCtrl : MonoBehaviour
{
    public static RoomBuffCtrl Instance;

    public RoomBuffButton[] objs;
    public Sprite[] icons;

    void Awake()
    {
        Instance = this;

    }
    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    /// <summary>
    /// Buttons are filled in order from the config list, which needs at least as many entries as
    /// objs, and each Icon must be a valid index into icons.
    /// </summary>
    public void Init()
    {
        List<RoomBuff> buffs = DataTool.Instance.GetRoomBuff();
        for(int i = 0; i < objs.Length; i++)
        {
            string name = buffs[i].Name;
            Sprite sprite = icons[buffs[i].Icon];
            int type = buffs[i].Type;
            string mess = buffs[i].Mess;
            objs[i].SetData(name, sprite,type,mess);
        }

    }



    /// <summary>
    /// The confirm (Yes) of a pick applies its roombuff row once by Type: 0 生命 raises the health
    /// cap, 1 力量 the attack, 2 迅捷 the speed. Then the choice closes.
    /// </summary>
    public void Yes_Buff(RoomBuffButton pick)
    {
        if (pick.Type == 0) View_manger.Instace.AddMaxHeath(1);
        if (pick.Type == 1) Game_Manger.game_Manger.Set_Att(Game_Manger.game_Manger.Get_Att() + 1);
        if (pick.Type == 2) Game_Manger.game_Manger.AddSpeedData(0.5f);
        foreach (var obj in objs) obj.gameObject.SetActive(false);
        pick.Yes.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
