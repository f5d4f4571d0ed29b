using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShopBuyUI : MonoBehaviour
{
    public Button BuyBtn;
    public Image icon;
    public static ShopBuyUI Instance;
    // Start is called before the first frame update
    void Start()
    {
        // A purchase needs the player inside the shop trigger and a selected item. The coin check
        // happens inside BuyThisItem.
        BuyBtn.onClick.AddListener(() => {
            if (Shop.Instance.isShoping && Shop.Instance.WantToBuyItem != null)
            {
                Shop.Instance.BuyThisItem(Shop.Instance.WantToBuyItem);
            }
        });  
    }
    private void Awake()
    {
        Instance = this;
    }
    public void SetIcon(Sprite sp)
    {
        icon.sprite = sp;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
