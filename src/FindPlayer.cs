/*
 * Trigger zone that reacts only to a Player-tagged collider and serves either a normal room or a
 * boss room, with room taking priority. For a room of Type 0 it updates the current room through
 * MapCreat_Ctrl, calls ShowNextLouti in a locked end room, and starts the room when the player is
 * arriving from another map and the room is unlocked. Type 1 opens the shop. A boss room starts
 * only while it is unlocked.
 */
using UnityEngine;

public class FindPlayer : MonoBehaviour
{
    public Room room;
    public BossRoom bossrooom;
    public int Type=0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.tag.Equals("Player"))
        {
            if (room != null)
            {
                if (Type == 0)
                {
                    MapCreat_Ctrl.Instance.UpdataSamllRoom(room.gameObject);
                    if (MapCreat_Ctrl.Instance.PlayerNowRoom == MapCreat_Ctrl.Instance.endRoom
                        && MapCreat_Ctrl.Instance.endRoom.GetComponent<Room>().LockRoom)
                    {
                        Ctrl_Creat.ctrl.ShowNextLouti();
                    }
                    // Skipped when the player is already on this map, so re-entering the trigger
                    // does not restart the room.
                    if (MapCreat_Ctrl.Instance.PlayerNowMap != room.gameObject)
                    {
                        if (!room.LockRoom)
                        {
                            room.OffAllDoor();
                            room.RoomStartGame();
                            MapCreat_Ctrl.Instance.GoThisRoom(room.gameObject);
                        }
                    }
                }
                else if (Type == 1)
                {
                    MapCreat_Ctrl.Instance.UpdataSamllRoom(room.gameObject);
                    Shop.Instance.OpenShop();
                }
            }
            else if (bossrooom != null)
            {
                if (!bossrooom.LockRoom)
                {
                    bossrooom.OffAllDoor();
                    bossrooom.RoomStartGame();
                }
            }
        }
    }
}
