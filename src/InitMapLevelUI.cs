/*
 * Lays out a centred row of numbered markers and highlights the current one. SetData takes MaxNum
 * markers from the middle of Nums and shows the connecting bars between them. It gives each marker
 * a number sprite, or the boss sprite for the last one, then scales and tints the markers by
 * Game_Manger's MapSid and slides the xiabiao pointer under the current marker.
 */
using UnityEngine;
using DG.Tweening;
public class InitMapLevelUI : MonoBehaviour
{
    public GameObject xiabiao;
    public GameObject[] Nums;
    public Sprite[] NumSps;
    public GameObject[] henggan;
    public GameObject Dahao;
    public Sprite boos;
    /// <summary>
    /// Set in Awake, so other scripts reach the most recently awakened instance through it.
    /// </summary>
    public static InitMapLevelUI Instance;
    public Color No;//未解锁章卡颜色
    public Color Yes;//已解锁章卡颜色
    //存储初始化地图中的次编号
    public GameObject[] InitMapIndexs;
    void Start()
    {
    }
    private void Awake()
    {
        Instance = this;
        
    }
    /// <summary>
    //外部数据接口
    /// </summary>
    /// <param name="MaxNum">初始化地图个数</param>
    /// <param name="HaveBoss">是否有Boss</param>
    public void SetData(int MaxNum, bool HaveBoss) 
    {
        // MapID is 1-based, so MapID 1 shows NumSps[0].
        Dahao.GetComponent<SpriteRenderer>().sprite = NumSps[Game_Manger.game_Manger.MapID - 1];
        InitMapIndexs = new GameObject[MaxNum];
        int Center = MaxNum / 2;
        // Offset that centres the run inside Nums. With 7 markers and MaxNum 4, Center is 2 and
        // Influence is 1, so Nums[1..4] are used and henggan[1..3] join them; the copy runs only
        // when Influence is zero or more.
        int Influence = Nums.Length / 2 - Center;
        if (Influence>=0) 
        {
            for (int i = 0; i < MaxNum; i++)
            {
                InitMapIndexs[i] = Nums[Influence + i];
                if (i != 0)
                {
                    henggan[Influence + i - 1].SetActive(true);

                }
            }
        }
        for (int i = 0; i < InitMapIndexs.Length; i++)
        {
            InitMapIndexs[i].SetActive(true);
            // With a boss, the last marker shows the boss sprite and every other marker shows
            // NumSps by its position.
            if (HaveBoss)
            {
                if (i != InitMapIndexs.Length - 1)
                {
                    InitMapIndexs[i].GetComponent<SpriteRenderer>().sprite = NumSps[i];

                }
                else
                {
                    if (i == InitMapIndexs.Length - 1) 
                    {
                        InitMapIndexs[i].GetComponent<SpriteRenderer>().sprite = boos;
                    }
                }
            }
            else
            {
                InitMapIndexs[i].GetComponent<SpriteRenderer>().sprite = NumSps[i];
            }
        }
        //设置UI显示
        for (int i = 0; i < InitMapIndexs.Length; i++)
        {
            // MapSid is 1-based. With MapSid 3, index 2 is drawn at 0.8 scale and the rest at 0.6,
            // and indices 0 to 2 get Yes while later ones get No.
            if (i != Game_Manger.game_Manger.MapSid - 1)
            {
                InitMapIndexs[i].gameObject.transform.localScale=new Vector3(0.6f,0.6f,0);
            }
            else
            {
                InitMapIndexs[i].gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0);
            }
            if (i > Game_Manger.game_Manger.MapSid - 1)
            {
                InitMapIndexs[i].GetComponent<SpriteRenderer>().color = No;
                
            }
            else
            {
                InitMapIndexs[i].GetComponent<SpriteRenderer>().color = Yes;
            }
        }
        // DOTween moves only the x position, reaching the current marker in 0.3 seconds.
        xiabiao.transform.DOMoveX(InitMapIndexs[Game_Manger.game_Manger.MapSid - 1].transform.position.x, 0.3f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
