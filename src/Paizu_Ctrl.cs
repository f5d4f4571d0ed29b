/*
 * Opens and closes a card overview panel. Open stores the view type, loads the cards and fades in
 * each image and then each text with a 0.01-second stagger. For type 2 it also marks locked cards
 * after 0.3 seconds. Close fades everything out and hides the panel after 0.6 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// type : 0 =战斗内，1=战斗外（看卡片检查），2=战斗内（Ai设置用）
/// </summary>
public class Paizu_Ctrl : MonoBehaviour
{
    /// <summary>
    /// Static, so the last opened type stays readable from any script after the panel closes.
    /// </summary>
    public static int Type;
    public Button close  ;
    public Cards_Main_manger cards_Main;
    public Image[] images ;
    public Text[] texts ;
    public GameObject[] objs ;
    public Text Lock_Text;
    void Start()
    {
        close.onClick.AddListener(()=> {
            Close();
        });
    }

    void Update()
    {
        
    }
    public void Open(int type = 0)
    {
        Lock_Text.gameObject.SetActive(false);
        Type = type;
        Ctrl_View_Show.Instate.Set_Type(View_Type.Card_mess);

        cards_Main.Load_View();
        gameObject.SetActive(true);
        StartCoroutine(Load_UI_Kazu());
        if(type==2)
        {
            // Invoke finds the method by name, so renaming Set_FS breaks this delayed call.
            Invoke("Set_FS",0.3f);
        }
    }

    IEnumerator Load_UI_Kazu()
    {
        
        foreach (Image image in images)
        {
            image.DOFade(1, 0.4f);
            yield return new WaitForSeconds(0.01f);
        }
        foreach (Text text in texts)
        {
            text.DOFade(1, 0.4f);
            yield return new WaitForSeconds(0.01f);
        }
    }

    public void Close()
    {
        foreach (Image image in images)
        {
            image.DOFade(0, 0.4f);
        } 
        foreach (Text text in texts)
        {
            text.DOFade(0, 0.4f);
        }
        StartCoroutine(Wait_doIT());
    }

    /// <summary>
    /// 更新当前封锁个数
    /// </summary>
    public void Update_FS_Text()
    {
        // Shows Get_Lock_num over FS_NUm from Scane_Mess, in the same format Set_FS uses.
        Lock_Text.text = " 可封锁    " +Scane_Mess.Instate.Get_Lock_num() +"/" +Scane_Mess.Instate.FS_NUm()+"";
    }

    /// <summary>
    /// 设置卡片封锁，仅type == 2 时有用
    /// </summary>
    public void Set_FS()
    {
        Lock_Text.gameObject.SetActive(true);
        Lock_Text.text = " 可封锁    " +Scane_Mess.Instate.Get_Lock_num() +"/" +Scane_Mess.Instate.FS_NUm()+"";
        foreach (GameObject go in objs)
        {
           // Objects without Cards_Static are skipped; matching ones are only set to locked here,
           // never cleared.
           if(go.GetComponent<Cards_Static>()!=null)
           {
               if( Scane_Mess.Instate.Get_FS(go.GetComponent<Cards_Static>().Cards_Type))
               {
                   go.GetComponent<Cards_Static>().Set_FS(true);
               }
           }
        }
    }
    IEnumerator Wait_doIT()
    {
        // The wait outlasts the 0.4-second fades, so they finish before the panel is hidden.
        yield return new WaitForSeconds(0.6f);
        gameObject.SetActive(false);
    }
}
