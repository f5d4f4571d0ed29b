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
            Assert.True(Hero.position.x > start.x + 0.3f, $"moved to {Hero.position}");
            Assert.Equal(1, Hero.localScale.x);
            var right = Hero.position;
            game.Do("key A 0.5");
            Assert.True(Hero.position.x < right.x, $"moved to {Hero.position}");
            Assert.Equal(-1, Hero.localScale.x);
        }
    
        static bool Shown(string name) => Host.Session.Find(name) != null;

        [Fact]
        public void Pressing_attack_in_a_hotspot_opens_what_it_holds_and_elsewhere_attacks()
        {
            using var game = new Game().StartNamed();
            game.Do("click Att_button");
            Assert.True(Player.Instace.Player_Anim.GetBool("Att"));
            Assert.Contains(1, Music_Ctrl.music.Played);

            game.WalkTo("排行榜").Do("click Att_button");
            Assert.True(Shown("Ranking_Panel"));
            game.Do("click off").WalkTo("公告板").Do("click Att_button");
            Assert.True(Shown("GongGao"));
            Assert.False(Shown("Ranking_Panel"));
            game.Do("click GG_Close").WalkTo("地窖").Do("click Att_button");
            Assert.False(Shown("Model_Panel"));
            Assert.Equal("你好像发现了一个秘密入口哦,在第20层可以得到钥匙哦", GameObject.Find("地窖").GetComponent<ranking>().dijiaoText.text);
            game.WalkTo("展示柜").Do("click Att_button");
            Assert.True(Shown("BossTujian"));
            game.Do("click Close").WalkTo("火堆").Do("click Att_button");
            Assert.True(Shown("Change_Player_UI_Panel"));
        }
    }
}
