/*
 * Drives the dungeon (scene 4) through the Game harness, and each fact chains a few shared
 * helpers. Unlocked saves the basement key, Enter walks in through the basement panel, Comes waits
 * for a spawn, PlayDealtAttack plays the dealt card, and Fall stands still until health runs out.
 * Foes and Kills both read Model_Craet_Map.ctrl.game_list, so they only mean something once the
 * dungeon has loaded: active entries are present enemies and inactive ones count as killed. Comes
 * and Fall poll in bounded steps, so a scene that never spawns or never hurts fails on the next
 * assertion instead of hanging.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Host.Scenes;

namespace Game.Tests
{
    /// <summary>The dungeon (scene 4) and the devil road: entry from the basement panel, kills, the end.</summary>
    public class DungeonTests
    {
        static bool Shown(string name) => Host.Session.Find(name) != null;
        /// <summary>
        /// The key is always saved first and the caller's edits run after it, so a caller can add
        /// to the save; a null callback leaves only the key.
        /// </summary>
        static Game Unlocked(Action<Save> saved = null) => new Game().StartNamed(saved: s => { s.save_DiXiashi_Key(1); saved?.Invoke(s); });
        /// <summary>From the city: the basement hotspot, its panel and Start, then the fade.</summary>
        static Game Enter(Game game) => game.WalkTo("地下室").Do("click Att_button", "wait 0.5", "click Start_Game", "wait 0.5");

        /// <summary>
        /// An enemy drops out of Foes as soon as it is deactivated, and from then on it is counted
        /// by Kills.
        /// </summary>
        static GameObject[] Foes => Model_Craet_Map.ctrl.game_list.Where(e => e.activeSelf).ToArray();
        /// <summary>The first enemy to come, where it came: at one of the scene's spawn points.</summary>
        internal static GameObject Comes(Game game, Func<GameObject[]> foes)
        {
            // Polls up to 80 times at 0.1 s, about 8 s of game time; if nothing came, foes()[0]
            // throws and the test fails there.
            for (int i = 0; i < 80 && foes().Length == 0; i++) game.Do("wait 0.1");
            return foes()[0];
        }
        /// <summary>The hero stands while the enemies come and strike until his health is gone.</summary>
        internal static void Fall(Game game)
        {
            // Up to 300 waits of 0.2 s, or 60 s of game time, and the loop stops as soon as health
            // reaches 0; the assertion then checks that the shown Heath text agrees.
            for (int i = 0; i < 300 && Player.Instace.Heath > 0; i++) game.Do("wait 0.2");
            Assert.Equal("0", game.Text("Heath"));
        }
        /// <summary>
        /// Counts inactive entries, so this relies on a killed enemy being deactivated and kept in
        /// game_list.
        /// </summary>
        static int Kills => Model_Craet_Map.ctrl.game_list.Count(e => !e.activeSelf);

        /// <summary>Past the 60 s deal: the attack card dealt (a new player's one unlocked card) dropped on empty
        /// ground goes back with 未发现目标; dropped on the enemy nearest the hero, it hits one enemy there.</summary>
        internal static void PlayDealtAttack(Game game, Func<GameObject[]> foes)
        {
            // 61 s clears the 60 s deal, and the rolled card needs about a second to land in the
            // hand.
            game.Do("wait 61", "click Card_rool_out", "wait 1");
            Assert.Equal(new[] { Card_Ctrl.Att_Card }, Card_Manger.Instance.Cards.Select(c => c.GetComponent<Card>().card_Catrl));
            // Screen point 960 1000 must count as empty ground: the card has to come back, so the
            // hand still holds exactly one card.
            game.Do("drag Card(Clone) 960 1000", "wait 0.5");
            Assert.Equal("未发现目标", game.Text("No_find/Text"));
            Assert.Single(Card_Manger.Instance.Cards);
            // Sorting by distance makes near[0] the target. The health is summed over every enemy,
            // so the later check proves exactly one point of damage in total, wherever it landed.
            var near = foes().OrderBy(e => Vector3.Distance(e.transform.position, Player.Instace.transform.position)).ToArray();
            int health = near.Sum(e => e.GetComponent<Enemy>().Heath);
            game.Do("drag Card(Clone) " + Game.At(near[0].transform.position), "wait 0.5");
            Assert.Empty(Card_Manger.Instance.Cards);
            Assert.Equal(health - 1, near.Sum(e => e.GetComponent<Enemy>().Heath));
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void The_basement_gives_a_free_ticket_a_day_or_tickets_for_devil_coins_and_Start_spends_one_for_scene_4()
        {
            // Saves Attack as the initial card and 2 devil coins, so the check below can tell
            // whether the entry was paid with coins or with the free ticket.
            using var game = Unlocked(s => { s.Save_Data_Init_card(new Init_Card_Save { card1 = Card_Ctrl.Att_Card }); s.Save_Data_Devile(2); });
            // DiXiaShi_Initial opens the panel without starting, so the ticket count and the
            // initial card can be read before anything is spent.
            game.WalkTo("地下室").Do("click Att_button", "wait 0.5", "click DiXiaShi_Initial", "wait 1.2");
            Assert.Equal("1", game.Text("RCJ_Num"));
            Assert.Equal("Attack", game.Text("Init_Cards/card1/text"));
            Assert.True(Shown("Devil_Shop"));
            game.Do("click Start_Game", "wait 0.5");
            Assert.Equal(Dungeon, game.Session.SceneIndex);
            // The free daily ticket was used: the devil ad date becomes today and the 2 coins are
            // untouched.
            Assert.Equal((DateTime.Now.ToShortDateString(), "2"), (Save.Instance.load_Data_Devil_ADTime(), Save.Instance.load_Data_Devil()));
            Assert.Equal(new[] { Card_Ctrl.Att_Card }, Card_Manger.Instance.Cards.Select(c => c.GetComponent<Card>().card_Catrl));
            Assert.Empty(game.Errors);

            // After a relaunch on the same day the free ticket is spent, so Enter stays in the
            // city with 0 tickets and the entry pop-up shows; the ticket from RCJ_GetRea lets
            // Start enter, and the coins still read 2.
            game.Quit();
            game.Start();
            Enter(game);
            Assert.Equal((MainCity, "0"), (game.Session.SceneIndex, game.Text("RCJ_Num")));
            Assert.True(Shown("Ruchang_Tanchuang"));
            game.Do("click RCJ_GetRea", "click Start_Game", "wait 0.5");
            Assert.Equal(Dungeon, game.Session.SceneIndex);
            Assert.Equal("2", Save.Instance.load_Data_Devil());
        }

        [Fact]
        public void The_sword_kills_raise_the_devil_progress_enemy_hits_end_the_road_paid_by_the_progress_one_ad_revives_and_Exit_goes_home()
        {
            // Max health 5 gives the enemies a few hits to land before Fall ends the road.
            using var game = Enter(Unlocked(s => s.save_MaxHp(5)));
            var foe = Comes(game, () => Foes);
            // The first enemy must appear within 0.5 units of one of the map's spawn points.
            Assert.Contains(Model_Craet_Map.ctrl.Pos, p => Vector3.Distance(p.position, foe.transform.position) < 0.5f);
            CombatTests.Strike(game, foe);
            game.Do("wait 0.5");
            // One kill gives progress 1 and a bar scale of 1/15, so the bar is full at 15
            // progress; the total enemy count rises with the kill.
            Assert.Equal((1, 1f, 1 / 15f, 1), (Kills, Devil_Pross.Instate.Devil_Pro, Devil_Pross.Instate.pross.localScale.x, Total.total.Emeny_num));

            var end = DixiaShi_End.Instace;
            Fall(game);
            game.Do("wait 0.7");
            // Progress 1 is under the 30 tier, so the end panel is shown at full scale and pays X
            // 0 with no gold.
            Assert.Equal((Vector3.one, "X 0", "0"), (end.transform.localScale, game.Text("Jiangli_text"), Save.Instance.load_Data_Gold()));
            Assert.False(Model_Craet_Map.ctrl.Can_time);
            // henggang stays hidden while the one revive is still available.
            Assert.False(Shown("henggang"));

            game.Do("click Ad_Do", "wait 0.5");
            // The revive restores 3 health, scales the end panel back to zero and restarts the
            // map's clock.
            Assert.Equal(("3", Vector3.zero), (game.Text("Heath"), end.transform.localScale));
            Assert.True(Model_Craet_Map.ctrl.Can_time);
            // The revive's cover lasts 3 s; then the enemies' hits end the road again.
            game.Do("wait 2");
            // Still 3 health 2 s later, inside the 3 s cover.
            Assert.Equal("3", game.Text("Heath"));
            Fall(game);
            // A second ad press finds the revive used up: henggang shows and the end panel stays
            // open.
            game.Do("wait 0.7", "click Ad_Do", "wait 0.5");
            Assert.True(Shown("henggang"));
            Assert.Equal(Vector3.one, end.transform.localScale);
            Assert.Empty(game.Errors);

            game.Do("click Exit_button", "wait 0.2");
            Assert.Equal(MainCity, game.Session.SceneIndex);
            // Going home through Exit resets Timer.timeSpend to 0.
            Assert.Equal(0, Timer.timeSpend);
        }

        [Fact]
        public void The_60_s_deal_gives_an_unlocked_card_and_the_attack_card_hits_an_enemy_or_goes_back_with_no_target()
        {
            // Max health 1000 keeps the hero alive through the 61 s wait for the deal.
            using var game = Enter(Unlocked(s => s.save_MaxHp(1000)));
            PlayDealtAttack(game, () => Foes);
        }

        [Fact]
        public void Progress_tiers_pay_nothing_under_30_then_100_and_300_gold_and_a_devil_coin_past_174()
        {
            using var game = Unlocked();
            // The save carries over between rounds, so gold adds up: 0 under 30, then 100 at 80,
            // then 300 more at 174 for 400 in total. At 175 the reward is one devil coin, shown as
            // X 1, and the gold stays at 400.
            foreach (var (progress, text, gold, devil) in new[] { (29, "X 0", "0", "0"), (80, "X 100", "100", "0"), (174, "X 300", "400", "0"), (175, "X 1", "400", "1") })
            {
                // Loading the scene directly skips the ticket check in the basement panel.
                UnityEngine.SceneManagement.SceneManager.LoadScene(Dungeon);
                game.Do("wait 0.2");
                // So many kills are out of a short test's reach: the progress is set as they would leave it.
                Devil_Pross.Instate.Devil_Pro = progress;
                Fall(game);
                // A short wait lets the end panel write the reward before it is read.
                game.Do("wait 0.1");
                Assert.Equal((text, gold, devil), (game.Text("Jiangli_text"), Save.Instance.load_Data_Gold(), Save.Instance.load_Data_Devil()));
            }
        }
    }
}
