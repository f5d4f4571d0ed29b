/*
 * Shows deck freeze statistics from Scane_Mess when the panel starts. Set_Btn opens the deck in
 * mode 2, switches the view to Init_set, and shrinks this panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Config_Cards : MonoBehaviour
{
    public Button Close_Btn;
    public Button Set_Btn;
    public Paizu_Ctrl paizuctrl;
    public Text Zong_Su;
    public Text UnLocking;
    public Text CanLoking;
    public Text zongshu;
    // Use this for initialization
    void Start()
    {
        Close_Btn.onClick.AddListener(() =>
        {
            gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.3f);
        });
        Set_Btn.onClick.AddListener(() =>
        {
            paizuctrl.gameObject.SetActive(true);
            paizuctrl.Open(2);
            Ctrl_View_Show.Instate.Set_Type(View_Type.Init_set);
            gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.3f);
        });
        Set_Text(Scane_Mess.Instate.Get_ALL_Num(), Scane_Mess.Instate.Get_Lock_num(), Scane_Mess.Instate.FS_NUm());
    }

    /// <summary>
    /// For example, All_Num 10, Locking 3 and canlock 5 give "/10", "7" unlocked, "3 / 5" and "10".
    /// </summary>
    public void Set_Text(int All_Num, int Locking, int canlock)
    {
        Zong_Su.text = "/" + All_Num;
        UnLocking.text = (All_Num - Locking).ToString();
        CanLoking.text = Locking + " / " + canlock;
        zongshu.text = All_Num.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
