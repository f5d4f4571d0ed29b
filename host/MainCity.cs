// Scene 0, the main city; the first launch shows the name entry.
using System;
using UnityEngine;
using UnityEngine.UI;
using Chronos;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Hotspots the hero walks into (ranking.cs matches these names), placed apart on a row.</summary>
        public static readonly string[] Hotspots = { "排行榜", "公告板", "地窖", "展示柜", "书柜", "抽奖机", "开始游戏", "地下室", "火堆" };
        /// <summary>The city's people, tag "MainCtiy" (Player_main_Ctiy matches these names).</summary>
        public static readonly string[] People = { "国王", "城堡骑士", "牧师神父", "小喵喵" };
        /// <summary>Where a hotspot or person stands: four units apart along y = 5 (hotspots) and y = -5 (people).</summary>
        public static Vector3 PlaceOf(string name)
        {
            // Hotspots are looked up first: "抽奖机" is index 5 and stands at (24, 5, 0), while a
            // person such as "牧师神父" (index 2) gets (12, -5, 0).
            int i = Array.IndexOf(Hotspots, name);
            // A name in neither array gives IndexOf -1, so it lands at (0, -5, 0); the row starts
            // at x = 4, which keeps the chest at (-4, 5, 0) off it.
            return i >= 0 ? new Vector3(4 * (i + 1), 5, 0) : new Vector3(4 * (Array.IndexOf(People, name) + 1), -5, 0);
        }

        /// <summary>
        /// Order matters: the people's triggers must exist before the FindIn calls look them up by
        /// name, and Hero must run before MainCityViews and MainCityCards call
        /// FindObjectOfType&lt;View_manger&gt;.
        /// </summary>
        static void BuildMainCity()
        {
            Camera();
            // Kept across scenes by the code itself (Scane_Mess.Start, Music_Ctrl.Awake).
            // A run starts on map 1, floor 1, with the starting hand (Reset: Card_Manger.Start).
            var mess = Obj("Scane_Mess", null, typeof(Scane_Mess), typeof(Save)).GetComponent<Scane_Mess>();
            mess.MapID = mess.MapSid = 1;
            mess.Loadtype = LoadMap.Reset;
            mess.Name = "";   // a serialized string the scene holds is empty, not null
            Obj("Music", null, typeof(Music_Ctrl));
            var canvas = Obj("Canvas", null, typeof(Canvas));

            var cards = Obj("Card_Manger", canvas).AddComponent<Card_Manger>();
            cards.IsMainCtiy = true;
            // Given as empty collections rather than left null, so a foreach over them runs zero
            // times instead of throwing.
            cards.Card_type_list = new System.Collections.Generic.List<string>();
            cards.Cards = new GameObject[0];

            // The name entry: hidden until Cards_Main_manger finds no saved name.
            var creat = Obj("Creat_Name", canvas);
            // Deactivated before any component is added, so New_Save's Awake waits until the panel
            // is first shown.
            creat.SetActive(false);
            var save = creat.AddComponent<New_Save>();
            save.take = Label("take", creat);
            var input = Add<InputField>("InputName", creat);
            // One Text serves as the InputField's textComponent, where typed characters are drawn,
            // and as New_Save.put_Text, so put_Text shows what the player types.
            save.put_Text = input.textComponent = Label("put_Text", input.gameObject);
            save.queding = Btn("queding", creat);
            save.qudingText = Label("Text", save.queding.gameObject, "确定");
            save.Wuwang = Btn("Wuwang", creat, "直接进入");

            var main = Obj("Cards_Main_manger", canvas).AddComponent<Cards_Main_manger>();
            main.Creat_Name = creat;
            // Cards_Main_manger loads the saved gold in its Start, which Game_Manger's Start writes back.

            var hero = Hero(canvas, true);
            // Player_main_Ctiy sits beside Player on the GameObject Hero built; passing true there
            // puts View_manger in city mode.
            hero.gameObject.AddComponent<Player_main_Ctiy>();
            // The two groups differ by tag and component: hotspots are Untagged and carry ranking,
            // while people are tagged "MainCtiy" and get no component in that loop.
            foreach (var name in Hotspots) Trigger(name, PlaceOf(name), "Untagged").AddComponent<ranking>();
            foreach (var name in People) Trigger(name, PlaceOf(name), "MainCtiy");
            // Both names come from People, so their triggers already exist; renaming an entry
            // there makes these lookups fail.
            FindIn<Figure>("国王");
            FindIn<mushiNPC>("牧师神父");
            CityKnight();
            // The cabinet's two sprite children are created here, start active, and are handed to
            // ZhanShiGui.
            var cabinet = FindIn<ZhanShiGui>("展示柜");
            cabinet.duoluoQS = Obj("duoluoQS", cabinet.gameObject, typeof(SpriteRenderer));
            cabinet.tiyinXC = Obj("tiyinXC", cabinet.gameObject, typeof(SpriteRenderer));
            // The chest stands at x = -4, left of the first hotspot at x = 4, outside the PlaceOf
            // grid.
            Trigger("宝箱", new Vector3(-4, 5, 0), "Untagged").AddComponent<Baoxiang>();

            // views is passed on to MainCityCards and MainCityOnline, which fill and use the
            // panels built here.
            var views = MainCityViews(canvas);
            MainCityRunPanels(canvas);
            // MainCityCards reads view.Start_Panel, so that field must already be set when it
            // runs.
            MainCityCards(canvas, views);
            MainCityHeroes(canvas);
            MainCityOnline(canvas, views);
            MainCityDungeon(canvas);
            MainCityCellar();
        }

        /// <summary>
        /// Adds T to the first active object with that name; if there is none, Find returns null
        /// and AddComponent throws a NullReferenceException.
        /// </summary>
        static T FindIn<T>(string name) where T : Component => GameObject.Find(name).AddComponent<T>();

        /// <summary>A trigger area with a sprite, as the city's hotspots and people are.</summary>
        static GameObject Trigger(string name, Vector3 at, string tag)
        {
            var go = Obj(name, null, typeof(SpriteRenderer));
            go.tag = tag;
            go.transform.position = at;
            return Box(go, 2, 2);
        }

        /// <summary>
        /// The hero and the managers that drive it (Player, Game_Manger, View_manger, Time_manger),
        /// shared by the city and the runs. The animator's clip events: the attack clips end by
        /// calling Att_Set_False / DunAtt_Set_False.
        /// </summary>
        public static Player Hero(GameObject canvas, bool mainCity)
        {
            // The clocks come first: the hero's Timeline below names the key "Player", which
            // PlayerTime carries.
            var clocks = Obj("Time_manger", null).AddComponent<Time_manger>();
            clocks.ScanceTime = Add<GlobalClock>("ScanceTime", clocks.gameObject);
            clocks.ScanceTime.key = "Scance";
            clocks.PlayerTime = Add<GlobalClock>("PlayerTime", clocks.gameObject);
            clocks.PlayerTime.key = "Player";
            clocks.Nor_mal_time = 1;

            // Built with SpriteRenderer and Animator from the start, so GetComponent<Animator>
            // below finds one.
            var go = Obj("Player", null, typeof(SpriteRenderer), typeof(Animator));
            go.tag = "Player";
            go.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 1);
            // A gravity scale of 0 keeps the physics body from being pulled downward; it moves
            // only by what the game applies.
            go.AddComponent<Rigidbody2D>().gravityScale = 0;
            var timeline = go.AddComponent<Timeline>();
            // Ties the hero's time to PlayerTime rather than ScanceTime, so the two clocks can run
            // at different speeds.
            timeline.globalClockKey = "Player";
            var anim = go.GetComponent<Animator>();
            anim.AddEvent("Att", 0.3f, "Att_Set_False");
            anim.AddEvent("DunAtt", 0.3f, "DunAtt_Set_False");
            // Player is added after the animator events exist and is handed the animator and its
            // child objects directly.
            var player = go.AddComponent<Player>();
            player.Player_Anim = anim;
            player.weaspon_rand = Add<SpriteRenderer>("Weaspon", go);
            // weaspon_rand and Weaspon are the renderer and the GameObject of the same child,
            // "Weaspon".
            player.Weaspon = player.weaspon_rand.gameObject;
            player.Dun = Obj("Dun", go, typeof(SpriteRenderer));
            player.Dun.SetActive(false);

            var gm = Obj("Game_Manger", null).AddComponent<Game_Manger>();
            // Game_Manger holds the same GameObject, Player and Timeline built above.
            gm.Player = go;
            gm.Player_scritp = player;
            gm.Player_TimeLine = timeline;
            gm.Lizi = Obj("Lizi", go, typeof(ParticleSystem));
            // All five card lists start empty, not null.
            gm.Card_all_list = new System.Collections.Generic.List<string>();
            gm.Nor_card_list = new System.Collections.Generic.List<Card_Ctrl>();
            gm.RareList = new System.Collections.Generic.List<Card_Ctrl>();
            gm.Epic_list = new System.Collections.Generic.List<Card_Ctrl>();
            gm.Luck_list = new System.Collections.Generic.List<Card_Ctrl>();
            gm.Devil_list = new System.Collections.Generic.List<Card_Ctrl>();
            // Both joysticks live on the canvas and are shared: View_manger takes their
            // GameObjects as Joy and Fix_Joy further down.
            gm.joystick = Add<Joystick>("Joystick", canvas);
            gm.Fix_joy = Add<Joystick>("Fix_Joy", canvas);

            var view = Obj("View_manger", canvas).AddComponent<View_manger>();
            // The two flags are always opposite: true for the city, false for a run.
            view.isMainCtiy = mainCity;
            view.is_Game_Scane = !mainCity;
            view.Player_gameobj = go;
            view.Att_button = Btn("Att_button", canvas);
            view.Move_button = Btn("Move_button", canvas);
            Add<Image>("Cooldown", view.Move_button.gameObject);
            view.Music_button = Btn("Music_button", canvas);
            view.Joy_button = Btn("Joy_button", canvas);
            view.Joy_button.gameObject.AddComponent<Image>();
            view.Heath = Label("Heath", canvas);
            view.Joy = gm.joystick.gameObject;
            view.Fix_Joy = gm.Fix_joy.gameObject;
            view.zt = Obj("zt", view.Music_button.gameObject);
            view.zt.SetActive(false);
            return player;
        }

        /// <summary>The panels Ctrl_View_Show switches, and the talk panel with its four dialogues.</summary>
        static Ctrl_View_Show MainCityViews(GameObject canvas)
        {
            var views = Obj("Ctrl_View_Show", canvas).AddComponent<Ctrl_View_Show>();
            // Each view is a child of the canvas and starts hidden, so Ctrl_View_Show decides
            // which one shows.
            GameObject View(string name) { var v = Obj(name, canvas); v.SetActive(false); return v; }
            views.Take = View("TakeView"); views.Rank = View("Ranking_Panel"); views.RankSpecial = View("RankSpecial_Panel");
            views.GG = View("GongGao"); views.Cat = View("CatView"); views.Luck = View("LuckView"); views.Day = View("DayView");
            views.Total = View("TotalView"); views.Init = View("InitView"); views.Card_mess = View("Card_messView");
            views.Buy_Card = View("Buy_CardView"); views.KM = View("KMView"); views.BossTujian = View("BossTujian");
            views.Book = View("BookView");

            // Found, not passed in: this is the View_manger that Hero made, and it is null if Hero
            // has not run yet.
            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            var takePanel = Obj("Take_Panel", views.Take);
            var take = takePanel.AddComponent<Take>();
            view.Take_Panel = takePanel;
            take.Name = Label("Name", takePanel);
            take.Mess = Label("Mess", takePanel);
            take.Close_button = Btn("Close", takePanel).gameObject;
            take.ALL_Close = Btn("ALL_Close", takePanel);
            // The order is used below: index 1 gets the Paizu_Ctrl and index 2 the heal panel, so
            // reordering these names moves those links to other dialogues.
            string[] dialogues = { "国王故事", "骑士卡组", "牧师神父卡组", "小喵喵卡组" };
            take.shoeTake_s = new GameObject[dialogues.Length];
            for (int i = 0; i < dialogues.Length; i++)
            {
                var d = Obj(dialogues[i], takePanel);
                d.SetActive(false);
                var story = d.AddComponent<Take_Story>();
                story.tile_Text = Label("tile_Text", d);
                story.Yes_button = Btn("Yes", d, "是");
                story.No_button = Btn("No", d, "否");
                take.shoeTake_s[i] = d;
            }
            // Total_Panel and the heal panel both sit under views.Total, not under the talk panel.
            take.Total_Panel = Obj("TotalPanel", views.Total);
            var total = take.Total_Panel.AddComponent<TotalPanel>();
            total.zero = Label("zero", total.gameObject); total.one = Label("one", total.gameObject);
            total.two = Label("two", total.gameObject); total.three = Label("three", total.gameObject);
            take.ltch = Btn("ltch", takePanel, "统计");
            var jxjs = Obj("JinxingJiuShuPanel", views.Total);
            jxjs.SetActive(false);
            var heal = jxjs.AddComponent<JinxingJiuShuPanel>();
            heal.yes = Btn("jxjs_yes", jxjs, "确定");
            heal.tipText = Label("tipText", jxjs);
            // The third dialogue, "牧师神父卡组", is the one given the heal panel.
            take.shoeTake_s[2].GetComponent<Take_Story>().jinxingJiuShuPanel = jxjs;
            var paizu = Obj("Paizu_Ctrl", views.Card_mess);
            // Hidden under Card_mess; MainCityCards reaches it with GetComponentInChildren(true),
            // because a plain search skips inactive objects.
            paizu.SetActive(false);
            take.shoeTake_s[1].GetComponent<Take_Story>().paiz_Ctrl = paizu.AddComponent<Paizu_Ctrl>();

            // The boards, notices and codex are the views Set_Type switches: their close handlers hide themselves.
            view.Ranking_Panel = views.Rank;
            view.Ranking_Panel.AddComponent<RankingManger>().off = Btn("off", view.Ranking_Panel, "关闭");
            var notices = views.GG.AddComponent<GongGao>();
            // GongGao's close is wired here with AddListener, while the codex's Close below is
            // only handed to BossTujianManger.
            Btn("GG_Close", notices.gameObject, "关闭").onClick.AddListener(notices.GG_Close);
            var codex = views.BossTujian.AddComponent<BossTujianManger>();
            codex.nameText = Label("nameText", codex.gameObject);
            codex.conText = Label("conText", codex.gameObject);
            codex.nextYe = Btn("nextYe", codex.gameObject, "下一页");
            codex.shangYe = Btn("shangYe", codex.gameObject, "上一页");
            codex.Close = Btn("Close", codex.gameObject, "关闭");
            Obj("BookGui", views.Book).AddComponent<BookGui>();
            view.ChouJiang_Machine = Obj("ChouJiang_Machine", views.Luck);
            view.kamiPanel = Obj("Kami", views.KM);
            view.kamiPanel.AddComponent<Kami>();
            view.Model_Panel = Obj("Model_Panel", canvas);
            view.Model_Panel.SetActive(false);
            view.DiXiaShi_Panel = Obj("DiXiaShi_Panel", canvas);
            view.DiXiaShi_Panel.SetActive(false);
            view.Change_Player_UI_Panel = Obj("Change_Player_UI_Panel", canvas);
            view.Change_Player_UI_Panel.SetActive(false);

            // The Image added with the object gives the Button a graphic to receive clicks; each
            // click calls TakeBackUICz.
            var menu = Obj("TakeBackUI", canvas, typeof(Image)).AddComponent<TakeBackUI>();
            menu.uis = new[] { Obj("主菜单", canvas), Obj("平板适配", canvas), Obj("手柄切换", canvas) };
            menu.gameObject.AddComponent<Button>().onClick.AddListener(menu.TakeBackUICz);
            return views;
        }
    }
}
