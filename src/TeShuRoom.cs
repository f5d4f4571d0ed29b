/*
 * Runs the camera-and-banner transitions into and out of an encounter room. StartTeshuRoom
 * schedules KaiChang after one second. KaiChang sets Ctrl_Creat.isTeshuRoom, hides the UI and
 * tweens the player and the camera to posGame over two seconds. It then drops the mubu banner to
 * local y 459 in 0.3 s, holds it for one second and raises it to 633 in 0.5 s, after which the UI
 * returns and createEnemy is invoked. backZhuRoom mirrors this toward fixed coordinates, and
 * zhuanyiAnim stays true for the whole of each transition.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TeShuRoom : MonoBehaviour
{
    public Image mubu;
    public GameObject posGame;
    public static TeShuRoom instance;
    public GameObject Fix_joy;
    public GameObject player;
    /// <summary>
    /// The flag is static so other scripts can read it without a reference to this object.
    /// </summary>
    public static bool zhuanyiAnim;
    public GameObject cream;
    // Start is called before the first frame update
    void Start()
    {
        // instance is assigned in Start, so it stays null until this object's Start has run.
        instance = this;
        player = Player.Instace.Player_Obj;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    #region 遭遇战
    public void StartTeshuRoom()
    {
        //开幕分镜头
        Invoke("KaiChang", 1f);
    }
    public void DownMubu(string wenz)
    {
        mubu.transform.GetChild(0).GetComponent<Text>().text = wenz;
        mubu.transform.DOLocalMoveY(459, 0.3f, false).OnComplete(() => 
        {
            // A tween to the same y changes nothing on screen and acts as a one-second hold.
            mubu.transform.DOLocalMoveY(459, 1, false).OnComplete(() =>
            {
                mubu.transform.DOLocalMoveY(633, 0.5f, false).OnComplete(() =>
                {

                });
            });
        });
    }
    public void KaiChang()
    {
        Ctrl_Creat.isTeshuRoom = true;
        zhuanyiAnim = true;
        View_manger.Instace.Hidden_UI(false);
        player.transform.DOMove(posGame.transform.position, 2f, false);
        // The camera keeps z at -10 so it stays in front of the 2D scene while it follows the
        // player.
        cream.transform.DOMove(new Vector3(posGame.transform.position.x, posGame.transform.position.y,-10),2f,false).OnComplete(()=> 
        {
            // The camera controller is refreshed only after the camera has arrived.
            Camera_Ctrl.instance.UpdatecamPos();
            mubu.transform.GetChild(0).GetComponent<Text>().text = "遭遇战";
            mubu.transform.DOLocalMoveY(459, 0.3f, false).OnComplete(() =>
            {
                mubu.transform.DOLocalMoveY(459, 1, false).OnComplete(() =>
                {
                    mubu.transform.DOLocalMoveY(633, 0.5f, false).OnComplete(() =>
                    {
                        View_manger.Instace.Hidden_UI(true);
                        zhuanyiAnim = false;
                        // createEnemy is called by name 0.5 s after the banner leaves and the UI
                        // is back.
                        Invoke("createEnemy",0.5f);
                    });
                });
            });
        });
    }
    public void createEnemy()
    {
    }
    #endregion
    public void backZhuRoom()
    {
        Ctrl_Creat.isTeshuRoom = false;
        zhuanyiAnim = true;
        View_manger.Instace.Hidden_UI(false);
        // Unlike KaiChang, the return uses fixed coordinates for both the player and the camera.
        player.transform.DOMove(new Vector3(-2.88f, -0.47f, 0), 2f, false);
        cream.transform.DOMove(new Vector3(-1, 0, -10), 2f, false).OnComplete(() =>
        {
            Camera_Ctrl.instance.UpdatecamPos();
            mubu.transform.GetChild(0).GetComponent<Text>().text = "清除完成";
            mubu.transform.DOLocalMoveY(459, 0.3f, false).OnComplete(() =>
            {
                mubu.transform.DOLocalMoveY(459, 1, false).OnComplete(() =>
                {
                    mubu.transform.DOLocalMoveY(633, 0.5f, false).OnComplete(() =>
                    {
                        View_manger.Instace.Hidden_UI(true);
                        zhuanyiAnim = false;
                    });
                });
            });
        });
    }
}
