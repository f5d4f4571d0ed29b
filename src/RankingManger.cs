/*
 * Runs a leaderboard panel that shows either the Normal board or the DiJiao board. Open_Ranking
 * stores which board is shown, fades the images in one by one and then the texts, and fills the
 * row objects in games from lists on Scane_Mess.Instate, one row every 0.05 s. The player's own
 * score and rank come from myself for Normal and from myselfSpecial for DiJiao, where the value is
 * in seconds and is shown as hh:mm:ss. The refresh button calls NetWorkHttp and reopens the stored
 * board after a fixed 5 s delay. Closing the panel fades everything out and deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;


public class RankingManger : MonoBehaviour
{
    public GameObject Canv;
    public GameObject RankList;
    [SerializeField]
    public List<Rank_list> rank_list;
    public GameObject Show_Reward_Panel;
    /// <summary>
    /// Row objects indexed by position, so row i shows the i-th list entry; SetFalse and SetTrue
    /// assume there are at least 30.
    /// </summary>
    public GameObject[] games;
    public GameObject Panel;
    public Text Updte_Text;

    public Button Updte_Rank_Button;

    public Text Mysoce;
    public Text MyRand;
    public Text MyName;
    public Button off;

    public GameObject rank_obj;

    public Image[] images;
    public Text[] texts;

    /// <summary>
    /// Get_Rank overwrites this according to the board kind, and Get_rank reads it.
    /// </summary>
    private string Get_Rand_url = "http://203.0.113.10:80/Get_Rank";
    private string Get_Rand_myself = "http://203.0.113.10:80/Get_Myself_Rank?";
    private string Get_Reward = "http://203.0.113.10:80/Get_Myself_Rank?name=";

    public bool Is_Reard;

    public int index;
    /// <summary>
    /// Raw response text from Get_rank, or null if the request threw.
    /// </summary>
    public string rank = "";
    //打开的榜单
    private PHB_TYpe Open_PHB;
    void Start()
    {
        rank_list = new List<Rank_list>();

        off.onClick.AddListener(delegate ()
        {
            // The fades start (and their coroutine) while the panel is still active.
            Hide_Ranking();
            gameObject.SetActive(false);
            Ctrl_View_Show.Instate.Set_Type(View_Type.Close_All);
            View_manger.Instace.Hidden_UI(true);
        });
        Load_PHB();
        
        Updte_Rank_Button.onClick.AddListener(delegate ()
        {
            Updte_Text.text = "刷新中...";
            FindObjectOfType<NetWorkHttp>().Init_Rank();
            // Load_This runs after 5 s whether or not Init_Rank has finished. Invoke finds the
            // method by this string, so renaming Load_This stops the refresh from completing.
            Invoke("Load_This", 5f);
        });
    }
    
    public void Load_This()
    {
        Open_Ranking(Open_PHB);
        Updte_Text.text = "刷新";
        Load_PHB();
    }
    public void Load_PHB()
    {
        string name = Scane_Mess.Instate.Name;
    }

    public void gamefalse()
    {
        gameObject.SetActive(false);
    }
    public void Creat_Rank()
    {
        Mysoce.text = Scane_Mess.Instate.myself.score + "";
        MyRand.text = Scane_Mess.Instate.myself.rowno + "";
        StartCoroutine(creat());
    }
    /// <summary>
    /// Creates one rank_obj under RankList for each entry, with indices starting at 0 and 0.09 s
    /// between entries. Assigning parent keeps each object's world position.
    /// </summary>
    IEnumerator creat()
    {
        int i = 0;
        foreach (var item in Scane_Mess.Instate.Rank_list)
        {
            GameObject obj = Instantiate(rank_obj);
            obj.transform.parent = RankList.transform;
            obj.GetComponent<Rank_Set>().Set(i, item.name, item.score);
            i++;
            yield return new WaitForSeconds(0.09f);
        }
    }
    /// <summary>
    /// Chooses the URL, starts the row-filling coroutine and then writes the player's own fields.
    /// The try only catches what throws before the coroutine's first yield or while the texts are
    /// being set.
    /// </summary>
    public void Get_Rank(string Myname, PHB_TYpe phb)
    {
        if (phb == PHB_TYpe.Normal)
        {
            Get_Rand_url = "http://203.0.113.10:80/Get_Rank";
        }

        if (phb == PHB_TYpe.DiJiao)
        {
            Get_Rand_url = "http://203.0.113.10:80/getnamebyrank/" + Scane_Mess.Instate.name;
        }
        
        index = 0;
        try
        {
            StartCoroutine(Wait_ZhuangPei(phb));
            if (phb == PHB_TYpe.Normal)
            {
                Mysoce.text = Scane_Mess.Instate.myself.score.ToString();
                MyRand.text = Scane_Mess.Instate.myself.rowno.ToString();
                MyName.text = Myname;
            }

            if (phb == PHB_TYpe.DiJiao)
            {
                var seconds = Scane_Mess.Instate.myselfSpecial.time;
                // Integer division, for example 3725 s gives hh=1, mm=(3725-3600)/60=2 and ss=5,
                // which shows as "01:02:05". More than 99 hours prints more than two digits.
                var hh = seconds / 3600;
                var mm = (seconds - hh * 3600)/60;
                var ss = seconds - hh * 3600 - mm * 60;
                Mysoce.text = string.Format("{0:D2}:{1:D2}:{2:D2}", hh, mm, ss);
                MyRand.text = Scane_Mess.Instate.myselfSpecial.rowno.ToString();
                MyName.text = Myname;
            }

           
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }
    
    /// <summary>
    /// Each entry goes into games[i], so games must hold at least as many objects as the list has
    /// entries.
    /// </summary>
    IEnumerator Wait_ZhuangPei(PHB_TYpe phb)
    {
        int i = 0;
        if (phb == PHB_TYpe.Normal)
        {
            foreach (var item in Scane_Mess.Instate.Rank_list)
            {
                Add_List(item, i);
                i++;
                yield return new WaitForSeconds(.05f);
            }
        }
        else if (phb == PHB_TYpe.DiJiao)
        {
            foreach (var item in Scane_Mess.Instate.Rank_time_list)
            {
                Add_List_Time(item, i);
                i++;
                yield return new WaitForSeconds(.05f);
            }
        }
       

    }

    /// <summary>
    /// 打开
    /// </summary>
    public void Open_Ranking(PHB_TYpe PHB)
    {
        // The fade-in and the row filling run as separate coroutines at the same time.
        Open_PHB = PHB;
        StartCoroutine(Wiat_Do());
        Get_Rank(Scane_Mess.Instate.Name, PHB);
    }

    /// <summary>
    /// Each element waits 0.05 s before its own 0.1 s fade, so with 4 images and 3 texts the last
    /// fade starts at 0.35 s.
    /// </summary>
    IEnumerator Wiat_Do()
    {
      
        foreach (var item in images)
        {
            yield return new WaitForSeconds(.05f);
            item.DOFade(1f, 0.1f);
        }

        foreach (var te in texts)
        {
            yield return new WaitForSeconds(.05f);
            te.DOFade(1f, 0.1f);
        }
    }

    /// <summary>
    /// Images fade over 0.3 s and texts over 0.4 s. Wait_Hide_Falser waits 0.4 s so that
    /// deactivation comes after the longest fade.
    /// </summary>
    public void Hide_Ranking()
    {
        foreach (var item in images)
        {
            item.DOFade(0f, 0.3f);
        }
        foreach (var te in texts)
        {
            te.DOFade(0f, 0.4f);
        }
        StartCoroutine(Wait_Hide_Falser());
        
    }
    IEnumerator Wait_Hide_Falser()
    {
        yield return new WaitForSeconds(0.4f);
        gameObject.SetActive(false);
        View_manger.Instace.Hidden_UI(true);
    }
    public int Get_Rarad()
    {
        return 0;
    }
    public void Get_rank()
    {
        try
        {
            // Whatever text GetHttpResponse returns for the current Get_Rand_url is stored in
            // rank.
            rank = HTTP.GetHttpResponse(Get_Rand_url);
        }
        catch (Exception ex)
        {
            // null tells callers that the request failed.
            rank = null;
        }
    }

    /// <summary>
    /// Hides rows num through 29, so num=0 hides all of them and num=30 hides none.
    /// </summary>
    public void SetFalse(int num)
    {
        for (int i = num; i < 30; i++)
        {
            games[i].SetActive(false);
        }
    }
    /// <summary>
    /// Reactivates rows 0 to 29 and only touches rows that are inactive.
    /// </summary>
    public void SetTrue()
    {
        for (int i = 0; i < 30; i++)
        {
            if(!games[i].activeSelf)
            games[i].SetActive(true);
        }

    }
    void Update()
    {
        
    }


    /// <summary>
    /// Children are matched by substring of their names. Those containing 排名 get the 1-based
    /// position (i=0 shows "1"), 名字 gets the name and 分数 gets the score. A matching child must have
    /// a Text component.
    /// </summary>
    public void Add_List(Rank_list rank,int i)
    {
        foreach (Transform item in games[i].transform)
        {
            if (item.gameObject.name.Contains("排名"))
            {
                item.gameObject.GetComponent<Text>().text = (i + 1) + "";
            }
            if (item.gameObject.name.Contains("名字"))
            {
                item.gameObject.GetComponent<Text>().text = rank.name + "";
            }
            if (item.gameObject.name.Contains("分数"))
            {
                item.gameObject.GetComponent<Text>().text = rank.score+"";
            }
        }
    }

    public void Add_List_Time(Rank_Time rank, int i)
    {
        var score = rank.time;
        foreach (Transform item in games[i].transform)
        {
            if (item.gameObject.name.Contains("排名"))
            {
                item.gameObject.GetComponent<Text>().text = (i + 1) + "";
            }
            if (item.gameObject.name.Contains("名字"))
            {
                item.gameObject.GetComponent<Text>().text = rank.name + "";
            }
            if (item.gameObject.name.Contains("分数"))
            {
                // The double time is truncated, so 59.9 s shows as "00:00:59".
                var hh = (int)score / 3600;
                var mm = ((int)score - hh * 3600) / 60;
                var ss = (int)score - hh * 3600 - mm * 60;
                item.gameObject.GetComponent<Text>().text = string.Format("{0:D2}:{1:D2}:{2:D2}", hh, mm, ss);
            }
        }
    }


}
/// <summary>
/// One Normal board entry, holding a name and an integer score.
/// </summary>
[System.Serializable]
public class Rank_list
{
    [SerializeField]
    public int id { get; set; }
    [SerializeField]
    public string name { get; set; }
    [SerializeField]
    public int score { get; set; }
}

/// <summary>
/// The player's own rank position and score on the Normal board.
/// </summary>
public class Myself
{
    //排名  
    public int rowno { get; set; }
    //分数
    public int score { get; set; }
}

/// <summary>
/// The player's own rank position and time in seconds on the DiJiao board.
/// </summary>
public class MyselfSpecial
{
    //排名  
    public int rowno { get; set; }
    //分数
    public int time { get; set; }
}
/// <summary>
/// One DiJiao board entry, whose time is converted to hh:mm:ss by Add_List_Time.
/// </summary>
[System.Serializable]
public class Rank_Time
{
    public int id { get; set; }
    public string name { get; set; }
    //分数
    public double time { get; set; }
}
