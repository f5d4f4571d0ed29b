using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Host.Scenes;

namespace Game.Tests
{
    /// <summary>Cards in a run: the hand, new cards, playing every card kind, the buff bar.</summary>
    public class RunCardsTests
    {
        static Game NewRun(params Card_Ctrl[] hand) => NewRun(3, hand);
        /// <summary>A new run from the city with these starting cards (Save_Data_Init_card) and max health saved (3 unless the sword's fights need more).</summary>
        static Game NewRun(int health, params Card_Ctrl[] hand)
        {
            var game = new Game().StartNamed(saved: s => { s.save_MaxHp(health); s.Save_Data_Init_card(new Init_Card_Save { card1 = hand.ElementAtOrDefault(0), card2 = hand.ElementAtOrDefault(1), card3 = hand.ElementAtOrDefault(2) }); });
            game.WalkTo(PlaceOf("开始游戏"));
            game.Do("click Att_button", "wait 0.5", "click Start_Game", "wait 1.5");
            return game;
        }
        static Card_Ctrl[] Hand() => Card_Manger.Instance.Cards.Select(c => c.GetComponent<Card>().card_Catrl).ToArray();
        static Player Hero => Player.Instace;
        static Game_Manger Gm => Game_Manger.game_Manger;
        static string Buff(Buff_UI_Type t) => Ctrl_Buff_UI.Instance.Get_Text(t)?.text;
        static List<GameObject> Enemies() => Ctrl_Creat.ctrl.map_list.Select(m => m.enemy).Where(e => e.activeSelf).ToList();
        static int Hp(GameObject enemy) => enemy.GetComponent<Enemy>().Heath;
        static IEnumerable<Buff_UI_Set> Shown() => Ctrl_Buff_UI.Instance.Buff_Uis.Where(b => b.activeSelf).Select(b => b.GetComponent<Buff_UI_Set>());
        static (int, int) Local(int i) { var p = Card_Manger.Instance.Cards[i].transform.localPosition; return ((int)MathF.Round(p.x), (int)MathF.Round(p.y)); }
        static Time_manger Clocks => Time_manger.time_Manger;

        /// <summary>Gives the hand one card (a kill's drop is random: no command picks the kind), opens the hand
        /// and drags the card to the field or onto an enemy.</summary>
        static void Play(Game game, Card_Ctrl kind, GameObject on = null)
        {
            Card_Manger.Instance.Add_Card(kind, true);
            game.Do("wait 0.6", "click Card_rool_out", "wait 0.8");
            game.Do("drag Card(Clone) " + (on ? Game.At(on.transform.position) : "960 800"), "wait 1");
        }

        /// <summary>Walks into a fight room that many steps from the start and waits for its enemies.</summary>
        static Room EnterRoom(Game game, int step)
        {
            var room = MapCreat_Ctrl.Instance.rooms.First(r => r.stepToStart == step && r.Type == 0);
            RunTests.WalkInto(game, room);
            game.Do("wait 1.5");
            return room;
        }

        /// <summary>Kills the room's first enemy with the sword. A kill drops a card
        /// 1 time in 10 (enemydata's DiePro 1): the random state is one whose roll drops.</summary>
        static void KillWithDrop(Game game)
        {
            UnityEngine.Random.InitState(14);
            CombatTests.Strike(game, Enemies()[0]);
            game.Do("wait 0.2");
        }

        [Fact]
        public void The_hand_button_fans_the_hand_out_and_back_and_a_tapped_card_lifts_and_shows_its_text()
        {
            using var game = NewRun(Card_Ctrl.Att_Card, Card_Ctrl.Flame, Card_Ctrl.Duqi);
            Assert.Equal(new[] { Card_Ctrl.Att_Card, Card_Ctrl.Flame, Card_Ctrl.Duqi }, Hand());
            Assert.Equal("Attack", game.Text("Tile_text"));
            game.Do("click Card_rool_out", "wait 1");
            Assert.True(Card_Manger.Instance.Now_Roll_Out);
            Assert.Equal(new[] { (-406, -384), (-258, -336), (-101, -373) }, new[] { Local(0), Local(1), Local(2) });
            Assert.Equal((7.5f, -1.23f), (Camera.main.orthographicSize, Camera.main.transform.position.y));
            Assert.Equal((0.035f, 0.035f), (Clocks.ScanceTime.localTimeScale, Clocks.PlayerTime.localTimeScale));

            game.Do("click Card_Button", "wait 0.5");
            Assert.Equal((-406, -284), Local(0));
            Assert.Equal(("攻击卡", "对敌人造成一点伤害"), (game.Text("Card_Name"), game.Text("Card_mess")));
            Assert.Equal(0.4291f, UnityEngine.Object.FindObjectOfType<Card_Mess>().transform.localScale.x);
            game.Do("click Card_Button", "wait 0.6");
            Assert.Equal((-406, -384), Local(0));
            Assert.Equal(0, UnityEngine.Object.FindObjectOfType<Card_Mess>().transform.localScale.x);

            game.Do("click Card_rool_out", "wait 1");
            Assert.False(Card_Manger.Instance.Now_Roll_Out);
            Assert.Equal((800, 100), Local(2));
            Assert.Equal((6f, 0f), (Camera.main.orthographicSize, Camera.main.transform.position.y));
            Assert.Equal((1f, 1f), (Clocks.ScanceTime.localTimeScale, Clocks.PlayerTime.localTimeScale));
            Assert.Null(Host.Session.Find("Card_Button"));
            Assert.All(Card_Manger.Instance.Cards, c => Assert.False(c.GetComponent<DragUI>().enabled));
            // A press on a card of the folded hand frees its drag (ButtonExtension).
            game.Do("click Card(Clone)");
            Assert.True(Card_Manger.Instance.Cards[0].GetComponent<DragUI>().enabled);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void The_space_key_fans_out_the_whole_hand_and_an_empty_one()
        {
            using var game = NewRun(Card_Ctrl.Att_Card, Card_Ctrl.Flame, Card_Ctrl.Duqi);
            game.Do("key Space", "wait 1");
            Assert.True(Card_Manger.Instance.Now_Roll_Out);
            Assert.Equal(new[] { (-406, -384), (-258, -336), (-101, -373) }, new[] { Local(0), Local(1), Local(2) });
            Discard(game);
            game.Do("key Space", "wait 1");
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void A_card_dragged_back_down_while_its_aim_is_on_an_enemy_comes_back_to_the_hand_visible()
        {
            using var game = NewRun(40, Card_Ctrl.Att_Card);
            EnterRoom(game, 1);
            var card = Card_Manger.Instance.Cards[0].GetComponent<Card>();
            // Dropped on the hero, the card goes back and its aim rests there; the closing enemies step onto it.
            game.Do("click Card_rool_out", "wait 0.8");
            game.Do("drag Card(Clone) " + Game.At(Hero.transform.position), "wait 1", "click Card_rool_out");
            var aim = card.GetComponent<DragUI>().Icon.GetComponent<Icon_Find>();
            for (int i = 0; i < 100 && !aim.Find_emeny; i++) game.Do("wait 0.1");
            Assert.True(aim.Find_emeny);
            game.Do("click Card_rool_out", "wait 0.8", "drag Card(Clone) 960 100", "wait 1");
            Assert.Same(card.gameObject, Card_Manger.Instance.Cards.Single());
            Assert.Equal((1f, 1f, 1f), (card.GetComponent<UnityEngine.UI.Image>().color.a, card.Tile_text.color.a, card.Tile_text2.color.a));
        }

        [Fact]
        public void A_kills_card_flies_into_the_hand_and_over_the_limit_one_card_is_let_go()
        {
            using var game = NewRun(21, Card_Ctrl.Add_Heath_Card, Card_Ctrl.Att_Card, Card_Ctrl.TimeLow); // the enemies' hits in the fights leave 3
            EnterRoom(game, 1);
            KillWithDrop(game);
            Assert.Equal("攻击卡", game.Text("Cards_name"));
            Assert.Null(Host.Session.Find("Card_rool_out"));
            game.Do("wait 1.2");
            Assert.Equal(new[] { Card_Ctrl.Add_Heath_Card, Card_Ctrl.Att_Card, Card_Ctrl.TimeLow, Card_Ctrl.Att_Card }, Hand());
            Assert.Null(Host.Session.Find("New_Card(Clone)"));
            Assert.NotNull(Host.Session.Find("Card_rool_out"));

            // A full hand: the new card waits enlarged beside the fanned hand; its button lets it go.
            EnterRoom(game, 2);
            KillWithDrop(game);
            game.Do("wait 1.2");
            Assert.True(Card_Manger.Instance.Beyond);
            Assert.True(Card_Manger.Instance.Now_Roll_Out);
            game.Do("click Destry_Button", "wait 1.2");
            Assert.False(Card_Manger.Instance.Beyond);
            Assert.Null(Host.Session.Find("New_Card(Clone)"));
            Assert.Equal(4, Hand().Length);
            Assert.Empty(Card_Manger.Instance.New_Cardslist); // nothing pending: kills drop cards again

            // Or a hand card dragged away makes room for it.
            game.Do("click Card_rool_out", "wait 0.8"); // the hand closed, the hero fights
            KillWithDrop(game);
            game.Do("wait 1.2");
            Assert.True(Card_Manger.Instance.Beyond);
            game.Do("drag Card(Clone) 960 800", "wait 1.5");
            Assert.False(Card_Manger.Instance.Beyond);
            Assert.Equal(new[] { Card_Ctrl.Att_Card, Card_Ctrl.TimeLow, Card_Ctrl.Att_Card, Card_Ctrl.Att_Card }, Hand());
            Assert.Empty(Card_Manger.Instance.New_Cardslist);
            Assert.Equal(3, Hero.Heath); // the heal card let go did not heal
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Timed_buffs_show_on_the_bar_count_down_end_and_carry_to_the_next_floor()
        {
            using var game = NewRun(40, Card_Ctrl.TimeLow, Card_Ctrl.Giant_tanks, Card_Ctrl.Luck_sanye);
            RunTests.ClearFloor(game); // a kill on the way may add a card after the three
            game.Do("click Card_rool_out", "wait 0.8", "drag Card(Clone) 960 800", "wait 1", "drag Card(Clone) 960 800", "wait 1",
                "drag Card(Clone) 960 800", "wait 1");
            Assert.Empty(Hand().Intersect(new[] { Card_Ctrl.TimeLow, Card_Ctrl.Giant_tanks, Card_Ctrl.Luck_sanye }));
            Assert.Equal(new[] { Buff_UI_Type.ShaLou, Buff_UI_Type.Juren, Buff_UI_Type.Sanye }, Shown().Select(b => b.type));
            Assert.Equal(new[] { "ShaLou", "Juren", "Sanye" }, Shown().Select(b => b.imgae.sprite.name));
            game.Do("wait 5");
            Assert.Equal(("23", "24"), (Buff(Buff_UI_Type.ShaLou), Buff(Buff_UI_Type.Juren)));

            game.Do("click Card_rool_out", "wait 0.8"); // the hand closed, the hero walks
            RunTests.TakeStairs(game);
            Assert.Equal("1 - 2", game.Text("Level"));
            int left = int.Parse(Buff(Buff_UI_Type.ShaLou)); // counted on from 23 through the walk
            Assert.InRange(left, 10, 22);
            Assert.Equal((left + 1 + "", "Lucking ..."), (Buff(Buff_UI_Type.Juren), Buff(Buff_UI_Type.Sanye)));
            Assert.True(Clocks.ShaLou);
            Assert.True(Hero.Is_Tank);
            game.Do("wait 27");
            Assert.Equal(new[] { Buff_UI_Type.Sanye }, Shown().Select(b => b.type));
            Assert.False(Clocks.ShaLou);
            Assert.False(Hero.Is_Tank);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void The_teleport_card_moves_the_hero_where_it_is_dropped_in_its_area_and_goes_back_elsewhere()
        {
            using var game = NewRun(Card_Ctrl.ChuanSong);
            game.Do("click Card_rool_out", "wait 0.8");
            game.Do("drag Card(Clone) " + Game.At(new Vector3(6, 0, 0)), "wait 1");
            Assert.Equal(new[] { Card_Ctrl.ChuanSong }, Hand());
            Assert.Equal("未发现目标", game.Text("No_find/Text"));
            game.Do("drag Card(Clone) " + Game.At(new Vector3(-4, 1, 0)), "wait 1");
            Assert.Empty(Hand());
            Assert.InRange(Vector3.Distance(new Vector3(-4, 1, 0), Hero.transform.position), 0, 0.05f);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void A_weapon_card_keeps_its_weapon_when_new_cards_come_into_the_hand()
        {
            using var game = NewRun(Card_Ctrl.Gold_Sword, Card_Ctrl.Supplement);
            game.Do("click Card_rool_out", "wait 0.8", "drag Card(Clone) 960 800", "wait 1", "drag Card(Clone) 960 800", "wait 2.5");
            Assert.Equal(4, Hand().Length);
            game.Do("click Card_rool_out", "wait 0.8", "click Card_rool_out", "wait 0.8"); // the new cards' drag wakes with the hand
            Assert.Equal(1, Total.total.Weapon_type);
            game.Do("click Att_button", "wait 0.5");
            Assert.Equal(59, WeaponNaiJiuManger.instante.NaijiuDu);
        }

        [Fact]
        public void The_ladder_card_leads_to_the_next_floor_with_the_rest_of_the_hand()
        {
            using var game = NewRun(Card_Ctrl.Add_Heath_Card, Card_Ctrl.Go_next);
            game.Do("click Card_rool_out", "wait 0.8", "drag Card(Clone)#2 960 800", "wait 2");
            Assert.Equal(("1 - 2", 1), (game.Text("Level"), Gm.Now_Level));
            Assert.Equal(new[] { Card_Ctrl.Add_Heath_Card }, Hand());
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Every_card_kind_played_from_the_hand_does_its_effect_and_leaves_the_hand()
        {
            using var game = NewRun();
            // In the start room: the hero, the weapon, time and the buffs.
            Play(game, Card_Ctrl.Add_Heath_Card);
            Assert.Equal(4, Hero.Heath);
            Assert.Empty(Hand());
            Play(game, Card_Ctrl.Add_Heath_Super);
            Assert.Equal(7, Hero.Heath);
            Play(game, Card_Ctrl.Devil_Zhufu);
            Assert.Equal(8, Hero.Heath);

            // The devil's curse plays only once five hits were taken with it in hand: the start room's
            // spikes strike once a second (an enemy's room would shut the hero in, away from the start room).
            Play(game, Card_Ctrl.devil);
            Assert.Equal(new[] { Card_Ctrl.devil }, Hand());
            game.Do("click Card_rool_out", "wait 0.8").WalkTo(new Vector3(3, 1.3f)); // the hand closed, onto the spikes
            for (int i = 0; i < 100 && Hero.Heath > 3; i++) game.Do("wait 0.1");
            Assert.Equal(3, Hero.Heath);
            game.WalkTo(Vector3.zero);
            game.Do("click Card_rool_out", "wait 0.8", "drag Card(Clone) 960 800", "wait 1");
            Assert.Empty(Hand());
            Assert.True(Gm.Deviing);
            Assert.Equal("Devil - 0", Buff(Buff_UI_Type.Devil));
            Play(game, Card_Ctrl.Nojurct);
            Assert.True(Hero.WuDi);
            Assert.Equal("30", Buff(Buff_UI_Type.Wudi));

            Play(game, Card_Ctrl.Gold_Sword);
            Assert.Equal((1, 2, 60), (Total.total.Weapon_type, Gm.Att, WeaponNaiJiuManger.instante.NaijiuDu));
            Assert.Equal(Hero.Weaspons[0], Hero.weaspon_rand.sprite);
            game.Do("click Att_button", "wait 0.5");
            Assert.Equal(59, WeaponNaiJiuManger.instante.NaijiuDu);
            Play(game, Card_Ctrl.XiuLi);
            Assert.Equal(60, WeaponNaiJiuManger.instante.NaijiuDu);
            Play(game, Card_Ctrl.Iron_Axe);
            Assert.Equal((2, 3), (Total.total.Weapon_type, Gm.Att));
            Play(game, Card_Ctrl.ShiZhong);
            Assert.Equal((6, 2), (Total.total.Weapon_type, Gm.Att));
            Assert.Equal(Hero.Weaspons[3], Hero.weaspon_rand.sprite);
            Play(game, Card_Ctrl.Bow);
            Assert.Equal(5, Total.total.Weapon_type);
            Assert.True(View_manger.Instace.Bow_obj.activeSelf);
            Play(game, Card_Ctrl.FaZhang);
            Assert.Equal((4, Weaspon_Far_Type.Fazhang), (Total.total.Weapon_type, View_manger.Instace.Now_Far));
            Play(game, Card_Ctrl.Bow_Lianshe);
            Assert.True(Bow.Instance.Bow_Buff);
            Play(game, Card_Ctrl.Bow_CLSS);
            Assert.True(Hero.Bow_Move_Buff);
            // The shield last: it puts the ranged weapons away (they fire while the hero walks).
            Play(game, Card_Ctrl.Protect);
            Assert.Equal((3, 10), (Total.total.Weapon_type, Hero.Dont_Injure_num));
            Assert.True(Hero.Dun.activeSelf);
            Play(game, Card_Ctrl.TimeLow);
            Assert.Equal(0.5f, Clocks.ScanceTime.localTimeScale);
            Assert.Equal("30", Buff(Buff_UI_Type.ShaLou));
            Play(game, Card_Ctrl.Luck_sanye);
            Assert.True(Gm.Luck_Sanyecao);
            Assert.Equal("Lucking ...", Buff(Buff_UI_Type.Sanye));

            // The flame aims only inside the start room's view; its blast goes off where it lands.
            Card_Manger.Instance.Add_Card(Card_Ctrl.Flame, true);
            game.Do("wait 0.6", "click Card_rool_out", "wait 0.8");
            game.Do("drag Card(Clone) " + Game.At(new Vector3(8, 0, 0)), "wait 0.5");
            Assert.Equal("未发现目标", game.Text("No_find/Text"));
            game.Do("drag Card(Clone) " + Game.At(new Vector3(3, 0, 0)), "wait 0.1");
            var blast = UnityEngine.Object.FindObjectOfType<Boom_Ctrl>();
            Assert.InRange(Vector3.Distance(new Vector3(3, 0, 0), blast.transform.position), 0, 0.05f);
            game.Do("wait 1");
            Assert.True(blast == null);
            Assert.Empty(Hand());

            // A fight room off the start's row (the zoomed camera rides with the hero): cards dropped on an enemy or among them.
            var room = EnterRoom(game, 1);
            Assert.NotEqual(0f, room.transform.position.y);
            var e = Enemies()[0];
            Play(game, Card_Ctrl.Att_Card, e);
            Assert.Equal(2, Hp(e));
            var others = Enemies().Skip(1).ToList();
            Play(game, Card_Ctrl.Devil_Diyu);
            Assert.Equal(1, Hp(e));
            Assert.All(others, o => Assert.Equal(2, Hp(o)));
            Play(game, Card_Ctrl.Duqi, e);
            Assert.Equal(0, Hp(e));
            Assert.Equal(1, Total.total.Emeny_num);
            Play(game, Card_Ctrl.Die_all);
            Assert.Empty(Enemies());
            Assert.All(room.Doors, d => Assert.False(d.boxCollider2D.enabled));
            Discard(game); // what the kill may have dropped
            Play(game, Card_Ctrl.Linghun_Xianji);
            Assert.Equal("5", Buff(Buff_UI_Type.LingHun));
            Play(game, Card_Ctrl.Supplement);
            game.Do("wait 2.5");
            Assert.Equal(4, Hand().Length); // a card per free place
            Discard(game);

            EnterRoom(game, 2);
            e = Enemies()[0];
            Play(game, Card_Ctrl.Att_Super, e);
            Assert.Equal(2, Hp(e));
            Play(game, Card_Ctrl.Devil_Att, e);
            Assert.Equal(1, Hp(e));
            Play(game, Card_Ctrl.cold);
            Assert.Equal(0, Clocks.ScanceTime.localTimeScale);

            // Last, as they change the hero's walk: speed, the giant, and the potion's wheel.
            Play(game, Card_Ctrl.Speedup);
            Assert.Equal((5.5f, 7f), (Gm.Speed, Gm.Add_Speed));
            Play(game, Card_Ctrl.Giant_tanks);
            Assert.True(Hero.Is_Tank);
            Assert.Equal("30", Buff(Buff_UI_Type.Juren));
            game.Do("wait 0.3");
            Assert.Equal(new Vector3(3, 3, 3), Hero.transform.localScale);
            int hp = Hero.Heath;
            Play(game, Card_Ctrl.BuWen_Shiji);
            game.Do("wait 1");
            var result = game.Text("Card_Buff_UI/Text");
            Assert.Contains(result, new[] { "恢复2点生命", "移动速度增加", "受到1点伤害" });
            Assert.Equal(result == "恢复2点生命" ? hp + 2 : hp, Hero.Heath); // the giant takes no hit
            Assert.Empty(game.Errors);
        }

        /// <summary>Drops every card of the hand on the discard zone (screen bottom left).</summary>
        static void Discard(Game game)
        {
            if (Hand().Length > 0) game.Do("click Card_rool_out", "wait 0.8");
            for (int i = 0; i < 4 && Hand().Length > 0; i++) game.Do("drag Card(Clone) 150 300", "wait 1");
            Assert.Empty(Hand());
        }
    }
}
