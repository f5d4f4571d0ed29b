/*
 * Plays the animation that shows a newly drawn card, then either adds it to the hand or hands it
 * off to overflow handling. Go_Cards places the card at the given screen point and fills its texts
 * from Card_Manger's data. It then raises and enlarges the card for 0.5s. If the hand holds fewer
 * than 4 cards, the card flies into the deck and is destroyed. Otherwise Card_Manger.Beyond_Cards
 * takes over, and the confirm button clears that overflow state and removes the card a second
 * later. The coroutines and DoDes are the component's delayed or direct ways of destroying itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Go_CardPack : MonoBehaviour
{
    public Image Card_image; //卡片图片
    public Text mingc; //命格
    public Text nr; //内容
    public GameObject Test_Game;
    private Vector3 screenPos; //卡片起始点
    public Button Destry_Button; //确定按钮
    public Text Cards_name; //卡片名字
    public Text Cards_Mess; //卡片描述
    public Image Image_Back; //背景图片
    public GameObject New_Panel; //新获得卡牌
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void Add_Super()
    {
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// screen_pos is a world-space position assigned to RectTransform.position; ctrl_Type selects
    /// which card's data is shown and which card is later added.
    /// </summary>
    public void Go_Cards(Vector3 screen_pos,Card_Ctrl ctrl_Type)
    {
        gameObject.GetComponent<RectTransform>().position = screen_pos;

        // Every visible field comes from this one Card_Mess lookup, so the shown sprite and texts
        // always match ctrl_Type.
        Card_Manger.Card_Mess card_Mess = Card_Manger.Instance.Get_Card_enum(ctrl_Type);
        Card_image.sprite = card_Mess.image;
        mingc.text =card_Mess.Tile; //命格
        nr.text = card_Mess.Tile; //标题
        Cards_name.text = card_Mess.Cards_Name;
        Cards_Mess.text = card_Mess.Card_mess;



        // Only reached on the overflow path. It clears Card_Manger's Beyond and Bey_Card and drops
        // this object from New_Cardslist, so the manager no longer tracks it before it disappears.
        Destry_Button.onClick.AddListener(()=> {
            //销毁UI
            Card_Manger.Instance.Beyond = false;
            Card_Manger.Instance.Bey_Card = null;
            Card_Manger.Instance.New_Cardslist.Remove(gameObject);
            Card_image.GetComponent<Image>();
            // WaitW1 destroys this object after 1 second, so the hide call and the view reset are
            // not cut short by an immediate Destroy.
            StartCoroutine(WaitW1());
            Card_Manger.Instance.Hide_Bey_Game();
            StartCoroutine(WaitW2());
          

            ; });

        // Raises the card 200 local units over 0.5s while the fade and the scale below run in
        // parallel.
        gameObject.transform.DOLocalMoveY(gameObject.transform.localPosition.y + 200, 0.5f, false).OnComplete(()=> { 
            
        });


        Card_image.GetComponent<Image>().DOFade(1,0.5f);
        //放大卡片
        gameObject.transform.DOScale(new Vector3(1, 1.3f, 0), 0.5f).OnComplete(delegate () {
            // Four cards is the hand limit: with 3 cards the new one is added directly, with 4 it
            // goes to Beyond_Cards.
            if (Card_Manger.Instance.Cards.Length < 4)
            {
                
                gameObject.transform.DOLocalMove(new Vector3(1050,150,0), 0.5f, false);
                gameObject.transform.DOScale(new Vector3(2.65f, 3.45f, 0), 0.5f); // 小

                // Rotation, move and scale share the same 0.5s, so the card is added only after it
                // visually reaches the deck at (1050,150).
                gameObject.transform.DORotate(new Vector3(0, 0, 42.87f), 0.5f).OnComplete(()=> {
                    // The card is added before this object is destroyed, and then Card_rool_out is
                    // shown.
                    Card_Manger.Instance.Add_Card(ctrl_Type, true);
                    Card_Manger.Instance.New_Cardslist.Remove(gameObject);
                    Destroy(gameObject);
                    Card_Manger.Instance.Card_rool_out.gameObject.SetActive(true);
                    
                }); //旋转 
            }
            else {
                // The card object is passed on alive; the overflow UI keeps using it until the
                // confirm listener above removes it.
                Card_Manger.Instance.Beyond_Cards(gameObject);      
            }

        });
       
    }
    IEnumerator WaitW1() 
    {

        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
    IEnumerator WaitW2() 
    {
        yield return new WaitForSeconds(1f);
        // The null check lets this run in scenes without a UI_View_Cotrl instance.
        if (UI_View_Cotrl.Instace != null)
        {
            UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Normal);
        }
    }
    public void Show_Mess() {
        // Opens the new-card panel by scaling X to 1 over 0.3s. End_Mess collapses it back to 0
        // over 1s.
        New_Panel.GetComponent<RectTransform>().DOScaleX(1, 0.3f);
    } 

   public void End_Mess() {
        New_Panel.GetComponent<RectTransform>().DOScaleX(0, 1);
    }

    public void DoDes() { 
        Destroy(gameObject);
    }

}
