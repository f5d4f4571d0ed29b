/*
 * Walks the main city (scene 0) through the Game harness, pressing attack at each hotspot and
 * checking which panel opens, what the characters say and sell, and which settings survive a
 * relaunch. Hero reads the Player singleton on each use, so it stays right after a restart. Shown
 * looks objects up through Host.Session, so closed panels read as absent. Each fact starts its own
 * named game, and some prepare the save first.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The main city (scene 0): walking, hotspots, talk, panels and settings.</summary>
    public class MainCityTests
    {
        static Transform Hero => Player.Instace.transform;

        [Fact]
        public void The_hero_walks_and_faces_the_way_it_goes()
        {
            using var game = new Game().StartNamed();
            var start = Hero.position;
            game.Do("move 1 0 1");
            // One second to the right moves more than 0.3 units, and a localScale.x of 1 means
            // facing right.
            Assert.True(Hero.position.x > start.x + 0.3f, $"moved to {Hero.position}");
            Assert.Equal(1, Hero.localScale.x);
            var right = Hero.position;
            // The A key held for 0.5 s moves left and flips the scale to -1.
            game.Do("key A 0.5");
            Assert.True(Hero.position.x < right.x, $"moved to {Hero.position}");
            Assert.Equal(-1, Hero.localScale.x);
        }
    
        static bool Shown(string name) => Host.Session.Find(name) != null;

        [Fact]
        public void Pressing_attack_in_a_hotspot_opens_what_it_holds_and_elsewhere_attacks()
        {
            using var game = new Game().StartNamed();
            // Away from any hotspot, attack sets the Att animation flag and plays sound 1.
            game.Do("click Att_button");
            Assert.True(Player.Instace.Player_Anim.GetBool("Att"));
            Assert.Contains(1, Music_Ctrl.music.Played);

            game.WalkTo("排行榜").Do("click Att_button");
            Assert.True(Shown("Ranking_Panel"));
            // Closing the ranking board and opening the notice board must leave only the notice
            // shown.
            game.Do("click off").WalkTo("公告板").Do("click Att_button");
            Assert.True(Shown("GongGao"));
            Assert.False(Shown("Ranking_Panel"));
            // The cellar opens no Model_Panel here; its message is set on the ranking component's
            // dijiaoText instead.
            game.Do("click GG_Close").WalkTo("地窖").Do("click Att_button");
            Assert.False(Shown("Model_Panel"));
            Assert.Equal("你好像发现了一个秘密入口哦,在第20层可以得到钥匙哦", GameObject.Find("地窖").GetComponent<ranking>().dijiaoText.text);
            game.WalkTo("展示柜").Do("click Att_button");
            Assert.True(Shown("BossTujian"));
            game.Do("click Close").WalkTo("火堆").Do("click Att_button");
            Assert.True(Shown("Change_Player_UI_Panel"));
        }

        [Fact]
        public void The_king_tells_a_story_the_knight_shows_the_deck_the_priest_sells_health()
        {
            // 600 gold covers one 555 upgrade and leaves 45.
            using var game = new Game().StartNamed(saved: s => s.Save_Data_Gold(600));
            game.WalkTo("国王").Do("click Att_button", "wait 1");
            Assert.NotEmpty(game.Text("Mess"));
            game.Do("click ALL_Close", "wait 1").WalkTo("城堡骑士").Do("click Att_button", "wait 0.6");
            Assert.Equal("Hi,有什么需要我帮助的", game.Text("tile_Text"));
            game.Do("click Yes");
            Assert.True(Shown("Paizu_Ctrl"));

            game.Do("click ALL_Close", "wait 1").WalkTo("牧师神父").Do("click Att_button", "click Yes");
            Assert.True(Shown("JinxingJiuShuPanel"));
            Assert.Equal("需要花费555金币升级最高血量上限？", game.Text("tipText"));
            game.Do("click jxjs_yes");
            Assert.Equal("增加血量成功", game.Text("tipText"));
            Assert.Equal("4", Save.Instance.load_maxHp());
            Assert.Equal("45", Save.Instance.load_Data_Gold());
            // With 45 gold both further tries are refused, and max health stays at 4.
            game.Do("click jxjs_yes", "click jxjs_yes");
            Assert.Equal("你的金币不足", game.Text("tipText"));
            Assert.Equal("4", Save.Instance.load_maxHp());
        }

        [Fact]
        public void After_two_talks_the_kings_yes_tells_one_long_tale()
        {
            using var game = new Game().StartNamed().WalkTo("国王");
            // With this seed both talks offer the choice and the tale drawn next is 弱小的骑士; a Yes run twice draws another.
            Random.InitState(6);
            game.Do("click Att_button", "wait 1", "click No", "wait 1", "click Att_button", "wait 1", "click Yes", "wait 0.6");
            Assert.Equal("-弱小的骑士-", game.Text("Mess"));
        }

        [Fact]
        public void The_priest_refuses_at_the_health_cap()
        {
            // Max health 10 is the cap, so the priest refuses and the 5000 gold is not touched.
            using var game = new Game().StartNamed(saved: s => { s.Save_Data_Gold(5000); s.save_MaxHp(10); });
            game.WalkTo("牧师神父").Do("click Att_button", "click Yes", "click jxjs_yes");
            Assert.Equal("你已经达到最大血量上线", game.Text("tipText"));
            Assert.Equal("5000", Save.Instance.load_Data_Gold());
        }

        [Fact]
        public void A_closed_board_or_codex_opens_again()
        {
            using var game = new Game().StartNamed();
            // The 1 s wait lets the close finish before attack reopens the board.
            game.WalkTo("排行榜").Do("click Att_button", "click off", "wait 1", "click Att_button");
            Assert.True(Shown("Ranking_Panel"));
            game.Do("click off").WalkTo("展示柜").Do("click Att_button", "click Close", "click Att_button");
            Assert.True(Shown("BossTujian"));
        }

        [Fact]
        public void The_floating_stick_walks_the_hero_by_its_tilt()
        {
            using var game = new Game().StartNamed();
            // Joy_button switches to the floating stick; 1,0 held for 2 s leaves the hero at x 2,
            // to one decimal place.
            game.Do("click Joy_button", "move 1 0 2");
            Assert.Equal(2, Hero.position.x, 1);
        }

        [Fact]
        public void Stats_and_trophies_show_what_was_saved()
        {
            // The name and the saved stats feed the trophy letter and the codex.
            using var game = new Game().StartNamed("阿明", s =>
            {
                s.save_MaxCeng(12);
                s.save_JsEmenyCount(30);
                s.Save_BeatBoos(new BeatBosses { duoluoQS = true, tiyinXC = true });
            });
            game.WalkTo("牧师神父").Do("click Att_button", "click ltch");
            Assert.Equal("亲爱的[阿明]骑士", game.Text("zero"));
            Assert.Equal("- 你最高挑战到：12层", game.Text("one"));
            Assert.Equal("- 你已经英勇的击杀了30只怪物", game.Text("two"));
            // These stats earn the title 锋芒毕露.
            Assert.Equal("- 授予你[锋芒毕露]称号", game.Text("three"));

            // Only bosses marked beaten show trophies, and the codex pages through them in order;
            // the next page after them reads 未解锁.
            Assert.True(Shown("duoluoQS") && Shown("tiyinXC"));
            game.Do("click ALL_Close", "wait 1").WalkTo("展示柜").Do("click Att_button");
            Assert.Equal("堕落骑士", game.Text("nameText"));
            game.Do("click nextYe");
            Assert.Equal("提音小丑", game.Text("nameText"));
            game.Do("click nextYe");
            Assert.Equal("未解锁", game.Text("nameText"));
        }

        [Fact]
        public void Settings_are_kept_across_launches()
        {
            using var game = new Game().StartNamed();
            // Mutes music, turns off the fixed stick and hides the menu 主菜单.
            game.Do("click Music_button", "click Joy_button", "click TakeBackUI", "wait 1");
            Assert.True(Music_Ctrl.music.Mute);
            Assert.False(Game_Manger.FixJoy);
            Assert.False(Shown("主菜单"));
            game.Quit();
            // After the relaunch all three settings are restored from the save.
            game.Start().Do("wait 1");
            Assert.True(Music_Ctrl.music.Mute);
            Assert.False(Game_Manger.FixJoy);
            Assert.False(Shown("主菜单"));
            // Turning all three back restores sound, the menu and the fixed stick.
            game.Do("click Music_button", "click TakeBackUI", "click Joy_button");
            Assert.False(Music_Ctrl.music.Mute);
            Assert.True(Shown("主菜单"));
            Assert.True(Game_Manger.FixJoy);

            // At (-4, 5) the music button opens Kami and leaves the sound unchanged.
            game.WalkTo(new Vector3(-4, 5, 0)).Do("click Music_button");
            Assert.True(Shown("Kami"));
            Assert.False(Music_Ctrl.music.Mute);
        }
    }
}
