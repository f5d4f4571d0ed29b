/*
 * Drives the main city's card screens end to end through a Game session. Each test seeds a save in
 * the StartNamed callback, walks the player to a spot and presses named objects with Do commands.
 * It then checks both the labels read through game.Text and what Save.Instance and
 * Scane_Mess.Instate hold. Wait steps advance game time so that panels which open after a delay
 * exist before they are read; the pack draws need 7 s. The pack tests seed UnityEngine.Random with
 * 2 so that their draws come out the same on every run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>The card screens of the main city: collection, starting hand, locks, pack shop, devil shop.</summary>
    public class CardsTests
    {
        /// <summary>
        /// Builds a saved collection with one entry per argument, in argument order; the deck
        /// screens show that order, so Slot1 and Card1 are always the first card passed.
        /// </summary>
        static List<Cards_Type> Owned(params Card_Ctrl[] cards) => cards.Select(c => new Cards_Type { card_type = c }).ToList();
        /// <summary>
        /// True when Host.Session.Find returns an object for the name or slash path, such as
        /// Slot4/wenhao.
        /// </summary>
        static bool Shown(string name) => Host.Session.Find(name) != null;
        /// <summary>
        /// Quality labels ordered by the number Card_Manger.Get_Card_Quality returns; the shop
        /// tests index this array by that number and map a shown label back to it with
        /// Array.IndexOf, so the order must match the game's.
        /// </summary>
        static readonly string[] Qualities = { "普通", "稀有", "史诗" };

        [Fact]
        public void The_knights_deck_shows_the_owned_cards_and_a_tap_shows_one()
        {
            using var game = new Game().StartNamed("阿明", s =>
            {
                s.Save_Data(Owned(Card_Ctrl.Att_Card, Card_Ctrl.Iron_Axe, Card_Ctrl.Protect));
                s.Save_Data_Gold(250);
                s.Save_Data_Max(99);
            });
            game.WalkTo("城堡骑士").Do("click Att_button", "wait 0.6", "click Yes", "wait 0.5");
            // Slots follow save order: Att_Card, Iron_Axe, Protect.
            Assert.Equal(new[] { "攻击卡", "大砍斧", "木盾" }, new[] { 1, 2, 3 }.Select(i => game.Text($"Slot{i}/cardName")));
            Assert.Equal(new[] { "普通", "史诗", "稀有" }, new[] { 1, 2, 3 }.Select(i => game.Text($"Slot{i}/ZhiLiang/ZhiliangTx")));
            // Only three cards are owned, so the fourth slot shows its wenhao child instead of a
            // card.
            Assert.True(Shown("Slot4/wenhao"));
            Assert.Equal("250", game.Text("Gold"));
            // The name given to StartNamed and the saved max score reach Scane_Mess when the game
            // starts.
            Assert.Equal(("阿明", 99), (Scane_Mess.Instate.Name, Scane_Mess.Instate.MaxScore));

            // Card2 is the second saved card, Iron_Axe; its detail panel has no Join button, which
            // the starting-hand screen in the next test does show.
            game.Do("click Card2", "wait 0.6");
            Assert.Equal("大砍斧", game.Text("Card_Name"));
            Assert.Equal("这把武器的攻击力是3", game.Text("Card_mess"));
            Assert.False(Shown("Join"));
        }

        [Fact]
        public void A_card_joined_to_the_starting_hand_is_saved_for_the_next_run_but_not_a_third_epic()
        {
            using var game = new Game().StartNamed(saved: s =>
            {
                s.Save_Data(Owned(Card_Ctrl.Att_Card, Card_Ctrl.TimeLow, Card_Ctrl.Giant_tanks, Card_Ctrl.Iron_Axe));
                // The starting hand already holds TimeLow and Giant_tanks in its second and third
                // places; card1 keeps its default.
                s.Save_Data_Init_card(new Init_Card_Save { card2 = Card_Ctrl.TimeLow, card3 = Card_Ctrl.Giant_tanks });
            });
            game.WalkTo("开始游戏").Do("click Att_button", "click Initial", "click Set_Initial", "click add_button", "wait 0.5");
            // Card4 is Iron_Axe, which carries the third quality label in the collection test;
            // with TimeLow and Giant_tanks already in the hand, Join is refused with a tip.
            game.Do("click Card4", "wait 0.6", "click Join", "wait 0.4");
            Assert.Equal("你最多只能携带两张史诗卡哦", game.Text("cardXianzhiTip"));
            // Att_Card fills the free first place, and the save is written at once, before any
            // quit.
            game.Do("click Card1", "wait 0.6", "click Join");
            Assert.Equal("Attack", game.Text("card1/text"));
            Assert.Equal(Card_Ctrl.Att_Card, Save.Instance.load_Data_init().card1);

            // Quit then Start reloads from the save, so the three places read back from Scane_Mess
            // show that the hand carries over to the next run.
            game.Quit();
            game.Start();
            Assert.Equal((Card_Ctrl.Att_Card, Card_Ctrl.TimeLow, Card_Ctrl.Giant_tanks),
                (Scane_Mess.Instate.card1, Scane_Mess.Instate.card2, Scane_Mess.Instate.card3));
        }

        [Fact]
        public void Locks_keep_to_the_quota_are_saved_and_leave_the_card_out_of_the_run()
        {
            using var game = new Game().StartNamed(saved: s => s.Save_Data(Owned(Enumerable.Range(1, 10).Select(i => (Card_Ctrl)i).ToArray())));
            game.WalkTo("开始游戏").Do("click Att_button", "click PaiZu_Btn");
            // Ten owned cards allow one lock, so the quota reads 0 of 1 before any card is locked.
            Assert.Equal(("/10", "0 / 1"), (game.Text("Zong_Su"), game.Text("CanLoking")));
            game.Do("click Set_Btn", "wait 0.6", "click Card1", "wait 0.6");
            Assert.Equal("封锁卡片", game.Text("Lock_This_Text"));
            // Locking a second card would exceed the quota of one, so only Card1 ends up locked,
            // as the saved locking flags show.
            game.Do("click Lock_This_Card_Btn", "click Card2", "wait 0.6", "click Lock_This_Card_Btn");
            Assert.Equal(" 可封锁    1/1", game.Text("Lock_Text"));
            Assert.Equal(new[] { true, false }, Save.Instance.load().Take(2).Select(c => c.locking));

            // Card1 is now locked, so its button offers to unlock it; unlocking it frees the quota
            // for Card2.
            game.Do("click Card1", "wait 0.6");
            Assert.Equal("解锁卡片", game.Text("Lock_This_Text"));
            game.Do("click Lock_This_Card_Btn", "click Card2", "wait 0.6", "click Lock_This_Card_Btn");
            Assert.Equal(new[] { false, true }, Save.Instance.load().Take(2).Select(c => c.locking));
            // The FS child marks a locked slot, so it moves with the lock from slot 1 to slot 2.
            Assert.True(Shown("Slot2/FS") && !Shown("Slot1/FS"));

            // Starting a run copies only the unlocked cards into Can_card_list: ten owned minus
            // one locked gives 9. The locked second kind is left out, and this assertion names
            // that kind Att_Super.
            game.Do("click Start_Game");
            Assert.Equal(9, Scane_Mess.Instate.Can_card_list.Count);
            Assert.DoesNotContain(Scane_Mess.Instate.Can_card_list, c => c.card_type == Card_Ctrl.Att_Super);
        }

        [Fact]
        public void The_card_shop_sells_a_pack_refuses_short_gold_and_turns_its_pages()
        {
            using var game = new Game().StartNamed(saved: s => s.Save_Data_Gold(150));
            // The shop opens on the pack priced at 100, so 150 - 100 leaves the 50 checked below.
            game.WalkTo("城堡骑士").Do("click Att_button", "click Buy_card", "click Buy", "wait 7");
            var drawn = Save.Instance.load().Last().card_type;
            // One buy makes the count two, so a save seeded with gold alone already holds one
            // card.
            Assert.Equal(2, Save.Instance.load().Count);
            Assert.Equal(Card_Manger.Instance.Get_Card_enum(drawn).Cards_Name, game.Text("Card_Mess_Text_Name"));
            Assert.Equal(Qualities[Card_Manger.Instance.Get_Card_Quality(drawn)], game.Text("Quality_Text"));
            Assert.Equal("50", Save.Instance.load_Data_Gold());

            // With 50 gold left the second Buy is refused and the collection stays at two cards.
            game.Do("click Close_Button", "click Buy", "wait 0.4");
            Assert.Equal("金币不足", game.Text("NoNoNo"));
            Assert.Equal(2, Save.Instance.load().Count);

            // Left from the opening page shows the 300 pack; two Right presses from there reach
            // the 600 pack, the last page, so its Right arrow is hidden.
            game.Do("click Left");
            Assert.Equal(("稀有卡包", "300"), (game.Text("Card_Type"), game.Text("Gold2")));
            game.Do("click Right", "click Right");
            Assert.Equal(("史诗卡包", "600"), (game.Text("Card_Type"), game.Text("Gold2")));
            Assert.False(Shown("Right"));
            game.Do("click Find", "wait 0.4");
            Assert.Equal(new UnityEngine.Vector3(1.3f, 1, 0), Host.Session.Find("Find_Game").transform.localScale);
        }

        [Fact]
        public void Packs_draw_by_their_quality_rules_and_refund_duplicates_with_a_label()
        {
            // Owned: every normal card, some rare and epic ones, so that each pack meets duplicates.
            using var game = new Game().StartNamed(saved: s =>
            {
                s.Save_Data(Owned(Card_Ctrl.Att_Card, Card_Ctrl.Add_Heath_Card, Card_Ctrl.Speedup, Card_Ctrl.ChuanSong, Card_Ctrl.Att_Super,
                    Card_Ctrl.Add_Heath_Super, Card_Ctrl.Gold_Sword, Card_Ctrl.Protect, Card_Ctrl.Flame, Card_Ctrl.Iron_Axe, Card_Ctrl.TimeLow, Card_Ctrl.Giant_tanks));
                s.Save_Data_Gold(10000);
            });
            UnityEngine.Random.InitState(2);
            game.WalkTo("城堡骑士").Do("click Att_button", "click Buy_card");
            // Each pack: the page it is on, its price, and the refund for a duplicate by the drawn quality.
            var packs = new[] { (new string[0], 100, new[] { 60, 120, 420 }, 0), (new[] { "click Left" }, 300, new[] { 60, 120, 420 }, 1),
                (new[] { "click Right", "click Right" }, 600, new[] { -1, 120, 420 }, 2) };
            // Packs are bought in turn on one shop screen: the first on the opening page, the
            // second after Left, the third after two Rights from there. main is the Qualities
            // index the pack must draw most often.
            foreach (var (page, price, refund, main) in packs)
            {
                game.Do(page);
                var drawn = new int[3];
                for (int i = 0; i < 5; i++)
                {
                    int gold = Scane_Mess.Instate.Gold, owned = Save.Instance.load().Count;
                    game.Do("click Buy", "wait 7");
                    int q = Array.IndexOf(Qualities, game.Text("Quality_Text"));
                    drawn[q]++;
                    // A buy that adds no card is a duplicate, and only a duplicate refunds gold.
                    bool added = Save.Instance.load().Count == owned + 1;
                    // For a duplicate of the first quality from the 100 pack, the first buy leaves
                    // 10000 - 100 + 60 = 9960.
                    Assert.Equal(gold - price + (added ? 0 : refund[q]), Scane_Mess.Instate.Gold);
                    Assert.Equal(!added, Shown("Respeor"));
                    // The refund label shows the refund for the drawn quality with a plus sign.
                    if (!added) Assert.Equal(new[] { "+60", "+120", "+420" }[q], game.Text("Re_Add_Text"));
                    game.Do("click Close_Button");
                }
                // Over five buys the pack's own quality is drawn at least as often as any other,
                // and the 600 pack never draws the first quality.
                Assert.Equal(drawn.Max(), drawn[main]);
                if (main == 2) Assert.Equal(0, drawn[0]);
            }
        }

        [Fact]
        public void A_duplicate_from_the_rare_or_epic_pack_refunds_the_gold_its_label_shows()
        {
            // Owned: every card, so that each draw is a duplicate.
            using var game = new Game().StartNamed(saved: s =>
            {
                // Owns kinds 1 to 31, so that every draw is a duplicate and refunds gold.
                s.Save_Data(Owned(Enumerable.Range(1, 31).Select(i => (Card_Ctrl)i).ToArray()));
                s.Save_Data_Gold(10000);
            });
            UnityEngine.Random.InitState(2);
            game.WalkTo("城堡骑士").Do("click Att_button", "click Buy_card");
            foreach (var (page, price) in new[] { (new[] { "click Left" }, 300), (new[] { "click Right", "click Right" }, 600) })
            {
                game.Do(page);
                for (int i = 0; i < 3; i++)
                {
                    int gold = Scane_Mess.Instate.Gold;
                    game.Do("click Buy", "wait 7");
                    // int.Parse accepts the label's leading plus sign, so the net cost is the
                    // price minus the refund that is shown.
                    Assert.Equal(gold - price + int.Parse(game.Text("Re_Add_Text")), Scane_Mess.Instate.Gold);
                    game.Do("click Close_Button");
                }
            }
        }

        [Fact]
        public void The_devil_shop_sells_for_devil_coins_and_refuses_too_few()
        {
            using var game = new Game().StartNamed(saved: s => { s.save_DiXiashi_Key(1); s.Save_Data_Devile(5); });
            game.WalkTo("地下室").Do("click Att_button", "click Devil_Shop");
            Assert.Equal("5", game.Text("Devil_Num"));
            // Devil_Diyu joins the collection and 2 coins are left, so it costs 3; the saved count
            // and the label agree.
            game.Do("click Buy_Devil_Diyu");
            Assert.True(Shown("Devil_Diyu/Buy_Success"));
            Assert.Contains(Save.Instance.load(), c => c.card_type == Card_Ctrl.Devil_Diyu);
            Assert.Equal(("2", "2"), (Save.Instance.load_Data_Devil(), game.Text("Devil_Num")));

            // Devil_Zhufu costs more than the 2 coins left, so Gold_No shows, no card is added and
            // the coins stay at 2.
            game.Do("click Buy_Devil_Zhufu");
            Assert.True(Shown("Devil_Zhufu/Gold_No"));
            Assert.DoesNotContain(Save.Instance.load(), c => c.card_type == Card_Ctrl.Devil_Zhufu);
            Assert.Equal("2", Save.Instance.load_Data_Devil());
        }
    }
}
