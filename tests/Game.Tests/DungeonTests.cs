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
        static Game Unlocked(Action<Save> saved = null) => new Game().StartNamed(saved: s => { s.save_DiXiashi_Key(1); saved?.Invoke(s); });
        /// <summary>From the city: the basement hotspot, its panel and Start, then the fade.</summary>
        static Game Enter(Game game) => game.WalkTo("地下室").Do("click Att_button", "wait 0.5", "click Start_Game", "wait 0.5");

        /// <summary>Hits each spawned enemy as the sword does (Enemy.Injurd with the hero's attack) every 0.2 s for that long or up to that progress.</summary>
        static void Fight(Game game, float seconds, int progress = int.MaxValue)
        {
            for (float t = 0; t < seconds && Devil_Pross.Instate.Devil_Pro < progress; t += 0.2f)
            {
                foreach (var e in Model_Craet_Map.ctrl.game_list.Where(e => e.activeSelf))
                    e.GetComponent<Enemy>().Injurd(Game_Manger.game_Manger.Att, false);
                game.Do("wait 0.2");
            }
        }
        static int Kills => Model_Craet_Map.ctrl.game_list.Count(e => !e.activeSelf);

        [Fact]
        public void The_basement_gives_a_free_ticket_a_day_or_tickets_for_devil_coins_and_Start_spends_one_for_scene_4()
        {
            using var game = Unlocked(s => { s.Save_Data_Init_card(new Init_Card_Save { card1 = Card_Ctrl.Att_Card }); s.Save_Data_Devile(2); });
            game.WalkTo("地下室").Do("click Att_button", "wait 0.5", "click DiXiaShi_Initial", "wait 1.2");
            Assert.Equal("1", game.Text("RCJ_Num"));
            Assert.Equal("Attack", game.Text("Init_Cards/card1/text"));
            Assert.True(Shown("Devil_Shop"));
            game.Do("click Start_Game", "wait 0.5");
            Assert.Equal(Dungeon, game.Session.SceneIndex);
            Assert.Equal(DateTime.Now.ToShortDateString(), Save.Instance.load_Data_Devil_ADTime());
            Assert.Equal(new[] { Card_Ctrl.Att_Card }, Card_Manger.Instance.Cards.Select(c => c.GetComponent<Card>().card_Catrl));
            Assert.Empty(game.Errors);

            game.Quit();
            game.Start();
            Enter(game);
            Assert.Equal((MainCity, "0"), (game.Session.SceneIndex, game.Text("RCJ_Num")));
            Assert.True(Shown("Ruchang_Tanchuang"));
            game.Do("click RCJ_GetRea", "click Start_Game", "wait 0.5");
            Assert.Equal(Dungeon, game.Session.SceneIndex);
            Assert.Equal("3", Save.Instance.load_Data_Devil());
        }

        [Fact]
        public void Kills_on_the_devil_road_raise_the_devil_progress_and_its_bar()
        {
            using var game = Enter(Unlocked());
            Fight(game, 10);
            game.Do("wait 0.5");
            Assert.InRange(Kills, 2, 4);
            Assert.Equal(Kills, Devil_Pross.Instate.Devil_Pro);
            Assert.Equal(Kills / 15f, Devil_Pross.Instate.pross.localScale.x, 3);
            Assert.Equal(Kills, Total.total.Emeny_num);
            // Every kill ends by asking Ctrl_Creat to check the room (EnemyCtrl.EnemyDie), which no mode scene holds.
            Assert.All(game.Errors, e => Assert.Contains("at EnemyCtrl.EnemyDie", e));
        }

        [Fact]
        public void Death_pays_by_the_progress_one_ad_revives_and_Exit_goes_home()
        {
            using var game = Enter(Unlocked());
            Fight(game, 200, 30);
            Assert.InRange(Devil_Pross.Instate.Devil_Pro, 30, 79);
            var end = DixiaShi_End.Instace;
            Player.Instace.Injurd(Player.Instace.Heath);
            game.Do("wait 0.7");
            Assert.Equal((Vector3.one, "X 50", "50"), (end.transform.localScale, game.Text("Jiangli_text"), Save.Instance.load_Data_Gold()));
            Assert.False(Model_Craet_Map.ctrl.Can_time);
            Assert.False(Shown("henggang"));

            game.Do("click Ad_Do", "wait 0.5");
            Assert.Equal(("3", Vector3.zero), (game.Text("Heath"), end.transform.localScale));
            Assert.True(Model_Craet_Map.ctrl.Can_time);
            // A dash lifts the revive's damage lock (View_manger's dash ends with CanInjurd = true).
            game.Do("click Move_button", "wait 1");
            Player.Instace.Injurd(3);
            game.Do("wait 0.7", "click Ad_Do", "wait 0.5");
            Assert.True(Shown("henggang"));
            Assert.Equal(("0", Vector3.one), (game.Text("Heath"), end.transform.localScale));

            game.Do("click Exit_button", "wait 0.2");
            Assert.Equal(MainCity, game.Session.SceneIndex);
            Assert.Equal(0, Timer.timeSpend);
        }

        [Fact]
        public void Progress_tiers_pay_nothing_under_30_then_100_and_300_gold_and_a_devil_coin_past_174()
        {
            using var game = Unlocked();
            foreach (var (progress, text, gold, devil) in new[] { (29, "X 0", "0", "0"), (80, "X 100", "100", "0"), (174, "X 300", "400", "0"), (175, "X 1", "400", "1") })
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(Dungeon);
                game.Do("wait 0.2");
                // So many kills are out of a short test's reach: the progress is set as they would leave it.
                Devil_Pross.Instate.Devil_Pro = progress;
                Player.Instace.Injurd(3);
                game.Do("wait 0.1");
                Assert.Equal((text, gold, devil), (game.Text("Jiangli_text"), Save.Instance.load_Data_Gold(), Save.Instance.load_Data_Devil()));
            }
        }
    }
}
