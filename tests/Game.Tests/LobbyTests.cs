/*
 * Runs the online lobby with one client joined to the server in this process. Joined saves the
 * name during an ordinary launch, quits and relaunches straight into the Lobby scene, and waits a
 * second for the join. Log splits the lobby's log text into lines for whole-list comparison.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The online lobby (scene 5, `--lobby`): one client joined to this process's server.</summary>
    public class LobbyTests
    {
        /// <summary>A player whose name is saved, launched into the lobby and joined.</summary>
        static Game Joined()
        {
            var game = new Game().Start();
            // The name has to be saved before the relaunch, because the lobby reads it from the
            // save on start.
            Save.Instance.Save_Data_Name("小明");
            game.Quit();
            return game.Start(Host.Scenes.Lobby).Do("wait 1");
        }
        /// <summary>
        /// Each line is written with a leading newline, so TrimStart removes the empty first entry.
        /// </summary>
        static string[] Log(Game g) => g.Text("take_Text").TrimStart('\n').Split('\n');

        [Fact]
        public void Joining_shows_the_saved_name_over_the_player_and_in_the_log()
        {
            using var game = Joined();
            Assert.Equal("小明", game.Text("Player_Online(Clone)/Name_text"));
            Assert.Equal(new[] { "小明 加入服务器." }, Log(game));
        }

        [Fact]
        public void The_joystick_moves_the_player_facing_the_way_it_goes()
        {
            using var game = Joined();
            var player = Host.Session.Find("Player_Online(Clone)").transform;
            game.Do("move 1 0 1");
            // Stick 1,0 held for 1 s moves the player to x 3, to one decimal place, facing right.
            Assert.Equal(3f, player.position.x, 1);
            Assert.Equal(1f, player.localScale.x);
            // Facing while the stick is held (on release the code turns it right again).
            var facing = new List<float>();
            // The handler records the facing every frame and stays subscribed for the rest of the
            // test.
            EngineLoop.OnFrame += () => facing.Add(player.localScale.x);
            // A diagonal of -1,1 for 0.5 s moves from (3, 0) to (1.5, 1.5).
            game.Do("move -1 1 0.5");
            Assert.Equal(1.5f, player.position.x, 1);
            Assert.Equal(1.5f, player.position.y, 1);
            // The last frame is skipped because the release turns the player right again.
            Assert.All(facing.SkipLast(1), f => Assert.Equal(-1f, f));
        }

        [Fact]
        public void Chat_lines_show_with_the_name_and_the_log_keeps_the_last_seven()
        {
            using var game = Joined();
            game.Do("type ChatInput hello", "click Send");
            Assert.Equal(new[] { "小明 加入服务器.", "[小明]:hello" }, Log(game));
            for (int i = 1; i <= 6; i++) game.Do($"type ChatInput m{i}", "click Send");
            // Six more lines make eight; the join line is dropped and the last seven are kept.
            Assert.Equal(new[] { "[小明]:hello", "[小明]:m1", "[小明]:m2", "[小明]:m3", "[小明]:m4", "[小明]:m5", "[小明]:m6" }, Log(game));
        }

        [Fact]
        public void The_same_line_sent_twice_shows_twice()
        {
            using var game = Joined();
            game.Do("type ChatInput hi", "click Send", "type ChatInput hi", "click Send");
            // Identical lines are not merged: both copies are logged.
            Assert.Equal(new[] { "小明 加入服务器.", "[小明]:hi", "[小明]:hi" }, Log(game));
        }
    }
}
