/*
 * A buff card on display in the shop. Start picks the card's icon from buffIcon by its 1-based
 * buffLx and stores three fixed home positions for the cards. When the player enters its trigger,
 * it shows YinCoinManger's buy button and copies its type into the static YinCoinManger.BuffLx;
 * when the player leaves, the button is hidden. CloseAnim flips, slides and fades each card in
 * Buffcard, then sends it back toward a home position and deactivates it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class YinCoinBuffCard : MonoBehaviour
{
    [Header("卡片类型")]
    public int buffLx;
    public static YinCoinBuffCard instance;
    public Sprite[] buffIcon;
    public Image tubiaoimage;
    public GameObject[] Buffcard;
    public Vector3[] yuanPos;
    // Start is called before the first frame update
    void Start()
    {
        // yuanPos is reallocated here, so any values set in the inspector are replaced.
        yuanPos = new Vector3[3];
        instance = this;
        // buffLx is 1-based: a value of 1 uses buffIcon[0], while 0 or a value past the array
        // length throws.
        tubiaoimage.sprite = buffIcon[buffLx-1];
        yuanPos[0] = new Vector3(-8.184f, 3.18f, 0);
        yuanPos[1] = new Vector3(-4.334f, 3.18f, 0);
        yuanPos[2] = new Vector3(-0.3839998f, 3.18f, 0);
    }
    [System.Obsolete]
    public void ResetAnim(int[] games)
    {
        // The loop reads each entry and does nothing else with it.
        for (int i=0;i<games.Length;i++)
        {
            int ss = games[i];
           
        }
    }
    public void CloseAnim()
    {
        // All the callbacks share one i, which advances only when a card's fade completes, so home
        // positions are handed out in completion order. yuanPos has three entries, so at most
        // three cards can be indexed.
        int i = 0;
        foreach(var card in Buffcard)
        {
            // The card's first child is hidden before the flip starts.
            card.transform.GetChild(0).gameObject.SetActive(false);
            card.transform.DORotate(new Vector3(0,180f,0),0.6f).OnComplete(() => 
            {
                card.transform.DOMoveX(0.22f, 0.6f, false).OnComplete(() =>
                {
                    card.transform.GetComponent<SpriteRenderer>().DOFade(0, 0.5f).OnComplete(() =>
                    {
                        card.transform.DOLocalMove(yuanPos[i], 0.3f, false);
                        card.transform.DORotate(new Vector3(0,0,0),0.01f);
                        card.SetActive(false);
                        i++;

                    });
                });
            });
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            YinCoinManger.instance.ShowBuyButton(true);
            switch (buffLx)
            {
                case 1:
                    // A buffLx outside 1 to 3 still shows the buy button but leaves BuffLx
                    // unchanged.
                    YinCoinManger.BuffLx = 1;
                    break;
                case 2:
                    YinCoinManger.BuffLx = 2;
                    break;
                case 3:
                    YinCoinManger.BuffLx = 3;
                    break;
                default:
                    break;
            }
        }
        
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Leaving hides the button but leaves BuffLx as it was.
            YinCoinManger.instance.ShowBuyButton(false);
        }
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
