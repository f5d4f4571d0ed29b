/*
 * Drives whole runs to check what happens when a run ends. Death or the end key stops both clocks
 * and opens the end panel and its card draw. The run's kills, floor and best score are recorded,
 * and a new best is sent to the score server. Helpers start a run from the city, fight or take
 * hits until health reaches a target, and read the two time scales and the hand. Other tests cover
 * ad revives, restart and exit, pause, and saving a run to resume it from the start hotspot, which
 * uses up the save.
 */
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;
using static Host.Scenes;

namespace Game.Tests
{
    /// <summary>The end of a run (Game_Manger.End_Game, Draw_card_Manger), revive, restart, pause, save and resume.</summary>
    public class RunEndTests : WithServer
    {
        /// <summary>
        /// Walks the hero to the start hotspot and clicks through into the run scene. Every test
        /// here begins with it, and the waits let the scene load before the next step.
        /// </summary>
        static Game NewRun(Game game) => game.WalkTo("开始游戏").Do("click Att_button", "wait 0.5", "click Start_Game", "wait 1");
        static MapCreat_Ctrl Map => MapCreat_Ctrl.Instance;
        static Time_manger Clocks => Time_manger.time_Manger;
        /// <summary>
        /// Scene time comes first and player time second. (0,0) is what the tests expect when
        /// paused or ended, and (1,1) when running.
        /// </summary>
        static (float, float) Time => (Clocks.ScanceTime.localTimeScale, Clocks.PlayerTime.localTimeScale);
        /// <summary>Enemies' hits until the hero's health is down to that: with no enemy about he walks into the nearest
        /// room not yet won, and stands while its enemies come and strike (DungeonTests.Fall).</summary>
        static void HitTo(Game game, int health)
        {
            // A null enemy list or zero enemies means no fight is on, so the hero is sent into the
            // unwon fight room with the lowest stepToStart.
            if (Ctrl_Creat.ctrl.map_list == null || Ctrl_Creat.ctrl.Get_Enemy_num_Model() == 0)
                RunTests.WalkInto(game, Map.rooms.Where(r => r.Type == 0 && !r.LockRoom).OrderBy(r => r.stepToStart).First());
            // Waits in 0.05 s steps, at most 1200 of them (60 s of game time), until enemy hits
            // bring health to the target or below.
            for (int i = 0; i < 1200 && Player.Instace.Heath > health; i++) game.Do("wait 0.05");
        }
        static void Die(Game game) => HitTo(game, 0);
        static void FightFirstRoom(Game game)
        {
            RunTests.WalkInto(game, Map.rooms.First(r => r.Type == 0 && r.stepToStart == 1));
            RunTests.WinFight(game);
        }

        /// <summary>Wins the fights on the way to the floor's end room and its own, then takes the stairs: level 1.</summary>
        static void DownTheStairs(Game game)
        {
            RunTests.ClearFloor(game);
            RunTests.TakeStairs(game);
        }
        static bool Active(string name) => Host.Session.Find(name) != null;
        static Card_Ctrl[] Hand => Card_Manger.Instance.Cards.Select(c => c.GetComponent<Card>().card_Catrl).ToArray();
        /// <summary>
        /// Saves a fixed two-card starting hand, so the restart and resume tests can compare the
        /// hand against a known list.
        /// </summary>
        static void StartingHand(Save s) => s.Save_Data_Init_card(new Init_Card_Save { card1 = Card_Ctrl.Att_Card, card2 = Card_Ctrl.Flame });

        [Fact]
        public void Death_pauses_time_and_the_end_panel_gives_the_first_card_records_kills_and_floor_and_uploads_a_new_best()
        {
            using var game = NewRun(new Game().StartNamed("小明", s => s.save_MaxHp(30))); // health for the fights down the stairs
            DownTheStairs(game);
            Assert.Equal(1, Game_Manger.game_Manger.Now_Level);
            Die(game);
            // Score is three per floor plus two per kill. For example, on level 1 with 10 kills it
            // is 3 + 20 = 23.
            int kills = Total.total.Emeny_num, score = 3 * 1 + 2 * kills;
            Assert.Equal((0f, 0f), Time);
            Assert.True(Active("End_Panel"));
            // The end panel's meter runs before the draw settles, so 6.5 s passes before the
            // pointer and the drawn card are read.
            game.Do("wait 6.5");
            // The first run's meter stops at -440 and always wins the health card.
            Assert.Equal(-440, Host.Session.Find("Pointer").transform.localPosition.x, 0.01);
            Assert.Equal((score + "", Total.total.Get_pro() + "%"), (game.Text("Score"), game.Text("Text_percentage")));
            Assert.Equal("普通", game.Text("Card_quality"));
            Assert.Contains(Save.Instance.load(), c => c.card_type == Card_Ctrl.Add_Heath_Card);
            // Kills, floor and score were each written to the save as the new records, and they
            // come back as strings.
            Assert.Equal((kills + "", "1", score + ""), (Save.Instance.load_jsEenyCount(), Save.Instance.load_MaxCeng(), Save.Instance.load_Data_Max()));
            Assert.True(Active("NewMax"));
            // The upload is not awaited by the test, so it polls the test server up to 100 times,
            // 20 ms apart, for the entry.
            for (int i = 0; i < 100 && !server.Scores.Any(s => s.Name == "小明"); i++) Thread.Sleep(20);
            Assert.Equal(score, server.Scores.Single(s => s.Name == "小明").Score);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Holding_the_end_key_ends_the_run_once()
        {
            using var game = NewRun(new Game().StartNamed());
            int owned = Save.Instance.load().Count;
            // Holding the key for half a second fires it across many frames. The owned count
            // rising by exactly one shows the run ended only once.
            game.Do("key T 0.5", "wait 6.5");
            // The first run's draw gives the health card, once.
            Assert.Equal(owned + 1, Save.Instance.load().Count);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void After_the_first_run_a_lost_draw_adds_the_runs_gold_and_a_won_draw_turns_an_owned_card_into_gold()
        {
            // Owning every kind from 1 to 30 means any card the draw wins is already owned.
            var all = Enumerable.Range(1, 30).Select(i => new Cards_Type { card_type = (Card_Ctrl)i }).ToList();
            using var game = NewRun(new Game().StartNamed("小明", s => { s.Save_Data_Max(100); s.Save_Data_Gold(10); s.Save_Data(all); }));
            // Kills as a long run has them (the enemies are another part of a run): score 40, a 4% meter.
            Total.total.Emeny_num = 20;
            game.Do("key T", "wait 6.5");
            // With 20 kills on level 0 the score is 40. A lost draw pays the run's gold, here 21,
            // onto the 10 saved, giving 31. A score of 40 under the saved best of 100 shows no
            // new-best mark.
            Assert.Equal("+21", game.Text("gold_text"));
            Assert.Equal(("31", false), (Save.Instance.load_Data_Gold(), Active("NewMax")));

            // The meter's percentage is the chance: at 44% (score 400) this seed's roll stops the pointer at
            // 260 of the meter's 768, under 44%, and draws an epic card (owned: turned into gold).
            game.Do("click Restart", "wait 1");
            // 200 kills give a score of 400 in the restarted run, which the meter shows as 44%.
            Total.total.Emeny_num = 200;
            // Seeds Unity's random generator so that the draw's roll, and so the pointer position,
            // is the same on every test run.
            UnityEngine.Random.InitState(5);
            game.Do("key T", "wait 6.5");
            Assert.Equal(("44%", -190), (game.Text("Text_percentage"), (int)Host.Session.Find("Pointer").transform.localPosition.x));
            int half = Total.total.Get_Gold() / 2;
            Assert.Equal(("+400", "金币+" + half), (game.Text("Repeat_text"), game.Text("Ck_Add_Gold")));
            // The owned card's conversion adds 400 and the run's gold adds half of Get_Gold, on
            // top of the 31 left by the first run. The card count stays at 30.
            Assert.Equal(31 + 400 + half + "", Save.Instance.load_Data_Gold());
            Assert.Equal(30, Save.Instance.load().Count);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Revive_shows_an_ad_and_restores_three_health_as_often_as_Ad_Num_allows()
        {
            using var game = NewRun(new Game().StartNamed());
            // Two revives succeed. Each restores health to 3, clears Die_End and restarts both
            // clocks, and the waits let the death panel appear and the hero recover before the
            // next death.
            for (int i = 0; i < 2; i++)
            {
                Die(game);
                game.Do("wait 1.5", "click Ad_Contiune", "wait 0.1");
                Assert.Equal((3, "3", false), (Player.Instace.Heath, game.Text("Heath"), Game_Manger.game_Manger.Die_End));
                Assert.Equal((1f, 1f), Time);
                game.Do("wait 3.5");
            }
            // After a third death ADEnd is shown and continue no longer revives: health stays 0
            // and time stays stopped.
            Die(game);
            game.Do("wait 1.5");
            Assert.True(Active("ADEnd"));
            game.Do("click Ad_Contiune", "wait 0.1");
            Assert.Equal((0, 0f, 0f), (Player.Instace.Heath, Time.Item1, Time.Item2));
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void With_the_ad_free_flag_saved_revive_needs_no_ad()
        {
            // Save_V stores the ad-free flag before the game starts, so it is in place when the
            // run begins.
            using var game = NewRun(new Game().StartNamed(saved: s => s.Save_V()));
            Die(game);
            game.Do("wait 1.5", "click Ad_Contiune", "wait 0.1");
            // After this one revive Ad_Num reads 1, and time runs again just as it does after an
            // ad.
            Assert.Equal((3, 1), (Player.Instace.Heath, Host.Session.Find("End_Panel").GetComponent<Draw_card_Manger>().Ad_Num));
            Assert.Equal((1f, 1f), Time);
            // Only the ad's reward clears the end flag (FuHuo_V leaves it).
            Assert.True(Game_Manger.game_Manger.Die_End);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Restart_starts_a_fresh_run_and_exit_returns_to_the_city()
        {
            using var game = NewRun(new Game().StartNamed(saved: StartingHand));
            // Fighting first gives kills for the restart to reset, so the zero count checked
            // afterwards means something.
            FightFirstRoom(game);
            Die(game);
            game.Do("wait 1.5", "click Restart", "wait 1");
            Assert.Equal(Run, game.Session.SceneIndex);
            // Restart reloads the run scene with kills at 0, full health of 3, Die_End cleared,
            // the saved starting hand and the hero at the origin.
            Assert.Equal((0, 3, false), (Total.total.Emeny_num, Player.Instace.Heath, Game_Manger.game_Manger.Die_End));
            Assert.Equal((1f, 1f), Time);
            Assert.Equal(new[] { Card_Ctrl.Att_Card, Card_Ctrl.Flame }, Hand);
            Assert.Equal(Vector3.zero, Player.Instace.transform.position);
            // The end key ends this fresh run, so the end panel's Exit button can take the session
            // back to the city scene.
            game.Do("key T", "wait 1.5", "click Exit", "wait 0.5");
            Assert.Equal(MainCity, game.Session.SceneIndex);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Pause_and_continue_stop_and_restart_the_games_time()
        {
            using var game = NewRun(new Game().StartNamed());
            var at = Player.Instace.transform.position;
            game.Do("click Stop_Button", "move 1 0 1");
            Assert.Equal((0f, 0f), Time);
            Assert.True(Active("ZTPanel"));
            Assert.Equal(at, Player.Instace.transform.position);
            game.Do("click Counit_button", "move 1 0 1");
            Assert.False(Active("ZTPanel"));
            Assert.Equal((1f, 1f), Time);
            Assert.True(Player.Instace.transform.position.x > at.x + 0.3f);
            game.Do("click Stop_Button", "click Stop_Button");
            Assert.Equal((1f, 1f), Time);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Save_and_quit_then_the_start_hotspot_loads_the_run_and_deletes_the_save()
        {
            // The extra health lets the hero survive the fights to level 1, and the starting hand
            // gives a known hand to compare after resuming.
            using var game = NewRun(new Game().StartNamed(saved: s => { StartingHand(s); s.save_MaxHp(30); }));
            DownTheStairs(game);
            // Hits stop at health 2, so a resumed run can be told apart from a fresh one, which
            // starts at 3.
            HitTo(game, 2);
            int kills = Total.total.Emeny_num;
            var hand = Hand;
            // The save prompt pauses the game, and yes writes the run's state and returns to the
            // city.
            game.Do("click Save_Button");
            Assert.Equal((0f, 0f), Time);
            game.Do("click yes", "wait 0.5");
            Assert.Equal(MainCity, game.Session.SceneIndex);
            var saved = Save.Instance.load_Data_Now_Level();
            Assert.Equal((2, 1, kills), (saved.Heath, saved.Level, saved.Emeny_num));
            Assert.Equal(hand, saved.allCard);

            game.WalkTo("开始游戏").Do("click Att_button");
            Assert.True(Active("Load_Save"));
            game.Do("click Load_Yes", "wait 1");
            Assert.Equal(Run, game.Session.SceneIndex);
            Assert.Equal((2, "2", 1, kills), (Player.Instace.Heath, game.Text("Heath"), Game_Manger.game_Manger.Now_Level, Total.total.Emeny_num));
            Assert.Equal(hand, Hand);
            // Loading uses up the save, so a later start cannot resume the same run twice.
            Assert.Null(Save.Instance.load_Data_Now_Level());
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Restart_after_a_resumed_run_starts_a_fresh_one()
        {
            using var game = NewRun(new Game().StartNamed(saved: StartingHand));
            // Saves at once and resumes, then ends the run and restarts it. The restart must build
            // a fresh run, not one carrying the resumed state.
            game.Do("wait 1", "click Save_Button", "click yes", "wait 0.5");
            game.WalkTo("开始游戏").Do("click Att_button", "click Load_Yes", "wait 1", "key T", "wait 1.5", "click Restart", "wait 1");
            Assert.Equal((Run, 3, false), (game.Session.SceneIndex, Player.Instace.Heath, Game_Manger.game_Manger.Die_End));
            Assert.Equal(new[] { Card_Ctrl.Att_Card, Card_Ctrl.Flame }, Hand);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Declining_the_save_resumes_and_a_new_game_from_the_load_prompt_starts_fresh()
        {
            using var game = NewRun(new Game().StartNamed(saved: StartingHand));
            game.Do("click Save_Button", "click no");
            Assert.Equal((1f, 1f), Time);
            Assert.Equal(Run, game.Session.SceneIndex);
            HitTo(game, 2);
            game.Do("click Save_Button", "click yes", "wait 0.5");

            // Load_No leads to the normal start, and the run begins fresh with 3 health, no kills
            // and the starting hand.
            game.WalkTo("开始游戏").Do("click Att_button", "click Load_No", "wait 0.5", "click Start_Game", "wait 1");
            Assert.Equal(Run, game.Session.SceneIndex);
            Assert.Equal((3, 0), (Player.Instace.Heath, Total.total.Emeny_num));
            Assert.Equal(new[] { Card_Ctrl.Att_Card, Card_Ctrl.Flame }, Hand);
            Assert.Empty(game.Errors);
        }
    }
}
