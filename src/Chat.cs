/*
 * Runs the small chat panel: it connects to the chat server on Start, appends messages with the
 * same end-of-frame auto-scroll as BigChat, and toggles between expanded and collapsed states. It
 * can also hand over to BigChat by scaling that panel up and this one to zero.
 */
using System.Collections;
using System.Collections.Generic;
using BestHTTP.WebSocket;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Chat : MonoBehaviour
{
    public GameObject SendObj;
    public GameObject InputObj;
    public GameObject NewMessObj;
    public Button ShowAllBtn;
    public Image ShowAllSp;
    public Sprite[] ShowAndHide;
    public Button BigBtn;
    public Button SnedBtn;
    public InputField InputMess;
    public Text ChatText;
    public GameObject BigChatObj;

    [SerializeField] ScrollRect scrollControl;

    public static Chat Instance;

    void Awake()
    {
        Instance = this;
    }

    public void WriteChatText(string text)
    {
        ChatText.text += "\n"+ text;
        StartCoroutine("ScrollToBottom");
    }

    IEnumerator ScrollToBottom()
    {
        yield return new WaitForEndOfFrame();
        scrollControl.verticalNormalizedPosition = 0f;
    }

    //收起或展开聊天框
    public bool show;

    public Button OpenBtn;
    void Start()
    {
        MyClient.Instance.ConSvr();//连接聊天室
        ShowAllBtn.onClick.AddListener(()=>
        {
            
            // Expanding sets the scroll view's bottom offset to 11 before sliding to -190 and
            // shows the input only once the slide ends.
            if(!show)
            {
                ShowAllSp.sprite = ShowAndHide[0];
                scrollControl.gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(-1039.622f,11);
                 gameObject.transform.DOLocalMoveX(-190, 0.3f, false).OnComplete(delegate(){
                        show = true;
                        InputObj.SetActive(true);
                        SendObj.SetActive(true);
                });
                OpenBtn.gameObject.SetActive(false);
            }
            else
            {
                // Collapsing hides the input at once but restores the bottom offset of 168 only
                // after the slide to -360 ends.
                ShowAllSp.sprite = ShowAndHide[1];
                InputObj.SetActive(false);
                SendObj.SetActive(false);
                OpenBtn.gameObject.SetActive(true);
                  gameObject.transform.DOLocalMoveX(-360, 0.3f, false).OnComplete(delegate(){
                       show = false;
                       scrollControl.gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(-1039.622f,168);
                   });
                
            }
        });

        SnedBtn.onClick.AddListener(()=>{
            string text = InputMess.text;
            MyClient.Instance.SendChatMessage(text);

            InputMess.text = "";

        });

        // BigChat's close button reverses this, with scale 1 here and 0 there.
        BigBtn.onClick.AddListener(()=>{
           BigChatObj.transform.DOScale(new Vector3(3,3,3),0.3f);
           gameObject.transform.DOScale(new Vector3(0,0,0),0.1f);
        });

        // Repeats the expand branch of ShowAllBtn, so the panel ends at -190 with show true and
        // OpenBtn hidden.
        OpenBtn.onClick.AddListener(()=>
        {
            ShowAllSp.sprite = ShowAndHide[0];
            scrollControl.gameObject.GetComponent<RectTransform>().offsetMin = new Vector2(-1039.622f,11);
            gameObject.transform.DOLocalMoveX(-190, 0.3f, false).OnComplete(delegate(){
                show = true;
                InputObj.SetActive(true);
                SendObj.SetActive(true);
            });
            OpenBtn.gameObject.SetActive(false);
        });
    }

    void Update()
    {

    }
}
