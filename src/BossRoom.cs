/*
 * Holds one boss room's wall and boss references and steps its boss encounter. RoomStartGame asks
 * the scene's Fall_manger to start a fall sequence for a DLQS or TYXC boss, at most once because
 * ShowMuBu guards it. BoosNowMove then enables the boss behaviour matching the given type, and for
 * TYXC it first calls Time_manger's Time_End. Open, OpenAllDoor and OffAllDoor all act on the
 * single wall object.
 */
using UnityEngine;


public class BossRoom : MonoBehaviour
{
    public GameObject doorobj;
    public GameObject wall;
    public bool ShowMuBu;
    public GameObject samallmap;
    public Boos_Type boos_Type;
    public bool LockRoom;
    public int Type;
    public int iType;
    public GameObject BossObj;

    public void LockThisRoom()
    {
        LockRoom = true;
    }

    public void Open()
    {
        wall.SetActive(false);
    }
    public void OpenAllDoor()
    {
        wall.SetActive(false);
    }
    public void OffAllDoor()
    {
        wall.SetActive(true);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void RoomStartGame()
    {
        // ShowMuBu is set before Fall_manger is called, so a second call does nothing; for other
        // boss types it stays false and nothing happens.
        if (!ShowMuBu && boos_Type == Boos_Type.DLQS)
        {
            ShowMuBu = true;
            FindObjectOfType<Fall_manger>().Start_do_Fall(Boos_Type.DLQS);
        }
        else if (!ShowMuBu && boos_Type == Boos_Type.TYXC)
        {
            ShowMuBu = true;
            FindObjectOfType<Fall_manger>().Start_do_Fall(Boos_Type.TYXC);
        }


    }
    public void BoosNowMove(Boos_Type bosstype)
    {
        
        // The DLQS branch reads BossObj without a null check, so BossObj must be assigned for that
        // boss type.
        if (bosstype == Boos_Type.DLQS)
        {
            BossObj.GetComponent<Fallknight>().enabled = true;
        }
        else if (bosstype == Boos_Type.TYXC)
        {
            // For TYXC, Time_End runs only when BossObj exists, and Bass_Boss is enabled only if
            // the boss has that component.
            if (BossObj!=null)
            {
                Time_manger.time_Manger.Time_End(false,true);
                if (BossObj.GetComponent<Bass_Boss>()!=null)
                {
                    BossObj.GetComponent<Bass_Boss>().enabled = true;
                }
                
            }
            
        }

    }
}
