using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.RunTests;

namespace Game.Tests
{
    /// <summary>The boss floors of a run: the Fallen Knight (map 1), TYXC (map 2), and the city's codex after.</summary>
    public class BossTests
    {
        static Fall_manger Fall => Object.FindObjectOfType<Fall_manger>();
        static Player Hero => Player.Instace;

        /// <summary>A new run taken down the stairs of 1 - 1 and 1 - 2 to the Fallen Knight's floor, the hero walked into the boss room.</summary>
        internal static Game KnightFloor(Game named = null, int health = 120)
        {
            var game = NewRun(named ?? new Game().StartNamed(), health);
            for (int i = 0; i < 2; i++) { ClearFloor(game); TakeStairs(game); }
            WalkTo(game, 0, 7);
            return game;
        }

        /// <summary>Fights the boss with the sword (CombatTests.Strike) until it is gone, waiting while the knight is away among its clones.</summary>
        internal static void Kill(Game game, GameObject boss)
        {
            for (int i = 0; i < 20 && boss != null; i++) { CombatTests.Strike(game, boss); game.Do("wait 0.5"); }
        }

        [Fact]
        public void The_fallen_knight_walls_its_room_chases_strikes_sends_clones_and_its_death_saves_the_win_and_the_basement_key()
        {
            using var game = KnightFloor(health: 200); // its swings cost 2 a second while the test waits for its clones
            var room = Object.FindObjectOfType<BossRoom>();
            var knight = Fall.DuoluoBenshen;
            var bar = Set_Boss_Bood.Instate;
            Assert.True(room.wall.activeSelf);
            Assert.True(Fall.BoosMubu.activeSelf);
            Assert.False(knight.activeSelf);
            float far = Vector3.Distance(knight.transform.position, Hero.transform.position);

            game.Do("wait 5");
            Assert.False(Fall.BoosMubu.activeSelf);
            Assert.Equal(0.2f, bar.transform.localScale.x);
            Assert.Equal((bar.TX_sprites[0], bar.color[0]), (bar.imageeee.sprite, bar.XueTiao.color));
            Assert.True(knight.GetComponent<Fallknight>().enabled);
            Assert.InRange(Vector3.Distance(knight.transform.position, Hero.transform.position), 0, far - 1);
            Assert.True(knight.GetComponent<Animator>().GetBool("Att"));
            // Standing in its reach, the hero loses 2 at each swing, one a second.
            int health = Hero.Heath;
            game.Do("wait 4");
            Assert.InRange(health - Hero.Heath, 6, 10);

            // Every 20 s, 6 times in 10, the knight fades out and five clones cross the room.
            for (int i = 0; i < 80 && Fall.yueying_game.Count == 0; i++) game.Do("wait 1");
            game.Do("wait 6.5");
            Assert.False(knight.activeSelf);
            Assert.Equal(5, Object.FindObjectsOfType<Fall_Move_Goone>().Length);
            game.Do("wait 4");
            Assert.True(knight.activeSelf);
            Assert.Empty(Object.FindObjectsOfType<Fall_Move_Goone>());

            Kill(game, knight);
            Assert.True(knight == null);
            Assert.True(Save.Instance.load_BeatBosses().duoluoQS);
            Assert.True(Save.Instance.load_Data_DiXiaShi_Key());
            Assert.True(Ctrl_Creat.ctrl.NextLoutiObj.activeInHierarchy);
            Assert.Equal(room.transform.position, Ctrl_Creat.ctrl.NextLoutiObj.transform.position);
            game.Do("wait 0.5");
            Assert.False(bar.gameObject.activeSelf);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void TYXC_talks_with_time_stopped_until_skipped_then_fires_notes_and_its_death_saves_the_win_and_its_stairs_lead_on_to_map_3()
        {
            using var game = KnightFloor();
            game.Do("wait 4");
            Kill(game, Fall.DuoluoBenshen);
            TakeStairs(game); // the knight's stairs lead to the next map
            Assert.Equal("2 - 1", game.Text("Level"));
            WalkTo(game, 0, 7);
            var clown = Fall.TYXC.GetComponent<Bass_Boss>();
            var bar = Set_Boss_Bood.Instate;
            const string line = "但我再也没有资格拿起那把提琴了";
            for (int i = 0; i < 50 && game.Text("TYXC_Take_Text") != line; i++) game.Do("wait 0.1");
            Assert.Equal(line, game.Text("TYXC_Take_Text"));
            Assert.Equal(0, Time_manger.time_Manger.ScanceTime.localTimeScale);
            Assert.Equal((bar.TX_sprites[1], bar.color[1]), (bar.imageeee.sprite, bar.XueTiao.color));
            Assert.False(clown.enabled);

            game.Do("click TiaoGuoBTn", "wait 0.5");
            Assert.Equal(Vector3.zero, UI_View_Cotrl.Instace.DuiHua.transform.localScale);
            Assert.Equal(1, Time_manger.time_Manger.ScanceTime.localTimeScale);
            Assert.True(clown.enabled);
            // The skipped monologue types no more and never resumes a pause.
            string shown = game.Text("TYXC_Take_Text");
            game.Do("click Stop_Button", "wait 22");
            Assert.Equal((0f, shown), (Time_manger.time_Manger.ScanceTime.localTimeScale, game.Text("TYXC_Take_Text")));
            game.Do("click Stop_Button");

            // Every 6 s: four notes around it (types 1 and 2) or, by its Att2 clip, notes at the hero (type 3).
            var seen = new System.Collections.Generic.HashSet<int>();
            for (int i = 0; i < 300 && seen.Count < 2; i++)
            {
                game.Do("wait 0.1");
                foreach (var n in Object.FindObjectsOfType<Move_Yinfu>()) seen.Add(n.type == 3 ? 3 : 1);
            }
            Assert.Equal(new[] { 1, 3 }, seen.OrderBy(t => t));

            Kill(game, clown.gameObject);
            Assert.True(clown == null);
            var beat = Save.Instance.load_BeatBosses();
            Assert.True(beat.tiyinXC);
            Assert.True(Ctrl_Creat.ctrl.NextLoutiObj.activeInHierarchy);

            // Its stairs lead to map 3, floors of rooms whose stairs lead on.
            TakeStairs(game);
            Assert.Equal("3 - 1", game.Text("Level"));
            Assert.NotEmpty(MapCreat_Ctrl.Instance.rooms);
            ClearFloor(game);
            TakeStairs(game);
            Assert.Equal("3 - 2", game.Text("Level"));
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void After_the_knight_falls_the_citys_codex_and_cabinet_show_it_alone()
        {
            using var game = KnightFloor();
            game.Do("wait 4");
            Kill(game, Fall.DuoluoBenshen);
            game.Do("click Main_button", "click Exit_Yes", "wait 1");
            Assert.Equal(Host.Scenes.MainCity, game.Session.SceneIndex);
            Assert.True(Host.Session.Find("duoluoQS") != null && Host.Session.Find("tiyinXC") == null);
            game.WalkTo("展示柜").Do("click Att_button");
            Assert.Equal("堕落骑士", game.Text("nameText"));
            game.Do("click nextYe");
            Assert.Equal("未解锁", game.Text("nameText"));
        }
    }
}
