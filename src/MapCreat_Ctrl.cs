/*
 * Builds a random grid of room prefabs and keeps the minimap highlight on the room the player is
 * in. CreatMap moves a shared cursor one step per room: generatorPoint in world space, with
 * local_x and local_y as its grid cell. It finds free cells with 2D overlap circles on RoomLayer
 * and records each placement as a RoomInfo. Afterwards it swaps some single-cell rooms for
 * DataTool-chosen second and battle rooms, probes neighbours to set doors and NearRooms, and picks
 * the stair room by stepToStart. RoomList, OneRoomList and rooms must stay in step through those
 * swaps.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 地图生成类
/// </summary>
public class MapCreat_Ctrl : MonoBehaviour
{

    [Header("房间信息")]
    public GameObject roomPrefab;
    public int roomNumber;//预制地图数
    public Color startColor, endColor;
    /// <summary>
    /// Occupancy and door tests only see colliders on this layer; each test is a 0.2-radius circle
    /// at a cell centre.
    /// </summary>
    public LayerMask RoomLayer;//地图感应层

    [Header("位置控制")]
    public Transform generatorPoint;
    /// <summary>
    /// World size of one grid cell: moving one cell in local_x shifts generatorPoint by xOffset,
    /// and yOffset does the same for local_y.
    /// </summary>
    public float xOffset;//地图间隔x
    public float yOffset;//地图间隔y

    public GameObject endRoom;
    /// <summary>
    /// 螺梯放置点
    /// </summary>
    public GameObject LoutiObj;

    //记录使用的方向
    public Direction direction;
    //离开始地图的理论最大间隔数
    public int maxSetp;
    /// <summary>
    /// Grid cell of generatorPoint, starting at 0,0 and changed in step with every move of
    /// generatorPoint, so RoomInfo x and y match world positions.
    /// </summary>
    private int local_x;
    private int local_y;
    
    public InitMap initmap;
    public RoomType NowRoomType;
    
    public GameObject AStartObj;

    /// <summary>
    /// Prefab pools for each MapType; CreatMap picks a random entry from the pool matching the type
    /// it settles on.
    /// </summary>
    public GameObject[] one;
    public GameObject[] two_H;
    public GameObject[] two_V;

    [Header("玩家当前所处的map")]
    public GameObject PlayerNowMap;

    public enum Direction
    {
        up, down, left, right
    };

    public static MapCreat_Ctrl Instance;

    //区域二号房
    public GameObject[] SecRoom;
    //战斗房间
    public GameObject[] WarRoom;
    //boss房间数组
    public GameObject[] BossRoom;

    // 生成的地图
    public List<Room> rooms = new List<Room>();

    //离开始地图最远的地图组
    public List<GameObject> farRoom = new List<GameObject>();
    //次远的地图组
    public List<GameObject> lessFarRooms = new List<GameObject>();
    public List<GameObject> oneWayRooms = new List<GameObject>();
    //所有的地图
    public List<GameObject> Allroom = new List<GameObject>();

    public List<MapType> obj_list = new List<MapType>();

    /// <summary>
    /// Kept so that the entry at position k has index k; the replacement passes look rooms up by
    /// index and reinsert the new entry at that same position.
    /// </summary>
    [SerializeField]
    public List<RoomInfo> RoomList=new List<RoomInfo>();

    /// <summary>
    /// Single-cell entries that the second-room and battle-room passes pick from at random.
    /// </summary>
    [SerializeField]
    public List<RoomInfo> OneRoomList = new List<RoomInfo>();

    //BOSS地图的偏移量
    public float bossroomYoff;

    /// <summary>
    /// OnColor marks the SmallMaps of the room the player is in; OffColor restores those of the
    /// room left behind.
    /// </summary>
    public Color OnColor;
    public Color OffColor;

    /// <summary>
    /// 生成BOSS房
    /// </summary>
    public void CreartBossRoom(int bossid) 
    {
        // The boss room is placed bossroomYoff above wherever generatorPoint currently is, and the
        // stair marker is moved onto it.
        Vector3 newPosition = new Vector3(generatorPoint.position.x, generatorPoint.position.y+bossroomYoff, 0);
        // bossid indexes BossRoom directly, so it must lie within the array.
        GameObject obj = Instantiate(BossRoom[bossid], newPosition, Quaternion.identity);
        initmap.RefreshMap();
        AStartObj.SetActive(true);
        LoutiObj.transform.position = obj.transform.position;
    }

    /// <summary>
    /// 有怪的房间
    /// </summary>
    /// <param name="obj"></param>
    public void GoThisRoom(GameObject obj) 
    {
        if (PlayerNowMap!=null)
        {
            foreach (var item in PlayerNowMap.GetComponent<Room>().SmallMaps)
            {
                item.GetComponent<SpriteRenderer>().color = OffColor;
            }
            PlayerNowMap = obj.gameObject;
            foreach (var item in PlayerNowMap.GetComponent<Room>().SmallMaps)
            {
                item.GetComponent<SpriteRenderer>().color = OnColor;
            }
        }
        else
        {
            PlayerNowMap = obj.gameObject;
            foreach (var item in PlayerNowMap.GetComponent<Room>().SmallMaps)
            {
                item.GetComponent<SpriteRenderer>().color = OnColor;
            }
        }
    }

    #region 小地图显示


    public GameObject PlayerNowRoom;
    /// <summary>
    /// Same highlight switch as GoThisRoom but tracked through PlayerNowRoom, so the two methods
    /// keep separate current rooms.
    /// </summary>
    public void UpdataSamllRoom(GameObject obj)
    {
        if (PlayerNowRoom != null)
        {
            foreach (var item in PlayerNowRoom.GetComponent<Room>().SmallMaps)
            {
                item.GetComponent<SpriteRenderer>().color = OffColor;
            }
            PlayerNowRoom = obj;
            foreach (var item in PlayerNowRoom.GetComponent<Room>().SmallMaps)
            {
                item.GetComponent<SpriteRenderer>().color = OnColor;
            }
        }
        else
        {
            PlayerNowRoom = obj;
            foreach (var item in PlayerNowRoom.GetComponent<Room>().SmallMaps)
            {
                item.GetComponent<SpriteRenderer>().color = OnColor;
            }
        }
    }
    #endregion

    private void Awake()
    {
        Instance = this;
    }
    private void Start()
    {
        InitMapInfo(); 
    }


    public void InitMapInfo() 
    {
        // Copies MapID and MapSid from Scane_Mess into Game_Manger when one exists; SetSecRoom and
        // SetWarRoom read these values.
        if (Scane_Mess.Instate!=null)
        {
            Game_Manger.game_Manger.MapID = Scane_Mess.Instate.MapID;
            Game_Manger.game_Manger.MapSid = Scane_Mess.Instate.MapSid;
        }
    }
    #region 地图生成

    /// <summary>
    /// Random walk: each room is placed one free cell away from the last one. Rough odds are One
    /// 6/10, Two_H 2/10 and Two_V 2/10. Random.Range with int bounds excludes the upper bound, so
    /// typeRoll is never 10.
    /// </summary>
    public void CreatMap(int roomnum)
    {
        for (int i = 0; i < roomnum; i++)
        {
            int typeRoll = Random.Range(0, 10);
            int index = 0;
            //随机选一个类型,1
            MapType maptype = MapType.One;
            // Rolls 0 to 5 give One, 6 and 7 give Two_H, 8 and 9 give Two_V.
            if (typeRoll <= 5)
            {
                maptype = MapType.One;
                index = Random.Range(0, one.Length);
                roomPrefab = one[index];
            }
            else if (typeRoll <= 7)
            {
                maptype = MapType.Two_H;
                index = Random.Range(0, two_H.Length);
                roomPrefab = two_H[index];
            }
            else if (typeRoll <= 10)
            {
                maptype = MapType.Two_V;
                index = Random.Range(0, two_V.Length);
                roomPrefab = two_V[index];
            }
            //通过当前坐标还有创建类型进行当前坐标和类型矫正
            //local_x local_y逻辑坐标
            //generatorPoint视觉坐标   
            MapType mapType = DoChangePointPos(maptype);
            maptype = mapType;
            switch (mapType)
            {
                case MapType.One:
                    index = Random.Range(0, one.Length);
                    roomPrefab = one[index];
                    break;
                case MapType.Two_H:
                    index = Random.Range(0, two_H.Length);
                    roomPrefab = two_H[index];
                    break;
                case MapType.Two_V:
                    index = Random.Range(0, two_V.Length);
                    roomPrefab = two_V[index];
                    break;
            }


            // The room is spawned at the cursor's world position after the move.
            Vector3 newPosition = generatorPoint.position;
            switch (maptype)
            {
                case MapType.Two_H:
                    newPosition += new Vector3(0f, 0f, 0f);
                    break;
                case MapType.Two_V:
                    newPosition += new Vector3(0f, 0f, 0f);
                    break;
            }
            GameObject obj = Instantiate(roomPrefab, newPosition, Quaternion.identity);

            Room room = obj.GetComponent<Room>();
            rooms.Add(room);
            RoomInfo t_Room = new RoomInfo();
            t_Room.maptype = maptype;
            // index equals the position this entry gets in RoomList, which the replacement passes
            // rely on.
            t_Room.index = i;
            t_Room.obj = obj;
            t_Room.room = room;
            t_Room.x = local_x;
            t_Room.y = local_y;
            t_Room.Type = 0;
            RoomList.Add(t_Room);

            // Only single-cell rooms become candidates for replacement.
            if (maptype==MapType.One)
            {
                OneRoomList.Add(t_Room);
            }
            room.SetData(t_Room.x, t_Room.y, t_Room.maptype);
        }
        // Provisional value only; FindEndRoom replaces it after the doors are set.
        endRoom = rooms[0].gameObject;
        // Replacements run before SetUpRoom, so door flags and NearRooms are computed on the final
        // objects, not on prefabs about to be destroyed.
        SetSecRoom();
        SetWarRoom();
        foreach (var newRoom in rooms)
            {
                SetUpRoom(newRoom, newRoom.transform.position);
            }
        // Runs after every room is set up; then the map view is refreshed and AStartObj switched
        // on.
        FindEndRoom();
        initmap.RefreshMap();
        AStartObj.SetActive(true);
    }

    /// <summary>
    /// 获取螺梯房间
    /// </summary>
    public GameObject GetEndRoom() 
    {

        return endRoom;
    }
    /// <summary>
    /// 生成二号房
    /// </summary>
    public void SetSecRoom()
    {
        // Each element is an index into SecRoom, and one single-cell room is replaced per element.
        // Nothing happens if the list is empty or no single-cell room exists.
        int[] nums = DataTool.Instance.GetSecRoomData(Game_Manger.game_Manger.MapID, Game_Manger.game_Manger.MapSid);
        if (nums.Length !=0&&OneRoomList.Count>0)
        {
            
            for (int i = 0; i < nums.Length; i++)
            {
                // A random entry from the single-cell pool, which shrinks by one each iteration.
                int index = Random.Range(0, OneRoomList.Count);
                RoomInfo  t_SelRoom = OneRoomList[index];
                // Looks the object up by position in RoomList, which works because index k sits at
                // position k.
                GameObject SelObj = RoomList[t_SelRoom.index].obj;
                RoomList.Remove(t_SelRoom);
                rooms.Remove(t_SelRoom.room);
                GameObject t_obj=Instantiate(SecRoom[nums[i]],SelObj.transform.position,Quaternion.identity);
                Room t_room=t_obj.GetComponent<Room>();
                rooms.Add(t_room);
                //保存数据
                RoomInfo t_Room = new RoomInfo();
                t_Room.maptype = MapType.One;
                t_Room.index = t_SelRoom.index;
                t_Room.obj = t_obj;
                t_Room.room = t_room;
                t_Room.x = t_SelRoom.x;
                t_Room.y = t_SelRoom.y;
                t_Room.Type = 1;

                //把以前的的room渲染出来
                t_room.DoorRight = t_SelRoom.room.DoorRight;
                t_room.DoorLeft = t_SelRoom.room.DoorLeft;
                t_room.DoorUp = t_SelRoom.room.DoorUp;
                t_room.DoorDown = t_SelRoom.room.DoorDown;

                // Reinserting at the old index keeps RoomList positions aligned with index after
                // the Remove above.
                RoomList.Insert(t_SelRoom.index, t_Room);
                // Taking the room out of OneRoomList keeps later iterations from picking it again.
                OneRoomList.Remove(t_SelRoom);
                //消除就的地图
                Destroy(SelObj);
            }
        }
    }

    /// <summary>
    /// 生成战斗房
    /// </summary>
    public void SetWarRoom() 
    {
        int[] nums = DataTool.Instance.GetWarRoomNumAndTypeData(Game_Manger.game_Manger.MapID, Game_Manger.game_Manger.MapSid);
        if (nums.Length != 0&&OneRoomList.Count>0)
        {
            for (int i = 0; i < nums.Length; i++)
            {

                // Same replacement as SetSecRoom, with nums indexing WarRoom and Type set to 2.
                RoomInfo t_SelRoom = OneRoomList[Random.Range(0, OneRoomList.Count)];
                GameObject SelObj = RoomList[t_SelRoom.index].obj;
                RoomList.Remove(t_SelRoom);
                rooms.Remove(t_SelRoom.room);
                GameObject t_obj = Instantiate(WarRoom[nums[i]], SelObj.transform.position, Quaternion.identity);
                Room t_room = t_obj.GetComponent<Room>();
                rooms.Add(t_room);
                //保存数据
                RoomInfo t_Room = new RoomInfo();
                t_Room.maptype = MapType.One;
                t_Room.index = t_SelRoom.index;
                t_Room.obj = t_obj;
                t_Room.room = t_room;
                t_Room.x = t_SelRoom.x;
                t_Room.y = t_SelRoom.y;
                t_Room.Type = 2;

                //把以前的的room渲染出来
                t_room.DoorRight = t_SelRoom.room.DoorRight;
                t_room.DoorLeft = t_SelRoom.room.DoorLeft;
                t_room.DoorUp = t_SelRoom.room.DoorUp;
                t_room.DoorDown = t_SelRoom.room.DoorDown;
                // The new battle room joins OneRoomList while the old entry leaves it, so a later
                // iteration of this loop can pick the battle room and replace it.
                OneRoomList.Add(t_Room);



                RoomList.Insert(t_SelRoom.index, t_Room);
                OneRoomList.Remove(t_SelRoom);
                //消除就的地图
                Destroy(SelObj);
            }
        }
    }
    /// <summary>
    /// 改变视觉坐标
    /// </summary>
    /// <param name="maptype"></param>
    public void ChangePointPos(MapType maptype)
    {
        // Moves the world point and local_x or local_y by the same i cells, so the occupancy check
        // below tests the cell it lands on.
        do
        {
            // Each failed try keeps walking from the cell it landed on instead of returning to the
            // last placed room, so the cursor may drift several cells before finding a free one.
            direction = (Direction)Random.Range(0, 4);

            // A two-cell room moves two cells along its long axis; for example, a Two_H going
            // right from local_x 3 lands at 5.
            int i = 1;
            switch (direction)
            {
                case Direction.up:
                    if (maptype == MapType.Two_V)
                    {
                        i = 2;

                    }
                    else
                    {
                        i = 1;
                    }
                    local_y += i;
                    generatorPoint.position += new Vector3(0, i * yOffset, 0);
                    break;
                case Direction.down:
                    if (maptype == MapType.Two_V)
                    {
                        i = 2;

                    }
                    else
                    {
                        i = 1;
                    }
                    local_y -= i;
                    generatorPoint.position += new Vector3(0, -yOffset * i, 0);
                    break;
                case Direction.left:
                    if (maptype == MapType.Two_H)
                    {
                        i = 2;

                    }
                    else
                    {
                        i = 1;
                    }
                    local_x -= i;
                    generatorPoint.position += new Vector3(-xOffset * i, 0, 0);
                    break;
                case Direction.right:
                    if (maptype == MapType.Two_H)
                    {
                        i = 2;

                    }
                    else
                    {
                        i = 1;
                    }
                    local_x += i;
                    generatorPoint.position += new Vector3(xOffset * i, 0, 0);
                    break;
            }
        } while (GetThisPosHavaRoom(maptype, local_x, local_y));
    }

    /// <summary>
    /// 改变逻辑坐标位置，逻辑坐标位置下一个位置不能是同一个区域
    /// </summary>
    /// <param name="maptype"></param>
    /// <returns></returns>
    public MapType DoChangePointPos(MapType maptype)
    {
        // Walks one cell at a time in a random direction until the cell centre has no collider on
        // RoomLayer. Unlike ChangePointPos it tests the physics scene, not RoomList, and ignores
        // the type while moving.
        do
        {
            direction = (Direction)Random.Range(0, 4);
            switch (direction)
            {
                case Direction.up:
                    local_y += 1;
                    generatorPoint.position += new Vector3(0, yOffset, 0);
                    break;
                case Direction.down:
                    local_y -= 1;
                    generatorPoint.position += new Vector3(0, -yOffset, 0);
                    break;
                case Direction.left:
                    local_x -= 1;
                    generatorPoint.position += new Vector3(-xOffset, 0, 0);
                    break;
                case Direction.right:
                    local_x += 1;
                    generatorPoint.position += new Vector3(xOffset, 0, 0);
                    break;
            }
        }
        while (Physics2D.OverlapCircle(generatorPoint.position, 0.2f, RoomLayer));
        return SetMapType(maptype);
    }
    /// <summary>
    /// 对特殊地图进行修正
    /// </summary>
    /// <param name="mapType"></param>
    /// <returns></returns>
    public MapType SetMapType(MapType mapType)
    {
        // A Two_H needs the cell to its right free: at cell 3,1 it probes 4,1 and becomes One if
        // that cell is taken.
        if (mapType == MapType.Two_H)
        {
                if (Physics2D.OverlapCircle(generatorPoint.position+new Vector3(xOffset,0,0), 0.2f, RoomLayer))
                {
                    return MapType.One;
                }
                else
                {
                    return MapType.Two_H;
                }
        }
        else if (mapType==MapType.Two_V)
        {
                    // A Two_V needs the cell one yOffset above free, or it also becomes One.
                    if (Physics2D.OverlapCircle(generatorPoint.position+new Vector3(0,yOffset,0), 0.2f, RoomLayer))
                    {
                        return MapType.One;
                    }
                    else
                    {
                        return MapType.Two_V;
                    }
        }
        else
        {
            // One, and any other type, comes back as One.
            return MapType.One;
        }
        
    }

    //检查上下左右都没有房间
    public void SetUpRoom(Room newRoom, Vector3 roomPosition)
    {
        // newRooms is the room's own NearRooms list, so each neighbour found below is appended to
        // it directly.
        List<Room> newRooms = newRoom.NearRooms;
        Room room = null;

        Collider2D t_collider = null;
        if (newRoom.MapType == MapType.One)
        {
            // Each probe runs twice: the Collider2D converts to a bool for the door flag, and the
            // second call supplies the neighbour's Room. For a One room the four probes sit one
            // cell away in each direction.
            newRoom.DoorUp = Physics2D.OverlapCircle(roomPosition + new Vector3(0, yOffset, 0), .2f, RoomLayer);

            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(0, yOffset, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }


            newRoom.DoorDown = Physics2D.OverlapCircle(roomPosition + new Vector3(0, -yOffset, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(0, -yOffset, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }
            newRoom.DoorLeft = Physics2D.OverlapCircle(roomPosition + new Vector3(-xOffset, 0, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(-xOffset, 0, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }
            newRoom.DoorRight = Physics2D.OverlapCircle(roomPosition + new Vector3(xOffset, 0, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(xOffset, 0, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }
        }
        else if (newRoom.MapType == MapType.Two_H)
        {
            // A Two_H covers its own cell and the one to its right, so it gets up and down probes
            // over both cells and its right probe sits two cells out at 2 * xOffset.
            newRoom.DoorUp = Physics2D.OverlapCircle(roomPosition + new Vector3(0, yOffset, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(0, yOffset, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }
            newRoom.DoorUpR = Physics2D.OverlapCircle(roomPosition + new Vector3(xOffset, yOffset, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(xOffset, yOffset, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }


            newRoom.DoorDown = Physics2D.OverlapCircle(roomPosition + new Vector3(0, -yOffset, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(0, -yOffset, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }
            newRoom.DoorDownR = Physics2D.OverlapCircle(roomPosition + new Vector3(xOffset, -yOffset, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(xOffset, -yOffset, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }


            newRoom.DoorLeft = Physics2D.OverlapCircle(roomPosition + new Vector3(-xOffset, 0, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(-xOffset, 0, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }
            newRoom.DoorRight = Physics2D.OverlapCircle(roomPosition + new Vector3(2 * xOffset, 0, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(2 * xOffset, 0, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }
        }
        else if (newRoom.MapType == MapType.Two_V)
        {
            // A Two_V covers its own cell and the one above, so its up probe is two cells up and
            // left and right are probed at both heights.
            newRoom.DoorUp = Physics2D.OverlapCircle(roomPosition + new Vector3(0, 2 * yOffset, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(0, 2 * yOffset, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }
            newRoom.DoorLeftU = Physics2D.OverlapCircle(roomPosition + new Vector3(-xOffset, yOffset, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(-xOffset, yOffset, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }

            newRoom.DoorDown = Physics2D.OverlapCircle(roomPosition + new Vector3(0, -yOffset, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(0, -yOffset, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }
            newRoom.DoorRightU = Physics2D.OverlapCircle(roomPosition + new Vector3(xOffset, yOffset, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(xOffset, yOffset, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }



            newRoom.DoorLeft = Physics2D.OverlapCircle(roomPosition + new Vector3(-xOffset, 0, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(-xOffset, 0, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                // A neighbour that spans two probed cells, such as a Two_V beside a Two_V, is
                // added to NearRooms once for each probe it answers.
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }
            newRoom.DoorRight = Physics2D.OverlapCircle(roomPosition + new Vector3(xOffset, 0, 0), .2f, RoomLayer);
            t_collider = Physics2D.OverlapCircle(roomPosition + new Vector3(xOffset, 0, 0), .2f, RoomLayer);
            if (t_collider != null)
            {
                room = t_collider.gameObject.GetComponent<Room>();
                newRooms.Add(room);
            }
        }
        newRoom.UpdateRoom();
    }
    public void FindEndRoom()
    {
        // The first pass finds the largest stepToStart and collects every room into Allroom.
        // maxSetp is a field, so a value left from an earlier call remains the starting maximum.
        for (int i = 0; i < rooms.Count; i++)
        {
            if (rooms[i].stepToStart > maxSetp)
            {
                maxSetp = rooms[i].stepToStart;
            }
            Allroom.Add(rooms[i].gameObject);
        }
        foreach (var room in rooms)
        {
            // Rooms whose Room Type is 1 never enter the far or less-far lists.
            if (room.stepToStart == maxSetp&&room.Type!=1)
            {
                farRoom.Add(room.gameObject);
            }
            if (room.stepToStart == maxSetp - 1 && room.Type != 1)
            {
                lessFarRooms.Add(room.gameObject);
            }
        }
        for (int i = 0; i < lessFarRooms.Count; i++)
        {
            // From the rooms one step short of the farthest, keep those with RoomNumb 1.
            if (lessFarRooms[i].GetComponent<Room>().RoomNumb==1)
            {
                oneWayRooms.Add(lessFarRooms[i]);
            }
        }
        // Preference order is a RoomNumb-1 room from lessFarRooms, then any farthest room, then
        // any less-far room, then any room. For example, with maxSetp 5 and no RoomNumb-1 room at
        // step 4, the pick comes from the rooms at step 5.
        if (oneWayRooms.Count!=0)
        {
            endRoom = oneWayRooms[Random.Range(0, oneWayRooms.Count)];
        }else if (farRoom.Count!=0)
        {
            endRoom = farRoom[Random.Range(0, farRoom.Count)];

        }
        else if (lessFarRooms.Count != 0)
        {
            endRoom = lessFarRooms[Random.Range(0, lessFarRooms.Count)];
        }
        else 
        {
            endRoom = Allroom[Random.Range(0, rooms.Count)];
        }
        LoutiObj.transform.position = endRoom.transform.position;
        // When the chosen object reads as null, a room whose Type is not 1 is picked from RoomList
        // instead.
        if (endRoom==null)
        {
            List<GameObject> t_lis = new List<GameObject>();
            foreach (var item in RoomList)
            {
                if (item.obj.GetComponent<Room>().Type!=1)
                {
                    t_lis.Add(item.obj);
                }
            }
            endRoom = t_lis[Random.Range(0,t_lis.Count)];
            LoutiObj.transform.position = endRoom.transform.position;
        }
    }
    /// <summary>
    /// 检查该点上是否有地图
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public bool GetThisPosHavaRoom(MapType nowmaptype, int x, int y)
    {
        // Checks RoomList's recorded cells, not colliders. Besides an exact match, a Two_H also
        // counts a room one cell to its left and a Two_V a room one cell below; with a room at
        // 2,0, a Two_H asking about 3,0 gets true.
        foreach (var item in RoomList)
        {
            if (item.x == x && item.y == y)
            {
                return true;
            }
            else if (nowmaptype == MapType.Two_H)
            {
                if (item.x + 1 == x && item.y == y)
                {
                    return true;
                }
            }
            else if (nowmaptype == MapType.Two_V)
            {
                if (item.x == x && item.y + 1 == y)
                {
                    return true;
                }
            }
        }
        return false;
    }
    #endregion
}
