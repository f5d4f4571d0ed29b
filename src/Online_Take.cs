using System.Collections.Generic;
using UnityEngine;
using Mirror;
using UnityEngine.UI;

public class Online_Take : NetworkBehaviour
{
    public List<string> takeall = new List<string>();
    public Text take_Text;
    public PLayer_Ctrl_Online player_online;

    [SyncVar]
    public string statusText;

    /// <summary>
    /// The server sends each status line to every client (a SyncVar hook would lose lines set
    /// within one sync interval, and a line equal to the last one).
    /// </summary>
    [ClientRpc]
    public void RpcStatusText(string newStr)
    {
        OnStatusTextChanged(statusText, newStr);
    }

    /// <summary>
    /// Runs on every client for each status line the server sends, so each line is appended once
    /// per client, and the full history is kept in takeall.
    /// </summary>
    private void OnStatusTextChanged(string oldStr,string newStr)
    {
        takeall.Add(newStr);
        // Only the last 7 lines are shown: up to 7 they are appended, and past that the text is
        // rebuilt from the last 7 entries.
        if (takeall.Count <= 7)
        {
            take_Text.text = take_Text.text + '\n' + newStr;
        }
        else
        {
            take_Text.text = "";
            for (int i = takeall.Count - 7; i < takeall.Count; i++)
            {
                take_Text.text = take_Text.text + '\n' + takeall[i];
            }
        }
        
    }

    public Transform parent_Tr;
    public GameObject take_obj;
    public Button Send_Btn;
    public InputField inputField;


    private void Start()
    {
        // The message is sent through the local player, whose command sets statusText on the
        // server and sends the line to the clients; player_online is set in OnStartLocalPlayer.
        Send_Btn.onClick.AddListener(() =>
        {
            player_online.CmdSendPLayerMEssage(Scane_Mess.Instate.Name, inputField.text);

            inputField.text = "";

        });
    }

}
