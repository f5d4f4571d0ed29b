/*
 * RefreshMap probes four points offset from this room's position for colliders on RoomLayer and
 * records whether a neighbouring room lies on each side. For each side it shows the door frame and
 * hides the wall when a neighbour exists, and does the reverse when none does. It acts only when
 * called, since Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitMap : MonoBehaviour
{
    public float yOffset;//垂直偏移量
    public float xOffset;//水平偏移量
    public LayerMask RoomLayer;
    public GameObject DoorUpobj;//上下左右门框的obj
    public GameObject DoorDownObj;
    public GameObject DoorLeftObj;
    public GameObject DoorRightObj;
    public GameObject WallUpObj;//上下左右墙壁的obj
    public GameObject WallDownObj;
    public GameObject WallLeftObj;
    public GameObject WallRightObj;
    public bool up;
    public bool down;
    public bool left;
    public bool right;
    void Start()
    {
        
    }
    public void RefreshMap()
    {
        // Each probe is a 0.2-radius circle at the offset, and any RoomLayer collider there counts
        // as a neighbour, so yOffset and xOffset must match the spacing between rooms or the
        // probes land in empty space.
        up = Physics2D.OverlapCircle(transform.position + new Vector3(0, yOffset, 0), 0.2f, RoomLayer) ? true : false;
        down = Physics2D.OverlapCircle(transform.position + new Vector3(0, -yOffset, 0), 0.2f, RoomLayer) ? true : false;
        left = Physics2D.OverlapCircle(transform.position + new Vector3(-xOffset, 0, 0), 0.2f, RoomLayer) ? true : false;
        right = Physics2D.OverlapCircle(transform.position + new Vector3(xOffset, 0, 0), 0.2f, RoomLayer) ? true : false;

        // On every side the door and the wall are set to opposite states, so exactly one of them
        // is visible.
        DoorUpobj.SetActive(up);//如果up为true则显示up门框
        WallUpObj.SetActive(!up);

        DoorDownObj.SetActive(down);
        WallDownObj.SetActive(!down);


        DoorLeftObj.SetActive(left);
        WallLeftObj.SetActive(!left);

        DoorRightObj.SetActive(right);
        WallRightObj.SetActive(!right);
    }
    void Update()
    {
    }
}
