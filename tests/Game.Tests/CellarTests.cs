/*
 * Plays the timed cellar mode, scene 3, and the knight floor that gives its key, through Game
 * sessions linked to the test server that WithServer provides. Enter seeds a save holding the key,
 * walks to the cellar and starts the mode. The tests then read the running clock Timer.timeSpend
 * and the enemies in the spawner's game_list. Server entries arrive outside the game's stepped
 * time, so Until mixes real sleeps with short game waits until the expected entry is recorded.
 * Some scenarios reuse helpers from the dungeon, combat, boss and run tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The timed cellar mode (scene 3): entering it, surviving, the end panel, and the key found in a run.</summary>
    public class CellarTests : WithServer
    {
        /// <summary>A player with the cellar key walks to the cellar, opens its panel and starts the timed mode.</summary>
        static Game Enter(Action<Save> saved = null) =>
            new Game().StartNamed("小明", s => { s.save_Key(1); saved?.Invoke(s); }).WalkTo("地窖").Do("click Att_button", "wait 0.5", "click startGameBut", "wait 0.1");

        static void Until(Game game, Func<bool> done)
        {
            // At most 150 rounds, about 3 s of real time plus 3 s of game time, before the final
            // assertion fails the test.
            for (int i = 0; i < 150 && !done(); i++) { Thread.Sleep(20); game.Do("wait 0.02"); }
            Assert.True(done());
        }
        static Vector3 Pos(GameObject enemy) => enemy.transform.position;
        /// <summary>
        /// Where enemies spawn in the cellar scene; Point matches within 0.5 units, while the
        /// Contains checks below require exact equality.
        /// </summary>
        static readonly Vector3[] Points = Host.Scenes.CellarPoints;
        /// <summary>The spawn point an enemy seen within 0.1 s of its spawn stands near, or null.</summary>
        static Vector3? Point(Vector3 at) => Points.Where(p => Vector3.Distance(p, at) < 0.5f).Cast<Vector3?>().FirstOrDefault();
        /// <summary>The clock the game shows, in whole seconds (End_Total counts those).</summary>
        static int Seconds(string shown) => (int)TimeSpan.Parse(shown.Substring(0, 8)).TotalSeconds;

        [Fact]
        public void With_the_key_the_cellar_panel_shows_the_best_time_and_starts_the_timed_mode()
        {
            // 3725.4 s is 1 h 2 min 5 s; the panel drops the fraction and shows 01:02:05.
            using var game = new Game().StartNamed(saved: s => { s.save_Key(1); s.Save_Model_time(3725.4f); });
            game.WalkTo("地窖").Do("click Att_button", "wait 0.5");
            Assert.Equal("01:02:05", game.Text("Max_time"));
            game.Do("click startGameBut", "wait 1");
            Assert.Equal(3, game.Session.SceneIndex);
            Assert.StartsWith("00:00:01.", game.Text("time"));
        }

        [Fact]
        public void Enemies_spawn_ever_faster_at_the_points_a_card_comes_each_minute_and_the_cold_card_freezes_the_enemies()
        {
            // Only the cold card is owned, so it is the card dealt, and 1000 health keeps the
            // player alive for the 75 s watched.
            using var game = Enter(s => { s.Save_Data(new List<Cards_Type> { new Cards_Type { card_type = Card_Ctrl.cold } }); s.save_MaxHp(1000); });   // enough health to outlast the enemies
            var spawner = Model_Craet_Map.ctrl;
            var spawns = new List<(float at, Vector3 where)>();
            // Logs the time and place of each new enemy, checking every 0.1 s; two spawns within
            // one step would be logged as one.
            while (Timer.timeSpend < 75)
            {
                game.Do("wait 0.1");
                if (spawner.game_list.Count > spawns.Count) spawns.Add((Timer.timeSpend, Pos(spawner.game_list.Last())));
            }
            Assert.All(spawns, s => Assert.NotNull(Point(s.where)));
            Assert.True(spawns.Select(s => Point(s.where)).Distinct().Count() > 1);
            var gaps = spawns.Zip(spawns.Skip(1), (a, b) => (from: a.at, gap: b.at - a.at)).ToList();
            // Gaps of 1.8 to 6.2 s during the first minute narrow to 1.8 to 4.2 s after it; gaps
            // that start between 60 and 60.1 s are not checked.
            Assert.All(gaps.Where(g => g.from < 60), g => Assert.InRange(g.gap, 1.8f, 6.2f));
            Assert.All(gaps.Where(g => g.from >= 60.1f), g => Assert.InRange(g.gap, 1.8f, 4.2f));
            Assert.StartsWith("00:01:15.", game.Text("time"));
            // By 75 s exactly one card has been dealt: the cold card.
            Assert.Equal(new[] { Card_Ctrl.cold }, Card_Manger.Instance.Cards.Select(c => c.GetComponent<Card>().card_Catrl));

            // Rolling the hand out and dragging the card to screen point 900, 700 plays it and
            // empties the hand.
            game.Do("click Card_rool_out", "wait 1", "drag Card(Clone) 900 700", "wait 0.5");
            Assert.Empty(Card_Manger.Instance.Cards);
            int before = spawner.game_list.Count;
            game.Do("wait 28");
            var frozen = spawner.game_list.Skip(before).ToList();
            Assert.NotEmpty(frozen);
            // Enemies spawned during the freeze stay exactly on their spawn points for 28 s, and 3
            // s later none of them is still there.
            Assert.All(frozen, e => Assert.Contains(Pos(e), Points));
            game.Do("wait 3");
            Assert.DoesNotContain(frozen, e => Points.Contains(Pos(e)));
        }

        [Fact]
        public void The_attack_card_dealt_at_60_s_hits_the_enemy_it_is_dropped_on_and_goes_back_with_no_target_elsewhere()
        {
            using var game = Enter(s => s.save_MaxHp(1000));
            // Only active enemies are handed to the shared scenario, so those already defeated are
            // skipped.
            DungeonTests.PlayDealtAttack(game, () => Model_Craet_Map.ctrl.game_list.Where(e => e.activeSelf).ToArray());
        }

        [Fact]
        public void A_drag_whose_handler_fails_is_logged_and_the_game_goes_on()
        {
            using var game = Enter(s => s.save_MaxHp(1000));
            // The discard zone: DragUI.OnEndDrag discards the card, then calls UI_View_Cotrl.Instace, which the mode scenes lack.
            game.Do("wait 63", "click Card_rool_out", "wait 1", "drag Card(Clone) 150 300", "wait 1");
            // Waiting 63 s passes the deal at 60 s; the card is discarded even though the handler
            // then throws, and the error is collected in game.Errors.
            Assert.Empty(Card_Manger.Instance.Cards);
            Assert.Contains(game.Errors, e => e.Contains("DragUI.OnEndDrag"));
            float now = Timer.timeSpend;
            game.Do("wait 1");
            // The clock still advances a second later, so the failed handler did not stop the
            // game.
            Assert.True(Timer.timeSpend > now);
        }

        [Fact]
        public void The_sword_kills_enemy_hits_end_the_run_which_shows_time_kills_score_and_gold_saves_and_uploads_a_new_best_and_the_ad_doubles_the_gold_once()
        {
            using var game = Enter(s => { s.Save_Model_time(5); s.Save_Data_Gold(10); s.save_MaxHp(5); });
            var foe = DungeonTests.Comes(game, () => Model_Craet_Map.ctrl.game_list.ToArray());
            CombatTests.Strike(game, foe);
            Assert.False(foe.activeSelf);
            DungeonTests.Fall(game);
            game.Do("wait 1");
            // Whole seconds survived; the gold is half of them rounded down plus one, so 21 s
            // gives 11 gold.
            int time = Seconds(game.Text("time")), gold = time / 2 + 1;
            Assert.Equal(game.Text("time"), game.Text("total_time"));
            Assert.Equal("1", game.Text("total_enemny_num"));
            // With one kill the score is twice the seconds plus 2, so 21 s gives 44.
            Assert.Equal((time * 2 + 2).ToString(), game.Text("Score"));
            Assert.Equal(gold.ToString(), game.Text("Get_Gold"));
            Assert.Equal((10 + gold).ToString(), Save.Instance.load_Data_Gold());
            // This run beats the best of 5, so the new best is saved as whole seconds rather than
            // the clock's fraction.
            Assert.Equal(time, Save.Instance.load_Model_Max_time());
            Until(game, () => server.Times.Any(e => e.Name == "小明" && e.Time == time));

            Assert.Empty(game.Errors);

            // Pressing Ad_Do twice doubles the earned gold only once, both in the label and in the
            // saved total.
            game.Do("click Ad_Do", "wait 0.5", "click Ad_Do", "wait 0.5");
            Assert.Equal((gold * 2).ToString(), game.Text("Get_Gold"));
            Assert.Equal((10 + 2 * gold).ToString(), Save.Instance.load_Data_Gold());
            game.Do("click Exit_button", "wait 0.5");
            // Exit returns to scene 0.
            Assert.Equal(0, game.Session.SceneIndex);
        }

        [Fact]
        public void A_time_short_of_the_best_is_neither_saved_nor_uploaded()
        {
            using var game = Enter(s => s.Save_Model_time(1000));
            // Waiting for this entry first ensures that any later entry would come from the run
            // itself.
            Until(game, () => server.Times.Any(e => e.Name == "小明"));   // the city lists the player with the saved best
            DungeonTests.Fall(game);
            game.Do("wait 1");
            // Gives a late upload 200 ms of real time to arrive before the saved best and the
            // server entry are checked.
            Thread.Sleep(200);
            Assert.Equal(1000, Save.Instance.load_Model_Max_time());
            Assert.Equal(1000, server.Times.Single(e => e.Name == "小明").Time);
        }

        [Fact]
        public void Walking_onto_the_key_the_knight_drops_saves_the_cellar_key_and_uploads_the_best_time_and_its_stairs_lead_on()
        {
            // The city would list the player itself: it finds no server here, so the board shows what the key sends.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            // With port 0 the OS picks a free port; once the listener stops, nothing listens
            // there, so the game's server address points at a closed port while the city loads.
            closed.Start();
            Game.UseServer(((IPEndPoint)closed.LocalEndpoint).Port);
            closed.Stop();
            using var game = BossTests.KnightFloor(new Game().StartNamed("小明", s => s.Save_Model_time(300)));
            // Switched back to the test server only after the city has loaded, so the entry
            // awaited below can only come from the key.
            Game.UseServer(server.Port);
            game.Do("wait 4");
            BossTests.Kill(game, UnityEngine.Object.FindObjectOfType<Fall_manger>().DuoluoBenshen);
            // Defeating the knight drops the key but does not save it yet.
            Assert.False(Save.Instance.load_Data_Key());
            game.WalkTo(new Vector3(Player.Instace.transform.position.x, 7)) // down from the fight, clear of the stairs at the centre
                .WalkTo(Ctrl_Creat.ctrl.DiJiao_Key.transform.position).Do("wait 0.5");
            Assert.Equal("已解锁地窖", game.Text("mubu/Text"));
            Assert.True(Save.Instance.load_Data_Key());
            // Picking up the key uploads the saved best of 300 s under the player's name.
            Until(game, () => server.Times.Any(e => e.Name == "小明" && e.Time == 300));
            RunTests.TakeStairs(game);
            // The stairs lead on to level 2 - 1.
            Assert.Equal("2 - 1", game.Text("Level"));
        }
    }
}
