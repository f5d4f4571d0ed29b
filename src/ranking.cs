/*
 * One script shared by many interaction spots, each chosen by a substring of its GameObject name.
 * On a Player-tagged trigger enter, the spot sets its static flag and fades in its prompt; on
 * exit, it clears them. Some spots first check saved keys. Every spot also scales its ups and
 * lefts objects in on enter and out on exit.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ranking : MonoBehaviour
{
    public GameObject[] ups;
    public GameObject[] lefts;

    /// <summary>
    /// Static, so all spots share one flag per kind; each flag is changed only by spots whose names
    /// match that kind.
    /// </summary>
    public static bool NowRanking;
    public static bool NowStart;
    public static bool NowGonggao;
    public static bool Dijiao;
    public static bool ChouJiang;
    public static bool DiXiaShi;
    public static bool Change_Player_UI;

    public static bool ZhanShiGui;
    public static bool ShuGui;


    public SpriteRenderer kaisimage;
    public Text dijiaoText;

    public Text text_Tishi;

    public Text Di_jiaoKey_text;
    public SpriteRenderer DIJiao_Key_MM;

    public Text cjjtext;
    public SpriteRenderer CJJ_Reader;

    public Text QieHuan_Text;
    // Start is called before the first frame update
    void Start()
    {
        // Every instance runs this, resetting only these five flags when it starts.
        NowRanking = false;
        NowStart = false;
        NowGonggao = false;
        Dijiao = false;
        ShuGui = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            // The first matching substring wins, so a name containing two keywords takes the
            // earlier branch.
            if (gameObject.name.Contains("排行榜"))
            {
                NowRanking = true;
            }else if (gameObject.name.Contains("公告板"))
            {
                NowGonggao = true;
            }else if (gameObject.name.Contains("地窖"))
            {
                // Without the key, only the hint text is set, and Dijiao stays false.
                if (Save.Instance.load_Data_Key())
                {
                    Di_jiaoKey_text.DOFade(1,0.6f);
                    DIJiao_Key_MM.DOFade(1,0.6f);
                    Dijiao = true;
                }
                else
                {
                    dijiaoText.text = "你好像发现了一个秘密入口哦,在第20层可以得到钥匙哦";
                }

            }else if (gameObject.name.Contains("展示柜"))
            {
                ZhanShiGui = true;
            }else if (gameObject.name.Contains("书柜"))
            {
                ShuGui = true;
            }else if (gameObject.name.Contains("抽奖机"))
            {
                cjjtext.DOFade(1,0.3f);
                CJJ_Reader.DOFade(1,0.3f);
                ChouJiang = true;
            }else if(gameObject.name.Contains("开始游戏"))
            {
                NowStart = true;
                kaisimage.DOFade(0.8f,0.6f);
                text_Tishi.DOFade(0.8f,0.5f);
            }else if (gameObject.name.Contains("地下室"))
            {
                // Without the key, only the message fades in; DiXiaShi stays false.
                if (!Save.Instance.load_Data_DiXiaShi_Key())
                {
                    cjjtext.text = "击败堕落的骑士即可进入";
                    cjjtext.DOFade(1,0.3f);
                }
                else
                {
                    cjjtext.text = "按x进入";
                    cjjtext.DOFade(1,0.3f);
                    CJJ_Reader.DOFade(1,0.3f);
                    DiXiaShi = true;
                }
            }else if (gameObject.name.Contains("火堆"))
            {
                QieHuan_Text.gameObject.SetActive(true);
                Change_Player_UI = true;
            }
            // Runs for every Player-tagged entry, whether or not the name matched a branch.
            foreach (GameObject up in ups)
            {
                up.transform.DOScaleY(1.7485f, 0.5f);
            }
            foreach (GameObject left in lefts)
            {
                left.transform.DOScaleX(0.0621f, 0.5f);
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag.Equals("Player"))
        {
            
            // These checks run in a different order from the enter handler; the order matters only
            // for names holding two keywords.
            if (gameObject.name.Contains("排行榜"))
            {
                NowRanking = false;
            }else if (gameObject.name.Contains("公告板"))
            {
                NowGonggao = false;
            }else if (gameObject.name.Contains("地窖"))
            {
                dijiaoText.text = "";
                Dijiao = false;
                Di_jiaoKey_text.DOFade(0,0.3f);
                DIJiao_Key_MM.DOFade(0,0.3f);
            }else if (gameObject.name.Contains("抽奖机"))
            {
                cjjtext.DOFade(0,0.3f);
                CJJ_Reader.DOFade(0,0.3f);
                ChouJiang = false;
            }else if (gameObject.name.Contains("地下室"))
            {
                DiXiaShi = false;
                cjjtext.DOFade(0,0.3f);
                CJJ_Reader.DOFade(0,0.3f);
            }else if (gameObject.name.Contains("展示柜"))
            {
                ZhanShiGui = false;
            }else if (gameObject.name.Contains("书柜"))
            {
                ShuGui = false;
            }else if (gameObject.name.Contains("火堆"))
            {
                QieHuan_Text.gameObject.SetActive(false);
                Change_Player_UI = false;
            }else
            {
                NowStart = false;
                // Zero duration makes the fade immediate.
                kaisimage.DOFade(0,0.0f);
                text_Tishi.DOFade(0,0.0f);
            }
            // The up scale target is 0 here, against 1.7485 on enter.
            foreach (GameObject up in ups)
            {
                up.transform.DOScaleY(0, 0.5f);
            }

            foreach (GameObject left in lefts)
            {
                left.transform.DOScaleX(0, 0.5f);
            }
        }
    }
}
