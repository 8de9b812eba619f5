/*
 * Tests for the stored settings in GameConstants: their defaults, which values outlive a restart,
 * how the car costs are looked up by index, and the network check in front of every online button.
 * A restart is imitated by making PlayerPrefs read its saved file again.
 */
using Assets.Source.UI;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SettingsTests : GameTest
    {
        /// <summary>PlayerPrefs read again from the saved file, as after a restart.</summary>
        static void restart()
        {
            // Pointing the data path elsewhere and touching PlayerPrefs drops its loaded state.
            // After the path is restored, the next read comes from the saved file.
            string path = Application.persistentDataPath;
            Application.persistentDataPath = path + "-elsewhere";
            PlayerPrefs.HasKey("any");
            Application.persistentDataPath = path;
        }

        [Fact]
        public void storedSettingsHaveDefaultsAndOutliveARestartOnceSaved()
        {
            // These are the defaults before anything has been stored.
            Assert.Equal("$0.99", GameConstants.CoinPack_1_Price);
            Assert.Equal(750, GameConstants.CoinPack_2);
            Assert.Equal(2, GameConstants.TwoWayMultiplyer);
            Assert.Equal("USD", GameConstants.DynamicCurrencyCode);

            // Setting these values saves them. The stored value reads back after the restart, and
            // the one way multiplier is kept under the key "onewaymultiplayer".
            GameConstants.CoinPack_2 = 900;
            GameConstants.OneWayMultiplyer = 3;
            restart();

            Assert.Equal(900, GameConstants.CoinPack_2);
            Assert.Equal(3, PlayerPrefs.GetInt("onewaymultiplayer"));
        }

        [Fact]
        public void inrIsStoredAsRsAndTheCurrencyIsNotSavedByItself()
        {
            // INR is turned into "Rs." when it is set, while other codes are kept as given.
            GameConstants.DynamicCurrencyCode = "INR";
            Assert.Equal("Rs.", GameConstants.DynamicCurrencyCode);
            GameConstants.DynamicCurrencyCode = "EUR";
            Assert.Equal("EUR", GameConstants.DynamicCurrencyCode);

            restart();
            // The currency code is not saved by the setter, so after a restart it is back to the
            // USD default.
            Assert.Equal("USD", GameConstants.DynamicCurrencyCode);
        }

        [Fact]
        public void carValuesMapIndexesOneToThreeToTheStoredCosts()
        {
            GameConstants.CarCost_1 = 1100;
            GameConstants.CarCost_2 = 2200;
            GameConstants.CarCost_3 = 3300;

            // Indexes 1 to 3 return the stored costs. Index 0 and the out of range 4 both give
            // 1000.
            Assert.Equal(1000, GameConstants.GetCarValues(0));
            Assert.Equal(1100, GameConstants.GetCarValues(1));
            Assert.Equal(2200, GameConstants.GetCarValues(2));
            Assert.Equal(3300, GameConstants.GetCarValues(3));
            Assert.Equal(1000, GameConstants.GetCarValues(4));
        }

        [Fact]
        public void withoutANetworkEachOnlineButtonShowsTheAlertAndOpensNothing()
        {
            Application.internetReachability = NetworkReachability.NotReachable;
            scene("menu");
            // The output is cleared after loading the menu, so only the taps below are counted.
            Host.printed.Clear();
            tap("Promo1");
            tap("Promo4");
            tap("ExitPromoLink");
            scene("garage");
            tap("Achievements");
            scene("race");
            GameOverPanel gameOver = obj("GameOverPanel").GetComponent<GameOverPanel>();
            gameOver.RateUs();
            gameOver.Achievements();
            gameOver.ShowLeaderboard();
            gameOver.Feedback();

            // Eight alerts: three from the menu, one from the garage and four from the game over
            // panel. None of them may open a link, send analytics, call the services or open a
            // panel.
            Assert.Equal(8, count("[alert] Not Connected: Unable to connect to internet! [OK]"));
            Assert.False(printed("[url]") || printed("[analytics]") || printed("[services]"));
            Assert.False(active("FeedbackPanel") || active("LeaderboardPanel"));
        }
    }
}
