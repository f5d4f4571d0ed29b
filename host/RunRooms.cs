// Scene 1's shop room, room buffs, war rooms, pickups and NPCs.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void RunRooms(GameObject canvas)
        {
            var map = UnityEngine.Object.FindObjectOfType<MapCreat_Ctrl>();
            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            ShopRoom(map.SecRoom[0], view, canvas);
            map.SecRoom = new[] { map.SecRoom[0], BuffRoom() };

            // The war room's count; the banner rests above the screen (TeShuRoom lowers it to 459 and back to 633).
            var war = map.WarRoom[0].GetComponent<WarRoomThis>();
            war.EnemyNum_text = Label("EnemyNum_text", war.gameObject);
            UnityEngine.Object.FindObjectOfType<TeShuRoom>().mubu.transform.localPosition = new Vector3(0, 633, 0);

            // The start room's pickups: three coin buff cards at their home places with the buy button, two jars
            // (tag Emeny, so the sword hits them).
            var start = map.initmap.gameObject;
            var coins = UnityEngine.Object.FindObjectOfType<YinCoinManger>();
            coins.BuyButton = Btn("BuyButton", canvas, "购买").gameObject;
            coins.BuyButton.SetActive(false);
            coins.BuffCard = new GameObject[3];
            float[] cardX = { -8.184f, -4.334f, -0.3839998f };
            for (int i = 0; i < 3; i++)
            {
                var card = Trigger("YinCoinBuffCard" + (i + 1), start, 1.5f, typeof(SpriteRenderer), typeof(YinCoinBuffCard));
                card.transform.localPosition = new Vector3(cardX[i], 3.18f, 0);
                var c = card.GetComponent<YinCoinBuffCard>();
                c.buffLx = i + 1;
                c.tubiaoimage = Add<Image>("tubiao", card);
                coins.BuffCard[i] = card;
            }
            var popup = Obj("yinbiShow", start);
            Label("Text", Obj("bg", popup));
            popup.SetActive(false);
            for (int i = 0; i < 2; i++)
            {
                var jar = Trigger("Pingzi" + i, start, 1, typeof(SpriteRenderer), typeof(Animator));
                jar.tag = "Emeny";
                jar.transform.localPosition = new Vector3(4 + 2 * i, -2.5f, 0);
                jar.AddComponent<Pingzi>().yinbiShow = popup;
            }
            // The cat food an enemy may drop.
            UnityEngine.Object.FindObjectOfType<EnemyCtrl>().maoliang = EngineLoop.MakePrefab("maoliang", typeof(SpriteRenderer));
        }

        /// <summary>
        /// The city's knight (城堡骑士, MainCity.cs): its prompt (sprite and text, clear until the hero
        /// is near), the points it would walk between and its speech bubble (closed: x scale 0).
        /// </summary>
        static void CityKnight()
        {
            var knight = FindIn<Knight>("城堡骑士");
            knight.sprite = Add<SpriteRenderer>("tishi", knight.gameObject);
            knight.sprite.color = new Color(1, 1, 1, 0);
            knight.tttt = Label("tttt", knight.gameObject);
            knight.tttt.color = new Color(1, 1, 1, 0);
            knight.all_pos = Obj("all_pos", knight.gameObject);
            knight.smalltake = Add<small_Take>("small_Take", knight.gameObject);
            knight.smalltake.Take = Obj("Take", knight.smalltake.gameObject, typeof(RectTransform));
            knight.smalltake.Take.transform.localScale = new Vector3(0, 1, 1);
            knight.smalltake.text = Label("text", knight.smalltake.Take);
        }

        /// <summary>The shop (special room 0): FindPlayer type 1 opens it; four items on its floor; the buy button.</summary>
        static void ShopRoom(GameObject room, View_manger view, GameObject canvas)
        {
            room.GetComponentInChildren<FindPlayer>().Type = 1;
            var shop = room.AddComponent<Shop>();
            shop.takeKuang = Obj("takeKuang", room);
            Label("caozuo_Text", shop.takeKuang);
            shop.takeKuang.SetActive(false);
            shop.shopitems = new ShopItem[4];
            for (int i = 0; i < 4; i++)
            {
                var item = At("ShopItem" + i, room, -4.5f + 3 * i, 0).AddComponent<ShopItem>();
                var box = item.gameObject.AddComponent<BoxCollider2D>();
                box.isTrigger = true;
                box.size = new Vector2(1.5f, 1.5f);
                item.ItemIconSp = Add<Image>("Icon", item.gameObject);
                item.ItemNameTx = Label("ItemName", item.gameObject);
                item.Money = Label("Money", item.gameObject);
                item.ItemMess = Label("ItemMess", item.gameObject);
                item.ItemMess.gameObject.SetActive(false);
                shop.shopitems[i] = item;
            }
            view.ShopBuyUi = Obj("ShopBuyUi", canvas);
            var buy = view.ShopBuyUi.AddComponent<ShopBuyUI>();
            buy.BuyBtn = Btn("BuyBtn", buy.gameObject, "购买");
            buy.icon = Add<Image>("icon", buy.gameObject);
            view.ShopBuyUi.SetActive(false);
        }

        /// <summary>The buff room (special room 1): three choices, the shared description and the confirm.</summary>
        static GameObject BuffRoom()
        {
            var room = RoomPrefab("Room_Buff", MapType.One, 1);
            var ctrl = room.AddComponent<RoomBuffCtrl>();
            var mess = Label("messTx", room);
            var yes = Btn("Yes", room, "确定").gameObject;
            yes.SetActive(false);
            ctrl.objs = Enumerable.Range(0, 3).Select(i =>
            {
                var b = At("RoomBuff" + i, room, -4 + 4 * i, 0, typeof(Button)).AddComponent<RoomBuffButton>();
                b.btn = b.GetComponent<Button>();
                b.nameTx = Label("nameTx", b.gameObject);
                b.IconSp = Add<Image>("IconSp", b.gameObject);
                b.messTx = mess;
                b.Yes = yes;
                return b;
            }).ToArray();
            return room;
        }
    }
}
