// Scene 0's card screens: collection, starting hand, locks, card-pack shop, devil shop.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The deck view's slots (one per card kind: Cards_Main_manger fills them in save order,
        /// button "CardN" taps slot N), the card detail panel, the starting hand (Init_Cards) and the
        /// lock panel (Config_Cards) reached from Start_Panel and CardSet_Panel, the pack shop behind
        /// the talk panel's Buy_card, and the devil shop behind the basement panel.
        /// </summary>
        static void MainCityCards(GameObject canvas, Ctrl_View_Show views)
        {
            // This is null unless Hero has already run.
            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            // includeInactive must be true: the Paizu_Ctrl object was made inactive in
            // MainCityViews.
            var paizu = views.Card_mess.GetComponentInChildren<Paizu_Ctrl>(true);
            paizu.Lock_Text = Label("Lock_Text", paizu.gameObject);
            // One slot per Card_Ctrl name, minus one: 32 names give 31 slots, Slot1 to Slot31.
            paizu.objs = new GameObject[Enum.GetNames(typeof(Card_Ctrl)).Length - 1];
            for (int i = 0; i < paizu.objs.Length; i++)
            {
                // Names count from 1, so index 0 becomes "Slot1" with button "Card1", and index 30
                // becomes "Slot31" with "Card31".
                var slot = paizu.objs[i] = Obj("Slot" + (i + 1), paizu.gameObject);
                var card = slot.AddComponent<Cards_Static>();
                card.image = Add<Image>("image", slot);
                card.cardName = Label("cardName", slot);
                card.wenhao = Obj("wenhao", slot);
                // ZhiLiangObj gets its Image when it is created, and ZhiliangImg reads that same
                // Image back.
                card.ZhiLiangObj = Obj("ZhiLiang", slot, typeof(Image));
                card.ZhiLiangObj.SetActive(false);
                card.ZhiliangImg = card.ZhiLiangObj.GetComponent<Image>();
                card.ZhiliangTx = Label("ZhiliangTx", card.ZhiLiangObj);
                card.Do_button = Btn("Card" + (i + 1), slot);
                // The tap button and FS start hidden, while wenhao starts shown.
                card.Do_button.gameObject.SetActive(false);
                card.FS = Obj("FS", slot);
                card.FS.SetActive(false);
            }
            // Cards_Main_manger gets this very array, so both hold the same slots; it must already
            // exist, and BuildMainCity creates it first.
            UnityEngine.Object.FindObjectOfType<Cards_Main_manger>().Cards_Panel = paizu.objs;

            var mess = Obj("Card_Mess_Ctrl", views.Card_mess).AddComponent<Card_Mess_Ctrl>();
            mess.Card_Name = Label("Card_Name", mess.gameObject);
            mess.Card_mess = Label("Card_mess", mess.gameObject);
            mess.Bootm = Label("Bootm", mess.gameObject);
            mess.cardXianzhiTip = Label("cardXianzhiTip", mess.gameObject);
            mess.Join = Btn("Join", mess.gameObject, "加入");
            mess.Lock_This_Card_Btn = Btn("Lock_This_Card_Btn", mess.gameObject);
            // Join and the lock button start hidden, and Lock_This_Text is a child of that hidden
            // button.
            mess.Join.gameObject.SetActive(false);
            mess.Lock_This_Card_Btn.gameObject.SetActive(false);
            mess.Lock_This_Text = Label("Lock_This_Text", mess.Lock_This_Card_Btn.gameObject);

            var init = Obj("Init_Cards", views.Init, typeof(RectTransform)).AddComponent<Init_Cards>();
            init.add_button = Btn("add_button", init.gameObject);
            init.AddBUtton2 = Btn("AddBUtton2", init.gameObject);
            init.AddButton3 = Btn("AddButton3", init.gameObject);
            // Each starting-hand slot is an inactive Image with a Card_SSet and two labels.
            Card_SSet Slot(string name)
            {
                var c = Obj(name, init.gameObject, typeof(Image));
                c.SetActive(false);
                var s = c.AddComponent<Card_SSet>();
                s.text = Label("text", c);
                s.text2 = Label("text2", c);
                return s;
            }
            init.card1 = Slot("card1"); init.card2 = Slot("card2"); init.card3 = Slot("card3");

            var config = Obj("Config_Cards", canvas).AddComponent<Config_Cards>();
            config.gameObject.SetActive(false);
            config.Set_Btn = Btn("Set_Btn", config.gameObject, "封锁卡片");
            config.Zong_Su = Label("Zong_Su", config.gameObject);
            config.UnLocking = Label("UnLocking", config.gameObject);
            config.CanLoking = Label("CanLoking", config.gameObject);
            config.zongshu = Label("zongshu", config.gameObject);
            var cardSet = Obj("CardSet_Panel", canvas).AddComponent<CardSet_Panel>();
            cardSet.gameObject.SetActive(false);
            cardSet.Initial = Btn("Set_Initial", cardSet.gameObject, "初始卡牌");
            cardSet.PaiZu_Btn = Btn("Set_PaiZu", cardSet.gameObject, "卡组");
            // CardSet_Panel and Start_Panel both get this same Config_Cards object as PaiZu_Obj.
            cardSet.PaiZu_Obj = config.gameObject;
            // view.Start_Panel must already hold an object with a Start_Panel component; otherwise
            // GetComponent gives null and the next line throws.
            var start = view.Start_Panel.GetComponent<Start_Panel>();
            start.Initial = Btn("Initial", start.gameObject, "初始卡牌");
            start.PaiZu_Btn = Btn("PaiZu_Btn", start.gameObject, "卡组");
            start.CardSetPanel = cardSet.gameObject;
            start.PaiZu_Obj = config.gameObject;

            // includeInactive is needed again: Take lives under the hidden TakeView.
            var take = views.Take.GetComponentInChildren<Take>(true);
            var shop = Obj("Buy_Card", views.Buy_Card).AddComponent<Buy_Card>();
            var s0 = shop.gameObject;
            take.Buy_card = Btn("Buy_card", take.gameObject, "购买卡牌");
            // The talk panel's Buy_card button and Buy_cards_Panel both refer to this shop.
            take.Buy_cards_Panel = s0;
            shop.Buy = Btn("Buy", s0, "购买");
            // The scene's Buy button also plays the pack's flip and labels (Buying_Do, no caller in the code).
            shop.Buy.onClick.AddListener(shop.Buying_Do);
            shop.Close = Btn("Buy_Close", s0);
            shop.Left = Btn("Left", s0);
            shop.Right = Btn("Right", s0);
            shop.Find = Btn("Find", s0);
            shop.Find_Game = Obj("Find_Game", s0);
            shop.NoNoNo = Label("NoNoNo", s0);
            shop.Card_Type = Label("Card_Type", s0, "普通卡包");
            shop.Gold1 = Label("Gold1", s0, "300"); shop.Gold2 = Label("Gold2", s0, "100"); shop.Gold3 = Label("Gold3", s0, "600");
            shop.Respeor = Obj("Respeor", s0);
            shop.Re_Add_Text = Label("Re_Add_Text", shop.Respeor);
            shop.Quilly_image = Add<Image>("Quilly_image", s0);
            shop.Quilly_Text = Label("Quilly_Text", shop.Quilly_image.gameObject);
            // The reveal is a sibling of the shop under Buy_Card, not its child.
            var reveal = Obj("Buying", views.Buy_Card, typeof(Image)).AddComponent<Buying>();
            var r = reveal.gameObject;
            reveal.Quality_Image = Obj("Quality_Image", r);
            reveal.Quality_Image.SetActive(false);
            // Quality_Text and Re_Text are stored as the labels' GameObjects, not as Text.
            reveal.Quality_Text = Label("Quality_Text", reveal.Quality_Image).gameObject;
            reveal.Card_Mess_Text_Name = Label("Card_Mess_Text_Name", r);
            reveal.Card_Mess_Cointain = Label("Card_Mess_Cointain", r);
            reveal.messss = Obj("messss", r, typeof(RectTransform));
            var re = Obj("Re", r);
            re.SetActive(false);
            reveal.Re_Image = Obj("Re_Image", re, typeof(Image));
            reveal.Re_Text = Label("Re_Text", re).gameObject;
            reveal.Close_Button = Btn("Close_Button", r);
            reveal.Close_Button.gameObject.SetActive(false);

            // The devil shop: the basement panel's button opens it; each card costs 3 devil coins.
            var dixia = view.DiXiaShi_Panel.AddComponent<DixiaShi_Start>();
            // Hidden right away; dixia.Shop holds it for the Devil_Shop button.
            var devil = Obj("Shop", view.DiXiaShi_Panel).AddComponent<Devil_Shop>();
            devil.gameObject.SetActive(false);
            dixia.Devil_Shop = Btn("Devil_Shop", view.DiXiaShi_Panel, "恶魔商店");
            dixia.Shop = devil.gameObject;
            devil.Close = Btn("Devil_Close", devil.gameObject);
            devil.Devil_Num = Label("Devil_Num", devil.gameObject);
            // One card per listed type, and each object takes the enum name: "Devil_Att" gets the
            // buttons "Show_Devil_Att" and "Buy_Devil_Att".
            foreach (var type in new[] { Card_Ctrl.devil, Card_Ctrl.Devil_Att, Card_Ctrl.Devil_Diyu, Card_Ctrl.Devil_Zhufu })
            {
                var card = Obj(type.ToString(), devil.gameObject).AddComponent<Devil_Card>();
                card.type = type;
                card.Need_De = 3;
                card.Show_mess = Btn("Show_" + type, card.gameObject);
                card.Buy_Card = Btn("Buy_" + type, card.gameObject);
                // Declared inside the loop, so Note captures this iteration's card; all three
                // notices start hidden.
                Text Note(string name, string text) { var t = Label(name, card.gameObject, text); t.gameObject.SetActive(false); return t; }
                card.Gold_No = Note("Gold_No", "恶魔币不足"); card.Buy_Success = Note("Buy_Success", "购买成功"); card.Yijinghave = Note("Yijinghave", "已拥有");
            }
        }
    }
}
