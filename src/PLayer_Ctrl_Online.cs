/*
 * Networked player for Mirror: every copy finds the scene's Online_Take in Awake and, 0.5 s after
 * Start, sends the local name to the server through CmdSetupPlayer. The server stores it in the
 * SyncVar Player_Name, whose hook shows it on each client's label, and sends a join line to all
 * clients. Only the local player reads the joystick and moves. OnStartLocalPlayer makes it the
 * player that Online_Take sends chat through.
 */
using Mirror;
using UnityEngine;
using UnityEngine.UI;
public class PLayer_Ctrl_Online : NetworkBehaviour
{
    public Online_Take onLine_Take;
    Joystick joystick;
    public float speed;
    public Animator Player_Anim;
    public Text Name_text;
    [SyncVar(hook = "OnPlayerNameChange")]
    public string Player_Name;

    private void Awake()
    {
        onLine_Take = GameObject.FindObjectOfType<Online_Take>();
    }

    private void Start()
    {
        Invoke("Init_SetUp", 0.5f);

        joystick = Game_Manger.game_Manger.Fix_joy;
    }

    public void Init_SetUp()
    {
        CmdSetupPlayer(Scane_Mess.Instate.Name);
    }

    // Update is called once per frame
    void Update()
    {
        if (!isLocalPlayer)
        {
            return;
        }

        if (joystick.Horizontal != 0 || joystick.Vertical != 0)
        {
            Player_Anim.SetBool("Run", true);
        }
        if (joystick.Horizontal == 0 && joystick.Vertical == 0)
        {
            Player_Anim.SetBool("Run", false);
        }
        float vf = joystick.Vertical;
        float hf = joystick.Horizontal;
        // Negative x input flips the sprite through its x scale. The step is input times deltaTime
        // times speed, so an input of -0.5 at speed 4 over 0.02 s moves -0.04.
        if (joystick.Horizontal < 0)
        {
            transform.position += new Vector3(1 * hf, 0, 0) * Time.deltaTime * speed;
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
            transform.position += new Vector3(1 * hf, 0, 0) * Time.deltaTime * speed;
        }

        if (joystick.Vertical < 0)
        {
            transform.position += new Vector3(0, vf, 0) * Time.deltaTime * speed;
        }
        else
        {
            transform.position += new Vector3(0, vf, 0) * Time.deltaTime * speed;
        }

    }

    void OnPlayerNameChange(string oldStr, string newStr)
    {
        Name_text.text = newStr;
    }

    /// <summary>
    /// Runs on the server: Player_Name syncs to all clients through its hook, and the join line is
    /// sent to all clients through Online_Take.RpcStatusText.
    /// </summary>
    [Command]
    void CmdSetupPlayer(string nameValue)
    {
        Player_Name = nameValue;
        onLine_Take.statusText = Player_Name + " 加入服务器.";
        onLine_Take.RpcStatusText(onLine_Take.statusText);
    }

    [Command]
    public void CmdSendPLayerMEssage(string nameValue, string take)
    {
        if (onLine_Take)
        {
            // Builds the line from Player_Name as stored by CmdSetupPlayer, giving for example
            // [A]:hello; with no Online_Take, nothing is sent.
            onLine_Take.statusText = "[" + Player_Name + "]:" + take;
            onLine_Take.RpcStatusText(onLine_Take.statusText);

        }
    }

    public override void OnStartLocalPlayer()
    {
        onLine_Take.player_online = this;
    }
}
