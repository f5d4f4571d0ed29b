/*
 * Tests the city's online services: ranking boards, notices, redeem codes and chat. Named
 * registers a player and relaunches into the city, and Upload posts scores as another player's
 * game would. Replies come back on other threads, so Until advances the game in small steps while
 * sleeping in real time until its condition holds. Rows turns a board's rows into text lines for
 * whole-list comparison.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The city's online services against the stand-in server: boards, notices, redeem codes, chat.</summary>
    public class OnlineTests : WithServer
    {
        /// <summary>A new player: the first launch registers the name (then the tutorial), the second opens the city.</summary>
        static Game Named(string name, Action<Save> saved = null)
        {
            // The saved callback runs before the quit, so the second launch reads its edits.
            var game = new Game().Start().Do($"type InputName {name}", "click queding", "wait 1");
            saved?.Invoke(Save.Instance);
            game.Quit();
            return game.Start();
        }

        /// <summary>What another player's game uploads, at the address the code uses (through the proxy setting).</summary>
        static void Upload(string path, string name, string field, int value) =>
            HTTP.Post("http://203.0.113.10:80/" + path, new Dictionary<string, string> { { "name", name }, { field, value + "" } });

        /// <summary>Runs the game while replies arrive from other threads, a few seconds at most.</summary>
        static void Until(Game game, Func<bool> done)
        {
            // Up to 150 rounds of 20 ms real time plus 0.02 s game time, about 3 s, before the
            // final assertion fails.
            for (int i = 0; i < 150 && !done(); i++) { Thread.Sleep(20); game.Do("wait 0.02"); }
            Assert.True(done());
        }

        /// <summary>
        /// Joins each row's texts with spaces, trims them and drops empty rows.
        /// </summary>
        static string[] Rows(string board) => Host.Session.Find(board).GetComponent<RankingManger>().games
            .Select(r => string.Join(" ", r.GetComponentsInChildren<Text>().Select(t => t.text)).Trim()).Where(r => r != "").ToArray();

        [Fact]
        public void The_ranking_board_lists_the_scores_with_ones_rank_and_refresh_shows_a_new_best()
        {
            Named("小红").Dispose();
            Upload("Update_Mysele_Score", "小红", "score", 120);
            using var game = Named("小明");
            // Waits until both this player's rank and the whole list have arrived.
            Until(game, () => Scane_Mess.Instate.myself?.rowno == 2 && Scane_Mess.Instate.Rank_list?.Count == 2);
            game.WalkTo("排行榜").Do("click Att_button", "wait 0.2");
            Assert.Equal(new[] { "1 小红 120", "2 小明 0" }, Rows("Ranking_Panel"));
            Assert.Equal(new[] { "小明", "2", "0" }, new[] { game.Text("MyName"), game.Text("MyRand"), game.Text("Mysoce") });

            Upload("Update_Mysele_Score", "小明", "score", 300);   // a new best, as Game_Manger.End_Game uploads it
            game.Do("click Updte_Rank_Button");
            Until(game, () => Scane_Mess.Instate.myself.rowno == 1);
            // Gives the board time to redraw after the refresh.
            game.Do("wait 5.2");
            Assert.Equal(new[] { "1 小明 300", "2 小红 120" }, Rows("Ranking_Panel"));
            Assert.Equal(new[] { "1", "300" }, new[] { game.Text("MyRand"), game.Text("Mysoce") });
        }

        [Fact]
        public void The_cellar_panel_opens_the_time_board_where_ones_saved_best_time_was_added_and_refresh_redraws_it()
        {
            Named("小红").Dispose();
            // 3725 s is shown as 01:02:05, that is 3600 + 120 + 5.
            Upload("updatespecialrank", "小红", "time", 3725);   // a new best time, as End_Total uploads it
            // The saved time of 100 s is shown as 00:01:40.
            using var game = Named("小明", s => { s.save_Key(1); s.Save_Model_time(100); });
            Until(game, () => Scane_Mess.Instate.myselfSpecial?.rowno == 2 && Scane_Mess.Instate.Rank_time_list?.Count == 2);
            game.WalkTo("地窖").Do("click Att_button", "wait 0.4", "click Phb_Button", "wait 0.2");
            Assert.Equal(new[] { "1 小红 01:02:05", "2 小明 00:01:40" }, Rows("RankSpecial_Panel"));
            Assert.Equal(new[] { "2", "00:01:40" }, new[] { game.Text("MyRand"), game.Text("Mysoce") });

            // 4000 s becomes 01:06:40, that is 3600 + 360 + 40, which is now the best time.
            Upload("updatespecialrank", "小明", "time", 4000);   // a new best time
            game.Do("click Updte_Rank_Button");
            Until(game, () => Scane_Mess.Instate.myselfSpecial.rowno == 1);
            game.Do("wait 5.2");
            Assert.Equal(new[] { "1 小明 01:06:40", "2 小红 01:02:05" }, Rows("RankSpecial_Panel"));
            Assert.Equal(new[] { "1", "01:06:40" }, new[] { game.Text("MyRand"), game.Text("Mysoce") });
        }

        [Fact]
        public void The_notice_board_pages_through_the_servers_notices()
        {
            using var game = Named("小明");
            game.WalkTo("公告板").Do("click Att_button");
            Assert.Equal("欢迎来到地牢卡牌", game.Text("titletext"));
            // Two notices make two pages, and the next button wraps back to the first.
            Assert.Equal("下一页（1/2)", game.Text("nextYm/Text"));
            game.Do("click nextYm");
            Assert.Equal("限时地窖模式", game.Text("titletext"));
            Assert.StartsWith("地窖模式开放中", game.Text("contenttext"));
            Assert.Equal("下一页（2/2)", game.Text("nextYm/Text"));
            game.Do("click nextYm");
            Assert.Equal("欢迎来到地牢卡牌", game.Text("titletext"));
        }

        [Fact]
        public void A_redeem_code_is_refused_and_grants_nothing()
        {
            var asked = new ConcurrentQueue<string>();
            // Records every request line the server receives.
            server.Log = asked.Enqueue;
            using var game = Named("小明");
            game.WalkTo(new Vector3(-4, 5, 0)).Do("click Music_button", "type inputField VIP-8888", "click duihuanButton", "wait 0.6");
            Assert.Equal("卡密错误", game.Text("tipText"));
            // Typing nothing empties the field, and the empty key is still sent.
            game.Do("type inputField", "click duihuanButton", "wait 0.6");
            Assert.Equal("卡密错误", game.Text("tipText"));
            Assert.Equal(new[] { "GET http://203.0.113.10/getkamibykey?key=VIP-8888 HTTP/1.1", "GET http://203.0.113.10/getkamibykey?key= HTTP/1.1" },
                asked.Where(l => l.Contains("kami")));
            // A refused code sends no delete request and grants no gold and no V.
            Assert.DoesNotContain(asked, l => l.Contains("deletekm"));
            Assert.Equal("0", Save.Instance.load_Data_Gold());
            Assert.False(Save.Instance.load_Data_V());
        }

        [Fact]
        public void Chat_lines_from_both_chats_and_from_another_player_show_in_both()
        {
            Named("小红").Dispose();
            using var game = Named("小明");
            using var other = new ClientWebSocket();
            // The proxy routes the socket through the server's port.
            other.Options.Proxy = new WebProxy("http://127.0.0.1:" + server.Port);
            other.ConnectAsync(new Uri("ws://203.0.113.10:1001/chat-room/小红"), default).Wait();
            // Both players must be in the room before anyone chats.
            Until(game, () => server.ChatNames.Contains("小明") && server.ChatNames.Contains("小红"));

            game.Do("click OpenBtn", "wait 0.4", "type InputMess 大家好", "click SnedBtn");
            Until(game, () => game.Text("ChatText").Contains("大家好"));
            other.SendAsync(Encoding.UTF8.GetBytes("[小红]:你好"), WebSocketMessageType.Text, true, default).Wait();
            Until(game, () => game.Text("ChatText").Contains("你好"));
            game.Do("click BigBtn", "type BigInputMess 再见", "click BigSnedBtn");
            Until(game, () => game.Text("ChatText").Contains("再见"));
            // Own lines carry a colored name tag, while another player's line shows as sent; the
            // small and the big chat hold the same text.
            string lines = "\n[<color=#8AFF47>小明</color>]:大家好\n[小红]:你好\n[<color=#8AFF47>小明</color>]:再见";
            Assert.Equal(lines, game.Text("ChatText"));
            Assert.Equal(lines, game.Text("BigChatText"));
        }

        [Fact]
        public void After_two_runs_back_in_the_city_ones_chat_line_shows_once()
        {
            using var game = Named("小明");
            for (int i = 0; i < 2; i++)
                game.WalkTo("开始游戏").Do("click Att_button", "wait 0.5", "click Start_Game", "wait 1", "key T", "wait 1.5", "click Exit", "wait 1");
            Until(game, () => server.ChatNames.Count == 1);   // the old connections left the room, the new one joined
            game.Do("click OpenBtn", "wait 0.4", "type InputMess 大家好", "click SnedBtn");
            Until(game, () => game.Text("ChatText").Contains("大家好"));
            // An extra wait so that any duplicate line would have time to arrive.
            game.Do("wait 0.5");
            Assert.Equal("\n[<color=#8AFF47>小明</color>]:大家好", game.Text("ChatText"));
            Assert.Equal(game.Text("ChatText"), game.Text("BigChatText"));
            Assert.Empty(game.Errors);
        }
    }
}
