/*
 * Checks the rooms a run can hold. These are the shop selling for silver coins kept in
 * PlayerPrefs, the buff room's three choices, and war rooms with their banner and enemy counter.
 * They also cover jars, coin buff cards, the cat food drop past level 8, and the city knight's
 * prompt and lines. Special rebuilds the run scene until the floor holds the wanted special room,
 * since a floor may carry the other kind.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game.Tests.RunTests;

namespace Game.Tests
{
    /// <summary>Shop room, room buffs, war rooms, pickups and NPCs.</summary>
    public class RunRoomsTests
    {
        static MapCreat_Ctrl Map => MapCreat_Ctrl.Instance;
        static bool Shown(string name) => Host.Session.Find(name) != null;
        /// <summary>
        /// Silver coins live in PlayerPrefs under yinCoinNum, so the tests read and set them there
        /// directly.
        /// </summary>
        static int Coins => PlayerPrefs.GetInt("yinCoinNum");
        /// <summary>
        /// The banner's local y reads 459 when dropped into view and 633 once a war room is won.
        /// </summary>
        static float BannerY => TeShuRoom.instance.mubu.transform.localPosition.y;

        /// <summary>The floor's special room is the shop or the buff room (SecBuffRoom): the floor is built again until it carries T.</summary>
        static Room Special<T>(Game game) where T : Component
        {
            // Loads the run scene again, at most 20 times and with a 0.5 s wait for each new
            // floor, until some room carries T.
            for (int i = 0; i < 20 && !Map.rooms.Any(r => r.GetComponent<T>() != null); i++)
            {
                SceneManager.LoadScene(Host.Scenes.Run);
                game.Do("wait 0.5");
            }
            // Single throws if the 20 tries found no such room, or found more than one.
            return Map.rooms.Single(r => r.GetComponent<T>() != null);
        }

        [Fact]
        public void The_shop_room_greets_and_sells_what_an_item_names_for_silver_coins_refusing_too_few()
        {
            using var game = NewRun(new Game().StartNamed(), 16); // the fights on the way leave 5, below the health cap (10): a potion heals
            WalkInto(game, Special<Shop>(game));
            game.Do("wait 0.4");
            Assert.Equal(("商店", 459f), (TeShuRoom.instance.mubu.GetComponentInChildren<UnityEngine.UI.Text>().text, BannerY));
            Assert.Equal("看看有什么想买的吗", game.Text("caozuo_Text"));
            var items = Shop.Instance.shopitems;
            // The shop shows four items of distinct types, each with its price in its label.
            Assert.Equal(4, items.Select(i => i.ItemType).Distinct().Count());
            Assert.All(items, i => Assert.Equal(i.ItemNeedMoney.ToString(), i.Money.text));

            // The staff, sword and bow need the weapons of the run (RunCombat): the test buys something else.
            var item = items.First(i => i.ItemType < 2 || i.ItemType > 4);
            // Coins are what kills and jars gave: set here to one short of the price, then to 20.
            PlayerPrefs.SetInt("yinCoinNum", item.ItemNeedMoney - 1);
            WalkTo(game, item.transform.position.x, item.transform.position.y);
            // Standing on the item opens the buy panel with the item's icon and description.
            Assert.True(Shown("ShopBuyUi") && item.ItemMess.gameObject.activeSelf);
            Assert.Equal(item.ItemIconSp.sprite, ShopBuyUI.Instance.icon.sprite);
            game.Do("click BuyBtn", "wait 0.4");
            // One coin short, the buy is refused, the coins are unchanged and the item is still
            // shown.
            Assert.Equal(("你的银币不足", item.ItemNeedMoney - 1), (game.Text("caozuo_Text"), Coins));
            Assert.True(item.gameObject.activeSelf);

            PlayerPrefs.SetInt("yinCoinNum", 20);
            int heath = Player.Instace.Heath;
            game.Do("click BuyBtn");
            var cards = new[] { Card_Ctrl.TimeLow, Card_Ctrl.Die_all, Card_Ctrl.XiuLi, Card_Ctrl.Duqi, Card_Ctrl.ChuanSong };
            // Types 0 and 1 are potions healing 1 + 2 × type, that is 1 or 3. Types 2 to 10 add
            // one new card, and types 6 to 10 pick from cards in order, so type 8 gives XiuLi.
            if (item.ItemType < 2) Assert.Equal(heath + 1 + 2 * item.ItemType, Player.Instace.Heath);
            else if (item.ItemType < 11) Assert.Single(Card_Manger.Instance.New_Cardslist);
            if (item.ItemType is > 5 and < 11) Assert.Equal(cards[item.ItemType - 6], Card_Manger.Instance.beyond_card);
            // Type 11 costs its price but pays back between 1 and 19 coins, so only a range can be
            // checked.
            if (item.ItemType == 11) Assert.InRange(Coins - (20 - item.ItemNeedMoney), 1, 19);
            else Assert.Equal(20 - item.ItemNeedMoney, Coins);
            game.Do("wait 0.4");
            Assert.Equal(("购买成功", Coins.ToString()), (game.Text("caozuo_Text"), game.Text("YinCoin")));
            // A sold item is hidden, so it cannot be bought twice.
            Assert.False(item.gameObject.activeSelf);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void The_buff_room_offers_three_buffs_of_the_table_a_pick_shows_its_text_and_the_confirm_applies_it_once()
        {
            using var game = NewRun(new Game().StartNamed());
            var room = Special<RoomBuffCtrl>(game);
            WalkInto(game, room);
            var buffs = room.GetComponent<RoomBuffCtrl>().objs;
            // The three buff names are compared sorted, so the order they are laid out in does not
            // matter.
            Assert.Equal(new[] { "力量", "生命", "迅捷" }, buffs.Select(b => b.nameTx.text).OrderBy(n => n));
            Assert.False(Shown("Yes"));
            game.Do("click RoomBuff1");
            var mess = new[] { "生命上限加一", "攻击加一", "移动速度提高" };
            // The message shown is the picked buff's Type used as an index into this list, and
            // confirm stays hidden until a pick is made.
            Assert.Equal(mess[buffs[1].Type], game.Text("messTx"));
            Assert.True(Shown("Yes"));

            // Confirmed: 生命 raises the health cap, 力量 the attack, 迅捷 the speed; then the choice closes.
            var gm = Game_Manger.game_Manger;
            var (cap, att, speed) = (View_manger.Instace.MaxHeather, gm.Att, gm.Speed);
            game.Do("click Yes");
            // Expected values by buff Type: 0 raises the health cap by 1, 1 raises attack by 1,
            // and 2 raises speed by 0.5.
            var want = new[] { (cap + 1, att, speed), (cap, att + 1, speed), (cap, att, speed + 0.5f) }[buffs[1].Type];
            Assert.Equal(want, (View_manger.Instace.MaxHeather, gm.Att, gm.Speed));
            Assert.False(Shown("Yes") || buffs.Any(b => b.gameObject.activeSelf));
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void The_war_room_drops_its_banner_counts_its_enemies_down_and_opens_at_zero()
        {
            using var game = NewRun(new Game().StartNamed());
            // Each floor has exactly one room of Type 2, the war room.
            var room = Map.rooms.Single(r => r.Type == 2);
            WalkInto(game, room);
            game.Do("wait 0.4");
            Assert.Equal(("遭遇战", 459f), (TeShuRoom.instance.mubu.GetComponentInChildren<UnityEngine.UI.Text>().text, BannerY));
            game.Do("wait 1");
            int n = Ctrl_Creat.ctrl.map_list.Count;
            // A war room spawns two or three enemies, and the counter text starts at that number.
            Assert.InRange(n, 2, 3);
            Assert.Equal(n.ToString(), game.Text("EnemyNum_text"));

            var first = Ctrl_Creat.ctrl.map_list[0].enemy;
            CombatTests.Strike(game, first);
            Assert.Equal((n - 1).ToString(), game.Text("EnemyNum_text"));
            // Doors stay blocked while any enemy lives. Winning raises the banner, zeroes the
            // counter, opens the doors and sets LockRoom.
            Assert.All(room.Doors, d => Assert.True(d.boxCollider2D.enabled));
            WinFight(game);
            Assert.Equal(("0", 633f), (game.Text("EnemyNum_text"), BannerY));
            Assert.All(room.Doors, d => Assert.False(d.boxCollider2D.enabled));
            Assert.True(room.LockRoom);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void The_war_room_spawns_the_enemy_its_table_row_weights()
        {
            using var game = NewRun(new Game().StartNamed());
            WalkInto(game, Map.rooms.Single(r => r.Type == 2));
            // The 1.4 s wait lets the room's enemies finish spawning before their types are read.
            game.Do("wait 1.4");
            // warroom's one row weights Dataidx [0] alone: every enemy is the 骷髅兵 of Emenys[0].
            Assert.NotEmpty(Ctrl_Creat.ctrl.map_list);
            Assert.All(Ctrl_Creat.ctrl.map_list, m => Assert.Equal(0, m.type));
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Coin_buff_cards_show_the_buy_button_jars_give_coins_and_enemies_past_level_8_drop_cat_food()
        {
            using var game = NewRun(new Game().StartNamed()).Do("wait 0.5");
            // Standing on coin buff card 2 shows the buy button and sets the buff kind to 2, and
            // stepping 2 units away hides it again.
            var card = GameObject.Find("YinCoinBuffCard2").transform.position;
            WalkTo(game, card.x, card.y);
            Assert.True(Shown("BuyButton"));
            Assert.Equal(2, YinCoinManger.BuffLx);
            WalkTo(game, card.x, card.y - 2);
            Assert.False(Shown("BuyButton"));

            // A sword hit: any hit breaks the jar.
            var jar = GameObject.Find("Pingzi0");
            WalkTo(game, jar.transform.position.x - 1, jar.transform.position.y);
            CombatTests.Swing(game, jar);
            // A broken jar gives 1 to 3 coins and a popup naming the amount. The popup is gone
            // along with the jar 0.7 s later.
            Assert.InRange(Coins, 1, 3);
            Assert.Equal("银币+" + Coins, game.Text("yinbiShow/bg/Text"));
            game.Do("wait 0.7");
            Assert.False(jar.activeSelf || Shown("yinbiShow"));

            // Level 9 is eight stairs up, too long a climb for a test; seed 28 makes the 1 in 25 roll of the kill come up.
            Game_Manger.game_Manger.Now_Level = 9;
            WalkInto(game, Map.rooms.First(r => r.Type == 0 && r.stepToStart == 1));
            game.Do("wait 1.2");
            var enemy = Ctrl_Creat.ctrl.map_list.Last().enemy;
            // All but the last enemy are struck first with no cat food dropped, so the seeded roll
            // applies only to the final kill.
            foreach (var m in Ctrl_Creat.ctrl.map_list.Where(m => m.enemy != enemy)) CombatTests.Strike(game, m.enemy);
            Assert.Null(GameObject.Find("maoliang(Clone)"));
            Random.InitState(28);
            CombatTests.Strike(game, enemy);
            var at = enemy.transform.position;
            game.Do("wait 0.2");
            // The cat food appears within half a unit of where the enemy died.
            Assert.InRange(Vector3.Distance(at, GameObject.Find("maoliang(Clone)").transform.position), 0, 0.5f);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void The_city_knight_shows_its_prompt_while_the_hero_is_near_and_says_its_lines()
        {
            using var game = new Game().StartNamed();
            var knight = Object.FindObjectOfType<Knight>();
            game.WalkTo("城堡骑士").Do("wait 1");
            // Near the knight, its sprite and prompt fade to 0.8 alpha and it can be talked to.
            // Away by the king they fade to 0 and talking is off.
            Assert.Equal((0.8f, 0.8f), (knight.sprite.color.a, knight.tttt.color.a));
            Assert.True(knight.Is_Can_Take);
            game.WalkTo("国王").Do("wait 0.3");
            Assert.Equal((0f, 0f), (knight.sprite.color.a, knight.tttt.color.a));
            Assert.False(knight.Is_Can_Take);

            string[] lines = { "一个好的骑士", "冲冲冲", "你真是一个优秀的骑士", "得分真高啊", "我的剑好久没有磨炼了", "或许应该把剑插到火堆里试试" };
            // Waits up to 20 s for the speech bubble to start growing, then 0.8 s for it to reach
            // full scale 0.0189 showing one of the six lines.
            for (int i = 0; i < 20 && knight.smalltake.Take.transform.localScale.x == 0; i++) game.Do("wait 1");
            game.Do("wait 0.8");
            Assert.Equal(0.0189f, knight.smalltake.Take.transform.localScale.x, 4);
            Assert.Contains(knight.smalltake.text.text, lines);
            Assert.DoesNotContain(game.Errors, e => e.Contains("Knight") || e.Contains("small_Take"));
        }
    }
}
