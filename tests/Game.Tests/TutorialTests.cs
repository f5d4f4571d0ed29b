using System;
using System.Linq;
using Xunit;
using static Host.Scenes;

namespace Game.Tests
{
    /// <summary>The tutorial (scene 2): Teaching_Take's stages, the teacher, the two cards, the end of the run.</summary>
    public class TutorialTests : IDisposable
    {
        readonly GameServer.Server server = new GameServer.Server(0);
        public TutorialTests() { server.Start(); Game.UseServer(server.Port); }
        public void Dispose() => server.Stop();

        static bool Active(string name) => Host.Session.Find(name) != null;
        /// <summary>A hit for all of an enemy's health, as the hero's sword or a played card deals it (combat and cards are other parts of a run).</summary>
        static void Kill(string name, bool card) { var e = Host.Session.Find(name).GetComponent<Normal_Enemy>(); e.Injurd(e.Heath, card); }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void The_teacher_talks_gives_two_cards_ends_the_run_and_returns_to_the_city_or_is_skipped_from_the_end_panel(bool skip)
        {
            // Naming a new player loads the tutorial.
            using var game = new Game().Start().Do("type InputName 小明", "click queding", "wait 2");
            Assert.Equal(Tutorial, game.Session.SceneIndex);
            Assert.StartsWith("Hi,你好! 第", game.Text("doTake"));
            game.Do("wait 14");
            Assert.True(Active("gebulin") && !Active("doTake"));
            Kill("gebulin", false);
            game.Do("wait 7");
            Assert.True(Active("Zhizhen"));
            Assert.Equal(new[] { Card_Ctrl.Add_Heath_Card, Card_Ctrl.Att_Card }, Card_Manger.Instance.Cards.Select(c => c.GetComponent<Card>().card_Catrl));
            game.Do("click Card_rool_out", "wait 4");
            Assert.True(Active("ZHizhen2") && DragUI.NoDrag);
            game.Do("click Card_Button", "wait 9");
            Assert.True(Active("Gebulin2l") && Active("zz3") && !DragUI.NoDrag);
            Kill("Gebulin2l", true);
            game.Do("wait 7");
            Assert.Equal((true, "点击这里回归正常的战斗吧！"), (Active("zz4"), game.Text("doTake")));
            game.Do("click Card_rool_out", "wait 6");
            Assert.True(Active("End_Panel") && Game_Manger.game_Manger.Die_End);
            Assert.Equal(Tutorial, game.Session.SceneIndex);
            // The kills' ends fail after the tutorial's calls: the room check (Cheak_Map) finds no room the hero
            // is in, and a won drop roll finds no list of unlocked cards (only the city's start panels set it).
            Assert.All(game.Errors, e => Assert.Contains("at EnemyCtrl.EnemyDie", e));
            game.Do(skip ? "click tiaoguo" : "wait 30", "wait 0.5");
            Assert.Equal(MainCity, game.Session.SceneIndex);
        }
    }
}
