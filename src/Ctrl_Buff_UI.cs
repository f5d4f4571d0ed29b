/*
 * Shows active buffs as icons in a fixed pool of UI slot objects and applies each buff's effect to
 * the player or game manager. Start builds a lookup list pairing each buff type with an icon.
 * Add_Buff_UI fills the first inactive slot and tags it with a type, while ReMove_Buff_UI,
 * Buff_Have and Get_Text find slots by scanning the active ones for that type. SetBuff applies the
 * effect for a type, and LoadBuffData replays saved type and time pairs through it in order. Awake
 * sets the static Instance before any Start runs, so other objects can call through it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public enum Buff_UI_Type
{
    ShaLou, Juren,Wudi,Sanye,LingHun,Devil
}
public class Buff_UI
{
    public Sprite buff_icon;
    public string name;
    public Buff_UI_Type type;
}
public class Ctrl_Buff_UI : MonoBehaviour
{

    /// <summary>
    /// Inactive slots count as free, and array order decides which free slot is used first; each
    /// slot needs a Buff_UI_Set component.
    /// </summary>
    public GameObject[] Buff_Uis;
    public Sprite[] sprites;
    public static Ctrl_Buff_UI Instance;
    /// <summary>
    /// Filled once in Start with one entry per type, and searched linearly by Get_This.
    /// </summary>
    public List<Buff_UI> Buff_UI_List = new List<Buff_UI>();
    // Start is called before the first frame update
    void Start()
    {
        Buff_UI buff_UI = new Buff_UI();
        // Needs at least six sprites, one per Buff_UI_Type.
        buff_UI.buff_icon = sprites[0];
        buff_UI.type = Buff_UI_Type.ShaLou;
        buff_UI.name = "30";
        Buff_UI_List.Add(buff_UI);
        buff_UI = new Buff_UI();
        buff_UI.buff_icon = sprites[1];
        buff_UI.type = Buff_UI_Type.Juren;
        buff_UI.name = "30";
        Buff_UI_List.Add(buff_UI);
        buff_UI = new Buff_UI();
        buff_UI.buff_icon = sprites[2];
        buff_UI.type = Buff_UI_Type.Wudi;
        buff_UI.name = "30";
        Buff_UI_List.Add(buff_UI);
        buff_UI = new Buff_UI();
        buff_UI.buff_icon = sprites[3];
        buff_UI.type = Buff_UI_Type.Sanye;
        buff_UI.name = "30";
        Buff_UI_List.Add(buff_UI);
        buff_UI = new Buff_UI();
        buff_UI.buff_icon = sprites[4];
        buff_UI.type = Buff_UI_Type.Devil;
        buff_UI.name = "30";
        Buff_UI_List.Add(buff_UI);
        buff_UI = new Buff_UI();
        buff_UI.buff_icon = sprites[5];
        // LingHun takes sprites[5] while Devil takes sprites[4], so the sprite order differs from
        // the enum order.
        buff_UI.type = Buff_UI_Type.LingHun;
        buff_UI.name = "10";
        Buff_UI_List.Add(buff_UI);



    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void Awake()
    {
        Instance = this;
    }
    public void Add_Buff_UI(Buff_UI_Type type)
    {
        // Keeps at most one slot per type, so a second Devil buff only updates the existing icon's
        // text.
        if(Buff_Have(type))
        {
            return;
        }
        Buff_UI buff_UI = Get_This(type);
        // Takes the first inactive slot: if slots 0 and 1 are showing, slot 2 is used.
        GameObject buff = Find_False();
        buff.SetActive(true);
        buff.GetComponent<Buff_UI_Set>().Set_Image(buff_UI.buff_icon);
        buff.GetComponent<Buff_UI_Set>().Set_Type(buff_UI.type);
    }
    public void SetBuff(Buff_UI_Type type,int time=0)
    {
        // A time of 0 is used when the caller omits it; Sanye and Devil ignore time.
        switch(type)
        {
            case Buff_UI_Type.ShaLou:
                Player.Instace.doTime_Low(time);
                break;
            case Buff_UI_Type.Juren:
                Player.Instace.Is_Tank = true;
                Player.Instace.doTank(time);
                break;
            case Buff_UI_Type.Wudi:
                Player.Instace.doNoJuryDudiTime_Low(time);
                break;
            case Buff_UI_Type.Sanye:
                Game_Manger.game_Manger.Luck_Sanyecao = true;
                Instance.Add_Buff_UI(Buff_UI_Type.Sanye);
                // Get_Text searches only active slots, so it must come after Add_Buff_UI.
                Instance.Get_Text(Buff_UI_Type.Sanye).text = "Lucking ...";
                break;
            case Buff_UI_Type.Devil:
                Game_Manger.game_Manger.Deviing = true;
                Instance.Add_Buff_UI(Buff_UI_Type.Devil);
                // The text shows Deving_num before the increment, so each later Devil buff shows
                // one higher.
                Instance.Get_Text(Buff_UI_Type.Devil).text = "Devil - "+Game_Manger.game_Manger.Deving_num;
                Game_Manger.game_Manger.Deving_num++;
                Card_Manger.Instance.Cards_Devile_Add_bnuff();
                break;
            case Buff_UI_Type.LingHun:
                // The LingHun effect is applied only while Emeny_num is nonzero.
                if(Total.total.Emeny_num!=0)
                {
                    Player.Instace.doNoJury_Time_Low(time, true);
                }
                
                break;
        }
    }
    public void ReMove_Buff_UI(Buff_UI_Type type)
    {
        // Hides every active slot of this type, which returns it to the free pool.
        foreach (GameObject slot in Buff_Uis)
        {

            if (slot.activeSelf)
            {
                if (slot.GetComponent<Buff_UI_Set>().type == type)
                {
                    slot.SetActive(false);
                    
                }
            }
            
        }
    }
    public bool Buff_Have(Buff_UI_Type type)
    {
        foreach (GameObject slot in Buff_Uis)
        {

            if (slot.activeSelf)
            {
                if (slot.GetComponent<Buff_UI_Set>().type == type)
                {
                    return true;
                }
            }

        }
        return false;
    }
    /// <summary>
    /// Returns null when no active slot holds this type.
    /// </summary>
    public Text Get_Text(Buff_UI_Type type)
    {
        Buff_UI_Set buff_ = null;
        foreach (GameObject slot in Buff_Uis)
        {

            if (slot.activeSelf)
            {
                buff_ = slot.GetComponent<Buff_UI_Set>();
                if (buff_.type == type)
                {
                   return buff_.Get_Text_Obj();
                }
            }

        }
        return null;
    }
    public Buff_UI Get_This(Buff_UI_Type type)
    {
        foreach (Buff_UI buff_UI in Buff_UI_List)
        {

            if (buff_UI.type == type)
            {
                return buff_UI;
            }

        }
        return null;
    }
    public GameObject Find_False()
    {
        foreach (GameObject slot in Buff_Uis)
        {

            if (slot.activeSelf == false)
            {
                return slot;
            }

        }
        return null;
    }
    /// <summary>
    /// Applies the entries in list order, and each Devil entry increments Deving_num again.
    /// </summary>
    public void LoadBuffData(List<BuffData> data)
    {
        foreach(BuffData buff in data)
        {
            SetBuff(buff.type, buff.time);
        }

    }
}
public class BuffData
{
    public Buff_UI_Type type;
    public int time;
}
