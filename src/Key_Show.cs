/*
 * Runs the key-pickup panel. It uploads the player's name and best time to a ranking endpoint,
 * marks the key as obtained in the save data and lets the player take damage. The upload runs on a
 * new thread, so the frame does not wait for the request. The panel shrinks with DOTween, and the
 * save and damage flag are applied only when that shrink finishes.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class Key_Show : MonoBehaviour
{
    public Button yes;

    string add_url = "http://203.0.113.10:80/addspecialrank";
    // Start is called before the first frame update
    void Start()
    {
        // Clicking yes starts the upload and a 0.3s shrink. When the shrink completes, the key is
        // saved, the player can be injured, and ShowKey_UI(false) starts another 0.5s shrink to
        // zero.
        yes.onClick.AddListener(delegate { 
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    Dictionary<string, string> par = new Dictionary<string, string>();//创建一个参数键值对
                    par.Add("name", Scane_Mess.Instate.Name);
                    par.Add("time", "" + Scane_Mess.Instate.Model_Max_Time);
                    HTTP.Post(add_url, par);
                }
                catch (System.Exception)
                {
                    print("上传出错");
                }
            });
            thread.Start();

            gameObject.transform.DOScale(new Vector3(0f, 0f, 0f), 0.3f).OnComplete(() => { 
                Save.Instance.save_Key(1);//已经解锁了获得钥匙

                FindObjectOfType<Player>().CanInjurd = true;//可以受伤了开始测试
                ShowKey_UI(false);

            });

        
        });
    }
    //上传成绩
    public void Updata_max() {
        // Unlike the other two upload paths, this one posts on the calling thread, so the caller
        // waits for the request; an exception is only printed.
        try
        {
            Dictionary<string, string> par = new Dictionary<string, string>();//创建一个参数键值对
            par.Add("name", Scane_Mess.Instate.Name);
            par.Add("time", "" + Scane_Mess.Instate.Model_Max_Time);
            HTTP.Post(add_url, par);
        }
        catch (System.Exception)
        {
            print("上传出错");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowKey_UI(bool pickedUp)
    {

        // true repeats the click path except for the final ShowKey_UI(false) call. false only
        // shrinks the panel over 0.5s, with no upload or save.
        if (pickedUp)
        {
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    Dictionary<string, string> par = new Dictionary<string, string>();//创建一个参数键值对
                    par.Add("name", Scane_Mess.Instate.Name);
                    par.Add("time", "" + Scane_Mess.Instate.Model_Max_Time);
                    HTTP.Post(add_url, par);
                }
                catch (System.Exception)
                {
                    print("上传出错");
                }
            });
            thread.Start();

            gameObject.transform.DOScale(new Vector3(0f, 0f, 0f), 0.3f).OnComplete(() => {

                Save.Instance.save_Key(1);//已经解锁了获得钥匙

                FindObjectOfType<Player>().CanInjurd = true;//可以受伤了开始测试


            });

        }
        else
        {
            gameObject.transform.DOScale(new Vector3(0f, 0f, 0f), 0.5f);
        }
    }
}
