/*
 * Shows an enlarged chat panel whose messages pile up in one Text, with the scroll view snapped to
 * the bottom after each message. Typed text goes to MyClient.Instance.SendChatMessage and the
 * field is cleared, while closing scales the small chat back to 1 and this panel to 0.
 */
using System.Collections;
using System.Collections.Generic;
using BestHTTP.WebSocket;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BigChat : MonoBehaviour
{
    public Button ClostBtn;
    public Button SnedBtn;
    public InputField InputMess;
    public Text ChatText;
    public GameObject SamllChatObj;

    [SerializeField] ScrollRect scrollControl;

    public static BigChat Instance;

    void Awake()
    {
        Instance = this;
    }

    public void OnMessageReceived(WebSocket ws, string msg)
    {
        WriteChatText(msg);
    }

    public void WriteChatText(string text)
    {
        ChatText.text += "\n" + text;
        StartCoroutine("ScrollToBottom");
    }

    IEnumerator ScrollToBottom()
    {
        // Waiting for end of frame lets the appended text resize the content first; scrolling
        // earlier would stop at the old bottom.
        yield return new WaitForEndOfFrame();
        scrollControl.verticalNormalizedPosition = 0f;
    }

    void Start()
    {
        SnedBtn.onClick.AddListener(() =>
        {
            string text = InputMess.text;
            MyClient.Instance.SendChatMessage(text);

            InputMess.text = "";

        });

        ClostBtn.onClick.AddListener(() => {
            SamllChatObj.transform.DOScale(new Vector3(1,1,1),0.3f);
            gameObject.transform.DOScale(new Vector3(0,0,0),0.1f);
        });
    }

    void Update()
    {

    }
}
