/*
 * Fetches leaderboard data over HTTP and stores the parsed results on Scane_Mess.Instate. A lazily
 * created singleton component survives scene changes. On Start it runs Init_Rank, which first
 * ensures a special-rank entry exists for the player's name. Init_Rank then queues GET coroutines
 * for the main board, the player's own rank, the special board and the player's special rank, and
 * Start queues the two board requests again. Each GET body is routed by the keys its text
 * contains, and the first match decides which field it overwrites.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class NetWorkHttp : MonoBehaviour
{
    private static NetWorkHttp instance;
    public static NetWorkHttp Instance
    {
        get
        {
            // The first access builds a hidden GameObject and keeps it across scene loads, so
            // later accesses return that same component.
            if (instance == null)
            {
                //创建空GameObject
                var obj = new GameObject("NetWorkHttp");
                //场景切换，不销毁对象
                DontDestroyOnLoad(obj);
                //然后将其添加到指定对象中挂载脚本组中
                instance = obj.AddComponent<NetWorkHttp>();
            }
            return instance;
        }
    }


    //排行榜管理器
    public RankingManger rankingManger;

    private void Start() {
        //判断 如果已经当前名字的数据 不发送http请求
        Init_Rank();

        string url = "http://203.0.113.16:80/Get_Rank";
        Get(url);
        string Special_url = "http://203.0.113.16:80/getrankspecial";
        Get(Special_url);
    }

    //初始化 解决排行榜的修改bug
    public void Init_Rank() {

        // The name is escaped so that spaces or reserved characters can't break the path.
        string namerank = "http://203.0.113.16:80/getnamebyrank/" + System.Uri.EscapeDataString(Scane_Mess.Instate.Name);
        try
        {
            var reply = HTTP.GetHttpResponse(namerank);
            // A null or empty reply is treated as "no special entry yet", so one is posted with
            // Model_Max_Time turned into a string by concatenating it with "".
            if (reply == "" || reply == null)
            {
                // Any exception from the lookup or the post lands in the catch below, and the GET
                // requests after it still run.
                HTTP.Post("http://203.0.113.16:80/addspecialrank"
               , new System.Collections.Generic.Dictionary<string, string>() { { "name", Scane_Mess.Instate.Name }, { "time", Scane_Mess.Instate.Model_Max_Time+"" } });
            }
        }
        catch
        {
            //没有获取到数据
            Debug.LogError("获取get异常");
        }

        //获取排行榜
        string url = "http://203.0.113.16:80/Get_Rank";
        Get(url);

        //获取自己的排行
        string url2 = "http://203.0.113.16:80/Get_Myself_Rank?" + "Game_Name=" + System.Uri.EscapeDataString(Scane_Mess.Instate.Name);
        Get(url2);

        string Special_url = "http://203.0.113.16:80/getrankspecial";
        Get(Special_url);

        string Special_url2 = "http://203.0.113.16:80/getmyselfrankSpecial?name="+ System.Uri.EscapeDataString(Scane_Mess.Instate.Name);
        Get(Special_url2);


    }



    #region GET请求
    public void Get(string url)
    {
        // Each call makes its own request and coroutine, so responses can arrive in any order and
        // whichever finishes last sets its field.
        UnityWebRequest w = UnityWebRequest.Get(url);
        StartCoroutine(GetUrl(w));
    }
    IEnumerator GetUrl(UnityWebRequest unityWebRequest)
    {
        yield return unityWebRequest.SendWebRequest();

        if (unityWebRequest.isHttpError || unityWebRequest.isNetworkError)
        {
            Debug.Log(unityWebRequest.error);
        }
        else
        {
            Debug.Log(unityWebRequest.downloadHandler.text);
            string s = unityWebRequest.downloadHandler.text;
            //加载排行版
            if (s.Contains("name") && s.Contains("score")) { 
                Scane_Mess.Instate.Rank_list
                    = LitJson.JsonMapper.ToObject<System.Collections.Generic.List<Rank_list>>(unityWebRequest.downloadHandler.text);
            }
            //加载自己的排行和数据
            else if (s.Contains("rowno") && s.Contains("score")) {
                print("这是自己的数据" + s);
                Scane_Mess.Instate.myself
                    = LitJson.JsonMapper.ToObject<Myself>(s);
            }
            //加载fast的榜单
            else if (s.Contains("time") && s.Contains("name")) { 
                Scane_Mess.Instate.Rank_time_list
                    = LitJson.JsonMapper.ToObject<System.Collections.Generic.List<Rank_Time>>(s);
            }
            //加载自己的fast
            else if (s.Contains("rowno") && s.Contains("time")) {
                Scane_Mess.Instate.myselfSpecial = LitJson.JsonMapper.ToObject<MyselfSpecial>(s);
            }
        }
        // The request is disposed only after its text has been read, on both the error and success
        // paths.
        unityWebRequest.Dispose();
    }
    #endregion


    #region POST请求
    IEnumerator GetPost(UnityWebRequest unityWebRequest)
    {
        yield return unityWebRequest.SendWebRequest();

        if (unityWebRequest.isHttpError || unityWebRequest.isNetworkError)
        {
            Debug.Log(unityWebRequest.error);
        }
        else
        {
            Debug.Log(unityWebRequest.downloadHandler.text);
        }
        unityWebRequest.Dispose();
    }
    public void Post(string url)
    {
        // The form is empty, so the POST carries no fields.
        WWWForm wwwForm = new WWWForm();
        //wwwform.AddField()方法  由 Unity 处理的默认值是：Content-Type：application/x-www-form-urlencoded
        UnityWebRequest unityWebRequest = UnityWebRequest.Post(url, wwwForm);
        //发送请求
        StartCoroutine(GetPost(unityWebRequest));
    }
    #endregion
}
