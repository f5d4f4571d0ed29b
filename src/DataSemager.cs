/*
 * Holds two scene singletons and the plain classes that the JSON tables are read into.
 * Ctrl_View_Show turns a fixed set of panel GameObjects on and off according to a View_Type.
 * DataTool reads text tables under Resources into typed lists with LitJson and makes weighted
 * random choices from them. Every DataTool query loads and parses its table again, finds a map by
 * MapID and then a level by Level, and several of these queries fall back to the last map entry
 * when no match is found. Both singletons are set in Awake, so callers must not use them before
 * Awake has run.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using LitJson;
using Random = UnityEngine.Random;

/// <summary>
/// The panels are assigned in the Inspector. Set_Type uses every one of them, so any panel left
/// unassigned throws when the view is switched.
/// </summary>
public class Ctrl_View_Show : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. The last instance to wake overwrites it, and it stays null until one has.
    /// </summary>
    public static Ctrl_View_Show Instate;
    public GameObject Take;
    public GameObject Rank;
    public GameObject RankSpecial;
    public GameObject GG;
    public GameObject Cat;
    public GameObject Luck;
    public GameObject Day;
    public GameObject Total;
    public GameObject Init;
    public GameObject Card_mess;
    public GameObject Buy_Card;
    public GameObject KM;
    public GameObject BossTujian;
    /// <summary>
    /// Book is handled apart from the other panels. It is hidden on every call before the switch
    /// runs.
    /// </summary>
    public GameObject Book;
    // Start is called before the first frame update
    void Start()
    {
    }

    private void Awake()
    {
        Instate = this;
    }

    /// <summary>
    /// Every case sets all thirteen other panels explicitly, so the result never depends on the
    /// previous view. Cat, Day, Total, Card_mess and Buy_Card also show Take next to their own
    /// panel, and Init_set shows both Init and Card_mess. A type with no case reaches default,
    /// which changes none of the thirteen panels but still leaves Book hidden.
    /// </summary>
    public void Set_Type(View_Type type)
    {
        Book.SetActive(false);
        switch (type)
        {
            case View_Type.Take:
                // 显示 Take 相关的视图
                Take.SetActive(true);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                RankSpecial.SetActive(false);
                BossTujian.SetActive(false);
                break;
            case View_Type.Rank:
                // 显示 Rank 相关的视图
                Take.SetActive(false);
                Rank.SetActive(true);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                RankSpecial.SetActive(false);
                BossTujian.SetActive(false);
                break;
            case View_Type.GG:
                // 显示 GG 相关的视图
                Take.SetActive(false);
                Rank.SetActive(false);
                GG.SetActive(true);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                RankSpecial.SetActive(false);
                BossTujian.SetActive(false);
                break;
            case View_Type.Cat:
                // 显示 Cat 和 Take 相关的视图
                Take.SetActive(true);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(true);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                RankSpecial.SetActive(false);
                BossTujian.SetActive(false);
                break;
            case View_Type.Luck:
                // 显示 Luck 相关的视图
                Take.SetActive(false);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(true);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                RankSpecial.SetActive(false);
                BossTujian.SetActive(false);
                break;
            case View_Type.Day:
                // 显示 Day 和 Take 相关的视图
                Take.SetActive(true);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(true);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                RankSpecial.SetActive(false);
                BossTujian.SetActive(false);
                break;
            case View_Type.Total:
                // 显示 Total 和 Take 相关的视图
                Take.SetActive(true);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(true);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                RankSpecial.SetActive(false);
                BossTujian.SetActive(false);
                break;
            case View_Type.Init:
                // 显示 Init 相关的视图
                Take.SetActive(false);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(true);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                RankSpecial.SetActive(false);
                BossTujian.SetActive(false);
                break;
            case View_Type.Card_mess:
                // 显示 Card 和 Take 相关的视图
                Take.SetActive(true);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(true);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                BossTujian.SetActive(false);
                RankSpecial.SetActive(false);
                break;
            case View_Type.Buy_Card:
                // 显示购买卡片相关的视图
                Take.SetActive(true);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(true);
                KM.SetActive(false);
                BossTujian.SetActive(false);
                RankSpecial.SetActive(false);
                break;
            case View_Type.KM:
                // 显示 KM 相关的视图
                Take.SetActive(false);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(true);
                BossTujian.SetActive(false);
                RankSpecial.SetActive(false);
                break;
            // Together with the Book reset before the switch, this leaves every panel in the set
            // hidden.
            case View_Type.Close_All:
                // 关闭所有视图相关的物体
                Take.SetActive(false);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                BossTujian.SetActive(false);
                RankSpecial.SetActive(false);
                break;
            // Init_set shows Init and Card_mess together but not Take.
            case View_Type.Init_set:
                // 显示设置视图
                Take.SetActive(false);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(true);
                Card_mess.SetActive(true);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                BossTujian.SetActive(false);
                RankSpecial.SetActive(false);
                break;
            case View_Type.RankSpecial:
                // 显示 RankSpecial 相关的视图
                Take.SetActive(false);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                BossTujian.SetActive(false);
                RankSpecial.SetActive(true);
                break;
            case View_Type.BossTujian:
                // 显示 BossTujian 相关的视图
                Take.SetActive(false);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                RankSpecial.SetActive(false);
                BossTujian.SetActive(true);
                break;
            // Only this case activates Book; every other case leaves it hidden from above.
            case View_Type.ShuGui:
                // 显示 Book 相关的视图
                Take.SetActive(false);
                Rank.SetActive(false);
                GG.SetActive(false);
                Cat.SetActive(false);
                Luck.SetActive(false);
                Day.SetActive(false);
                Total.SetActive(false);
                Init.SetActive(false);
                Card_mess.SetActive(false);
                Buy_Card.SetActive(false);
                KM.SetActive(false);
                RankSpecial.SetActive(false);
                BossTujian.SetActive(false);
                Book.SetActive(true);
                break;
            default:
                // 没有匹配的类型时不进行任何操作
                break;
        }
    }



    // Update is called once per frame
    void Update()
    {
        
    }
}



/// <summary>
/// Holds no state apart from Instance. Every query reads its table again through LoadTable, so
/// changes to the JSON assets show up on the next call, and each call returns freshly parsed
/// objects.
/// </summary>
public class DataTool : MonoBehaviour
{
    public static DataTool Instance;
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Name is resolved inside a Resources folder and the whole text is mapped onto Obj.
    /// Resources.Load returns null for a missing asset, so a wrong name throws a
    /// NullReferenceException here, and malformed JSON makes JsonMapper throw.
    /// </summary>
    public Obj LoadTable<Obj>(string Name)
    {
        return JsonMapper.ToObject<Obj>(Resources.Load<TextAsset>(Name).text);
    }

    /// <summary>
    /// Parses the "Map" table on every call, so a caller that loops over this method reads the
    /// asset each time.
    /// </summary>
    public List<MapInfoData> GetRoomData()
    {
        var roomData = LoadTable<List<MapInfoData>>("Map");
        return roomData;
    }

    /// <summary>
    /// Returns the BossId of the first entry whose MapID matches and whose HaveBoss is true, and -1
    /// otherwise. An entry with the right MapID but HaveBoss false does not end the search. Unlike
    /// the lookups below, this one has no fallback to the last map.
    /// </summary>
    public int LoadIsBoss(int MapID)
    {
        foreach (var obj in GetRoomData())
        {
            if (obj.MapID == MapID)
            {
                if (obj.HaveBoss == true)
                    return obj.BossId;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns how many level entries (Info) the matching map has. An unknown MapID falls back to
    /// the last map's count: with maps 1 to 3 in the table, MapID 9 returns map 3's Info.Count. An
    /// empty table throws on index -1.
    /// </summary>
    public int GetRoomMaxNum(int MapID)
    {
        List<MapInfoData> roomdata = GetRoomData();
        foreach (MapInfoData obj in roomdata)
        {
            if (obj.MapID == MapID)
            {
                return obj.Info.Count;
            }
        }
        return roomdata[roomdata.Count - 1].Info.Count;
    }

    /// <summary>
    /// Builds the secondary rooms for one level in two weighted steps. First, SecRoomMaxPro picks a
    /// position in SecRoomMax, and the value there is the slot count. Then each slot draws from
    /// SecRoomPro on its own and stores the SecRoomIdx value at the drawn position, so values can
    /// repeat. For example, SecRoomMax {0, 1, 2} with SecRoomMaxPro {50, 25, 25} gives no rooms
    /// half the time.
    /// </summary>
    public int[] GetSecRoomData(int MapID, int Level)
    {
        List<MapInfoData> roomData = LoadTable<List<MapInfoData>>("Map");

        foreach (var obj in roomData)
        {
            if (obj.MapID == MapID)
            {
                foreach (var Mdata in obj.Info)
                {
                    if (Level == Mdata.Level)
                    {
                        var roomdata = Mdata.Room;
                        var countPick = ProbabilityRandomRumber(roomdata.SecRoomMaxPro);
                        var roomCount = roomdata.SecRoomMax[countPick];
                        // A count of zero returns an empty array at once and does not go on to the
                        // last-map fallback.
                        if (roomCount > 0)
                        {
                            int[] rooms = new int[roomCount];
                            for (int i = 0; i < roomCount; i++)
                            {
                                var pick = ProbabilityRandomRumber(roomdata.SecRoomPro);
                                if (pick >= 0)
                                {
                                    rooms[i] = roomdata.SecRoomIdx[pick];
                                }
                            }
                            // When SecBuffRoom is set, slot 0 is overwritten with Random.Range(0,
                            // 2). That value is 0 or 1, because the int overload excludes its
                            // maximum.
                            if (roomdata.SecBuffRoom == true)
                            {
                                rooms[0] = UnityEngine.Random.Range(0, 2);
                            }
                            return rooms;
                        }
                        return new int[] { };
                    }
                }
            }
        }
        // Reached when MapID is not found, or is found without the requested Level. The last map's
        // entry for that Level is used, and if the last map has no such Level either, the result
        // is empty. GetSecLastData never applies the SecBuffRoom override used on the path above.
        foreach (var Mdata in roomData[roomData.Count - 1].Info)
        {
            if (Level == Mdata.Level)
            {
                return GetSecLastData(Mdata);
            }
        }
        return new int[] { };
    }

    /// <summary>
    /// 获取最后一层的密室
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public int[] GetSecLastData(MapData data)
    {
        // Runs the same two-step count-then-slots draw as GetSecRoomData, but on a level entry
        // that has already been chosen.
        var roomdata = data.Room;
        var countPick = ProbabilityRandomRumber(roomdata.SecRoomMaxPro);
        var roomCount = roomdata.SecRoomMax[countPick];
        if (roomCount > 0)
        {
            int[] rooms = new int[roomCount];
            for (int i = 0; i < roomCount; i++)
            {
                var pick = ProbabilityRandomRumber(roomdata.SecRoomPro);
                if (pick >= 0)
                {
                    rooms[i] = roomdata.SecRoomIdx[pick];
                }
            }
            return rooms;
        }
        return new int[] { };
    }

    /// <summary>
    /// Uses the same two-step draw as GetSecRoomData over WarRoomMax, WarRoomMaxPro, WarRoomPro and
    /// WarRoomIdx, with no override of slot 0. A drawn count of zero returns an empty array without
    /// trying the fallback.
    /// </summary>
    public int[] GetWarRoomNumAndTypeData(int MapID, int Level)
    {
        List<MapInfoData> roomData = LoadTable<List<MapInfoData>>("Map");

        foreach (var obj in roomData)
        {
            if (obj.MapID == MapID)
            {
                foreach (var Mdata in obj.Info)
                {
                    if (Level == Mdata.Level)
                    {
                        var roomdata = Mdata.Room;
                        var countPick = ProbabilityRandomRumber(roomdata.WarRoomMaxPro);
                        var roomCount = roomdata.WarRoomMax[countPick];
                        if (roomCount > 0)
                        {
                            int[] rooms = new int[roomCount];
                            for (int i = 0; i < roomCount; i++)
                            {
                                var pick = ProbabilityRandomRumber(roomdata.WarRoomPro);
                                if (pick >= 0)
                                {
                                    rooms[i] = roomdata.WarRoomIdx[pick];
                                }
                            }
                            return rooms;
                        }
                        return new int[] { };
                    }
                }
            }
        }
        // Fallback for an unmatched MapID or Level, using the last map's entry for this Level. It
        // returns an empty array if that entry is missing too.
        foreach (var Mdata in roomData[roomData.Count - 1].Info)
        {
            if (Level == Mdata.Level)
            {
                return GetLastWarData(Mdata);
            }
        }
        return new int[] { };
    }

    /// <summary>
    /// 获取最后一层的战斗类型
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public int[] GetLastWarData(MapData data)
    {
        // Same draw as the matched path of GetWarRoomNumAndTypeData. An empty WarRoomMaxPro array
        // gives position 0, so WarRoomMax must then still have an element 0.
        var roomdata = data.Room;
        var countPick = ProbabilityRandomRumber(roomdata.WarRoomMaxPro);
        var roomCount = roomdata.WarRoomMax[countPick];
        if (roomCount > 0)
        {
            int[] rooms = new int[roomCount];
            for (int i = 0; i < roomCount; i++)
            {
                var pick = ProbabilityRandomRumber(roomdata.WarRoomPro);
                if (pick >= 0)
                {
                    rooms[i] = roomdata.WarRoomIdx[pick];
                }
            }
            return rooms;
        }
        return new int[] { };
    }


    /// <summary>
    /// 获取战斗类型房间丢出的东西
    /// </summary>
    /// <param name="Type"></param>
    /// <returns></returns>
    public int[] GetWarRoomData(int Type)
    {
        // Stays {0, 0} when no row has the requested Type.
        int[] nums = new[] { 0, 0 };

        var roomData = LoadTable<List<WarRoom>>("warroom");

        // The loop does not stop at a match, so if several rows share a Type, the last one decides
        // the result.
        foreach (var obj in roomData)
        {
            if (Type == obj.Type)
            {
                var pick = ProbabilityRandomRumber(obj.DataPro);
                if (pick >= 0)
                {
                    // DataPro weights pick the enemy index out of Dataidx.
                    nums[0] = obj.Dataidx[pick];
                    // EnemyNum holds a [min, max) pair. {2, 5} gives 2, 3 or 4 enemies, and {3, 3}
                    // always gives 3.
                    nums[1] = UnityEngine.Random.Range(obj.EnemyNum[0], obj.EnemyNum[1]);
                }
            }
        }

        return nums;
    }

    /// <summary>
    /// Also keeps the last matching row rather than the first. Returns null when no row has that
    /// Type.
    /// </summary>
    public EnemyTable GetEnemyData(int type)
    {
        var rows = LoadTable<List<EnemyTable>>("enemydata");
        EnemyTable found = null;
        foreach (var obj in rows)
        {
            if (obj.Type == type)
            {
                found = obj;
            }
        }
        return found;
    }

    /// <summary>
    /// Draws three distinct row positions, each weighted by the row's Pro, and draws again on any
    /// repeat. The first draw needs no check because the list is still empty. The table needs at
    /// least three rows with a positive Pro, because the redraw loop only ends when it reaches a
    /// position not yet picked.
    /// </summary>
    public List<RoomBuff> GetRoomBuff()
    {
        var rows = LoadTable<List<RoomBuff>>("roombuff");
        List<RoomBuff> buffs = new List<RoomBuff>();
        List<int> picked = new List<int>();
        var weights = new int[rows.Count];
        for (int i = 0; i < rows.Count; i++)
        {
            weights[i] = rows[i].Pro;
        }
        for (int j = 0; j < 3; j++)
        {
            var index = ProbabilityRandomRumber(weights);
            if (index >= 0)
            {
                if (j == 0)
                {
                    picked.Add(index);
                }
                else
                {
                    while (IsResple(index, picked))
                    {
                        index = ProbabilityRandomRumber(weights);
                    }
                    picked.Add(index);
                }
            }
        }

        // Each picked value is a row position, but GetRoomBuffData matches it against the Type
        // field and loads the table again for every lookup. A position with no equal Type adds
        // null to the list.
        foreach (var index in picked)
        {
            buffs.Add(GetRoomBuffData(index));
        }
        return buffs;
    }

    /// <summary>
    /// Same scheme as GetRoomBuff but with four distinct draws from roomshop, so at least four rows
    /// need a positive Pro.
    /// </summary>
    public List<RoomShop> GetRoomShop()
    {
        var rows = LoadTable<List<RoomShop>>("roomshop");
        List<RoomShop> shops = new List<RoomShop>();
        List<int> picked = new List<int>();
        var weights = new int[rows.Count];
        for (int i = 0; i < rows.Count; i++)
        {
            weights[i] = rows[i].Pro;
        }
        for (int j = 0; j < 4; j++)
        {
            var index = ProbabilityRandomRumber(weights);
            if (index >= 0)
            {
                if (j == 0)
                {
                    picked.Add(index);
                }
                else
                {
                    while (IsResple(index, picked))
                    {
                        index = ProbabilityRandomRumber(weights);
                    }
                    picked.Add(index);
                }
            }
        }

        // As with buffs, each row position is looked up as a Type, and an unmatched one adds null.
        foreach (var index in picked)
        {
            shops.Add(GetRoomShopData(index));
        }
        return shops;
    }

    /// <summary>
    /// Linear search by Type: the first match wins, and the result is null when none matches.
    /// </summary>
    public RoomBuff GetRoomBuffData(int type)
    {
        var rows = LoadTable<List<RoomBuff>>("roombuff");
        foreach (var obj in rows)
        {
            if (obj.Type == type)
            {
                return obj;
            }
        }
        return null;
    }

    /// <summary>
    /// Same lookup as GetRoomBuffData, over the roomshop table.
    /// </summary>
    public RoomShop GetRoomShopData(int type)
    {
        var rows = LoadTable<List<RoomShop>>("roomshop");
        foreach (var obj in rows)
        {
            if (obj.Type == type)
            {
                return obj;
            }
        }
        return null;
    }

    /// <summary>
    /// Linear membership test used to reject repeated draws. An empty list gives false.
    /// </summary>
    public bool IsResple(int index, List<int> list)
    {
        foreach (var num in list)
        {
            if (num == index)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Makes a weighted pick using running sums. With rate {50, 30, 20}, the total is 100 and
    /// Random.Range(0, 100) gives 0 to 99: rolls 0 to 49 return 0, 50 to 79 return 1, and 80 to 99
    /// return 2. A zero weight is never chosen when the total is positive, because its range is
    /// empty. The result is never negative, and an empty or all-zero array returns 0.
    /// </summary>
    public int ProbabilityRandomRumber(int[] rate)
    {
        int all_rate = 0;
        for (int i = 0; i < rate.Length; i++)//计算概率总和
        {
            all_rate += rate[i];
        }
        int randomRumber = UnityEngine.Random.Range(0, all_rate);//随机数
        int curRate = 0;
        for (int i = 0; i < rate.Length; i++)
        {
            curRate += rate[i];
            if (randomRumber < curRate)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Parses "bossdata" again on every call.
    /// </summary>
    public List<BossData> GetBossList()
    {
        return LoadTable<List<BossData>>("bossdata");
    }

    /// <summary>
    /// Returns the first row whose id equals id, or null. Each call parses the table again through
    /// GetBossList.
    /// </summary>
    public BossData GetBossData(int id)
    {
        foreach(var obj in GetBossList())
        {
            if(obj.id == id)
            {
                return obj;
            }
        }
        return null;
    }



}

/// <summary>
/// JsonMapper fills these public fields by name from the enemydata rows. Type is the key that
/// GetEnemyData matches.
/// </summary>
public class EnemyTable
{
    public string Name;
    public int Type;
    public int DiePro;
    public bool CanDrpMaoLiang;
    public int[] YinBiNum;
    public EnemyTData Data;
}

/// <summary>
/// Nested object read from the Data key of each enemy row.
/// </summary>
public class EnemyTData
{
    public int Attack;
    public double Speed;
    public int Heath;
}

/// <summary>
/// Rows of the roombuff table. Pro is the draw weight in GetRoomBuff, and Type is the key
/// GetRoomBuffData matches.
/// </summary>
public class RoomBuff
{
    public string Name;
    public string Mess;
    public int Icon;
    public int Type;
    public int Pro;
}

/// <summary>
/// Rows of the warroom table. GetWarRoomData matches Type, draws from the parallel Dataidx and
/// DataPro arrays, and reads EnemyNum as a [min, max) pair.
/// </summary>
public class WarRoom
{
    public string Name;
    public int RoomType;
    public int Type;
    public int Color;
    public int[] EnemyNum;
    public int[] Dataidx;
    public int[] DataPro;
}
/// <summary>
/// Rows of the roomshop table. Pro weights GetRoomShop's draws, and Type is the key for
/// GetRoomShopData.
/// </summary>
public class RoomShop
{
    public string Name;
    public string Mess;
    public int Money;
    public int Icon;
    public int Type;
    public int Pro;
}
