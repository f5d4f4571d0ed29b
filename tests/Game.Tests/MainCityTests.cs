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
    }
}
