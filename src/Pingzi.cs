/*
 * A breakable pot that fills the Enemy interface. The first Injurd call drops one to three silver
 * coins into YinCoinManger, shows a label reading "+n" that rises above the pot, and sets the
 * "sui" animator flag. When the label's rise ends, both the label and the pot are deactivated. The
 * remaining interface members are empty or unused.
 */
using UnityEngine;
using DG.Tweening;
using Mirror;
using UnityEngine.UI;

public class Pingzi : MonoBehaviour, Enemy
{
    public int Attack { get; set; }

    public int At { get; set; }
    public int Heath { get; set; }
    public float speed { get; set; }
    public int DiePro { get; set; }
    public bool maoliangpro { get; set; }
    public int[] YinBiNum { get; set; }

    public GameObject yinbiShow;
    private float Upgaodu;
    public void Destory_Enemy()
    {
    }

    public void Injurd(int num, bool isCard)
    {
        // Only the first hit breaks it and drops coins; later hits before it hides find it broken.
        if (GetComponent<Animator>().GetBool("sui"))
        {
            return;
        }
        Dropluo();
        GetComponent<Animator>().SetBool("sui", true);
    }
    /// <summary>
    /// Random.Range with int arguments excludes the maximum, so the drop is 1, 2 or 3 coins.
    /// </summary>
    public void Dropluo()
    {
        // The label is a separate object that is moved onto the pot before it is shown.
        yinbiShow.transform.position = gameObject.transform.position;
        int coins = Random.Range(1, 4);
        yinbiShow.SetActive(true);
        yinbiShow.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "银币+" + coins;
        YinCoinManger.instance.AddYinCoin(coins);
        // Upgaodu is fixed in Start at 0.8 above the starting y, so the label rises to that height
        // even if the pot has moved since.
        yinbiShow.transform.DOMoveY(Upgaodu, 0.6f, false).OnComplete(() =>
        {
            yinbiShow.SetActive(false);
            gameObject.SetActive(false);
        });
    }
    public void suiAnimEnd()
    {
        // Fades the sprite to transparent in 0.3 s; deactivating the pot is left to the coin
        // label's tween.
        gameObject.transform.GetComponent<SpriteRenderer>().DOFade(0, 0.3f);
    }

    public void Awake()
    {
    }
    private void Start()
    {
        Upgaodu = gameObject.transform.position.y + 0.8f;
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    public void Defet()
    {
    }
}
