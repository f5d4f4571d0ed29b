// Scene 1's hand of cards and what playing them needs.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The hand (Card_Manger, built by Hand with its prefabs, aim icons and "not found" notice) and what playing cards
        /// reaches: the card text panel, the buff bar, the wheel, the poison cloud, the
        /// weapon's durability. The canvas is a screen overlay: UI positions are screen pixels, its
        /// centre at the screen's; the main camera rides with the hero, so a card dropped on a screen
        /// point lands on the world point the hero sees there.
        /// </summary>
        static void RunCards(GameObject canvas)
        {
            canvas.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            var hero = UnityEngine.Object.FindObjectOfType<Player>();
            var cam = UnityEngine.Camera.main;
            cam.transform.SetParent(hero.transform, false);
            var hand = UnityEngine.Object.FindObjectOfType<Card_Manger>();
            hand.camera = cam;
            // The hand button is the card display UI_View_Cotrl shows and hides; the discard zone
            // (Laji) it shows while a card is dragged covers the screen's bottom left, where
            // DragUI discards (x < 300, y < 600); its board (Delete_obj) darkens under a card.
            var views = UnityEngine.Object.FindObjectOfType<UI_View_Cotrl>();
            views.Show_Card_UI = hand.Card_rool_out.gameObject;
            views.Laji = Obj("Laji", canvas, typeof(RectTransform));
            views.Laji.transform.localPosition = new Vector3(150 - Screen.width / 2f, 300 - Screen.height / 2f, 0);
            views.Laji.GetComponent<RectTransform>().sizeDelta = new Vector2(300, 600);
            views.Laji.SetActive(false);
            hand.Delete_obj = Add<Image>("Delete_obj", views.Laji);
            hand.Delete_obj.color = new Color(0, 0, 0, 0);
            hand.Beython_Game = Obj("Beython_Game", canvas);
            hand.Beython_Game.SetActive(false);
            hand.Dont_Move_cards = Obj("Dont_Move_cards", canvas);
            hand.Dont_Move_cards.SetActive(false);

            // The card's text panel, shown at scale 0.43 when a card is lifted.
            var mess = Obj("Card_Mess", canvas).AddComponent<Card_Mess>();
            mess.transform.localScale = Vector3.zero;
            mess.Cards_Image = Add<Image>("Cards_Image", mess.gameObject);
            mess.Card_Name = Label("Card_Name", mess.gameObject);
            mess.Card_mess = Label("Card_mess", mess.gameObject);
            mess.Bootm = Label("Bootm", mess.gameObject);

            // A hand card: a press on it (ButtonExtension) frees its drag; the devil counters.
            var card = hand.Card_Perfet.GetComponent<Card>();
            card.Card_button = card.gameObject.AddComponent<ButtonExtension>();
            card.Tile_text2 = Label("Tile_text2", card.gameObject);
            card.Devil = Obj("Devil", card.gameObject);
            card.Devil.SetActive(false);
            card.Devil_text = Label("Devil_text", card.Devil);
            card.Devil_buff = Label("Devil_buff", card.gameObject);
            card.Devil_buff.gameObject.SetActive(false);

            // A card that flies in (Go_CardPack): its texts and, over the limit, the button that drops it.
            var pack = hand.New_Card.GetComponent<Go_CardPack>();
            pack.Card_image = Add<Image>("Card_image", pack.gameObject);
            pack.mingc = Label("mingc", pack.gameObject);
            pack.nr = Label("nr", pack.gameObject);
            pack.Cards_name = Label("Cards_name", pack.gameObject);
            pack.Cards_Mess = Label("Cards_Mess", pack.gameObject);
            pack.New_Panel = Obj("New_Panel", pack.gameObject, typeof(RectTransform));
            pack.Destry_Button = Btn("Destry_Button", pack.New_Panel, "丢弃");

            // The buff bar: six slots, hidden until a buff takes one; the icons in the order Start registers them.
            var buffs = Obj("Ctrl_Buff_UI", canvas).AddComponent<Ctrl_Buff_UI>();
            buffs.sprites = new[] { "ShaLou", "Juren", "Wudi", "Sanye", "Devil", "LingHun" }.Select(n => new Sprite { name = n }).ToArray();
            buffs.Buff_Uis = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                var slot = Obj("Buff" + i, buffs.gameObject).AddComponent<Buff_UI_Set>();
                slot.imgae = Add<Image>("Image", slot.gameObject);
                slot.text = Label("Text", slot.gameObject);
                slot.gameObject.SetActive(false);
                buffs.Buff_Uis[i] = slot.gameObject;
            }

            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            // The unstable potion's wheel (Do_Rote), hidden until played.
            view.Card_Buff_UI = Obj("Card_Buff_UI", canvas);
            var wheel = view.Card_Buff_UI.AddComponent<Do_Rote>();
            wheel.Back_Image_Obj = Add<Image>("Back_Image", wheel.gameObject);
            wheel.Image_Obj = Obj("Wheel", wheel.gameObject, typeof(Image));
            wheel.Text_Obj = Label("Text", wheel.gameObject);
            view.Card_Buff_UI.SetActive(false);

            // The weapons the weapon cards hand over, their durability bar among them, are RunCombat's.

            // The poison cloud (Duqi_Card): a trigger circle that hurts what enters it.
            var gm = UnityEngine.Object.FindObjectOfType<Game_Manger>();
            gm.Duqi = EngineLoop.MakePrefab("Duqi", typeof(Rigidbody2D), typeof(Duqi_Card));
            Sensor(gm.Duqi, 2);
        }

        /// <summary>A kinematic trigger circle, so its object gets trigger messages from enemies.</summary>
        static void Sensor(GameObject go, float radius)
        {
            var body = go.GetComponent<Rigidbody2D>() ?? go.AddComponent<Rigidbody2D>();
            body.isKinematic = true;
            body.gravityScale = 0;
            var circle = go.AddComponent<CircleCollider2D>();
            circle.isTrigger = true;
            circle.radius = radius;
        }

        /// <summary>An aim icon (Icon_Find) that follows a dragged card in the world: its marker is
        /// child 0; the Att clip ends by hiding the icon.</summary>
        static GameObject AimIcon(string name)
        {
            var go = EngineLoop.MakePrefab(name, typeof(Animator), typeof(Icon_Find));
            Add<SpriteRenderer>("Marker", go);
            go.GetComponent<Animator>().AddEvent("Att", 0.5f, "Anim_False");
            Sensor(go, 0.5f);
            return go;
        }

        /// <summary>The flame's aim (Find_Scance): its fire sprite is child 0; its blast (Boom_Ctrl) hurts
        /// what stands in it midway through its clip and is gone at the clip's end.</summary>
        static GameObject FlameIcon()
        {
            var go = EngineLoop.MakePrefab("Flame_Icon", typeof(SpriteRenderer), typeof(Find_Scance));
            var aim = go.GetComponent<Find_Scance>();
            aim.games = new[] { Add<SpriteRenderer>("Fire", go).gameObject };
            aim.Boome = EngineLoop.MakePrefab("Flame_Boom", typeof(Animator), typeof(Boom_Ctrl));
            aim.Boome.GetComponent<Boom_Ctrl>().targetLayer = ~0;
            var clip = aim.Boome.GetComponent<Animator>();
            clip.AddEvent(Animator.Entry, 0.3f, "BoomDO");
            clip.AddEvent(Animator.Entry, 0.8f, "Set_Des");
            return go;
        }
    }
}
