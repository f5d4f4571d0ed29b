/*
 * Reads the saved card list, player name, gold and best score into Scane_Mess, and turns each
 * saved card type into display data in Card_All_Mess. That list is kept index-parallel to
 * Cards_list. Load_View then fills the panels one by one; Updata_This reloads everything and fills
 * the panels at once.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cards_Main_manger : MonoBehaviour
{
    private List<Cards_Type> Cards_list;
    private List<Card_Manger.Card_Mess> Card_All_Mess;
    public GameObject[] Cards_Panel;
    public GameObject Creat_Name;
    // Use this for initialization
    void Start()
    {
        //读取卡片类
        Cards_list = new List<Cards_Type>();
        Card_All_Mess = new List<Card_Manger.Card_Mess>();
        Cards_list = Save.Instance.load();

        string saved_name = Save.Instance.load_Data_Name();
        // A null saved name means no name exists yet, so the name-creation object is shown instead
        // of setting Scane_Mess.Name.
        if(saved_name == null)
        {
            Creat_Name.SetActive(true);
        }
        else
        {
            Scane_Mess.Instate.Name = saved_name;
        }
        //读取金币
        string gold = Save.Instance.load_Data_Gold();
        // int.Parse throws a FormatException if the stored gold or max string is not an integer,
        // and an ArgumentNullException if it is null.
        Scane_Mess.Instate.Gold = int.Parse(gold);
        string max = Save.Instance.load_Data_Max();
        Scane_Mess.Instate.MaxScore = int.Parse(max);
        //获取卡片类里的卡片到手牌中
        foreach (var item in Cards_list)
        {
            Card_All_Mess.Add(Card_Manger.Instance.Get_Card_enum(item.card_type));
        }

    }
    public void Load_View()
    {
        StartCoroutine(Load_Paizu());
    }
    /// <summary>
    /// Reveals one panel every 0.05 s. Panel i shows saved card i, so Cards_Panel must be at least
    /// as long as the saved list. Panels already marked Open are left as they are.
    /// </summary>
    IEnumerator Load_Paizu()
    {
        for (int i = 0; i < Card_All_Mess.Count; i++)
        {
            yield return new WaitForSeconds(0.05f);
            if (Cards_Panel[i].GetComponent<Cards_Static>().Open == false)
            {
                Cards_Panel[i].GetComponent<Cards_Static>().Set_Card(Card_All_Mess[i], Cards_list[i]);
            }
        }
    }
    /// <summary>
    /// Does the same loading as Start, except for the name check, and fills the panels with no
    /// delay.
    /// </summary>
    public void Updata_This()
    {
        //读取卡片类
        Cards_list = new List<Cards_Type>();
        Card_All_Mess = new List<Card_Manger.Card_Mess>();
        Cards_list = Save.Instance.load();
        //读取金币
        string gold = Save.Instance.load_Data_Gold();
        Scane_Mess.Instate.Gold = int.Parse(gold);
        string max = Save.Instance.load_Data_Max();
        Scane_Mess.Instate.MaxScore = int.Parse(max);
        //获取卡片类里的卡片到手牌中
        foreach (var item in Cards_list)
        {
            Card_All_Mess.Add(Card_Manger.Instance.Get_Card_enum(item.card_type));
        }
        for (int i = 0; i < Card_All_Mess.Count; i++)
        {
            if (Cards_Panel[i].GetComponent<Cards_Static>().Open == false)
            {
                Cards_Panel[i].GetComponent<Cards_Static>().Set_Card(Card_All_Mess[i], Cards_list[i]);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
