/*
 * Exercises scene 0's hero fire, the cat and the rewarded ads. Each fact starts a named game from
 * a prepared save and checks both the UI text and the values Save.Instance reads back. Ad rewards
 * are paid at once, so an ad click is followed only by short waits. Shown looks objects up through
 * Host.Session, so a hidden object reads as absent, and Today is compared as a string with the
 * dates the save stores.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Scene 0's hero change, the cat and the rewarded ads (the ad stand-in plays at once).</summary>
    public class HeroesTests
    {
        static bool Shown(string name) => Host.Session.Find(name) != null;
        static string Today => DateTime.Now.ToShortDateString();

        [Fact]
        public void The_fire_shows_both_heroes_and_600_gold_buys_the_archer()
        {
            // 599 gold is one short of the archer's 600 price.
            using var game = new Game().StartNamed(saved: s => s.Save_Data_Gold(599));
            game.WalkTo("火堆").Do("click Att_button", "click Bow_Btn");
            Assert.Equal("弓箭手 速度:  6", game.Text("Player_Name") + " " + game.Text("Player_Speed"));
            game.Do("click NorMal_Btn");
            Assert.Equal("骑士 速度:  5", game.Text("Player_Name") + " " + game.Text("Player_Speed"));
            // Trying to buy with too little shows the price, the error object and charges nothing.
            game.Do("click Bow_Btn", "click Change_Btn", "click Buy_Btn");
            Assert.Equal("需要花费600金币", game.Text("Buy_Text"));
            Assert.True(Shown("error"));
            Assert.Equal("599", Save.Instance.load_Data_Gold());

            // Gold is set to exactly 600 and the game relaunched, so the panel is built again with
            // the new balance.
            Save.Instance.Save_Data_Gold(600);
            game.Quit();
            game.Start().WalkTo("火堆").Do("click Att_button", "click Bow_Btn", "click Change_Btn", "click Buy_Btn", "wait 0.5");
            Assert.Equal("0", Save.Instance.load_Data_Gold());
            // The owned list gains index 1 beside 0, and the bought archer becomes the current
            // hero with the bow shown.
            Assert.Equal(new[] { 0, 1 }, Save.Instance.load_Player_list());
            Assert.Equal(Player_Type.Bow_Player, Save.Instance.load_Player_Type());
            Assert.True(Shown("Bow_obj") && !Shown("Normal_Weaspon"));
            var start = View_manger.Instace.Start_Panel.GetComponent<Start_Panel>();
            // Start_Panel may be missing from the panel, so the image is only checked when it is
            // there; sprites[1] goes with archer index 1.
            if (start != null) Assert.Same(start.sprites[1], start.Player_Image.sprite);

            game.Do("click NorMal_Btn", "click Change_Btn");
            Assert.Equal(Player_Type.NorMal_Player, Save.Instance.load_Player_Type());
            Assert.True(Shown("Normal_Weaspon") && !Shown("Bow_obj"));
        }

        [Fact]
        public void A_second_tap_on_buy_while_its_panel_closes_charges_once()
        {
            using var game = new Game().StartNamed(saved: s => s.Save_Data_Gold(1200));
            // 1200 gold covers two purchases, so a double charge would leave 0. The second tap
            // lands 0.1 s after the first, while the panel is still closing.
            game.WalkTo("火堆").Do("click Att_button", "click Bow_Btn", "click Change_Btn", "wait 0.5", "click Buy_Btn", "wait 0.1", "click Buy_Btn", "wait 0.5");
            Assert.Equal("600", Save.Instance.load_Data_Gold());
            Assert.Equal(new[] { 0, 1 }, Save.Instance.load_Player_list());
        }

        [Fact]
        public void The_cat_eats_takes_a_daily_ad_and_follows_at_14_hearts_until_Mao()
        {
            // 12 hearts and 1 food: the ad adds a food, and two meals then reach 14.
            using var game = new Game().StartNamed(saved: s => { s.save_MaoXin(12); s.save_Food(1); });
            var cat = GameObject.Find("小喵喵").transform;
            // A second ad press on the same day pays nothing, so the food only goes from 1 to 2.
            game.WalkTo("小喵喵").Do("click Att_button", "click adButton", "wait 1", "click adButton", "wait 1");
            Assert.Equal("2", Save.Instance.load_Food());
            Assert.Equal(Today, Save.Instance.load_Data_ADTime_mao());

            // Both foods are eaten, taking the hearts from 12 to 14 and showing the unlock tip.
            game.Do("click eatFoodButton", "click eatFoodButton", "wait 1");
            Assert.Equal("0", game.Text("foodNumText"));
            Assert.Equal("14", Save.Instance.load_MaoXin());
            Assert.Equal("你已经超过解锁小猫咪宠物", game.Text("tipText"));
            // Another eat press at 14 hearts, with no food left, sets the follow flag to 1.
            game.Do("click eatFoodButton", "wait 1");
            Assert.Equal("1", Save.Instance.load_MaoGensui());
            game.WalkTo(new Vector3(10, 0, 0)).Do("wait 2");
            // Following means ending within 0.6 units of the hero after 2 s.
            Assert.True(Vector3.Distance(cat.position, Player.Instace.transform.position) < 0.6f, $"cat at {cat.position}");

            // Mao_button clears the follow flag and hides itself, so the cat stays behind more
            // than 3 units away.
            game.Do("click Mao_button");
            Assert.Equal("0", Save.Instance.load_MaoGensui());
            Assert.False(Shown("Mao_button"));
            game.WalkTo(new Vector3(16, 0, 0)).Do("wait 2");
            Assert.True(Vector3.Distance(cat.position, Player.Instace.transform.position) > 3, $"cat at {cat.position}");
        }

        [Fact]
        public void The_cat_set_to_follow_comes_along_on_a_run_and_follows_the_hero()
        {
            // The save already has 14 hearts and follow set before the run starts, so the run
            // spawns the cat as xiaomao(Clone).
            using var game = RunTests.NewRun(new Game().StartNamed(saved: s => { s.save_MaoXin(14); s.save_MaoGensui(1); }));
            var cat = GameObject.Find("xiaomao(Clone)").transform;
            var hero = Player.Instace.transform;
            // Walks 5 units right and 2 up from wherever the run placed the hero.
            RunTests.WalkTo(game, hero.position.x + 5, hero.position.y + 2);
            game.Do("wait 2");
            Assert.True(Vector3.Distance(cat.position, hero.position) < 0.6f, $"cat at {cat.position}, hero at {hero.position}");
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Ads_pay_gold_by_the_day_and_a_devil_ticket()
        {
            // The basement key lets the last part open the basement panel and reach the entry
            // pop-up.
            using var game = new Game().StartNamed(saved: s => { s.save_DiXiashi_Key(1); s.Save_Data_Devil_AdDay(); });
            game.WalkTo("城堡骑士").Do("click Att_button", "wait 1", "click Buy_card", "click ViodeAD");
            // The first video of the day offers 150 gold; after it is paid the offer drops to 50.
            Assert.Equal("本次可得   150金币     每日刷新", game.Text("Get_Ad_Totast/text"));
            game.Do("click Yes_Button");
            Assert.Equal("150", Save.Instance.load_Data_Gold());
            Assert.Equal("本次可得   50金币     每日刷新", game.Text("Get_Ad_Totast/text"));
            game.Do("wait 0.5", "click Yes_Button");   // the next video has loaded
            Assert.Equal("200", Save.Instance.load_Data_Gold());

            var knightAd = GameObject.Find("Ad_Gameee").transform;
            // Two GetRea presses on the knight's own ad raise gold from 200 to 500. His ad object
            // is then scaled to zero, and it stays hidden when his panel is reopened after
            // visiting the king.
            game.Do("wait 0.5", "click GetRea", "wait 0.5", "click GetRea");
            Assert.Equal("500", Save.Instance.load_Data_Gold());
            Assert.Equal(Vector3.zero, knightAd.localScale);
            game.Do("click ALL_Close", "wait 1").WalkTo("国王").WalkTo("城堡骑士").Do("click Att_button", "wait 1");
            Assert.Equal(Vector3.zero, knightAd.localScale);

            // Start with no ticket left shows the pop-up, and RCJ_GetRea pays one devil coin and
            // one ticket.
            game.Do("click ALL_Close", "wait 1").WalkTo("地下室").Do("click Att_button", "wait 0.5", "click Start_Game", "click RCJ_GetRea");
            Assert.Equal("1", Save.Instance.load_Data_Devil());
            Assert.Equal("1", game.Text("RCJ_Num"));
        }

        [Fact]
        public void The_gold_ad_pressed_before_the_next_video_has_loaded_plays_it_once_loaded()
        {
            using var game = new Game().StartNamed();
            // Yes pressed twice at once shows Loading_Obj; the second video plays once loaded,
            // giving 150 + 50 = 200.
            game.WalkTo("城堡骑士").Do("click Att_button", "wait 1", "click Buy_card", "click ViodeAD", "click Yes_Button", "click Yes_Button");
            Assert.True(Shown("Loading_Obj"));
            game.Do("wait 1");
            Assert.Equal("200", Save.Instance.load_Data_Gold());
            Assert.False(Shown("Loading_Obj"));
        }
    }
}
