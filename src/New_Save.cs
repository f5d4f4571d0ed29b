/*
 * Runs the player-name screen before scene 2. On start it checks reachability: without a network
 * it plays messages and then offers a direct-entry button, otherwise it asks for a name. The
 * confirm button posts the name with a zero score and, if no exception is thrown, stores the name
 * locally and in Scane_Mess before loading scene 2. The direct-entry button skips the post. The
 * flags wwl and zaidd decide what confirm does while messages play or the network is missing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;
using System.Net;

public class New_Save : MonoBehaviour
{
    public Text take ; 
    public Text put_Text;
    public Button queding ;
    public Text qudingText;
    public GameObject Dont_Die;
    public GameObject Dont_Die_Music;
    public Button Wuwang;
    /// <summary>
    /// Set once the no-network messages finish, so confirm then only repeats a waiting message
    /// instead of posting.
    /// </summary>
    public bool zaidd = false;
    //外网 ,也就是无网络true的时候
    public bool wwl;
    private void Start()
    {
        string goUrl = "http://203.0.113.16:80//Updata_Myself_Rank";
        if (!pdwl)
        {
            // Stays true while the first two no-network messages play, so confirm clicks during
            // them are ignored; it is cleared when the last message starts.
            wwl = true;
            take.DOText("你没有网络啊", 1f).OnComplete(()=> {
                take.text = "";
                take.DOText("那你就不能使用排行榜了", 1.5f).OnComplete(()=> {
                    take.text = "";
                    take.DOText("你还要直接进去吗？", 0.5f);
                    Wuwang.gameObject.SetActive(true);
                    Wuwang.transform.DOLocalMoveX(209, 0.5f);
                    zaidd = true;
                    wwl = false;
                    qudingText.text = "再等等";
                });
            });         
        }
        else
        {
            wwl = false;
            zaidd = false;
            Wuwang.gameObject.SetActive(false);
            qudingText.text = "确定";
            take.DOText("为自己起个好名字吧", 0.5f);
        }

        // Direct entry never contacts the server; an empty name is rejected the same way as on
        // confirm.
        Wuwang.onClick.AddListener(()=> {
            if (put_Text.text=="")
            {
                take.DOText("", 0);
                take.DOText("我问你名字呢！", 0.5f).OnComplete(()=> {
                    take.DOText("", 0);
                    take.DOText("名字可不能是空的！", 0.5f);
                });
                return;
            }
            Scane_Mess.Instate.Set_Can_List();
            Scane_Mess.Instate.Name = put_Text.text;
            SceneManager.LoadScene(2);
            gameObject.SetActive(false);
            Save.Instance.Save_Data_Name(put_Text.text);
            return;
        });
        queding.onClick.AddListener(()=> {
            if(wwl)
            {
                return;
            }
            if (zaidd)
            {
                take.text = "";
                take.DOText("我等着你连接网络哦！", 0.5f);
                return;
            }
            // The form is built before the empty-name check, but that check returns before the
            // post, so an empty name is never sent.
            Dictionary<string , string> goForm = new Dictionary<string , string>();
            goForm.Add("name", put_Text.text);
            goForm.Add("score","0");
            if(put_Text.text=="")
            {
                take.DOText("", 0);
                take.DOText("我问你名字呢！", 0.5f).OnComplete(()=> {
                    take.DOText("", 0);
                    take.DOText("名字可不能是空的！", 0.5f);
                });
                return;
            }
            try
            {
                HTTP.Post(goUrl, goForm); // 添加一个0 数据
            }
            catch(WebException e)
            {
                // Errors are matched by message text: a 500 is read as a duplicate name, and any
                // other failure (no connection, a timeout, a failed name lookup) offers direct
                // entry. Every WebException returns here, so no name is saved.
                if(e.Message.Contains("500"))
                {
                    take.text = "";
                    take.DOText("你名字和其他人重复啦！" , 0.5f);
                }
                else
                {
                    take.text = "";
                    take.DOText("服务器出错，请稍后再试或直接进入！", 0.5f);
                    Wuwang.transform.DOLocalMoveX(209, 0.5f).OnComplete(()=> {
                        Wuwang.gameObject.SetActive(true);
                    });
                }
                return;
            }
            catch(Exception)
            {
                // Any exception other than a WebException is treated as acceptance: the name is
                // saved and scene 2 loads, but Scane_Mess is not given the name as on the path
                // below.
                put_Text.gameObject.transform.parent.gameObject.SetActive(false);
                take.DOText("",0);
                Save.Instance.Save_Data_Name(put_Text.text);
                take.DOText(put_Text.text+" 这个名字不错", 0.5f).OnComplete(()=> {
                    SceneManager.LoadScene(2);
                    gameObject.SetActive(false);
                });
                return;
            }
            // Reached only when the post returned without throwing.
            Scane_Mess.Instate.Set_Can_List();
            Scane_Mess.Instate.Name = put_Text.text;
            put_Text.gameObject.transform.parent.gameObject.SetActive(false);
            take.DOText("",0);
            Save.Instance.Save_Data_Name(put_Text.text);
            take.DOText(put_Text.text+" 这个名字不错", 0.5f).OnComplete(()=> {
                 // Scene 2 loads only after the greeting text finishes animating.
                 SceneManager.LoadScene(2);
                gameObject.SetActive(false);
            });
            
        });
    } 

    /// <summary>
    /// 测试网络连接
    /// </summary>
    /// <returns></returns>
    public static bool pdwl
    {
        get
        {
            // True unless Unity reports NotReachable, so any carrier or local-network link counts
            // as online.
            return Application.internetReachability != NetworkReachability.NotReachable;
        }
    }

    private void Update()
    {
    }
}
