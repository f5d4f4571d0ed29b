/*
 * Keeps the silver coin balance in PlayerPrefs under "yinCoinNum" and shows it in the Text on the
 * first child. AddYinCoin and ReduceYinCoin read the balance, adjust it, write it back through
 * SetYinCoin and refresh the display. The class also holds the static BuffLx set by the shop cards
 * and toggles the buy button.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class YinCoinManger : MonoBehaviour
{
    //卡位的下标 ：是否购买
    public int[] Buyed = new int[3];
    public static YinCoinManger instance;
    public GameObject BuyButton;
    public GameObject[] BuffCard;
    public static int BuffLx;
    public GameObject takeKuang;
    public GameObject shangr;
    public Vector3[] yuanPos;
    public void OpenShop()
    {
    }
    public void HideShop()
    {
        shangr.SetActive(false);
    }
    public void CloseShop()
    {
    }
    void Start()
    {
    }

    void Awake()
    {
        // Awake runs before any Start, so the cards and pots can reach the instance from their
        // Start or trigger methods.
        instance = this;
    }
    public void ShowBuyButton(bool zt)
    {
        BuyButton.SetActive(zt);
    }
    public void SetYinCoin(int num)
    {
        PlayerPrefs.SetInt("yinCoinNum",num);
        // In the main city SetYinCoin skips the refresh, but AddYinCoin and ReduceYinCoin refresh
        // anyway.
        if (!View_manger.Instace.isMainCtiy)
        {
            UpdateShow();
        }
    }
    public int GetYinCoin()
    {
        // A missing key reads as 0, so a new save starts with no coins.
        return PlayerPrefs.GetInt("yinCoinNum");
    }
    public void AddYinCoin(int num)
    {
        SetYinCoin(GetYinCoin()+num);
        UpdateShow();
    }
    public void ReduceYinCoin(int num)
    {
        // For example, a balance of 5 followed by ReduceYinCoin(2) stores 3.
        SetYinCoin(GetYinCoin() - num);
        UpdateShow();
    }
    public void UpdateShow()
    {
        // Any error here, such as a missing child or Text component, is swallowed and leaves the
        // display unchanged.
        try
        {
            transform.GetChild(0).GetComponent<Text>().text = GetYinCoin() + "";
        }
        catch
        {

        }
    }
}
