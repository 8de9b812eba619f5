/*
 * Tests for the menu, loading and store scenes, run through the shared GameTest helpers: each one
 * loads a scene, steps the Host clock or taps buttons by name, then checks scene state, static
 * settings or the text the fakes print. Store callbacks are sent as raw JSON through SendMessage
 * on the SDKUnityCallbackListener object. The test files point GameConstants and PlayerPrefs at
 * temporary data, so a test depends only on what it writes itself.
 */
using System;
using System.IO;
using System.Threading;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.SettingsData;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void loadingOpensItsTargetSceneAfterItsDelay()
        {
            scene("loadingGarage");
            // After 3.8 s the loading scene must still be current, and by 4.1 s it must have
            // switched. This brackets the load delay between those two times.
            Host.run(3.8f);
            Assert.Equal("loadingGarage", Host.sceneName);

            // The 0.3 s step crosses the delay. A longer step here would still pass but would no
            // longer show that the switch waits for it.
            Host.run(0.3f);
            Assert.Equal("garage", Host.sceneName);
        }

        [Fact]
        public void theIndicatorFillsEmptiesAndHidesAfterThreeSeconds()
        {
            scene("loadingMenu");
            Image indicator = obj("LoadingIndicator").GetComponent<Image>();
            // The fill is sampled at 0.2 s and checked again at 0.7 s, so the test sees both the
            // rising and the falling part of one cycle.
            Host.run(0.2f);
            float filling = indicator.fillAmount;
            Host.run(0.5f);

            // About half full at 0.2 s, yet under 0.9 at 0.7 s. So the fill goes up and then comes
            // back down instead of growing the whole time.
            Assert.True(filling > 0.4f && filling < 0.6f);
            Assert.True(indicator.fillClockwise);
            Assert.True(indicator.fillAmount < 0.9f);
            Assert.True(active("LoadingIndicator"));

            // The clock now stands at 3.2 s in total, just past the three seconds after which the
            // indicator is hidden.
            Host.run(2.5f);
            Assert.False(active("LoadingIndicator"));
        }

        [Fact]
        public void theMenuTakesStoredVolumesOrTheirDefaults()
        {
            // Only the effects volume is stored. The music volume has to fall back to its default
            // of 0.1.
            PlayerPrefs.SetFloat("soundEffectsVolume", 0.7f);
            scene("menu");

            Assert.Equal(0.7f, SettingsDataContainer.instance.soundEffectsVolume);
            Assert.Equal(0.1f, SettingsDataContainer.instance.musicVolume);
        }

        [Fact]
        public void escapeClosesTheSettingsFirstThenAsksBeforeQuitting()
        {
            scene("menu");
            tap("Settings");
            // The first escape only closes the open settings panel. No quit alert is printed yet.
            escape();
            Assert.False(active("SettingPanel"));
            Assert.False(printed("[alert]"));

            escape();
            Assert.True(printed("[alert] Quit: ARE YOU SURE YOU WANT TO EXIT? [Yes] [No]"));
            // "No" must leave the app running. The next escape then asks again, and "Yes" requests
            // the quit.
            EtceteraAndroidManager.pressButton("No");
            Assert.False(Host.quitRequested);

            escape();
            EtceteraAndroidManager.pressButton("Yes");
            Assert.True(Host.quitRequested);
        }

        [Fact]
        public void theMenuButtonsExitCancelAndOpenThePromoLink()
        {
            scene("menu");
            // Cancel and the promo link must not quit. Only the Exit tap does.
            tap("Cancel");
            tap("ExitPromoLink");
            Assert.True(printed("[url] market://details?id=com.example.highschooldt"));
            Assert.False(Host.quitRequested);

            tap("Exit");
            Assert.True(Host.quitRequested);
        }

        [Fact]
        public void alsoPlayShowsThePromotionsAndItsButtonsOpenTheirLinks()
        {
            string folder = Application.persistentDataPath;
            // The JSON lists four more_games entries, each with a campaign, an image_url pointing
            // to a local file and a market click_url. A comma is added after each entry except
            // "four".
            string json = "{\"result\":{\"more_games\":{";
            foreach (string n in new[] { "one", "two", "three", "four" })
            {
                File.WriteAllText(Path.Combine(folder, n + ".png"), "blank");
                // The image files hold only text. The test checks the texture names, which it
                // expects to be the file names, and not the pixels.
                json += "\"" + n + "\":{\"campaign\":\"C-" + n + "\",\"image_url\":\"" + new Uri(Path.Combine(folder, n + ".png"))
                    + "\",\"click_url\":\"market://" + n + "\"}" + (n == "four" ? "" : ",");
            }
            File.WriteAllText(Path.Combine(folder, "promo.json"), json + "}}}");
            // The promotion link is pointed at the local JSON file, so the menu loads these
            // entries instead of remote data.
            GameConstants.interstitFreqLink = new Uri(Path.Combine(folder, "promo.json")).ToString();

            scene("menu");
            RawImage last = obj("Promo4").GetComponent<RawImage>();
            // This waits up to 100 frames, 20 ms apart, until the fourth image has a texture.
            // After that the earlier ones are expected to be loaded too.
            for (int i = 0; i < 100 && last.texture == null; i++)
            {
                Thread.Sleep(20);
                Host.runFrame();
            }
            tap("Promo3");

            Assert.Equal("one.png", obj("Promo1").GetComponent<RawImage>().texture.name);
            Assert.Equal("four.png", last.texture.name);
            // Tapping the third button logs its slot number and campaign, then opens that entry's
            // click_url.
            Assert.True(printed("[analytics] Cross promotion - 3 | C-three"));
            Assert.True(printed("[url] market://three"));
        }

        [Fact]
        public void theStoreInitStoresLocalPricesInRupees()
        {
            // The products are cleared first so that only these three INR packs are reported to
            // the menu.
            SDKUnityCore.products.Clear();
            foreach (string coins in new[] { "850", "2100", "5100" })
                SDKUnityCore.products.Add(new Product { name = "Pack of " + coins + " coins", price = coins + ".00", currencyId = "INR" });
            scene("menu");

            // A success callback of type 1 is the store init. It copies each product's price into
            // the coin pack prices, with INR shown as "Rs ".
            obj("SDKUnityCallbackListener").SendMessage("onSuccessful", "{\"type\":1}");

            Assert.Equal("Rs 850.00", GameConstants.CoinPack_1_Price);
            Assert.Equal("Rs 2100.00", GameConstants.CoinPack_2_Price);
            Assert.Equal("Rs 5100.00", GameConstants.CoinPack_3_Price);
            Assert.True(GameConstants.is9GamesInit);
            Assert.True(printed("makeText(com.unity3d.player.UnityPlayer.currentActivity, Init Success!, 1)"));
        }

        [Theory]
        [InlineData("YOUR_IAP_COIN_PACK_1_ID", 750)]
        [InlineData("YOUR_IAP_COIN_PACK_2_ID", 2000)]
        [InlineData("YOUR_IAP_COIN_PACK_3_ID", 5000)]
        [InlineData("UNKNOWN_ID", 0)]
        public void aPaymentAddsTheCoinsOfItsPack(string productId, int coins)
        {
            scene("menu");

            // Type 2 is a payment. Its data field is itself a JSON string, which is why the
            // product fields are escaped twice.
            obj("SDKUnityCallbackListener").SendMessage("onSuccessful",
                "{\"type\":2,\"data\":\"{\\\"pro_name\\\":\\\"Coins\\\",\\\"pro_id\\\":\\\"" + productId + "\\\"}\"}");

            // Each known pack id adds its coin count. An unknown id adds 0 but still reports the
            // payment as successful.
            Assert.Equal(coins, ProfileDataContainer.instance.getUserCash());
            Assert.EndsWith("Coins\n", SDKGameDemo.purchased);
            Assert.True(printed("Pay Success!"));
        }

        [Fact]
        public void aStoreErrorIsShownAsAToast()
        {
            scene("menu");

            // An error response is shown as an Android toast built from the error text, and show()
            // is then called on it.
            obj("SDKUnityCallbackListener").SendMessage("onErrorResponse", "payment cancelled");

            Assert.True(printed("[android] android.widget.Toast.makeText(com.unity3d.player.UnityPlayer.currentActivity, payment cancelled, 1)"));
            Assert.True(printed("show()"));
        }
    }
}
