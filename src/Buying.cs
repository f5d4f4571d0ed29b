/*
 * Runs the card-draw reveal animation on this panel. Start_Buying stores the drawn card, its
 * quality and whether it is a duplicate, then clears stop so Update spins both card faces each
 * frame. Wait_Stop ends the spin after 4 seconds, flips Card1 to face front, tints the panel by
 * quality and fills in the card texts. Wait_Stop_Con then shows either the detail panel or the
 * duplicate notice, and in both cases reveals the close button, whose listener undoes each of
 * these changes.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Buying : MonoBehaviour
{
    public GameObject Card1;
    public Image ZZ_Card_Image;
    public Text texe1;
    public Text text2;
    public GameObject Card2;
    public Text Card_Mess_Text_Name;
    public Text Card_Mess_Cointain;
    public Color Nor_Colord;
    public GameObject Quality_Image;
    public GameObject Quality_Text;
    public bool stop = true;
    public GameObject messss;
    public GameObject Re_Image;
    public GameObject Re_Text;
    public GameObject Re_Add_Gold;
    public Button Close_Button;
    public Color Bule;
    public Color zi;
    public Color bai;
    public Color jianbian;
    /// <summary>
    /// Start assigns this again, so only the value set by Start_Buying is shown in the reveal.
    /// </summary>
    public Card_Manger.Card_Mess Card_mess = Card_Manger.Instance.Get_Card_enum(Card_Ctrl.Att_Card);
    public int Quaily = 0;
    public bool Is_Re = false;
    /// <summary>
    /// Resting world Y of the duplicate notice, captured in Start so closing can move it back after
    /// the reveal lifted it by 10.
    /// </summary>
    float Re_Add_Gold_Y;
    // Start is called before the first frame update
    void Start()
    {
        // Closing resets every piece the reveal changed (rotation, colour, duplicate panel, detail
        // scale, the duplicate notice's height) so the next Start_Buying begins from the same state.
        Re_Add_Gold_Y = Re_Add_Gold.transform.position.y;
        Close_Button.onClick.AddListener(() => {
            // Clears Buy_Card's Buying flag so another draw can start; the 0-second tweens below
            // snap back at once rather than animating.
            gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.5f);
            FindObjectOfType<Cards_Main_manger>().Updata_This();
            FindObjectOfType<Buy_Card>().Buying = false;
            Card1.transform.DORotate(new Vector3(0, 0, 0), 0f);
            Card2.transform.DORotate(new Vector3(0, 0, 0), 0f);
            Re_Image.gameObject.transform.parent.gameObject.SetActive(false);
            Re_Image.gameObject.GetComponent<Image>().DOFade(1, 0.8f);
            Re_Text.GetComponent<Text>().text = "";
            Re_Add_Gold.transform.DOMoveY(Re_Add_Gold_Y, 0f);
            Quality_Image.SetActive(false);
            gameObject.GetComponent<Image>().color = Nor_Colord;
            messss.gameObject.transform.DOScaleX(0, 0f);
            Close_Button.gameObject.SetActive(false);
        });
        Card_mess = Card_Manger.Instance.Get_Card_enum(Card_Ctrl.Att_Card);
    }

    #region 卡牌开始


        /// <summary>
        /// The steps chain through OnComplete callbacks, so each begins only when the one before it
        /// finishes. From Start_Buying the texts are filled after 4 + 0.3 + 0.6 = 4.9 seconds.
        /// </summary>
        IEnumerator Wait_Stop()
    {
        yield return new WaitForSeconds(4f);
        stop = true;
        Card1.transform.DORotate(new Vector3(0, 0, 0), 0.3f);
        Card2.transform.DORotate(new Vector3(0, 0, 0), 0.3f).OnComplete(() => {
            // Card2 ends edge-on at 90 degrees, out of view, while Card1 turns a full 180 degrees
            // to show its front.
            Card2.transform.DORotate(new Vector3(0, 90, 0), 0.3f);
            Card1.transform.DORotate(new Vector3(0, 180, 0), 0.6f).OnComplete(() => {
                Card1.transform.DOScale(new Vector3(0.14f ,0.497f, 0), 0.3f);
                // Quality 0, 1 and 2 fade the panel to bai, Bule and zi over one second; any other
                // value leaves the colour unchanged.
                switch (Quaily)
                {
                    case 0:
                        gameObject.GetComponent<Image>().DOColor(bai, 1);
                        break;
                    case 1:
                        gameObject.GetComponent<Image>().DOColor(Bule, 1);
                        break;
                    case 2:
                        
                        gameObject.GetComponent<Image>().DOColor(zi, 1);
                        break;
                }
                Quality_Image.SetActive(true);
                ZZ_Card_Image.sprite = Card_mess.image;
                texe1.text = Card_mess.Tile;
                text2.text = Card_mess.Tile;
                Card_Mess_Text_Name.text = Card_mess.Cards_Name;
                Card_Mess_Cointain.text = Card_mess.Card_mess;
                StartCoroutine(Wait_Stop_Con());
            });
        });
    }

    /// <summary>
    /// Begins 1.5 seconds after the texts fill, about 6.4 seconds from Start_Buying.
    /// </summary>
    IEnumerator Wait_Stop_Con()
    {
        yield return new WaitForSeconds(1.5f);
        if (!Is_Re)
        {
            // Scaling X to a negative value mirrors the detail panel as it opens. The close button
            // appears only after this 0.5-second tween, about 6.9 seconds in.
            messss.GetComponent<RectTransform>().DOScaleX(-1.61f, 0.5f).OnComplete(() =>
            {
                Close_Button.gameObject.SetActive(true);
            });
        }
        else
        {
            Re_Image.gameObject.transform.parent.gameObject.SetActive(true);
            Re_Image.gameObject.GetComponent<Image>().DOFade(1, 0.8f);
            Re_Text.GetComponent<Text>().DOText("卡牌 重复", 0.7f);
            // Lifts the notice 10 units above its current Y; the close listener returns it to
            // Re_Add_Gold_Y.
            Re_Add_Gold.transform.DOMoveY(Re_Add_Gold.transform.position.y+10, 0.8f);
            Re_Add_Gold.transform.DOScale(new Vector3(-2.1f, 0.65f, 0), 0.5f);
            Close_Button.gameObject.SetActive(true);
        }
    }
    void Update()
    {
        if (!stop)
        {
            // While stop is false both cards turn 600 degrees per second about their own vertical
            // axis.
            Card1.gameObject.transform.RotateAround(Card1.transform.position, new Vector3(0, 1, 0), 600 * Time.deltaTime);
            Card2.gameObject.transform.RotateAround(Card2.transform.position, new Vector3(0, 1, 0), 600 * Time.deltaTime);
            Card1.gameObject.transform.DOScale(new Vector3(-0.12f, 0.4461f, 0), 0);
            Card1.gameObject.transform.DOScale(new Vector3(0.12f, 0.4461f, 0), 0);
        }
    }

    /// <summary>
    /// Quilly is expected to be 0, 1 or 2; any other value keeps the previous quality label but
    /// still runs the animation.
    /// </summary>
    public void Start_Buying(Card_Manger.Card_Mess card_Mess ,bool isRe, int Quilly)
    {
        Quaily = Quilly;
        stop = false; Is_Re = false;
        Is_Re = isRe;
        Card_mess = card_Mess;
        switch (Quilly)
        {
            case 0:
                Quality_Text.GetComponent<Text>().text = "普通";
                break;
            case 1:
                Quality_Text.GetComponent<Text>().text = "稀有";
                break;
            case 2:
                Quality_Text.GetComponent<Text>().text = "史诗";
                break;
        }
        // Calling this again before a reveal ends starts a second Wait_Stop alongside the first.
        StartCoroutine(Wait_Stop());
    }
    #endregion
}
