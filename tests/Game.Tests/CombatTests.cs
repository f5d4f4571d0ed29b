using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.RunTests;

namespace Game.Tests
{
    /// <summary>Combat in a run: the hero's weapons, every enemy, hazards, time effects, the hero's death.</summary>
    public class CombatTests
    {
        static Game_Manger Gm => Game_Manger.game_Manger;
        static Time_manger Clocks => Time_manger.time_Manger;
        static (float scene, float hero) Scales => (Clocks.ScanceTime.localTimeScale, Clocks.PlayerTime.localTimeScale);
        static int Health => Player.Instace.Heath;
        static GameObject[] Foes => Ctrl_Creat.ctrl.map_list.Select(m => m.enemy).ToArray();
        static string Inv(FormattableString s) => FormattableString.Invariant(s);

        /// <summary>A new run whose hero stands in the first room once its enemies have come.</summary>
        static Game Fight(int health = 30, Action<Save> saved = null)
        {
            var game = NewRun(new Game().StartNamed(saved: saved), health);
            WalkInto(game, MapCreat_Ctrl.Instance.rooms.First(r => r.Type == 0 && r.stepToStart == 1));
            return game.Do("wait 1.1");
        }

        /// <summary>
        /// Once the room's own enemies are beaten, one enemy of that Emenys index comes: the war room's call
        /// (Room.CreartOneTypeEnemy), whose type is drawn at random, here with the type chosen.
        /// </summary>
        static GameObject Lone(Game game, int type)
        {
            WinFight(game);
            Ctrl_Creat.ctrl.CreatOneEnemy(type, 1);
            game.Do("wait 0.1");
            return Foes[0];
        }

        internal static bool InReach(GameObject foe) => Math.Abs(foe.transform.position.x - Hero.x) < 1.5f && Math.Abs(foe.transform.position.y - Hero.y) < 0.9f;

        /// <summary>Waits (up to the seconds given) for the enemy to come within the sword's reach.</summary>
        internal static void Await(Game game, GameObject foe, float seconds = 8)
        {
            for (float t = 0; t < seconds && foe.activeSelf && !InReach(foe); t += 0.05f) game.Do("wait 0.05");
        }

        /// <summary>Turns to the enemy and presses the attack button.</summary>
        internal static void Swing(Game game, GameObject foe, string press = "click Att_button") =>
            game.Do(Inv($"move {Math.Sign(foe.transform.position.x - Hero.x)} 0 0.02"), press, "wait 0.45");

        /// <summary>Walks toward the enemy while it is out of reach, else waits a moment.</summary>
        internal static void Approach(Game game, GameObject foe)
        {
            var d = foe.transform.position - Hero;
            if (InReach(foe) || !foe.activeSelf) game.Do("wait 0.2");
            else game.Do(Inv($"move {d.x / d.magnitude:F2} {d.y / d.magnitude:F2} {Math.Min(d.magnitude / 1.2f + 0.4f, 1.5f):F2}"));
        }

        /// <summary>Fights the enemy with the sword while the hero lives: strikes it in reach, else walks up to it.</summary>
        internal static void Strike(Game game, GameObject foe)
        {
            for (int i = 0; i < 80 && foe != null && foe.activeSelf && Health > 0; i++)
                if (InReach(foe)) Swing(game, foe);
                else Approach(game, foe);
        }

        [Fact]
        public void Melee_the_attack_button_swings_the_sword_at_an_enemy_in_reach_and_wears_the_weapon()
        {
            using var game = Fight();
            // The Gold_Sword card's effect, as DragUI plays it (playing cards is the run cards' part).
            Total.total.Weapon_type = 1;
            Player.Instace.Set_Weapon(0);
            Gm.Set_Att(2);
            WeaponNaiJiuManger.instante.ReSetNaiJiu();
            var foe = Foes.First();
            Await(game, foe);
            float x = foe.transform.position.x;
            Swing(game, foe);
            Assert.Equal(1, foe.GetComponent<Enemy>().Heath);
            Assert.InRange(Math.Abs(foe.transform.position.x - x), 0.5f, 1.2f); // knocked back a unit from where it was struck
            Assert.Contains(UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>(), t => t.name == "Text_Shanghai(Clone)" && t.text == "-2");
            Assert.Equal(59, WeaponNaiJiuManger.instante.NaijiuDu);
            Assert.True(View_manger.Instace.WeaponNaiJiuPanel.activeSelf);

            // J swings too, without wearing the weapon.
            Await(game, foe);
            Swing(game, foe, "key J");
            Assert.False(foe.activeSelf);
            Assert.Equal(59, WeaponNaiJiuManger.instante.NaijiuDu);
            Assert.Empty(game.Errors);
        }
        /// <summary>Waits for the enemy to come into the bow's radius (6), then holds the aim stick toward it
        /// (the start's stick also walks the hero that way).</summary>
        static void Aim(Game game, GameObject foe, float seconds)
        {
            for (int i = 0; i < 40 && foe.activeSelf && Vector3.Distance(foe.transform.position, Hero) > 5; i++) game.Do("wait 0.5");
            var d = (foe.transform.position - Hero).normalized;
            game.Do(Inv($"move {d.x:F2} {d.y:F2} {seconds}"));
        }

        [Fact]
        public void Ranged_the_bow_locks_an_enemy_and_its_pooled_arrows_hit_it_and_the_staff_fires_three_bolts()
        {
            using var game = Fight(saved: s => s.Save_Player(1));
            var foe = Foes.OrderBy(f => Vector3.Distance(f.transform.position, Hero)).First();
            Aim(game, foe, 0.4f);
            Assert.Contains(Bow.Instance.Lock_Enemy, Foes);
            var pool = GameObject.Find("Pool: bow_One").transform;
            for (int i = 0; i < 10 && foe.activeSelf; i++) Aim(game, foe, 0.5f);
            Assert.False(foe.activeSelf);
            Assert.All(pool.Cast<Transform>(), a => Assert.NotNull(a.GetComponent<Bow_Move>()));
            Assert.Contains(pool.Cast<Transform>(), a => !a.gameObject.activeSelf); // spent arrows wait to be fired again

            // The FaZhang card's effect, as DragUI plays it: the staff in the aim stick's place.
            Total.total.Weapon_type = 4;
            View_manger.Instace.Set_Bow(true, Weaspon_Far_Type.Fazhang);
            WeaponNaiJiuManger.instante.ReSetNaiJiu();
            foe = Lone(game, 0);
            Aim(game, foe, 0.4f);
            Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<Bow_Move>().Count(b => b.name == "FaZhang_One(Clone)"));
            Assert.Equal(59, WeaponNaiJiuManger.instante.NaijiuDu);
            game.Do("wait 0.6");
            Assert.False(foe.activeSelf); // two bolts of 2 each
            Assert.Empty(game.Errors);
        }
        [Fact]
        public void Dash_speeds_the_hero_for_half_a_second_unharmed_then_cools_down()
        {
            using var game = NewRun(new Game().StartNamed());
            game.WalkTo(new Vector3(1.8f, 1.3f)); // just short of the spikes at (3, 2)
            float x = Hero.x;
            game.Do("move 1 0 0.5");
            float walked = Hero.x - x;
            game.Do("move -1 0 0.5");
            x = Hero.x;
            int health = Health;
            game.Do("click Move_button");
            Assert.Equal((Gm.Add_Speed, false), (Gm.Speed, Player.Instace.CanInjurd));
            game.Do("move 1 0 0.5");
            Assert.InRange(Hero.x - x, 3 * walked, 5 * walked);
            Assert.Contains(Player.Instace.gameObject, UnityEngine.Object.FindObjectOfType<地刺>().list); // struck, unharmed
            Assert.Equal(health, Health);
            Assert.Equal((Gm.NormSpeed, true), (Gm.Speed, Player.Instace.CanInjurd));

            game.Do("click Move_button"); // cooling down: no second dash
            Assert.Equal((Gm.NormSpeed, true), (Gm.Speed, Player.Instace.CanInjurd));
            game.Do("wait 1", "click Move_button");
            Assert.Equal(Gm.Add_Speed, Gm.Speed);
            Assert.Empty(game.Errors);
        }
        /// <summary>
        /// Every enemy class by its Emenys index: stats from enemydata, then its own way of coming at the
        /// hero (the ghost's only harm is slowing the hero's dash), then the sword; deaths pay through
        /// EnemyCtrl.EnemyDie. The mushroom bomb bursts on touch and leaves without pay.
        /// </summary>
        [Theory]
        [InlineData(0)] [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)]
        [InlineData(6)] [InlineData(7)] [InlineData(8)] [InlineData(9)] [InlineData(10)] [InlineData(11)]
        public void Enemies_take_their_table_stats_come_at_the_hero_hurt_him_and_pay_on_death(int type)
        {
            using var game = Fight();
            var foe = Lone(game, type);
            var enemy = foe.GetComponent<Enemy>();
            var row = DataTool.Instance.GetEnemyData(type);
            Assert.Equal((row.Data.Heath, row.Data.Attack, (float)row.Data.Speed), (enemy.Heath, enemy.Attack, foe.GetComponent<Pathfinding.AILerp>().speed));

            int health = Health, kills = Total.total.Emeny_num, coins = YinCoinManger.instance.GetYinCoin();
            for (int i = 0; i < 60 && Health == health && Gm.Add_Speed == Gm.Nor_Add_Speed; i++) Approach(game, foe);
            if (type == 1) Assert.Equal(Gm.Low_add_Speed, Gm.Add_Speed);
            else Assert.Equal(Health.ToString(), game.Text("Heath"));
            Assert.True(type == 1 || Health < health);

            Strike(game, foe);
            game.Do("wait 2");
            Assert.False(foe.activeSelf);
            bool paid = type != 11, twice = type == 1 || type == 3; // the ghost and the sleeper count themselves too
            Assert.Equal(kills + (paid ? 1 : 0) + (twice ? 1 : 0), Total.total.Emeny_num);
            Assert.InRange(YinCoinManger.instance.GetYinCoin() - coins, paid ? row.YinBiNum[0] : 0, paid ? row.YinBiNum[1] - 1 : 0);
            // A cow struck down mid-charge still ends its charge tween, whose coroutine Unity refuses on the hidden cow.
            Assert.DoesNotContain(game.Errors, e => type != 6 || !e.StartsWith("Coroutine couldn't be started"));
        }
        /// <summary>
        /// The venom's flask flies its arc to where the hero stood and bursts there into gas, also when thrown the
        /// length of a two-cell room (a war room's venoms, the hero at its left end), where it comes down faster.
        /// </summary>
        [Fact]
        public void Venom_flasks_thrown_across_a_long_room_burst_where_the_hero_stood()
        {
            using var game = Fight();
            WinFight(game);
            var room = MapCreat_Ctrl.Instance.PlayerNowMap.transform.position;
            Assert.Equal(MapType.Two_H, MapCreat_Ctrl.Instance.PlayerNowMap.GetComponent<Room>().MapType);
            WalkTo(game, room.x - 8, room.y - 2);
            Ctrl_Creat.ctrl.CreatOneEnemy(5, 4);
            game.Do("wait 6");
            Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<毒气伤害>());
            Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<毒素>(), f => f.transform.position.y < room.y - Host.Scenes.CellH / 2);
            Assert.Empty(game.Errors);
        }

        /// <summary>A mage struck down on its walk to a point comes again from the pool, walks to a point and casts.</summary>
        [Fact]
        public void Mage_struck_down_mid_walk_walks_and_casts_again_when_it_comes_back()
        {
            using var game = Fight();
            var mage = Lone(game, 2).GetComponent<mage_Enemy>();
            for (int i = 0; i < 100 && !mage.Now_move; i++) game.Do("wait 0.1");
            Strike(game, mage.gameObject);
            Assert.True(mage.Now_move && !mage.gameObject.activeSelf); // died on its walk
            Assert.Same(mage, Lone(game, 2).GetComponent<mage_Enemy>());
            for (int i = 0; i < 100 && UnityEngine.Object.FindObjectsOfType<Fire_Move>().Any(); i++) game.Do("wait 0.1");
            for (int i = 0; i < 250 && !UnityEngine.Object.FindObjectsOfType<Fire_Move>().Any(); i++) game.Do("wait 0.1");
            Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<Fire_Move>());
            Assert.Empty(game.Errors);
        }
        /// <summary>A shielded enemy killed and called again comes back from the pool with its shield up: it blocks a frontal hit.</summary>
        [Fact]
        public void Enemies_a_shielded_enemy_back_from_the_pool_blocks_frontal_hits_again()
        {
            using var game = Fight();
            var foe = Lone(game, 7);
            Strike(game, foe);
            Assert.Same(foe, Lone(game, 7));
            var shielded = foe.GetComponent<Dun_Enemy>();
            Await(game, foe);
            Swing(game, foe);
            Assert.Equal((3, 9), (shielded.Heath, shielded.Dun_num));
            Assert.True(shielded.dun[0].gameObject.activeSelf);
        }
        /// <summary>The sleeper, hit by a card, sleeps its 3 s and then comes at the hero and strikes again.</summary>
        [Fact]
        public void Enemies_the_sleeper_hit_by_a_card_wakes_and_strikes_again()
        {
            using var game = Fight(saved: s => s.Save_Data_Init_card(new Init_Card_Save { card1 = Card_Ctrl.Att_Card }));
            var foe = Lone(game, 3);
            game.Do("click Card_rool_out", "wait 0.8"); // the hand rolls out in slow motion
            game.Do("drag Card(Clone) " + Game.At(foe.transform.position), "wait 1");
            Assert.Equal(2, foe.GetComponent<Enemy>().Heath);
            int health = Health;
            for (int i = 0; i < 50 && Health == health; i++) game.Do("wait 0.2");
            Assert.True(Health < health);
        }
        /// <summary>The mushroom bomb's blast throws a hero standing below it away from it.</summary>
        [Fact]
        public void Enemies_the_mushroom_blast_throws_a_hero_below_it_away()
        {
            using var game = Fight();
            var foe = Lone(game, 11);
            for (int i = 0; i < 60 && !foe.GetComponent<MushroomBoom>().iszbBoom; i++) game.Do("wait 0.1"); // it walks up to the hero and swells
            game.Do("move 0 -1 0.5"); // a step down, below it
            var bomb = foe.transform.position;
            float near = Vector3.Distance(Hero, bomb);
            game.Do("wait 1");
            Assert.False(foe.activeSelf);
            Assert.True(Hero.y < bomb.y && Vector3.Distance(Hero, bomb) > near + 0.5f);
        }
        /// <summary>The start room's props and traps: the jar, the mine, the spikes, the flame vent, the ball and the pit.</summary>
        [Fact]
        public void Hazards_of_the_start_room_hurt_the_hero_and_the_pit_drops_him_levels()
        {
            using var game = NewRun(new Game().StartNamed()).Do("wait 4");
            var ball = GameObject.Find("footBall");
            Assert.InRange(ball.transform.position.x, -4.2f, -3.8f); // rolled from x = -7 until its drag stopped it
            int health = Health;

            game.WalkTo(new Vector3(-2.1f, 2)); // the jar breaks for silver
            var jar = GameObject.Find("Pingzi");
            Swing(game, jar);
            Assert.InRange(YinCoinManger.instance.GetYinCoin(), 1, 3);
            Assert.Equal("银币+" + YinCoinManger.instance.GetYinCoin(), game.Text("yinbiShow/bg/Text"));
            game.Do("wait 0.5");
            Assert.False(jar.activeSelf);

            game.WalkTo(new Vector3(-3, -1.2f)); // onto the mine: it goes off, throwing the hero back
            game.Do("wait 1");
            Assert.Null(GameObject.Find("DileiZZ"));
            Assert.Equal(health - 1, Health);
            Assert.True(Hero.y > -0.6f); // thrown off the mine at y = -2

            game.WalkTo(new Vector3(3, 1.3f)); // onto the spikes
            Assert.Equal(health - 2, Health);
            game.WalkTo(new Vector3(5, 1.4f)); // under the flame vent, whose fireballs fall every 5 s
            for (int i = 0; i < 30 && Health == health - 2; i++) game.Do("wait 0.2");
            Assert.Equal(health - 3, Health);

            game.WalkTo(new Vector3(-3.3f, 3)); // against the ball from its right, which the touch pushes away
            Assert.True(ball.GetComponent<Rigidbody2D>().velocity.x < 0);

            int level = Gm.Now_Level;
            game.WalkTo(new Vector3(-3.3f, 0)).WalkTo(new Vector3(-6, -1.7f)); // up to the pit, and a step in
            game.Do("move 0 -1 1", "wait 1.2");
            Assert.InRange(level - Gm.Now_Level, 1, 3);
            Assert.Equal("掉落至：" + Gm.Now_Level, game.Text("NowLevel_text"));
            Assert.Equal(new Vector3(-0.2f, 0.51f, 0), Hero);
            Assert.Empty(game.Errors);
        }
        /// <summary>How far the enemy goes in that much game time.</summary>
        static float Travel(Game game, GameObject foe, float seconds)
        {
            var at = foe.transform.position;
            game.Do(Inv($"wait {seconds}"));
            return Vector3.Distance(at, foe.transform.position);
        }

        [Fact]
        public void Time_the_hand_slows_both_clocks_the_pause_stops_them_and_enemies_go_by_the_scene_clock()
        {
            using var game = Fight(saved: s => s.Save_Data_Init_card(new Init_Card_Save { card1 = Card_Ctrl.Att_Card }));
            var foe = Lone(game, 1); // the ghost glides straight at the hero, 1.2 a second on its timeline
            Assert.InRange(Travel(game, foe, 0.25f), 0.28f, 0.33f);

            game.Do("click Card_rool_out"); // the hand rolls out in slow motion
            Assert.Equal((0.035f, 0.035f), Scales);
            Assert.InRange(Travel(game, foe, 1), 0.04f, 0.045f);
            game.Do("click Card_rool_out", "wait 0.7");
            Assert.Equal((1f, 1f), Scales);

            game.Do("click Stop_Button"); // pause
            Assert.Equal((0f, 0f), Scales);
            Assert.Equal(0, Travel(game, foe, 1));
            float x = Hero.x;
            game.Do("move 1 0 1");
            Assert.Equal(x, Hero.x);
            game.Do("click Counit_button");
            Assert.Equal((1f, 1f), Scales);
            Assert.InRange(Travel(game, foe, 0.25f), 0.28f, 0.33f);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Death_the_heros_health_reaching_zero_ends_the_run()
        {
            using var game = Fight(health: 1);
            for (int i = 0; i < 100 && Health > 0; i++) Approach(game, Foes.First(f => f.activeSelf));
            Assert.Equal("0", game.Text("Heath"));
            Assert.True(Gm.Die_End);
            Assert.Equal((0f, 0f), Scales);
            Assert.False(Player.Instace.CanInjurd);
            // The end screen (End_Panel) is the end of a run's part: End_Game stops at its missing panel.
            Assert.All(game.Errors, e => Assert.Contains("Game_Manger.End_Game", e));
        }
        [Fact]
        public void Kills_pay_silver_in_the_table_range_heal_under_the_devil_drop_cards_by_chance_and_the_last_opens_the_room()
        {
            using var game = Fight(health: 5);
            // Card effects (playing cards is the run cards' part): invincible, so health moves only by
            // the devil's heal on each kill (10 in 10), and the clover's extra card chance in ten.
            Player.Instace.WuDi = true;
            (Gm.Deviing, Gm.Deving_num, Gm.Luck_Sanyecao) = (true, 10, true);
            var room = MapCreat_Ctrl.Instance.PlayerNowMap.GetComponent<Room>();
            Assert.All(room.Doors, d => Assert.True(d.boxCollider2D.enabled));
            foreach (var foe in Foes)
            {
                int coins = YinCoinManger.instance.GetYinCoin(), kills = Total.total.Emeny_num, health = Health;
                Strike(game, foe);
                Assert.InRange(YinCoinManger.instance.GetYinCoin() - coins, 1, 2); // YinBiNum [1, 3)
                Assert.Equal((kills + 1, health + 1), (Total.total.Emeny_num, Health));
            }
            Assert.All(room.Doors, d => Assert.False(d.boxCollider2D.enabled));

            var elite = Lone(game, 9); // DiePro 9, and the clover's one more: a sure card
            Strike(game, elite);
            Assert.Single(Card_Manger.Instance.New_Cardslist);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void Hero_hits_are_absorbed_by_charges_ignored_while_invincible_or_giant_and_else_drop_the_shield_and_cost_health()
        {
            using var game = NewRun(new Game().StartNamed());
            var hero = Player.Instace;
            // The Protect card's effect, as DragUI plays it (a shield and absorbing charges): here two charges.
            hero.Set_D(true);
            hero.Dont_Injure_num = 2;
            int health = Health;
            game.WalkTo(new Vector3(3, 1.3f)).Do("wait 0.1"); // onto the spikes, which strike once a second
            Assert.Equal((1, health, true), (hero.Dont_Injure_num, Health, hero.Dun.activeSelf));
            game.Do("wait 1");
            Assert.Equal((0, health, true), (hero.Dont_Injure_num, Health, hero.Dun.activeSelf));
            game.Do("wait 1");
            Assert.Equal((health - 1, false, false, false), (Health, hero.Dun.activeSelf, Gm.Now_Dun, hero.CanInjurd));
            game.Do("wait 0.5");
            Assert.True(hero.CanInjurd); // the flash's cover is over

            hero.WuDi = true; // invincible (the Nojurct card's state)
            game.Do("wait 1");
            Assert.Equal(health - 1, Health);
            (hero.WuDi, hero.Is_Tank) = (false, true); // the giant (Giant_tanks)
            game.Do("wait 1");
            Assert.Equal(health - 1, Health);
            hero.Is_Tank = false;
            game.Do("wait 1");
            Assert.Equal(health - 2, Health);
            Assert.Empty(game.Errors);
        }
    }
}
