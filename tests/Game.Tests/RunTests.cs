using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Host.Scenes;

namespace Game.Tests
{
    /// <summary>A run (scene 1): new run, floor generation, room fights, the stairs to the next floor.</summary>
    public class RunTests
    {
        static MapCreat_Ctrl Map => MapCreat_Ctrl.Instance;
        internal static Vector3 Hero => Player.Instace.transform.position;

        /// <summary>Walks the hero to a point with the joystick (full speed 1.2 after a 1.2 s start).</summary>
        internal static void WalkTo(Game game, float x, float y)
        {
            for (int i = 0; i < 3; i++)
            {
                float dx = x - Hero.x, dy = y - Hero.y, d = Math.Max(Math.Abs(dx), Math.Abs(dy));
                if (d < 0.3f) return;
                game.Do(FormattableString.Invariant($"move {dx / d} {dy / d} {d / 1.2f + 0.6f}"));
            }
        }

        /// <summary>From the city: walk to the start hotspot, open Start_Panel, start, and wait out the fade.</summary>
        internal static Game NewRun(Game game, int health = 30)
        {
            Save.Instance.save_MaxHp(health); // enemies strike back: health for the walks through many fights
            var at = PlaceOf("开始游戏");
            WalkTo(game, at.x, at.y);
            game.Do("click Att_button", "wait 0.5", "click Start_Game", "wait 0.5");
            return game;
        }

        static (int x, int y) CellOf(Vector3 p) => (Mathf.RoundToInt(p.x / CellW), Mathf.RoundToInt(p.y / CellH));

        /// <summary>The cells a room covers, in cell units (Two_H reaches right, Two_V up).</summary>
        static IEnumerable<(int x, int y)> Cells(Room r)
        {
            var (x, y) = CellOf(r.transform.position);
            yield return (x, y);
            if (r.MapType == MapType.Two_H) yield return (x + 1, y);
            if (r.MapType == MapType.Two_V) yield return (x, y + 1);
        }
        static Dictionary<(int, int), Room> Floor() => Map.rooms.SelectMany(r => Cells(r).Select(c => (c, r))).ToDictionary(p => p.c, p => p.r);

        /// <summary>Each door flag of a room with the cell it leads to.</summary>
        static IEnumerable<(bool door, (int, int) cell)> Doors(Room r)
        {
            var (x, y) = Cells(r).First();
            int w = r.MapType == MapType.Two_H ? 2 : 1, h = r.MapType == MapType.Two_V ? 2 : 1;
            yield return (r.DoorLeft, (x - 1, y));
            yield return (r.DoorRight, (x + w, y));
            yield return (r.DoorDown, (x, y - 1));
            yield return (r.DoorUp, (x, y + h));
            if (w == 2) { yield return (r.DoorUpR, (x + 1, y + 1)); yield return (r.DoorDownR, (x + 1, y - 1)); }
            if (h == 2) { yield return (r.DoorLeftU, (x - 1, y + 1)); yield return (r.DoorRightU, (x + 1, y + 1)); }
        }

        /// <summary>
        /// Fights the room's enemies with the sword from where the hero stands (off the centre, where the end room's stairs
        /// show): swings at the nearest as it comes within reach, or walks up to one that keeps away (the mage), until
        /// none is left or the hero falls. A kill's card that comes to a full hand waits with the hand rolled out (time
        /// slowed): it is let go and the hand closed.
        /// </summary>
        internal static void WinFight(Game game)
        {
            game.Do("wait 1.2");
            for (int i = 0; i < 60 && Player.Instace.Heath > 0; i++)
            {
                if (Card_Manger.Instance.New_Cardslist.Count > 0) game.Do("wait 1.2");
                if (Card_Manger.Instance.Beyond) game.Do("click Destry_Button", "wait 1.2", "click Card_rool_out", "wait 0.8");
                if (Ctrl_Creat.ctrl.map_list == null || Ctrl_Creat.ctrl.Get_Enemy_num_Model() == 0) return;
                var foe = Ctrl_Creat.ctrl.map_list.Select(m => m.enemy).Where(e => e.activeSelf).OrderBy(e => Vector3.Distance(e.transform.position, Hero)).First();
                CombatTests.Await(game, foe);
                if (CombatTests.InReach(foe)) CombatTests.Swing(game, foe);
                else CombatTests.Approach(game, foe);
            }
        }

        /// <summary>
        /// Walks cell by cell through the doors (in line with each, and round the stairs of a cell on the way)
        /// to the target room, winning the fight of every room on the way, and stops two units inside the
        /// target once its FindPlayer has seen the hero.
        /// </summary>
        internal static void WalkInto(Game game, Room target)
        {
            var floor = Floor();
            var from = CellOf(Hero);
            var back = new Dictionary<(int, int), (int, int)> { [from] = from };
            var queue = new Queue<(int x, int y)>(new[] { from });
            while (queue.Count > 0)
            {
                var c = queue.Dequeue();
                foreach (var n in new[] { (c.x + 1, c.y), (c.x - 1, c.y), (c.x, c.y + 1), (c.x, c.y - 1) })
                    if ((floor.ContainsKey(n) || n == (0, 0)) && back.TryAdd(n, c)) queue.Enqueue(n);
            }
            var path = new List<(int x, int y)>();
            for (var c = Cells(target).First(back.ContainsKey); c != from; c = back[c]) path.Insert(0, c);
            var last = from;
            for (int i = 0; i < path.Count; i++)
            {
                var c = path[i];
                bool end = floor[c] == target, stairs = Map.LoutiObj.transform.position == new Vector3(c.x * CellW, c.y * CellH, 0);
                var centre = new Vector2(c.x * CellW, c.y * CellH);
                var (nx, ny) = (c.x - last.Item1, c.y - last.Item2);
                if (nx != 0) WalkTo(game, Hero.x, centre.y); else WalkTo(game, centre.x, Hero.y); // in line with the door
                var at = end || stairs ? centre - new Vector2(nx * (CellW / 2 - 2), ny * (CellH / 2 - 2)) : centre;
                WalkTo(game, at.x, at.y);
                if (end) return;
                if (floor[c].RoomRuning) WinFight(game);
                if (stairs) // round the stairs: aside, past them and back to the next door's line
                {
                    var (ex, ey) = (path[i + 1].x - c.x, path[i + 1].y - c.y);
                    var aside = nx != 0 ? new Vector2(0, (ey != 0 ? ey : 1) * 2.5f) : new Vector2((ex != 0 ? ex : 1) * 3, 0);
                    var exit = (ex, ey) == (nx, ny) ? centre + new Vector2(ex * 3, ey * 2.5f) : centre + aside;
                    foreach (var p in (ex, ey) == (nx, ny) ? new[] { at + aside, exit + aside, exit } : new[] { at + aside, exit }) WalkTo(game, p.x, p.y);
                }
                last = c;
            }
        }

        /// <summary>Wins the fights on the way to the floor's end room and its own (the stairs show), and lets a dropped card reach the hand.</summary>
        internal static void ClearFloor(Game game)
        {
            WalkInto(game, Map.endRoom.GetComponent<Room>());
            WinFight(game);
            game.Do("wait 1.5");
        }

        /// <summary>Stops beside the stairs on the hero's side, crosses them in one hold and waits out the next floor's build.</summary>
        internal static void TakeStairs(Game game)
        {
            var stairs = Ctrl_Creat.ctrl.NextLoutiObj.transform.position;
            float dx = Hero.x - stairs.x, dy = Hero.y - stairs.y;
            var (sx, sy) = Math.Abs(dx) > Math.Abs(dy) ? (Math.Sign(dx), 0) : (0, Math.Sign(dy));
            WalkTo(game, stairs.x + 2.5f * sx, stairs.y + 2.5f * sy);
            game.Do($"move {-sx} {-sy} 2.5", "wait 1");
        }
        static Card_Ctrl[] Hand() => Card_Manger.Instance.Cards.Select(c => c.GetComponent<Card>().card_Catrl).ToArray();

        [Fact]
        public void Start_resets_the_coins_and_the_card_pool_and_the_run_starts_with_the_hand_and_the_hero()
        {
            using var game = new Game().StartNamed();
            Save.Instance.Save_Data(new List<Cards_Type> {
                new Cards_Type { card_type = Card_Ctrl.Att_Card }, new Cards_Type { card_type = Card_Ctrl.Flame, locking = true } });
            Save.Instance.Save_Data_Init_card(new Init_Card_Save { card1 = Card_Ctrl.Att_Card, card2 = Card_Ctrl.Flame });
            Save.Instance.Save_Player(1);
            PlayerPrefs.SetInt("yinCoinNum", 9);
            game.Quit();
            game.Start();

            var at = PlaceOf("开始游戏");
            WalkTo(game, at.x, at.y);
            game.Do("click Att_button", "wait 0.5", "click Start_Game", "wait 0.2");
            Assert.Equal(MainCity, game.Session.SceneIndex);
            Assert.InRange(Host.Session.Find("Guodu_Image").GetComponent<UnityEngine.UI.Image>().color.a, 0.3f, 0.95f);
            Assert.Equal(0, YinCoinManger.instance.GetYinCoin());
            Assert.Equal(new[] { Card_Ctrl.Att_Card }, Scane_Mess.Instate.Can_card_list.Select(c => c.card_type));
            game.Do("wait 0.2");
            Assert.Equal(Run, game.Session.SceneIndex);
            game.Do("wait 1");
            Assert.Equal(new[] { Card_Ctrl.Att_Card, Card_Ctrl.Flame }, Card_Manger.Instance.Cards.Select(c => c.GetComponent<Card>().card_Catrl));
            Assert.Equal(Player_Type.Bow_Player, Player.Instace.player_Type);
            Assert.True(View_manger.Instace.Is_bow);
            Assert.Equal("1 - 1", game.Text("Level"));
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Walking_into_a_room_closes_its_doors_for_its_fight_and_the_end_room_shows_the_stairs()
        {
            using var game = NewRun(new Game().StartNamed());
            var room = Map.rooms.First(r => r.Type == 0 && r.stepToStart == 1);
            WalkInto(game, room);
            Assert.Equal(room.gameObject, Map.PlayerNowMap);
            Assert.All(room.Doors, d => Assert.True(d.boxCollider2D.enabled));
            game.Do("wait 1.2");
            var enemies = Ctrl_Creat.ctrl.map_list.Select(m => m.enemy.GetComponent<Normal_Enemy>()).ToList();
            Assert.InRange(enemies.Count, 1, 2);
            Assert.All(enemies, e => Assert.Equal((3, 1.5f), (e.Heath, e.aipath.speed)));

            WinFight(game);
            Assert.All(enemies, e => Assert.False(e.gameObject.activeSelf));
            Assert.Equal(enemies.Count, Total.total.Emeny_num);
            Assert.All(room.Doors, d => Assert.False(d.boxCollider2D.enabled));
            Assert.True(room.LockRoom);

            var end = Map.endRoom.GetComponent<Room>();
            WalkInto(game, end);
            Assert.False(Ctrl_Creat.ctrl.NextLoutiObj.activeInHierarchy);
            WinFight(game);
            Assert.True(Ctrl_Creat.ctrl.NextLoutiObj.activeInHierarchy);
            Assert.Equal(end.transform.position, Ctrl_Creat.ctrl.NextLoutiObj.transform.position);
            Assert.Empty(game.Errors);
        }

        /// <summary>A new run's hero in the first fight room beside the start, and the stick's way back to the start room.</summary>
        static Game FirstFight(out Room room, out string back)
        {
            var game = NewRun(new Game().StartNamed());
            room = Map.rooms.First(r => r.Type == 0 && r.stepToStart == 1);
            WalkInto(game, room);
            var (x, y) = CellOf(Hero);
            back = $"move {-Math.Sign(x)} {-Math.Sign(y)} 4";
            return game;
        }

        [Fact]
        public void A_room_in_its_fight_holds_the_hero_behind_its_closed_door()
        {
            using var game = FirstFight(out var room, out var back).Do("wait 1.2", back);
            Assert.Contains(CellOf(Hero), Cells(room));
            Assert.True(room.RoomRuning);
        }

        [Fact]
        public void A_won_room_lets_the_hero_out_by_its_door()
        {
            using var game = FirstFight(out _, out var back);
            WinFight(game);
            game.Do(back);
            Assert.Equal((0, 0), CellOf(Hero));
        }

        [Fact]
        public void The_floor_is_built_from_the_Map_table_with_its_progress_and_the_minimap()
        {
            using var game = NewRun(new Game().StartNamed());
            Assert.InRange(Map.rooms.Count, 5, 7);
            Assert.Single(Map.rooms, r => r.Type == 1);
            Assert.Equal(2001, Assert.Single(Map.rooms, r => r.Type == 2).iType);
            Assert.Equal(Map.endRoom.transform.position, Map.LoutiObj.transform.position);
            Assert.Contains(Map.rooms, r => r.MapType != MapType.One);

            var ui = InitMapLevelUI.Instance;
            Assert.Equal(new[] { 0.8f, 0.6f, 0.6f }, ui.InitMapIndexs.Select(m => m.transform.localScale.x));
            Assert.Equal(new[] { ui.Yes, ui.No, ui.No }, ui.InitMapIndexs.Select(m => m.GetComponent<SpriteRenderer>().color));
            Assert.Equal(ui.boos, ui.InitMapIndexs[2].GetComponent<SpriteRenderer>().sprite);

            var first = Map.rooms.First(r => r.Type == 0 && r.stepToStart == 1);
            WalkInto(game, first);
            Assert.True(first.SamllMapObj.activeSelf);
            Assert.All(first.SmallMaps, m => Assert.Equal(Map.OnColor, m.GetComponent<SpriteRenderer>().color));
            WinFight(game);
            var next = first.NearRooms.First(r => r != null && r.Type == 0);
            WalkInto(game, next);
            Assert.All(first.SmallMaps, m => Assert.Equal(Map.OffColor, m.GetComponent<SpriteRenderer>().color));
            Assert.All(next.SmallMaps, m => Assert.Equal(Map.OnColor, m.GetComponent<SpriteRenderer>().color));
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Floors_have_the_table_room_count_doors_only_between_neighbours_and_one_end_room()
        {
            using var game = NewRun(new Game().StartNamed());
            foreach (int seed in new[] { 1, 2, 3, 4, 5, 6 })
            {
                UnityEngine.Random.InitState(seed);
                UnityEngine.SceneManagement.SceneManager.LoadScene(Run);
                game.Do("wait 0.5");
                var floor = Floor(); // no cell is held by two rooms
                Assert.InRange(Map.rooms.Count, 5, 7);
                foreach (var room in Map.rooms)
                    foreach (var (door, cell) in Doors(room))
                        Assert.Equal(floor.ContainsKey(cell) || cell == (0, 0), door);
                var end = Map.endRoom.GetComponent<Room>();
                Assert.Contains(end, Map.rooms);
                Assert.NotEqual(1, end.Type);
                Assert.Single(Map.rooms, r => r.transform.position == Map.LoutiObj.transform.position);
            }
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void The_stairs_of_a_cleared_floor_lead_to_a_new_floor_with_the_run_kept_and_then_to_the_boss_room()
        {
            using var game = NewRun(new Game().StartNamed(saved: s =>
                s.Save_Data_Init_card(new Init_Card_Save { card1 = Card_Ctrl.Att_Card, card2 = Card_Ctrl.Flame })), 80);
            foreach (var floor in new[] { "1 - 2", "1 - 3" })
            {
                ClearFloor(game);
                var hand = Hand();
                var kept = (Game_Manger.game_Manger.Now_Level + 1, Total.total.Emeny_num, Player.Instace.Heath, YinCoinManger.instance.GetYinCoin(), Total.total.Weapon_type);
                TakeStairs(game);
                Assert.Equal(floor, game.Text("Level"));
                Assert.Equal(hand, Hand());
                Assert.Equal(kept, (Game_Manger.game_Manger.Now_Level, Total.total.Emeny_num, Player.Instace.Heath, YinCoinManger.instance.GetYinCoin(), Total.total.Weapon_type));
                Assert.False(Ctrl_Creat.ctrl.NextLoutiObj.activeInHierarchy);
                if (floor == "1 - 2") Assert.InRange(Map.rooms.Count, 6, 8); // the Map table's level 2
            }
            Assert.True(Ctrl_Creat.ctrl.NowHaveBossRoom);
            Assert.Empty(Map.rooms);
            var boss = Assert.Single(UnityEngine.Object.FindObjectsOfType<BossRoom>());
            Assert.Equal(boss.transform.position, Map.LoutiObj.transform.position);
            Assert.Equal(new[] { 0.6f, 0.6f, 0.8f }, InitMapLevelUI.Instance.InitMapIndexs.Select(m => m.transform.localScale.x));
            Assert.Empty(game.Errors);

            // Left for the city, the next run starts anew on the first floor with the starting hand.
            NewRun(game.Do("click Main_button", "click Exit_Yes", "wait 1")).Do("wait 1");
            Assert.Equal(("1 - 1", 0, 0), (game.Text("Level"), Game_Manger.game_Manger.Now_Level, Total.total.Emeny_num));
            Assert.Equal(new[] { Card_Ctrl.Att_Card, Card_Ctrl.Flame }, Hand());
        }
    }
}
