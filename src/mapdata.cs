/*
 * Builds each floor when the scene starts and manages the enemies spawned on it. Ctrl_Creat reads
 * the map table through DataTool, stores the level count in Game_Manger, and after a 0.1 s Invoke
 * asks MapCreat_Ctrl either for a normal map sized from the level's RoomNum range or for a boss
 * room. Enemy spawns take pooled prefabs from Emenys and place them on spawn points that
 * SetMapCanPos must have collected first. Each enemy is recorded as a Map_Games in map_list.
 * Cheak_Map counts the entries that are still active to open the current room and to show
 * NextLoutiObj once the end room is cleared.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Mirror;

public class Ctrl_Creat : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. The last instance to wake overwrites it.
    /// </summary>
    public static Ctrl_Creat ctrl;
    public GameObject NowLevel_text;
    public List<Vector3> vv3 = new List<Vector3>();
    public GameObject DiJiao_Key;
    public GameObject NextLoutiObj;
    bool Can_DoIt;
    public List<MapInfoData> maplist;

    /// <summary>
    /// Filled by Start only on a boss floor, together with NowHaveBossRoom. InitCreatBossMap reads
    /// it.
    /// </summary>
    public int BossId;
    public bool NowHaveBossRoom;

    public GameObject FashiPosObj;


    private void Awake()
    {
        ctrl = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        String data = Resources.Load<TextAsset>("Map").text;
        maplist = DataTool.Instance.GetRoomData();
        
        // SidMaxNum is the number of level entries in the current map, so MapSid reaching it marks
        // the final level.
        Game_Manger.game_Manger.SidMaxNum = DataTool.Instance.GetRoomMaxNum(Game_Manger.game_Manger.MapID);
        var BossType = DataTool.Instance.LoadIsBoss(Game_Manger.game_Manger.MapID);
        if(BossType != -1)
        {
            InitMapLevelUI.Instance.SetData(Game_Manger.game_Manger.SidMaxNum, true);
        }
        else
        {
            InitMapLevelUI.Instance.SetData(Game_Manger.game_Manger.SidMaxNum, false);
        }


        // A boss room replaces the normal map only when this is the final level and LoadIsBoss
        // found a boss. Every other case builds a normal map.
        if (Game_Manger.game_Manger.MapSid >= Game_Manger.game_Manger.SidMaxNum)
        {
            if (BossType == -1)
            {
                // Invoke calls the method by name after 0.1 s of scaled time, so renaming
                // InitCreatMap or InitCreatBossMap stops generation without a compile error.
                Invoke("InitCreatMap", 0.1f);
            }
            else
            {
                NowHaveBossRoom = true;
                BossId = BossType;
                Invoke("InitCreatBossMap", 0.1f);
            }
        }
        else
        {
            Invoke("InitCreatMap", 0.1f);
        }
    }

    public void InitCreatMap()
    {
        Creart_Map_Obj(Game_Manger.game_Manger.MapID, Game_Manger.game_Manger.MapSid);
    }

    public void InitCreatBossMap()
    {
        MapCreat_Ctrl.Instance.CreartBossRoom(BossId);
    }

    public static bool isTeshuRoom;
    public Transform Posfu;
    /// <summary>
    /// Pos keeps every spawn point of the current room. can_pos is a shrinking copy from which
    /// Creat_Enemy removes each point it uses.
    /// </summary>
    public Transform[] Pos;
    /// <summary>
    /// Enemy prefabs indexed by enemy type. Creat_Enemy and TeshuRoom use the type directly as the
    /// index.
    /// </summary>
    public GameObject[] Emenys;
    public GameObject[] Device;
    /// <summary>
    /// One entry per spawned enemy. Creat_Map_Enemy, CreatOneEnemy and TeshuRoom create a fresh
    /// list, and the counting, clearing and damage methods read it.
    /// </summary>
    public List<Map_Games> map_list;
    public List<Transform> can_pos;
    Map_Games map_game;
    /// <summary>
    /// Must run before any spawn. It replaces Pos, can_pos and vv3 with the direct children of
    /// Posobj, in child order.
    /// </summary>
    public void SetMapCanPos(Transform Posobj)
    {
        Pos = new Transform[Posobj.childCount];
        can_pos = new List<Transform>();
        vv3 = new List<Vector3>();
        FashiPosObj = Posobj.gameObject;
        for (int i = 0; i < Posobj.childCount; i++)
        {
            Pos[i] = Posobj.GetChild(i);
            can_pos.Add(Pos[i]);
            vv3.Add(Pos[i].position);
        }
    }

    public int Get_Enemy_num;
    public GameObject dici;
    public GameObject huoyan;
    public GameObject dilei;
    public GameObject Pos_DuYe;
    public Transform[] Pos_Du_s;
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Shows DiJiao_Key only while Scane_Mess.Instate.key is false. The view change is skipped when
    /// UI_View_Cotrl has no instance.
    /// </summary>
    public void DropYaoshi()
    {
        if (!Scane_Mess.Instate.key)
        {
            DiJiao_Key.SetActive(true);
            if (UI_View_Cotrl.Instace != null)
                UI_View_Cotrl.Instace.Set_Type(Game_View_Type.New_Key);
        }
    }

    /// <summary>
    /// Counts the active enemies and, in a SameWarRoom, passes the count to the room's WarRoomThis.
    /// When the count reaches zero it calls Open and then LockThisRoom on the current room, which
    /// requires PlayerNowMap to be set.
    /// </summary>
    public void Cheak_Map()
    {
        Get_Enemy_num = Get_Enemy_num_Model();
        if (MapCreat_Ctrl.Instance.NowRoomType == RoomType.SameWarRoom)
        {
            if (MapCreat_Ctrl.Instance.PlayerNowMap != null)
            {
                MapCreat_Ctrl.Instance.PlayerNowMap.GetComponent<WarRoomThis>().SetEnemyNum(Get_Enemy_num);
            }
        }
        if (Get_Enemy_num <= 0)
        {
            var obj = MapCreat_Ctrl.Instance.PlayerNowMap;
            var script = obj.GetComponent<Room>();
            script.Open();
            script.LockThisRoom();
            // NextLoutiObj is shown only when the cleared room is MapCreat_Ctrl's endRoom.
            if (obj == MapCreat_Ctrl.Instance.endRoom)
            {
                NextLoutiObj.SetActive(true);
            }
        }
    }

    public void ShowNextLouti()
    {
        NextLoutiObj.SetActive(true);
    }

    /// <summary>
    /// Counts only entries whose enemy exists and is activeSelf, so an enemy that has been
    /// deactivated, for example by Clear_ALL_Emeny, no longer counts.
    /// </summary>
    public int Get_Enemy_num_Model()
    {
        int i = 0;
        foreach (Map_Games temp in map_list)
        {
            if (temp.enemy != null)
            {
                if (temp.enemy.activeSelf == true)
                {
                    i++;
                }
            }
        }
        return i;
    }
    /// <summary>
    /// The room count is Random.Range(RoomNum[0], RoomNum[1]) with the maximum excluded, so RoomNum
    /// {5, 8} yields 5, 6 or 7 rooms. The method returns after the first MapID and Level match.
    /// </summary>
    public void Creart_Map_Obj(int MapID, int greade)
    {

        YinCoinManger.instance.HideShop();
        Clear_All_map();

        foreach (MapInfoData obj in maplist)
        {
            if (obj.MapID == MapID)
            {
                var boss = obj.HaveBoss;


                foreach (MapData Mdata in obj.Info)
                {
                    if (greade == Mdata.Level)
                    {
                        var roomdata = Mdata.Room;
                        var minRooms = roomdata.RoomNum[0];
                        var maxRooms = roomdata.RoomNum[1];
                        var roomCount = UnityEngine.Random.Range(minRooms, maxRooms);
                        MapCreat_Ctrl.Instance.CreatMap(roomCount);
                        return;
                    }
                }
            }
        }
        // Fallback when MapID or Level is not matched. It uses the last map's entry for this Level
        // and builds nothing if that entry is missing too.
        foreach (MapData Mdata in maplist[maplist.Count - 1].Info)
        {
            if (greade == Mdata.Level)
            {
                var roomdata = Mdata.Room;
                var minRooms = roomdata.RoomNum[0];
                var maxRooms = roomdata.RoomNum[1];
                var roomCount = UnityEngine.Random.Range(minRooms, maxRooms);
                MapCreat_Ctrl.Instance.CreatMap(roomCount);
            }
        }
    }

    public void Creart_BossMap_Obj(int bossid)
    {
        
    }

    /// <summary>
    /// Resets map_list, then in the matched level finds the first RoomEnemy whose roomdis contains
    /// Dis. It spawns Random.Range(EnemyNum[0], EnemyNum[1]) enemies and draws each one's type
    /// through Get_Pro.
    /// </summary>
    public void Creat_Map_Enemy(int MapID, int greade, int Dis)
    {
        YinCoinManger.instance.HideShop();
        Clear_All_map();
        map_list = new List<Map_Games>();
        foreach (MapInfoData obj in maplist)
        {
            if (obj.MapID == MapID)
            {
                foreach (MapData Mdata in obj.Info)
                {

                    if (greade == Mdata.Level)
                    {
                        foreach (RoomEmenyData RMdata in Mdata.RoomEnemy)
                        {
                            foreach(var roomDis in RMdata.roomdis)
                            {
                                if(roomDis == Dis)
                                {
                                    var enemydata = RMdata.Enemy;
                                    var minEnemies = enemydata.EnemyNum[0];
                                    var maxEnemies = enemydata.EnemyNum[1];
                                    var enemyCount = UnityEngine.Random.Range(minEnemies, maxEnemies);
                                    for (int j = 0; j < enemyCount; j++)
                                    {
                                        var enemyType = Get_Pro(enemydata.EnemyType, enemydata.EnemyPro);
                                        Creat_Enemy(enemyType);
                                    }
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        // Reached only when nothing matched above. map_list has already been reset for this
        // fallback.
        CreatLastRoomEnemydata(greade, Dis);
    }

    public void CreatLastRoomEnemydata(int mapsid, int Dis)
    {
        foreach (MapData Mdata in maplist[maplist.Count - 1].Info)
        {
            if (mapsid == Mdata.Level)
            {
                foreach (RoomEmenyData RMdata in Mdata.RoomEnemy)
                {
                    foreach(var roomDis in RMdata.roomdis)
                    {
                        if(roomDis == Dis)
                        {
                            var enemydata = RMdata.Enemy;
                            var minEnemies = enemydata.EnemyNum[0];
                            var maxEnemies = enemydata.EnemyNum[1];
                            var enemyCount = UnityEngine.Random.Range(minEnemies, maxEnemies);
                            for (int j = 0; j < enemyCount; j++)
                            {
                                var enemyType = Get_Pro(enemydata.EnemyType, enemydata.EnemyPro);
                                Creat_Enemy(enemyType);
                            }
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spawns Num enemies of one fixed type into a fresh map_list, still drawing on the current
    /// spawn points.
    /// </summary>
    public void CreatOneEnemy(int Type, int Num)
    {
        Clear_All_map();
        map_list = new List<Map_Games>();
        for (int i = 0; i < Num; i++)
        {
            Creat_Enemy(Type);
        }
    }

    /// <summary>
    /// Draws from the pro weights and returns the value at the same position in nums. With nums {1,
    /// 4} and pro {3, 1}, a roll of 0 to 2 gives 1 and a roll of 3 gives 4. A position outside nums
    /// gives type 0.
    /// </summary>
    public int Get_Pro(int[] nums, int[] pro)
    {
        var index = ProbabilityRandomRumber(pro);
        if (index >= 0 && index < nums.Length)
        {
            return nums[index];
        }
        return 0;
    }

    /// <summary>
    /// Same running-sum weighted pick as DataTool.ProbabilityRandomRumber, but static. Empty or
    /// all-zero weights return 0.
    /// </summary>
    public static int ProbabilityRandomRumber(int[] rate)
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
    int spawned;
    /// <summary>
    /// Takes a random point from can_pos and removes it, so enemies get distinct points until
    /// can_pos runs out. After that, points come from Pos and may repeat. The prefab at
    /// Emenys[etype] must carry an Enemy component, whose Defet runs after the type-specific reset
    /// in Find_Defet.
    /// </summary>
    public void Creat_Enemy(int etype)
    {
        spawned++;
        int posIndex = 0;
        GameObject Enemy;
        if (can_pos.Count > 0)
        {
            posIndex = UnityEngine.Random.Range(0, can_pos.Count);
            Enemy = PoolManger.Release(Emenys[etype], can_pos[posIndex].position, Quaternion.identity);
            Find_Defet(etype, Enemy);
            Enemy.GetComponent<Enemy>().Defet();
            map_game = new Map_Games();
            map_game.enemy = Enemy;
            map_game.Pos = can_pos[posIndex];
            map_game.type = etype;
            map_list.Add(map_game);
            can_pos.RemoveAt(posIndex);
        }
        else
        {
            posIndex = UnityEngine.Random.Range(0, Pos.Length);
            Enemy = PoolManger.Release(Emenys[etype], Pos[posIndex].position, Quaternion.identity);
            Find_Defet(etype, Enemy);
            Enemy.GetComponent<Enemy>().Defet();
            map_game = new Map_Games();
            map_game.enemy = Enemy;
            map_game.Pos = Pos[posIndex];
            map_game.type = etype;
            map_list.Add(map_game);
        }
    }

    public GameObject teshuPos;
    /// <summary>
    /// Spawns six enemies of one type at random points under teshuPos, and points may repeat. The
    /// type is chosen from {0, 4, 5, 6, 7} by Random.Range(0, 5). GetComponentsInChildren includes
    /// teshuPos's own transform, so its position can also be chosen.
    /// </summary>
    public void TeshuRoom()
    {
        map_list = new List<Map_Games>();
        var posArr = teshuPos.transform.GetComponentsInChildren<Transform>();
        var types = new int[] {0,4,5,6,7,};

        var typePick = UnityEngine.Random.Range(0, 5);
        var type = types[typePick];
        for (int i = 0; i < 6; i++)
        {
            var posIndex = UnityEngine.Random.Range(0, posArr.Length);
            var game = PoolManger.Release(Emenys[type], posArr[posIndex].position, Quaternion.identity);
            Find_Defet(type, game);
            if (game.GetComponent<Enemy>() != null)
            {
                game.GetComponent<Enemy>().Defet();
            }
            map_game = new Map_Games();
            map_game.enemy = game;
            map_game.Pos = posArr[posIndex];
            map_game.type = type;
            map_list.Add(map_game);
            // Removes the first can_pos entry for each spawn, so can_pos must hold at least six
            // points or this throws.
            can_pos.RemoveAt(0);
        }
        Can_DoIt = true;
    }

    /// <summary>
    /// Types 1, 2, 3, 4, 5, 7 and 9 call the reset on their own component, which the prefab must
    /// have. Any other type gets no extra reset here.
    /// </summary>
    public void Find_Defet(int type, GameObject game)
    {
        switch (type)
        {
            case 1:
                game.GetComponent<Emeny_Ghost>().Defet();
                break;
            case 2:
                game.GetComponent<mage_Enemy>().Defet();
                break;
            case 3:
                game.GetComponent<Emeny_Ctrl>().Defet();
                break;
            case 4:
                game.GetComponent<Small_Emeny>().Defat();
                break;
            case 5:
                game.GetComponent<venom>().Defet();
                break;
            case 7:
                game.GetComponent<Dun_Enemy>().Defet();
                break;
            case 9:
                game.GetComponent<NormalEmenyJingying>().Defet();
                break;
        }
    }

    public void Clear_All_map()
    {
    }

    /// <summary>
    /// Deactivates the active enemies but leaves their entries in map_list.
    /// </summary>
    public void Clear_ALL_Emeny()
    {
        foreach (Map_Games temp in map_list)
        {
            if (temp.enemy != null)
            {
                if (temp.enemy.activeSelf == true)
                {
                    temp.enemy.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Applies Injurd(num, true) to every entry with an Enemy component, without checking
    /// activeSelf.
    /// </summary>
    public void Reduce_ALL_Emeny_Blood(int num)
    {
        foreach (Map_Games temp in map_list)
        {
            if (temp.enemy != null)
            {
                if (temp.enemy.GetComponent<Enemy>() != null)
                {
                    temp.enemy.GetComponent<Enemy>().Injurd(num, true);
                }
            }
        }
    }

    /// <summary>
    /// The zero-duration DOFade sets alpha back to 1 so that an earlier fade does not hide the new
    /// text. The text then scales to (0.4, 0.38, 0) over 0.3 s and fades out over 2 s, while the
    /// object stays active.
    /// </summary>
    public void ShowNowLevelText(string text)
    {
        NowLevel_text.GetComponent<Text>().DOFade(1, 0);
        NowLevel_text.SetActive(true);
        NowLevel_text.GetComponent<Text>().text = text;
        NowLevel_text.GetComponent<RectTransform>().DOScale(new Vector3(0.4f, 0.38f, 0), 0.3f);
        NowLevel_text.GetComponent<Text>().DOFade(0, 2.0f).OnComplete(() =>
        {

        });
    }
}

/// <summary>
/// Record of one spawned enemy: the pooled object, the spawn point it used, and its index into
/// Emenys.
/// </summary>
public class Map_Games
{
    public GameObject enemy;
    public Transform Pos;
    public int type;
    public Map_Type Game_Type;
}
