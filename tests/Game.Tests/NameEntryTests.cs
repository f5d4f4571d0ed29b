/*
 * Tests the first launch's name entry against the server supplied by WithServer. A name is sent to
 * the server, and only when it is accepted or the player chooses to enter without the server is it
 * written to SaveData_N.dat in the game's data folder, which NameSaved checks. A saved name makes
 * later launches skip the entry and open the city.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Game.Tests
{
    /// <summary>First launch: the name entry (Cards_Main_manger, New_Save) and the server's name list.</summary>
    public class NameEntryTests : WithServer
    {
        static bool NameSaved(Game g) => File.Exists(Path.Combine(g.Data, "SaveData_N.dat"));

        [Fact]
        public void A_new_name_is_registered_saved_and_leads_to_the_tutorial_then_the_city()
        {
            using var game = new Game().Start();
            Assert.NotNull(Host.Session.Find("Creat_Name"));
            // Waiting 0.46 s catches the first take message before the scene changes about a
            // second later.
            game.Do("type InputName 小明", "click queding", "wait 0.46");
            Assert.StartsWith("小明 这个名字不", game.Text("take"));
            game.Do("wait 1");
            Assert.Equal(Host.Scenes.Tutorial, game.Session.SceneIndex);
            // The server holds the name exactly once.
            Assert.Equal(new[] { "小明" }, server.Scores.Select(s => s.Name));
            Assert.True(NameSaved(game));

            game.Quit();
            // With the name saved, the next launch goes straight to the city and fills Scane_Mess.
            game.Start();
            Assert.Equal(Host.Scenes.MainCity, game.Session.SceneIndex);
            Assert.Null(Host.Session.Find("Creat_Name"));
            Assert.Equal("小明", Scane_Mess.Instate.Name);
        }

        [Fact]
        public void A_taken_name_is_refused_and_not_saved()
        {
            // The first game registers the name and is disposed before the second one starts.
            using (var first = new Game().Start()) first.Do("type InputName 小明", "click queding", "wait 2");
            using var game = new Game().Start();
            game.Do("type InputName 小明", "click queding", "wait 1");
            Assert.Equal("你名字和其他人重复啦！", game.Text("take"));
            Assert.False(NameSaved(game));
            // No file is written, and the session's scene index reads MainCity.
            Assert.Equal(Host.Scenes.MainCity, game.Session.SceneIndex);
        }

        [Fact]
        public void An_empty_name_is_refused()
        {
            using var game = new Game().Start();
            game.Do("click queding", "wait 2");
            Assert.Equal("名字可不能是空的！", game.Text("take"));
            Assert.Empty(server.Scores);
            Assert.False(NameSaved(game));
        }

        [Fact]
        public void Without_the_server_the_name_can_still_be_saved_to_enter()
        {
            // Port 0 picks a free port, and stopping the listener at once leaves nothing listening
            // there, so connecting to it fails.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            Game.UseServer(port);
            using var game = new Game().Start();
            game.Do("type InputName 小红", "click queding", "wait 1");
            Assert.Equal("服务器出错，请稍后再试或直接进入！", game.Text("take"));
            Assert.False(NameSaved(game));
            // Wuwang saves the name without the server and goes on to the tutorial.
            game.Do("click Wuwang", "wait 0.1");
            Assert.True(NameSaved(game));
            Assert.Equal(Host.Scenes.Tutorial, game.Session.SceneIndex);
        }
    }
}
