/*
 * Shop item with a 2D trigger. SetData fills the texts from a RoomShop record, looks up the icon
 * by index in Shop's ItemIcons, and keeps the price and type. When the Player-tagged collider
 * enters, the item shows its description, becomes Shop's WantToBuyItem and opens the buy UI. On
 * exit it hides the description.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{
    public Image ItemIconSp;
    public Text ItemNameTx;
    public Text ItemMess;
    public Text Money;
    public int ItemType;
    public int ItemNeedMoney;
    public bool IsCheaking;
    
    public void SetData(RoomShop data)
    {
        ItemNameTx.text = data.Name;
        ItemIconSp.sprite = Shop.Instance.ItemIcons[data.Icon];
        ItemMess.text = data.Mess;
        Money.text = data.Money.ToString();
        ItemNeedMoney = data.Money;
        ItemType = data.Type;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        
        if (other.gameObject.tag.Equals("Player"))
        {
            IsCheaking = true;
            ItemMess.gameObject.SetActive(true);
             Shop.Instance.WantToBuyItem = this;
            View_manger.Instace.SetShopBuyUiActive(true, ItemIconSp.sprite);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            IsCheaking = false;
            ItemMess.gameObject.SetActive(false);
            // When items overlap, the player can enter a neighbour before leaving this one, so
            // this check stops this exit from clearing the neighbour's selection and UI.
            if (Shop.Instance.WantToBuyItem == this)
            {
                Shop.Instance.WantToBuyItem = null;
                View_manger.Instace.SetShopBuyUiActive(false, null);
            }
        }
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
