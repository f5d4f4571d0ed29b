/*
 * Runs a room shop. On Start it fills the item slots from DataTool data. When the player enters
 * this room's map, OpenShop drops the banner and shows a greeting. Trigger callbacks keep
 * isShoping true while a Player-tagged collider is inside. A purchase goes through BuyThisItem,
 * which checks the silver coin balance, then BuyIteming, which applies the item's effect, deducts
 * the price and hides WantToBuyItem.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    public Sprite[] ItemIcons;
    public List<RoomShop> ShopItems;
    public ShopItem WantToBuyItem;
    public ShopItem[] shopitems;
    public bool isShoping;
    public Button AttackBtn;
    public GameObject takeKuang;
    public GameObject shangr;
    public static Shop Instance;
    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Copies each entry into the slot with the same index, so shopitems needs at least as many
    /// slots as the returned list has entries.
    /// </summary>
    public void InitRoomShop()
    {
        ShopItems = DataTool.Instance.GetRoomShop();
        for (int i = 0; i < ShopItems.Count; i++)
        {
            shopitems[i].SetData(ShopItems[i]);
        }
    }
    public void OpenShop()
    {
        // Comparing with the player's current map makes the banner and greeting appear once per
        // entry, not on every call made while the player is already here.
        if(MapCreat_Ctrl.Instance.PlayerNowMap!= gameObject)
        {
            MapCreat_Ctrl.Instance.PlayerNowMap = gameObject;
            TeShuRoom.instance.DownMubu("商店");
            shangrTake("看看有什么想买的吗");
        }
    }
   /// <summary>
   /// Shows the speech box, clears any earlier line, then types the text into its first child's
   /// Text over 0.3 seconds.
   /// </summary>
   public void shangrTake(string hua)
    {
        takeKuang.SetActive(true);
      Text   caozuo_Text = takeKuang.transform.GetChild(0).GetComponent<Text>();
        caozuo_Text.text = "";
    caozuo_Text.DOText(hua,0.3f);
    }

    public void BuyThisItem(ShopItem shopitem)
    {
        if (shopitem != null)
        {
            int money = shopitem.ItemNeedMoney;
            // A balance equal to the price is enough; only a smaller one is refused.
            if (YinCoinManger.instance.GetYinCoin() < money)
            {
                shangrTake("你的银币不足");
                return;
            }
            BuyIteming(shopitem.ItemType, money);
        }

    }

    /// <summary>
    /// index is the item type and need is the price; the price is deducted and WantToBuyItem hidden
    /// for every index, including ones no case handles.
    /// </summary>
    public void BuyIteming(int index, int need)
    {
        shangrTake("购买成功");
        switch (index)
        {
            case 0://生命药水
                View_manger.Instace.Add_Heath(1);
                break;
                case 1://大生命药水
                View_manger.Instace.Add_Heath(3);
                break;
            case 2://长剑
                Game_Manger.game_Manger.Use_Weaspon_Num++;
                View_manger.Instace.ShowWeaponNaijiuPanel();
                Total.total.Weapon_type = 2;
                Player.Instace.Set_Weapon(1);
                Game_Manger.game_Manger.Set_Att(3);
                WeaponNaiJiuManger.instante.ReSetNaiJiu();
                break;
            case 3://远程武器——法杖
                Game_Manger.game_Manger.Use_Weaspon_Num++;
                View_manger.Instace.ShowWeaponNaijiuPanel();
                Total.total.Weapon_type = 4;
                View_manger.Instace.Set_Bow(true,Weaspon_Far_Type.Fazhang);
                WeaponNaiJiuManger.instante.ReSetNaiJiu();
                break;
            case 4://远程武器——弓
                Game_Manger.game_Manger.Use_Weaspon_Num++;
                Total.total.Weapon_type = 5;
                View_manger.Instace.Set_Bow(true, Weaspon_Far_Type.Gong);
                break;
            case 5://施法卡
                List<Cards_Type> list = Scane_Mess.Instate.Can_card_list;
                // Random.Range with ints excludes the upper bound, so this picks any index from 0
                // to Count minus 1.
                Card_Ctrl card_ = list[Random.Range(0, list.Count)].card_type;
                // The card is added only when Get_Luck returns false for it.
                if(!Game_Manger.game_Manger.Get_Luck(card_))
                {
                    Card_Manger.Instance.Add_New_Card(gameObject, card_);
                }
                
                break;
                 case 6://变慢
                // The list assigned here is not read; these cases each add one fixed card.
                list = Scane_Mess.Instate.Can_card_list;
                 card_ = Card_Ctrl.TimeLow;
                Card_Manger.Instance.Add_New_Card(gameObject, card_);
                
                break;
            case 7://清场
                 list = Scane_Mess.Instate.Can_card_list;
                 card_ = Card_Ctrl.Die_all;
                Card_Manger.Instance.Add_New_Card(gameObject, card_);
                break;
             case 8:// 修理卡
                list = Scane_Mess.Instate.Can_card_list;
                card_ = Card_Ctrl.XiuLi;
                Card_Manger.Instance.Add_New_Card(gameObject, card_);
                break;
              case 9:// 毒气卡
                list = Scane_Mess.Instate.Can_card_list;
                card_ = Card_Ctrl.Duqi;
                Card_Manger.Instance.Add_New_Card(gameObject, card_);
                break;
                case 10://瞬间移动
                list = Scane_Mess.Instate.Can_card_list;
                card_ = Card_Ctrl.ChuanSong;
                Card_Manger.Instance.Add_New_Card(gameObject, card_);
                break;
                case 11://银币回馈
                // Gives between 1 and 19 coins, since the int upper bound is excluded, before the
                // price is deducted below.
                YinCoinManger.instance.AddYinCoin(Random.Range(1, 20));
                break;
        }
        YinCoinManger.instance.ReduceYinCoin(need);
        WantToBuyItem.gameObject.SetActive(false);
        WantToBuyItem = null;
    }
    /// <summary>
    /// ShopBuyUI checks isShoping, so buying works only while the player stands in this trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            isShoping = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            isShoping = false;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        InitRoomShop();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
