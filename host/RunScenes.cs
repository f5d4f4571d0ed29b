// Scene 1 (a run), 2 (the tutorial), 3 (the timed cellar mode) and 4 (the dungeon).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Chronos;
using Pathfinding;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>A room cell's size: Room.UpdateRoom counts steps to the start in units of 18 by 9.</summary>
        public const float CellW = 18, CellH = 9;
        /// <summary>The layer of the room bodies that MapCreat_Ctrl and InitMap probe.</summary>
        public static int RoomLayer => LayerMask.NameToLayer("Room");

        /// <summary>The main city's panel that starts a run (Start_Panel) and the coin manager its Start resets.</summary>
        static void MainCityRunPanels(GameObject canvas)
        {
            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            Label("YinCoin", Obj("YinCoinManger", canvas, typeof(YinCoinManger)));
            var panel = Obj("Start_Panel", canvas);
            panel.SetActive(false);
            var start = panel.AddComponent<Start_Panel>();
            start.Start_Game = Btn("Start_Game", panel, "开始游戏");
            start.Close_button = Btn("Close", panel);
            start.Player_Image = Add<Image>("Player_Image", panel);
            start.Guodu_Image = Obj("Guodu_Image", canvas, typeof(Image));
            start.Guodu_Image.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            start.Guodu_Image.SetActive(false);
            view.Start_Panel = panel;
            MainCityLoadPrompt(canvas);
        }

        static void BuildRun()
        {
            Camera();
            var canvas = Obj("Canvas", null, typeof(Canvas));
            Hand(canvas);

            var hero = Hero(canvas, false);
            var view = UnityEngine.Object.FindObjectOfType<View_manger>();
            // The bow hero's aim stick (its first child shows the weapon) and bow.
            view.Bow_Att_Joy = Obj("Bow_Att_Joy", canvas, typeof(Joystick));
            Add<Image>("Image", view.Bow_Att_Joy);
            view.Bow_obj = Obj("Bow", hero.gameObject, typeof(SpriteRenderer), typeof(Animator));
            view.Level = Label("Level", canvas);
            view.AutoUi = Obj("AutoUi", canvas, typeof(AutoUI));
            view.AutoUi.SetActive(false);
            var gm = UnityEngine.Object.FindObjectOfType<Game_Manger>();
            gm.Scance = Enumerable.Range(0, 3).Select(i => Obj("Scance" + i, null)).ToArray();
            gm.Scance[1].SetActive(false);
            gm.Scance[2].SetActive(false);
            gm.Map2_Scane = Obj("Map2_Scane", null);
            gm.Map2_Scane.SetActive(false);
            gm.DefetSpeed = gm.Speed; // the hero's base speed, which AddSpeedData (the 迅捷 room buff) raises
            // The cat that follows (XiaoCat.gensui), as the city's 小喵喵 (MainCityHeroes): Game_Manger.Start places a copy at the hero.
            var cat = EngineLoop.MakePrefab("xiaomao", typeof(SpriteRenderer), typeof(Animator)).AddComponent<XiaoCat>();
            cat.animator = cat.GetComponent<Animator>();
            cat.Player = hero.gameObject; // so no blank named Player is made (Awake finds it again)
            gm.xiaomao = cat.gameObject;

            Obj("UI_View_Cotrl", canvas, typeof(UI_View_Cotrl));
            Obj("DataTool", null, typeof(DataTool));
            Obj("Total", null, typeof(Total));
            Obj("Devil_Pross", canvas, typeof(Devil_Pross));
            Label("YinCoin", Obj("YinCoinManger", canvas, typeof(YinCoinManger)));
            var special = Obj("TeShuRoom", canvas).AddComponent<TeShuRoom>();
            special.mubu = Add<Image>("mubu", canvas);
            Label("Text", special.mubu.gameObject);
            var enemies = Obj("EnemyCtrl", null).AddComponent<EnemyCtrl>();
            enemies.Text_Shanghai = EngineLoop.MakePrefab("Text_Shanghai", typeof(Text));
            Obj("数字伤害Cavn", null, typeof(Canvas));
            LevelUI(canvas);

            // The floor: the start room the generator walks from, the room prefabs, the stairs.
            var map = Obj("MapCreat_Ctrl", null).AddComponent<MapCreat_Ctrl>();
            map.generatorPoint = Obj("generatorPoint", null).transform;
            map.xOffset = CellW;
            map.yOffset = CellH;
            map.RoomLayer = 1 << RoomLayer;
            map.bossroomYoff = CellH;
            map.OnColor = Color.white;
            map.OffColor = Color.gray;
            // The rooms the hero is in: none until the hero walks into one.
            EngineLoop.LeaveEmpty(map, nameof(map.PlayerNowMap));
            EngineLoop.LeaveEmpty(map, nameof(map.PlayerNowRoom));
            var startRoom = Body("StartRoom", null, 1, 1);
            Walls(startRoom, 1, 1);
            map.initmap = startRoom.AddComponent<InitMap>();
            map.initmap.WallLeftObj = Plug("WallLeft", startRoom, -CellW / 2, 0);
            map.initmap.WallRightObj = Plug("WallRight", startRoom, CellW / 2, 0);
            map.initmap.WallDownObj = Plug("WallDown", startRoom, 0, -CellH / 2);
            map.initmap.WallUpObj = Plug("WallUp", startRoom, 0, CellH / 2);
            map.initmap.xOffset = CellW;
            map.initmap.yOffset = CellH;
            map.initmap.RoomLayer = map.RoomLayer;
            map.one = new[] { RoomPrefab("Room_One", MapType.One, 0) };
            map.two_H = new[] { RoomPrefab("Room_Two_H", MapType.Two_H, 0) };
            map.two_V = new[] { RoomPrefab("Room_Two_V", MapType.Two_V, 0) };
            map.SecRoom = new[] { RoomPrefab("Room_Special", MapType.One, 1) };
            var war = RoomPrefab("Room_War", MapType.One, 2);
            war.GetComponent<Room>().iType = 2001;
            war.AddComponent<WarRoomThis>();
            map.WarRoom = new[] { war };
            map.BossRoom = new[] { BossRoomPrefab() };
            map.LoutiObj = Obj("Louti", null);

            var creat = Obj("Ctrl_Creat", null).AddComponent<Ctrl_Creat>();
            creat.NowLevel_text = Obj("NowLevel_text", canvas, typeof(RectTransform), typeof(Text));
            creat.NowLevel_text.SetActive(false);
            creat.NextLoutiObj = Trigger("NextLouti", map.LoutiObj, 3, typeof(GO_Next));
            Trigger("Next_Level", creat.NextLoutiObj, 1, typeof(Next_Level));
            creat.NextLoutiObj.SetActive(false);
            creat.Emenys = new[] { EnemyPrefab() };
            RunCombat(canvas);
            RunCards(canvas);
            RunRooms(canvas);
            RunBosses(canvas);
            RunEnd(canvas);
            RunCellarKey(canvas);
        }

        /// <summary>The hand (Card_Manger) of a run or a mode scene, with its card prefabs and what a played card aims with.</summary>
        static Card_Manger Hand(GameObject canvas)
        {
            var cards = Obj("Card_Manger", canvas).AddComponent<Card_Manger>();
            cards.Card_type_list = new List<string>();
            cards.Cards = new GameObject[0];
            cards.Card_rool_out = Btn("Card_rool_out", canvas);
            Add<Image>("Image", cards.Card_rool_out.gameObject);
            // A hand card: its title (child 0) and the tap button (child 1) that Card_Manger.CanRo turns off.
            var card = EngineLoop.MakePrefab("Card", typeof(RectTransform), typeof(Image), typeof(DragUI), typeof(Card)).GetComponent<Card>();
            card.dragUI = card.GetComponent<DragUI>();
            card.Tile_text = Label("Tile_text", card.gameObject);
            card.Card_Button = Btn("Card_Button", card.gameObject);
            cards.Card_Perfet = card.gameObject;
            // What a played card aims with: the attack, flame and devil claw cards' icons (a card's Icon stays
            // empty until its kind takes one, Card.Start), and the "not found" notice, its clip hiding it again.
            EngineLoop.LeaveEmpty(card.dragUI, nameof(DragUI.Icon));
            card.Card_icons = new[] { AimIcon("Att_Icon"), AimIcon("Att_Super_Icon"), FlameIcon(), AimIcon("Devil_Att_Icon") };
            cards.No_find = Obj("No_find", canvas, typeof(Animator), typeof(Set_Anim_False));
            cards.No_find.GetComponent<Animator>().AddEvent(Animator.Entry, 1.5f, "Set_False");
            cards.No_find.GetComponent<Set_Anim_False>().text = Label("Text", cards.No_find);
            cards.No_find.SetActive(false);
            cards.New_Card = EngineLoop.MakePrefab("New_Card", typeof(RectTransform), typeof(Go_CardPack));
            return cards;
        }

        /// <summary>The floor's progress row (InitMapLevelUI): numbered markers with bars between them.</summary>
        static void LevelUI(GameObject canvas)
        {
            var ui = Obj("InitMapLevelUI", canvas).AddComponent<InitMapLevelUI>();
            GameObject Off(string name, params Type[] t) { var g = Obj(name, ui.gameObject, t); g.SetActive(false); return g; }
            ui.Nums = Enumerable.Range(0, 7).Select(i => Off("Num" + i, typeof(SpriteRenderer))).ToArray();
            for (int i = 0; i < 7; i++) ui.Nums[i].transform.localPosition = new Vector3(i, 0, 0);
            ui.henggan = Enumerable.Range(0, 6).Select(i => Off("henggan" + i)).ToArray();
            ui.Dahao = Obj("Dahao", ui.gameObject, typeof(SpriteRenderer));
            ui.Yes = Color.white;
            ui.No = Color.gray;
        }

        /// <summary>A room body on the room layer covering w by h cells from its anchor cell.</summary>
        static GameObject Body(string name, GameObject prefab, int w, int h)
        {
            var go = prefab ?? Obj(name, null);
            go.layer = RoomLayer;
            var box = go.AddComponent<BoxCollider2D>();
            box.isTrigger = true;
            box.size = new Vector2(CellW * w - 2, CellH * h - 2);
            box.offset = new Vector2(CellW * (w - 1) / 2, CellH * (h - 1) / 2);
            return go;
        }

        /// <summary>The wall layer: arrows stick in it (Bow_Move's layer 8) and fireballs end on it (huoqiu).</summary>
        static int WallLayer => LayerMask.NameToLayer("Wall");
        /// <summary>The width of the way through a side, at each door's place.</summary>
        const float Gap = 3;

        /// <summary>
        /// Solid walls, 1 thick, on the edges of a room of w by h cells from its anchor cell, with a gap
        /// of Gap at the middle of each cell's side: a door's place.
        /// </summary>
        static void Walls(GameObject room, int w, int h)
        {
            float left = -CellW / 2, right = CellW * (w - 0.5f), down = -CellH / 2, up = CellH * (h - 0.5f);
            for (int i = 0; i <= w; i++)
            {
                float from = i == 0 ? left - 0.5f : CellW * (i - 1) + Gap / 2, to = i == w ? right + 0.5f : CellW * i - Gap / 2;
                foreach (var y in new[] { down, up }) Solid("Wall", room, (from + to) / 2, y, to - from, 1);
            }
            for (int j = 0; j <= h; j++)
            {
                float from = j == 0 ? down : CellH * (j - 1) + Gap / 2, to = j == h ? up : CellH * j - Gap / 2;
                foreach (var x in new[] { left, right }) Solid("Wall", room, x, (from + to) / 2, 1, to - from);
            }
        }

        /// <summary>A solid box on the wall layer, w by h at (x, y) in its room.</summary>
        static GameObject Solid(string name, GameObject room, float x, float y, float w, float h, params Type[] components)
        {
            var go = Box(At(name, room, x, y, components), w, h, false);
            go.layer = WallLayer;
            return go;
        }

        /// <summary>A solid piece filling the gap of a door's place at (x, y) on a room's edge: upright on a left or right edge.</summary>
        static GameObject Plug(string name, GameObject room, float x, float y, params Type[] components)
        {
            bool upright = Mathf.Abs(Mathf.Abs(x) % CellW - CellW / 2) < 0.01f;
            return Solid(name, room, x, y, upright ? 1 : Gap, upright ? Gap : 1, components);
        }

        static GameObject Trigger(string name, GameObject parent, float size, params Type[] components) =>
            Box(Obj(name, parent, components), size, size);

        static GameObject At(string name, GameObject parent, float x, float y, params Type[] components)
        {
            var go = Obj(name, parent, components);
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        /// <summary>
        /// A room prefab of one shape: its body, the FindPlayer trigger over its floor, a door on every
        /// side of every cell (Room's door fields by side), a minimap cell and four spawn points per cell.
        /// </summary>
        static GameObject RoomPrefab(string name, MapType shape, int type)
        {
            int w = shape == MapType.Two_H ? 2 : 1, h = shape == MapType.Two_V ? 2 : 1;
            var go = Body(name, EngineLoop.MakePrefab(name), w, h);
            var room = go.AddComponent<Room>();
            room.Type = type;
            var find = At("FindPlayer", go, CellW * (w - 1) / 2, CellH * (h - 1) / 2, typeof(FindPlayer));
            find.GetComponent<FindPlayer>().room = room;
            var box = find.AddComponent<BoxCollider2D>();
            box.isTrigger = true;
            box.size = new Vector2(CellW * w - 4, CellH * h - 3);

            float right = CellW * (w - 0.5f), top = CellH * (h - 0.5f);
            Walls(go, w, h);
            // Each door's place: the door (solid while closed) and the wall piece that Room.Start shows where no door is.
            (GameObject, GameObject) Side(string side, float x, float y)
            {
                var d = Plug("Door" + side, go, x, y, typeof(SpriteRenderer), typeof(Door));
                var door = d.GetComponent<Door>();
                door.spriteRenderer = d.GetComponent<SpriteRenderer>();
                door.boxCollider2D = d.GetComponent<BoxCollider2D>();
                door.boxCollider2D.enabled = false;
                return (d, Plug("Wall" + side, go, x, y));
            }
            (room.doorleft, room.WallLeftObj) = Side("Left", -CellW / 2, 0);
            (room.doordown, room.WallDownObj) = Side("Down", 0, -CellH / 2);
            (room.doorright, room.WallRightObj) = Side("Right", right, 0);
            (room.doorup, room.WallUpObj) = Side("Up", 0, top);
            if (w == 2) { (room.doorUpR, room.WallUpRobj) = Side("UpR", CellW, top); (room.doorDownR, room.WallDownRobj) = Side("DownR", CellW, -CellH / 2); }
            if (h == 2) { (room.doorLeftU, room.WallLeftUobj) = Side("LeftU", -CellW / 2, CellH); (room.doorRightU, room.WallRightUobj) = Side("RightU", right, CellH); }
            room.Doors = go.GetComponentsInChildren<Door>(true);

            var born = Obj("Born", go);
            room.BornTransfrom = born.transform;
            // The minimap: hidden until the room is entered (RoomStartGame), a cell per room cell.
            room.SamllMapObj = Obj("SmallMap", go);
            room.SamllMapObj.SetActive(false);
            var minimap = new List<GameObject>();
            for (int i = 0; i < w * h; i++)
            {
                float x = CellW * (i % w), y = CellH * (i / w);
                minimap.Add(At("Cell", room.SamllMapObj, x, y, typeof(SpriteRenderer)));
                foreach (var (dx, dy) in new[] { (-4, -2), (4, -2), (-4, 2), (4, 2) }) At("Pos", born, x + dx, y + dy);
            }
            room.SmallMaps = minimap.ToArray();
            return go;
        }

        /// <summary>The boss floor's room (BossRoom): its body, its walls, its FindPlayer trigger and its wall across the way in from below.</summary>
        static GameObject BossRoomPrefab()
        {
            var go = Body("Room_Boss", EngineLoop.MakePrefab("Room_Boss"), 1, 1);
            var boss = go.AddComponent<BossRoom>();
            Walls(go, 1, 1);
            Plug("WallLeft", go, -CellW / 2, 0);
            Plug("WallRight", go, CellW / 2, 0);
            Plug("WallUp", go, 0, CellH / 2);
            boss.wall = Plug("wall", go, 0, -CellH / 2);
            boss.wall.SetActive(false);
            var find = Trigger("FindPlayer", go, 1, typeof(FindPlayer)).GetComponent<FindPlayer>();
            find.bossrooom = boss;
            EngineLoop.LeaveEmpty(find, nameof(FindPlayer.room));
            find.GetComponent<BoxCollider2D>().size = new Vector2(CellW - 4, CellH - 3);
            return go;
        }

        /// <summary>The enemy of type 0 (enemydata's Type, Map's EnemyType index): a Normal_Enemy.</summary>
        static GameObject EnemyPrefab()
        {
            var go = EngineLoop.MakePrefab("Normal_Enemy", typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D),
                typeof(Timeline), typeof(AILerp), typeof(AIDestinationSetter));
            go.tag = "Emeny";
            go.GetComponent<Timeline>().globalClockKey = "Scance";
            var enemy = go.AddComponent<Normal_Enemy>();
            enemy.EnemyType = 0;
            enemy.timeline = go.GetComponent<Timeline>();
            enemy.aipath = go.GetComponent<AILerp>();
            enemy.AIdestination = go.GetComponent<AIDestinationSetter>();
            return go;
        }

    }
}
