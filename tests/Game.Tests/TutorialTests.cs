using System;
using System.Linq;
using Xunit;
using static Host.Scenes;

namespace Game.Tests
{
    /// <summary>The tutorial (scene 2): Teaching_Take's stages, the teacher, the two cards, the end of the run.</summary>
    public class TutorialTests : WithServer
    {
        static UnityEngine.GameObject Active(string name) => Host.Session.Find(name);
        static float Details => Active("Card_Mess").transform.localScale.x;

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void The_sword_kill_gives_two_cards_the_attack_card_kills_the_second_then_the_run_ends_back_to_the_city_or_is_skipped(bool skip)
        {
            // Naming a new player loads the tutorial.
            using var game = new Game().Start().Do("type InputName 小明", "click queding", "wait 2");
            Assert.Equal(Tutorial, game.Session.SceneIndex);
            Assert.StartsWith("Hi,你好! 第", game.Text("doTake"));
            game.Do("wait 14", "move 1 0 2.5"); // up to the teacher
            Assert.True(Active("gebulin") && !Active("doTake"));
            // The sword, turned to the teacher, until it falls; the random state is one whose drop roll wins
            // (enemydata's DiePro 1: 1 in 10), so the kill draws from the list of unlocked cards.
            UnityEngine.Random.InitState(14);
            for (int i = 0; i < 8 && Active("gebulin"); i++)
                game.Do($"move {Math.Sign(Active("gebulin").transform.position.x - Player.Instace.transform.position.x)} 0 0.02", "click Att_button", "wait 0.45");
            Assert.Empty(game.Errors);
            game.Do("wait 7");
            Assert.True(Active("Zhizhen") && !Active("gebulin"));
            // The dropped attack card, then the teacher's two, given once.
            Assert.Equal(new[] { Card_Ctrl.Att_Card, Card_Ctrl.Add_Heath_Card, Card_Ctrl.Att_Card }, Card_Manger.Instance.Cards.Select(c => c.GetComponent<Card>().card_Catrl));
            game.Do("click Card_rool_out", "wait 4");
            Assert.True(Active("ZHizhen2") && DragUI.NoDrag);
            // While the teacher blocks dragging, a card dragged onto the discard zone stays in the hand.
            game.Do("drag Card(Clone) 150 300");
            Assert.Equal(3, Card_Manger.Instance.Cards.Length);
            // A tap on a card opens its details; the teacher closes them before the goblin comes.
            game.Do("click Card_Button", "wait 0.6");
            Assert.True(Details > 0.4f);
            game.Do("wait 8.4");
            Assert.True(Active("Gebulin2l") && Active("zz3") && !DragUI.NoDrag && Details == 0);
            // Only the attack card plays here: the heal card dragged out goes back, and the discard zone with it.
            game.Do("drag Card(Clone)#2 960 800", "wait 0.6");
            Assert.Equal(0, Card_Manger.Instance.Delete_obj.color.a);
            // The teacher's attack card (the third) dragged onto the goblin: its 1 point kills it.
            game.Do("drag Card(Clone)#3 " + Game.At(Active("Gebulin2l").transform.position), "wait 7");
            Assert.Equal((false, true, "点击这里回归正常的战斗吧！"), ((bool)Active("Gebulin2l"), (bool)Active("zz4"), game.Text("doTake")));
            Assert.Equal(new[] { Card_Ctrl.Att_Card, Card_Ctrl.Add_Heath_Card }, Card_Manger.Instance.Cards.Select(c => c.GetComponent<Card>().card_Catrl));
            Assert.Empty(game.Errors);
            game.Do("click Card_rool_out", "wait 6");
            Assert.True(Active("End_Panel") && Game_Manger.game_Manger.Die_End);
            Assert.Equal(Tutorial, game.Session.SceneIndex);
            game.Do(skip ? "click tiaoguo" : "wait 30", "wait 0.5");
            Assert.Equal(MainCity, game.Session.SceneIndex);
            // The run's score went up under the new name (End_Game posts it on its own thread).
            for (int i = 0; i < 100 && server.Scores.Single().Score == 0; i++) System.Threading.Thread.Sleep(20);
            Assert.Equal(("小明", Scane_Mess.Instate.MaxScore), (server.Scores.Single().Name, server.Scores.Single().Score));
            Assert.True(Scane_Mess.Instate.MaxScore > 0);
        }
    }
}
