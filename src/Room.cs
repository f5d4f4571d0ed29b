/*
 * A grid room that shows a door or a wall on each of up to eight sides according to bool flags,
 * counts its doors and copies the flags onto minimap markers. RoomStartGame marks the room as
 * running, shows the minimap and, for Type 0 or for Type 2 with iType 2001, sets the current room
 * type, passes the spawn point and schedules enemy creation one second later. Open clears the
 * running flag and opens the doors of this room and of its NearRooms. OffAllDoor closes the doors
 * only for Types 0 and 2.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Room : MonoBehaviour
{
    public GameObject doorright;
    public GameObject doorleft;
    public GameObject doorup;
    public GameObject doordown;

    public GameObject doorLeftU;
    public GameObject doorRightU;
    public GameObject doorUpR;
    public GameObject doorDownR;

    public GameObject WallRightObj;
    public GameObject WallLeftObj;
    public GameObject WallUpObj;
    public GameObject WallDownObj;

    public GameObject WallLeftUobj;
    public GameObject WallRightUobj;
    public GameObject WallUpRobj;
    public GameObject WallDownRobj;

    public GameObject SmapRightObj;
    public GameObject SmapLeftObj;
    public GameObject SmapUpObj;
    public GameObject SmapDownObj;

    public GameObject SmapLeftUobj;
    public GameObject SmapRightUobj;
    public GameObject SmapUpRobj;
    public GameObject SmapDownRobj;

    /// <summary>
    /// A true flag makes the door object active and the wall object inactive on that side.
    /// </summary>
    public bool DoorRight;
    public bool DoorLeft;
    public bool DoorUp;
    public bool DoorDown;

    /// <summary>
    /// These sides are optional. When a side's door object is null, its door, wall and marker are
    /// all left untouched.
    /// </summary>
    public bool DoorLeftU;
    public bool DoorRightU;
    public bool DoorUpR;
    public bool DoorDownR;
    
    public GameObject SamllMapObj;

    public GameObject[] SmallMaps;
    
    public Door[] Doors;
    /// <summary>
    /// Set by UpdateRoom and passed on to enemy creation.
    /// </summary>
    public int stepToStart;
    public int x;
    public int y;
    public MapType MapType;

    public List<Room> NearRooms = new List<Room>();


    public Text text;


    /// <summary>
    /// 此房间所保有的门
    /// </summary>
    public int RoomNumb;

    public bool LockRoom;

    public Transform BornTransfrom;

    /// <summary>
    /// Only values 0 and 2 are acted on, in RoomStartGame and OffAllDoor.
    /// </summary>
    public int Type;//0Normal,1..v2...,


    /// <summary>
    /// For Type 2 this selects the variant and is also the key for GetWarRoomData. Only 2001 is
    /// handled.
    /// </summary>
    public int iType;

    public bool RoomRuning;
    /// <summary>
    /// 初始化房间拥有的门
    /// </summary>
    public void InitRoomNum()
    {
        if (DoorRight)
            RoomNumb++;
        if (DoorLeft)
            RoomNumb++;
        if (DoorUp)
            RoomNumb++;
        if (DoorDown)
            RoomNumb++;
        if (DoorLeftU)
            RoomNumb++;
        if (DoorRightU)
            RoomNumb++;
        if (DoorUpR)
            RoomNumb++;
        if (DoorDownR)
            RoomNumb++;

    }

    /// <summary>
    /// 设置房间类型
    /// </summary>
    /// <param name="type"></param>
    public void SetType(int type)
    {
        Type = type;
    }

    public void LockThisRoom()
    {
        LockRoom = true;
    }

    public void SetData(int x,int y,MapType mapType)
    {
        this.x = x; this.y = y;
        MapType = mapType;
        // UpdateRoom later replaces this label with stepToStart.
        text.text = x + "  -  " + y;
    }
    /// <summary>
    /// Opens its own doors first and then those of its neighbours; OpenAllDoor on a neighbour
    /// clears that neighbour's RoomRuning as well.
    /// </summary>
    public void Open()
    {
        RoomRuning = false;
        OpenAllDoor();
        OpenNearRoomDoor();
    }


    public void OpenAllDoor()
    {
        RoomRuning = false;
        foreach (var item in Doors)
        {
            {
                // A door whose OpenDoor throws is skipped, so the remaining doors still open.
                try
                {
                    item.OpenDoor();
                }
                catch
                {

                }
            }
        }
    }

    public void OpenNearRoomDoor()
    {
        foreach (var item in NearRooms)
        {
            // Null neighbour entries are skipped.
            if (item != null)
            {
                item.OpenAllDoor();
            }
        }
    }

    public void OffAllDoor()
    {
        if (Type == 0|| Type == 2)
        {
            foreach (var item in Doors)
            {
                item.OffDoor();
            }
        }
    }





    // Start is called before the first frame update
    void Start()
    {
        doorright.SetActive(DoorRight);
        WallRightObj.SetActive(!DoorRight);

        doorleft.SetActive(DoorLeft);
        WallLeftObj.SetActive(!DoorLeft);

        doorup.SetActive(DoorUp);
        WallUpObj.SetActive(!DoorUp);

        doordown.SetActive(DoorDown);
        WallDownObj.SetActive(!DoorDown);

        // The null check on the door object also guards the matching wall object.
        if (doorLeftU != null)
        {
            doorLeftU.SetActive(DoorLeftU);
            WallLeftUobj.SetActive(!DoorLeftU);
        }

        if (doorRightU != null)
        {
            doorRightU.SetActive(DoorRightU);
            WallRightUobj.SetActive(!DoorRightU);
        }

        if (doorUpR != null)
        {
            doorUpR.SetActive(DoorUpR);
            WallUpRobj.SetActive(!DoorUpR);
        }

        if (doorDownR != null)
        {
            doorDownR.SetActive(DoorDownR);
            WallDownRobj.SetActive(!DoorDownR);
        }

        InitRoomNum();

    }

    public void Updata_SmalleMap()
    {
        SmapRightObj.SetActive(DoorRight);
        SmapUpObj.SetActive(DoorUp);
        SmapLeftObj.SetActive(DoorLeft);
        SmapDownObj.SetActive(DoorDown);

        // The extra minimap markers depend on whether the door object exists, not on whether the
        // marker does.
        if (doorLeftU != null)
        {
            SmapLeftUobj.SetActive(DoorLeftU);
        }

        if (doorRightU != null)
        {
            SmapRightUobj.SetActive(DoorRightU);
        }

        if (doorUpR != null)
        {
            SmapUpRobj.SetActive(DoorUpR);
        }

        if (doorDownR != null)
        {
            SmapDownRobj.SetActive(DoorDownR);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UpdateRoom()
    {
        // Treats 18 units horizontally and 9 vertically as one step. For example, position (36,
        // -18) gives 2+2=4, and fractions are truncated.
        stepToStart = (int)(Mathf.Abs(transform.position.x / 18) + Mathf.Abs(transform.position.y / 9));
        text.text = stepToStart.ToString();
    }

    /// <summary>
    ///         进入房间开始游戏
    /// </summary>
    public void RoomStartGame()
    {
        Time_manger.time_Manger.Time_Cold(false);
        RoomRuning = true;
        SamllMapObj.SetActive(true);
        switch (Type)
        {
            case 0:
                MapCreat_Ctrl.Instance.NowRoomType = RoomType.NormalRoom;
                Ctrl_Creat.ctrl.SetMapCanPos(BornTransfrom);
                // Invoke by name with a 1 s delay, after the spawn point has been set.
                Invoke("CreartEnemy", 1);
                break;
            case 2:
                switch (iType)
                {
                    case 2001:

                        // The banner appears only when the player's current map object is not this
                        // room.
                        if (MapCreat_Ctrl.Instance.PlayerNowMap != gameObject)
                        {
                            TeShuRoom.instance.DownMubu("遭遇战");
                        }

                        MapCreat_Ctrl.Instance.NowRoomType = RoomType.SameWarRoom;
                        Ctrl_Creat.ctrl.SetMapCanPos(BornTransfrom);
                        Invoke("CreartOneTypeEnemy", 1);

                        break;

                }
                break;

        }

    }

    public void CreartEnemy()
    {
        Ctrl_Creat.ctrl.Creat_Map_Enemy(Game_Manger.game_Manger.MapID, Game_Manger.game_Manger.MapSid, stepToStart);
    }

    public void CreartOneTypeEnemy()
    {
        // data[1] is used both as the count given to WarRoomThis and as the second argument to
        // CreatOneEnemy, so the array needs at least two entries.
        int[] data = DataTool.Instance.GetWarRoomData(iType);
        if (gameObject.GetComponent<WarRoomThis>() != null)
        {
            gameObject.GetComponent<WarRoomThis>().SetEnemyNum(data[1]);
        }

        Ctrl_Creat.ctrl.CreatOneEnemy(data[0], data[1]);
    }


}
