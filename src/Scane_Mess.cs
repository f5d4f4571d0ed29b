/*
 * Keeps run and menu state alive across scene loads. Awake makes the first instance Instate and
 * destroys later copies. Start loads the starting cards, a key flag, the best timed-mode time and
 * the card list from Save, then calls DontDestroyOnLoad. Next, RestSet and Exit set the map
 * position and carried values, and Loadtype records how the next scene is entered. The lock flags
 * in card_type_list drive the lock counts and the pool of unlocked cards, and FS_NUm sets how many
 * locks the list size allows. Awake also starts the AnyThink SDK, whose callbacks request a
 * rewarded video.
 */
using AnyThinkAds.Api;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scane_Mess : MonoBehaviour , ATSDKInitListener
{
    public string Joy_type;
    public bool key;
    [SerializeField]
    public List<Rank_list> Rank_list;
    [SerializeField]
    public List<Rank_Time> Rank_time_list;
    public int WeasponId = 1;
    public float Model_Max_Time;
    public List<Card_Ctrl> SaveCards = new List<Card_Ctrl>();
    public Player_Type player_Type;
    public int MapID;
    public int MapSid;
    public int MaxScore { get; set; }
    public string Name;
    public Card_Ctrl card1;
    public Card_Ctrl card2;
    public Card_Ctrl card3;
    [SerializeField]
    public List<Cards_Type> card_type_list;
    [SerializeField]
    public List<Cards_Type> Can_card_list;
    public LoadMap Loadtype;
    public int Gold { get; set; }
    public int Coin;
    public int TempHP;
    //下一层继承的层数、杀敌数、用卡数
    public int Now_Level;
    public int Emeny_num;
    public int Card_num;
    public static Scane_Mess Instate;
    public Init_Card_Save init_cards_save;
    /// <summary>
    /// Placement id passed to loadVideoAd by both SDK init callbacks.
    /// </summary>
    private string Ad_id = "YOUR_PLACEMENT_ID";
    public List<BuffData> BuffdataList = new List<BuffData>();
    public Myself myself;
    public MyselfSpecial myselfSpecial;
    public Text text_mess;
    public bool isLoad;
    void Start()
    {
        init_cards_save = Save.Instance.load_Data_init();
        key = Save.Instance.load_Data_Key();
        Model_Max_Time = Save.Instance.load_Model_Max_time();
        DontDestroyOnLoad(gameObject);
        card1 = init_cards_save.card1;
        card2 = init_cards_save.card2;
        card3 = init_cards_save.card3;
        card_type_list = Save.Instance.load();
    }

    void Update()
    {
    }

    /// <summary>
    /// Moves one sub-map forward, or to sub-map 1 of the next map once Game_Manger's MapSid equals
    /// SidMaxNum. For example, with SidMaxNum 3, arguments 2 and 2 give 2-3, and 2 and 3 give 3-1.
    /// The test reads Game_Manger's own MapSid, not the argument.
    /// </summary>
    public void Next(int MapID, int MapSid)
    {
        if (Game_Manger.game_Manger.SidMaxNum != Game_Manger.game_Manger.MapSid) 
        {
            MapSid += 1;
        }
        else 
        {
            MapSid = 1;
            MapID += 1;
        }
        // HP, weapon, buffs, coins and the score's counts are copied before the scene changes so
        // the next map can restore them.
        TempHP = FindObjectOfType<Player>().Heath;
        Now_Level = Game_Manger.game_Manger.Now_Level;
        Emeny_num = Total.total.Emeny_num;
        Card_num = Total.total.Card_num;
        // The parameters shadow the fields, so this. is needed to store the result.
        this.MapID = MapID;
        this.MapSid = MapSid;
        // Init, RestSet and Next each set a different Loadtype for the scene that reads it.
        Loadtype = LoadMap.Next;
        WeasponId = Total.total.Weapon_type;
        Player.Instace.SaveBuffData();
        Coin = YinCoinManger.instance.GetYinCoin();
    }

    public void Init()
    {
        Loadtype = LoadMap.Init;
    }

    /// <summary>
    /// Starts a new run on map 1-1 with no coins and an empty saved-card list. Exit does the same
    /// but leaves Loadtype unchanged.
    /// </summary>
    public void RestSet()
    {
        MapID = 1;
        MapSid = 1;
        Loadtype = LoadMap.Reset;
        Coin = 0;
        SaveCards = new List<Card_Ctrl>();
    }

    public void Exit() {
        MapID = 1;
        MapSid =1;
        Coin = 0;
        SaveCards = new List<Card_Ctrl>();
    }
    private void Awake()
    {
        // Only the first instance is kept, so code that reads Instate always reaches the one that
        // DontDestroyOnLoad preserves.
        if (Instate != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instate = this;
        }
        // This class is the listener, so the SDK answers through initSuccess or initFail.
        ATSDKAPI.initSDK("YOUR_APP_ID", "YOUR_APP_KEY", this);
    }

    /// <summary>
    /// Replaces the pool instead of appending, so repeated calls never duplicate entries.
    /// card_type_list must already be loaded.
    /// </summary>
    public void Set_Can_List() 
    {
        Can_card_list = new List<Cards_Type>();
        foreach (Cards_Type card in card_type_list) 
        {
            if (!card.locking) 
            {
                Can_card_list.Add(card);
            }
              
        }
    }
    /// <summary>
    /// Slots are numbered 1 to 3, and any other index changes nothing.
    /// </summary>
    public void Set_Card_Type(int index,Card_Ctrl type)
    {
        switch (index)
        {
            case 1:
                card1 = type;
                break;
            case 2:
                card2 = type;
                break;
            case 3:
                card3 = type;
                break;
        }
    }


    //卡牌锁操作
    public void Card_List_Set_Lock(Card_Ctrl type, bool b)
    {
        if (card_type_list == null)
            return;
        foreach (Cards_Type card in card_type_list)
        {
            if (card.card_type == type)
                card.locking = b;
        }
        Save.Instance.Save_Data(card_type_list);
    }
    /// <summary>
    /// Returns the flag of the first matching entry, or false when the list is null or has no
    /// match.
    /// </summary>
    public bool Get_FS(Card_Ctrl type)
    {
        if (card_type_list == null)
            return false;
        foreach (Cards_Type card in card_type_list) 
        {
            if (card.card_type == type) 
            {
                return card.locking;
            }
        }
        return false;
    }
    //获取锁卡的数量
    public int Get_Lock_num() 
    {
        int count = 0;
        if (card_type_list == null)
            return count;
        foreach (Cards_Type card in card_type_list)
        {
            if (card.locking) 
            {
                count += 1;
            }
        }
        return count;
    }
    /// <summary>
    /// Counts all entries, locked or not, and feeds FS_NUm.
    /// </summary>
    public int Get_ALL_Num() 
    {
      return card_type_list.Count;
    }

    /// <summary>
    /// Locks still allowed. For example, 13 cards allow 2, so with 1 locked this returns 1; it goes
    /// below zero when more are locked than allowed.
    /// </summary>
    public int Get_Leftover_Fs() 
    {
       return FS_NUm()- Get_Lock_num();
    }

    /// <summary>
    /// Steps the card count to an allowance: below 10 gives 0, 10–11 gives 1, 12–14 gives 2, 15–16
    /// gives 3, 17 gives 4, 18–19 gives 5, and 20 or more gives 6.
    /// </summary>
    public int FS_NUm() 
    {
        int fsNum = 0;
        int cardNum = Get_ALL_Num();
        if (cardNum >= 10 && cardNum < 12)
        {
            fsNum = 1;
        }
        else if (cardNum >= 12 && cardNum < 15)
        {
            fsNum = 2;
        }
        else if (cardNum >= 15 && cardNum < 17)
        {
            fsNum = 3;
        }
        else if (cardNum >= 17 && cardNum < 18)
        {
            fsNum = 4;
        }
        else if (cardNum >= 18 && cardNum < 20)
        {
            fsNum = 5;
        }
        else if (cardNum >= 20)
        {
            fsNum = 6;
        }
        return fsNum;
    }

    /// <summary>
    /// Appends on every call, so adding the same type twice leaves two entries.
    /// </summary>
    public void SetBuffData(Buff_UI_Type type,int time)
    {
        BuffData buffData = new BuffData();
        buffData.type = type;
        buffData.time = time;
        BuffdataList.Add(buffData);
    }
    /// <summary>
    /// 广告
    /// </summary>
    public void loadVideo()
    {
       
    }

    /// <summary>
    /// Both callbacks request the same video with an empty extra map, so a load is attempted
    /// whether init succeeds or fails.
    /// </summary>
    public void initSuccess()
    {
        Dictionary<string, string> extraMap = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_id, extraMap);
    }

    public void initFail(string message)
    {
        Dictionary<string, string> extraMap = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_id, extraMap);
    }
}
