/*
 * Checks two rules the city's managers hold. Each card kind maps to a fixed quality tier, and
 * saved gold and owned cards read back intact while the gold file does not hold the number as
 * plain text.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Game.Tests
{
    /// <summary>Rules of the game's own code that the main city's managers hold.</summary>
    public class RulesTests
    {
        [Fact]
        public void Card_quality_follows_the_card_kind()
        {
            using var game = new Game().Start();
            var cards = Card_Manger.Instance;
            // Kinds map to tiers 0 to 4, and Go_next shares tier 1 with Att_Super, so one tier can
            // hold several kinds.
            Assert.Equal(0, cards.Get_Card_Quality(Card_Ctrl.Att_Card));
            Assert.Equal(1, cards.Get_Card_Quality(Card_Ctrl.Att_Super));
            Assert.Equal(2, cards.Get_Card_Quality(Card_Ctrl.Die_all));
            Assert.Equal(3, cards.Get_Card_Quality(Card_Ctrl.Luck_sanye));
            Assert.Equal(4, cards.Get_Card_Quality(Card_Ctrl.Devil_Zhufu));
            Assert.Equal(1, cards.Get_Card_Quality(Card_Ctrl.Go_next));
        }

        [Fact]
        public void Save_keeps_gold_and_cards_in_encrypted_files()
        {
            using var game = new Game().Start();
            Save.Instance.Save_Data_Gold(1234);
            Save.Instance.Save_Data(new List<Cards_Type> {
                new Cards_Type { card_type = Card_Ctrl.Flame, locking = true },
                new Cards_Type { card_type = Card_Ctrl.Bow } });

            Assert.Equal("1234", Save.Instance.load_Data_Gold());
            var cards = Save.Instance.load();
            Assert.Equal(new[] { Card_Ctrl.Flame, Card_Ctrl.Bow }, cards.ConvertAll(c => c.card_type));
            Assert.True(cards[0].locking);
            // Gold reads back as 1234 but the number is absent from the file's text, which shows
            // it was stored encoded.
            Assert.DoesNotContain("1234", File.ReadAllText(Path.Combine(game.Data, "SaveData_G.dat")));
        }
    }
}
