/*
 * A button click starts a new thread that asks a rank URL for its response through
 * HTTP.GetHttpResponse.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Threading;

// 测试按钮
public class Test_button : MonoBehaviour
{
    public Button button;
    // 获取排名信息URL
    string Get_Rand_url = "http://203.0.113.10:80/Get_Rank";
    void Start()
    {
        button.onClick.AddListener(delegate () {
            // Each click makes its own thread, so the request does not block the main thread.
            Thread get_rank_thread = new Thread(new ThreadStart(Get_rank));
            get_rank_thread.Start();
        });
    }

    void Update()
    {
        
    }

    /// <summary>
    /// 获取排行榜
    /// </summary>
    public void Get_rank()
    {
        // Any exception only prints a message.
        try
        {
            string Rankinfo = HTTP.GetHttpResponse(this.Get_Rand_url);
        }
        catch (System.Exception)
        {
            print("跑掉异常了");
        }
    }
}
