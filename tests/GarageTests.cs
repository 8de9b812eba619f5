/*
 * Drives the garage scene through taps and Escape presses and checks what it shows, stores and
 * prints. Opened from the menu, it starts on the city panel, then moves to the game-type panel and
 * then the garage. Opened after a race, it starts on the garage and paint panels. The tests cover
 * city and mode choice, best distances, car switching, buying with and without enough cash, the
 * add-cash pop-up, the Escape order, the paint slots and the menu music.
 */
using System.Linq;
using Assets.Source.Audio.Components;
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.GarageSystem;
using Assets.Source.UI.Components;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class GarageTests : GameTest
    {
        /// <summary>The garage as the menu's Play opens it: the city panel first.</summary>
        static void garage(string city = "Delhi", string gameType = "OneWay")
        {
            scene("garage");
            tap(city);
            tap(gameType);
        }

        /// <summary>The garage as the race's end opens it: the garage panel.</summary>
        static void garageAfterRace()
        {
            scene("menu");
            // garageType is set after the menu scene loads and before the garage scene does, so
            // the garage opens on its garage panel.
            GameDataContainer.instance.garageType = GameDataContainer.GARAGE_TYPE.GARAGE;
            scene("garage");
            Host.run(0.1f);
        }

        [Fact]
        public void eachCityButtonChoosesItsCityAndOpensTheGameTypes()
        {
            string[] cities = { "Delhi", "Mumbai", "Bengaluru", "Chennai", "Kolkata" };
            // The index is cast to WORLD_TYPE, so this list must follow the enum's order;
            // reloading the scene each time makes every tap start on the city panel.
            for (int i = 0; i < cities.Length; i++)
            {
                scene("garage");
                tap(cities[i]);

                Assert.Equal((GameDataContainer.WORLD_TYPE)i, GameDataContainer.instance.worldType);
                Assert.True(printed("[analytics] Select " + cities[i] + " | Tap"));
                Assert.True(active("GameTypePanel"));
                Assert.False(active("LocationPanel"));
            }
        }

        [Fact]
        public void theCityAchievementsSignInFirstThenShow()
        {
            scene("garage");
            // GameTest starts signed out, so the first tap only signs in and the second shows
            // achievements.
            tap("Achievements");
            Assert.True(printed("[services] signed in"));
            Assert.False(printed("achievements shown"));

            tap("Achievements");
            Assert.True(printed("[services] achievements shown"));
        }

        [Fact]
        public void theGameTypePanelShowsBestDistancesAndSelectsTheMode()
        {
            PlayerPrefs.SetFloat("highscoreoneway", 2.5f);
            scene("garage");
            tap("Mumbai");

            // Scores show with two decimals, so 2.5 reads "2.50 KM"; the unset two-way score shows
            // as 0.00.
            Assert.Equal("2.50 KM", text("HighestScoreOneWay"));
            Assert.Equal("0.00 KM", text("HighestScoreTwoWays"));
            Assert.Equal("2X", text("CoinMultiplier"));

            tap("TwoWays");
            Assert.Equal(GameDataContainer.GAME_TYPE.TWO_WAYS, GameDataContainer.instance.gameType);
            Assert.True(active("GaragePanel"));
            escape();
            tap("OneWay");
            Assert.Equal(GameDataContainer.GAME_TYPE.ONE_WAY, GameDataContainer.instance.gameType);
        }

        [Fact]
        public void theGarageOpensOnTheCitiesFromTheMenuAndOnTheCarsAfterARace()
        {
            scene("garage");
            Assert.True(active("LocationPanel"));
            Assert.False(active("GameTypePanel") || active("GaragePanel") || active("AddCashPanel"));

            garageAfterRace();
            Assert.True(active("GaragePanel"));
            Assert.True(active("PaintPanel"));
            Assert.False(active("LocationPanel") || active("GameTypePanel"));
        }

        [Fact]
        public void carSwitchStaysWithinTheFourCarsAndStartLogsTheCarAndGoesToTheRace()
        {
            garage("Chennai", "TwoWays");
            // PreviousCar at index 0 stays at 0, and five NextCar taps stop at 3, the last of four
            // cars; the last PreviousCar leaves index 2.
            tap("PreviousCar");
            Assert.Equal(0, GarageMaster.instance.carSelectionIndex);
            for (int i = 0; i < 5; i++)
                tap("NextCar");
            Assert.Equal(3, GarageMaster.instance.carSelectionIndex);
            tap("PreviousCar");

            tap("StartRace");
            // The scene change StartRace asks for takes effect at the start of the next frame,
            // hence one more frame.
            Host.runFrame();

            Assert.True(printed("[analytics] Select Audi | Tap"));
            Assert.True(printed("[analytics] Start - TW | Car Used | Audi | 0"));
            Assert.True(printed("[analytics] Start Chennai - TW | Car Used | Audi | 0"));
            Assert.Equal("loadingRace", Host.sceneName);
        }

        [Fact]
        public void paintSlotButtonsShowTheirColoursAndLocks()
        {
            garageAfterRace();
            GameObject[] buttons = Host.activeObjects().Where(go => go.name == "PaintSlotButton").ToArray();
            var slots = CarsResourcesContainer.instance.paintDataSlots;

            Assert.Equal(slots.Length, buttons.Length);
            for (int i = 0; i < slots.Length; i++)
            {
                PaintButton button = buttons[i].GetComponent<PaintButton>();
                Assert.Equal(i, button.slot);
                // Buttons sit 70 apart on x: slot 0 is at 0 and slot 3 is at 210.
                Assert.Equal(70f * i, buttons[i].transform.localPosition.x);
                Assert.Equal(slots[i].paintObject.garagePaintColor, button.paintImage.color);
                Assert.Equal(!slots[i].paintSpecs.isUnlocked, button.lockImage.activeSelf);
            }

            slots[3].paintSpecs.isUnlocked = true;
            // After slot 3 is unlocked, half a second of frames must hide its lock, so the buttons
            // refresh from the slot data after they are built.
            Host.run(0.5f);
            Assert.False(buttons[3].GetComponent<PaintButton>().lockImage.activeSelf);
        }

        [Fact]
        public void aFailedPurchaseOpensOnePopUpUntilConfirmOrCancel()
        {
            garage();
            tap("NextCar");
            ProfileDataContainer.instance.addUserCash(400);
            // The second car costs 1000: with 400 cash the message asks for 600 more, and the
            // second tap must not open a second pop-up.
            tap("BuyCar");
            tap("BuyCar");

            Assert.Single(Host.activeObjects(), go => go.name == "PopUpAddCashPanel");
            Assert.StartsWith("You need <size=40><color=yellow>600 coins</color></size> more", text("Message"));

            tap("Confirm");
            Assert.Null(GameObject.Find("PopUpAddCashPanel"));
            Assert.True(active("AddCashPanel"));

            // Cancel also closes the pop-up, and a new tap can open it again before Escape closes
            // it.
            tap("BuyCar");
            tap("Cancel");
            Assert.Null(GameObject.Find("PopUpAddCashPanel"));
            tap("BuyCar");
            Assert.NotNull(GameObject.Find("PopUpAddCashPanel"));
            escape();
            Assert.Null(GameObject.Find("PopUpAddCashPanel"));
            Assert.True(active("GaragePanel"));
            Assert.Equal(400, ProfileDataContainer.instance.getUserCash());
        }

        [Fact]
        public void aCarIsSoldOnceAtItsPriceWithThePurchaseSound()
        {
            garage();
            ProfileDataContainer.instance.addUserCash(1500);
            tap("BuyCar");
            Assert.Equal(1500, ProfileDataContainer.instance.getUserCash());

            tap("NextCar");
            tap("BuyCar");
            // 1500 minus the 1000 price leaves 500; the repeated tap charges nothing and plays no
            // second purchase sound.
            tap("BuyCar");

            Assert.Equal(500, ProfileDataContainer.instance.getUserCash());
            Assert.Equal(1, count("[sound] Purchase"));
            Assert.True(GarageMerchant.isCarBought(1));
            Assert.Null(GameObject.Find("PopUpAddCashPanel"));
        }

        [Fact]
        public void garageEscapeClosesTheTopmostPanelFirst()
        {
            garage();
            tap("NextCar");
            tap("BuyCar");
            tap("Confirm");

            // Escape closes, in turn, the add-cash panel, the pop-up, the garage panel and the
            // game-type panel; on the city panel it leaves for loadingMenu, which one more frame
            // switches in.
            escape();
            Assert.False(active("AddCashPanel"));
            tap("BuyCar");
            escape();
            Assert.Null(GameObject.Find("PopUpAddCashPanel"));
            Assert.True(active("GaragePanel"));
            escape();
            Assert.True(active("GameTypePanel"));
            escape();
            Assert.True(active("LocationPanel"));
            Assert.False(active("GameTypePanel"));
            escape();
            Host.runFrame();
            Assert.Equal("loadingMenu", Host.sceneName);
        }

        [Fact]
        public void musicPlaysAtTheMusicVolumeAndShufflesAtTheEndOfAClip()
        {
            scene("menu");
            AudioSource music = obj("AudioPlayer").GetComponent<AudioSource>();
            // The volume is set after the scene loads; the next frame must carry it to the music
            // source.
            SettingsDataContainer.instance.musicVolume = 0.3f;
            Host.runFrame();

            Assert.True(music.isPlaying);
            Assert.Equal(0.3f, music.volume);
            Assert.Equal(1, count("[music] MenuTheme"));

            // The stub's AudioSource stops once its time reaches the clip's length, so running 1.5
            // s past it must play MenuTheme a second time.
            Host.run(music.clip.length + 1.5f, 0.5f);
            Assert.Equal(2, count("[music] MenuTheme"));

            AudioObject.instance.playClickSound();
            Assert.True(printed("[sound] Click"));
        }
    }
}
