/*
 * Tests for the race scene. A race is started from the garage with a chosen car, mode and city.
 * The helpers then set the player car's speed and direction, step the Host clock, and trigger
 * overtakes or a crash through RaceMaster. The checks cover the dashboard text, RaceMaster totals,
 * time scale, the stored profile and high scores, and the analytics, service and URL lines that
 * the fakes print. Distances follow from speed times time: 130 km/h for 2.5 s is about 0.09 km.
 */
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.Game.Race;
using Assets.Source.GarageSystem;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class RaceTests : GameTest
    {
        /// <summary>A race started from the garage with the car, mode and city.</summary>
        static void race(int car = 0, GameDataContainer.GAME_TYPE mode = GameDataContainer.GAME_TYPE.ONE_WAY,
            GameDataContainer.WORLD_TYPE city = GameDataContainer.WORLD_TYPE.WORLD_DELHI)
        {
            // The choices are written while the garage scene is loaded, because the race scene
            // reads them when it starts.
            scene("garage");
            GarageMaster.instance.carSelectionIndex = car;
            GameDataContainer.instance.gameType = mode;
            GameDataContainer.instance.worldType = city;
            scene("race");
        }

        /// <summary>
        /// This sets the raw speed and the flag that puts the player car on the oncoming side.
        /// </summary>
        static void drive(float kmh, bool opposite = false)
        {
            // The dashboard value is the shown speed times 6.5. For example, 130 km/h is stored as
            // 845 and must read back as "130".
            Scenes.playerCar.carDashboard.actualRealSpeed = kmh * 6.5f;
            Scenes.playerCar.isInOppositeDirection = opposite;
        }

        static void crash()
        {
            RaceMaster.instance.crash();
            // The short run lets the crash handling and the game over panel take effect before the
            // test checks them.
            Host.run(0.1f);
        }

        [Fact]
        public void theDashboardShowsSpeedGearDistanceAndOvertakes()
        {
            race();
            drive(130);
            Host.run(2f);
            // One close overtake is worth 200 on the overtakes score, which the reward test below
            // also relies on.
            RaceMaster.instance.closeOvertake();
            Host.run(0.5f);

            Assert.Equal("130", text("Speed"));
            Assert.Equal("5", text("Gear"));
            Assert.Equal("0.09", text("Distance"));
            Assert.Equal("1", text("CloseOvertakes"));
            Assert.Equal("200", text("OvertakesScore"));
            // A range is used because the high speed score grows with time and depends on how the
            // steps fall around the speed threshold.
            Assert.InRange(int.Parse(text("HighSpeedScore")), 120, 125);
            Assert.False(active("GameOverPanel"));
        }

        [Fact]
        public void theRaceCountsEachFigureOnlyAtItsSpeedAndWhileItIsOn()
        {
            race();
            Assert.True(RaceMaster.instance.IsGameOn);
            drive(30, true);
            // At 30 km/h for 36 s the car covers 30 × 36 / 3600 = 0.3 km. That is too slow for any
            // distance score, high speed time or opposite direction time, even though the car is
            // on the oncoming side.
            Host.run(36f, 0.5f);
            Assert.Equal(0.3f, RaceMaster.instance.DistanceTraveled, 3);
            Assert.Equal(0, RaceMaster.instance.DistanceScore);
            Assert.Equal(0f, RaceMaster.instance.HighSpeedTime);
            Assert.Equal(0f, RaceMaster.instance.OppositeDirTime);
            Assert.Equal(2, Scenes.playerCar.CurrentRealGear);

            // A second race in two way mode. 120 km/h for 30 s makes 1 km, which is expected to
            // give about 1000 distance points. Every second counts both as high speed and as
            // opposite direction.
            race(0, GameDataContainer.GAME_TYPE.TWO_WAYS);
            drive(120, true);
            Host.run(30f, 0.5f);
            Assert.InRange(RaceMaster.instance.DistanceScore, 995, 1001);
            Assert.Equal(30f, RaceMaster.instance.HighSpeedTime, 2);
            Assert.Equal(30f, RaceMaster.instance.OppositeDirTime, 2);
            // The remainder, about 3000 for 30 s, is the part of the total that comes from the
            // timed bonuses.
            Assert.InRange(RaceMaster.instance.TotalScore - RaceMaster.instance.DistanceScore, 2995, 3000);

            crash();
            // After the crash the race is over, so the extra 5 s must not add any more high speed
            // time.
            Host.run(5f);
            Assert.False(RaceMaster.instance.IsGameOn);
            Assert.Equal(30f, RaceMaster.instance.HighSpeedTime, 2);
        }

        [Fact]
        public void pauseStopsTimeAndMutesSoundsUntilResumed()
        {
            race();
            drive(100);
            tap("Pause");

            // A time scale of 0 freezes the race. Two seconds later the distance is still 0 even
            // though the speed is 100.
            Assert.Equal(0f, Time.timeScale);
            Assert.True(active("PauseMenuPanel"));
            Assert.False(active("Pause"));
            Assert.Equal(0f, SettingsDataContainer.instance.soundEffectsVolume);
            Assert.True(printed("[analytics] Pause Button | Tap"));
            Host.run(2f);
            Assert.Equal(0f, RaceMaster.instance.DistanceTraveled);

            // Resume reads the effects volume again from PlayerPrefs instead of restoring the old
            // value, so the new 0.4 must show up.
            PlayerPrefs.SetFloat("soundEffectsVolume", 0.4f);
            tap("Resume");
            Assert.Equal(1f, Time.timeScale);
            Assert.True(active("Pause"));
            Assert.Equal(0.4f, SettingsDataContainer.instance.soundEffectsVolume);
            Assert.True(printed("[analytics] Continue | Tap"));
        }

        [Fact]
        public void theBackgroundPausesARaceThatStaysPausedOnReturn()
        {
            race();
            Host.pauseApplication(true);
            Assert.True(active("PauseMenuPanel"));
            Assert.Equal(0f, Time.timeScale);

            // Returning from the background does not resume the race. Only the Resume button sets
            // the time scale back to 1.
            Host.pauseApplication(false);
            Assert.Equal(0f, Time.timeScale);
            tap("Resume");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(active("PauseMenuPanel"));

            // Once the game is over, going to the background does not pause anything, and the time
            // scale stays at 1.
            RaceMaster.instance.crash();
            Host.pauseApplication(true);
            Host.pauseApplication(false);
            Assert.Equal(1f, Time.timeScale);
        }

        [Theory]
        [InlineData(0, GameDataContainer.GAME_TYPE.ONE_WAY, 3)]
        [InlineData(1, GameDataContainer.GAME_TYPE.TWO_WAYS, 18)]
        public void gameOverRewardsMultiplyByModeAndCar(int car, GameDataContainer.GAME_TYPE mode, int reward)
        {
            // Car 1 is given a multiplier of 3. With a mode multiplier of 2 for two ways, the 3
            // coin base becomes 3 × 2 × 3 = 18. Car 0 in one way mode stays at 3.
            GameConstants.CarMultiplyer_2 = 3;
            race(car, mode);
            for (int i = 0; i < 3; i++)
                RaceMaster.instance.closeOvertake();
            crash();

            Assert.True(active("GameOverPanel"));
            // Three close overtakes give a reward of 30 and a score of 3 × 200 = 600. With no
            // stored best, 600 is saved as that mode's highest score, yet the title does not say
            // it is a new high score.
            Assert.Equal("30", text("CloseOvertakesReward"));
            Assert.Equal(reward.ToString(), text("TotalCashReward"));
            Assert.Equal(reward, ProfileDataContainer.instance.getUserCash());
            Assert.Equal(600f, mode == GameDataContainer.GAME_TYPE.ONE_WAY
                ? ProfileDataContainer.instance.highestScoreOneWay : ProfileDataContainer.instance.highestScoreTwoWays);
            Assert.True(active("YourScoreTitle"));
            Assert.False(active("NewHighScoreTitle"));
            Assert.False(printed("submitted"));
        }

        [Fact]
        public void aNewBestDistanceIsStoredSubmittedAndUnlocksTheCityAchievement()
        {
            // A stored best of 4 km is set so that this run, at 360 km/h for 51 s = 5.1 km, beats
            // it.
            PlayerPrefs.SetFloat("highscoreoneway", 4f);
            race(0, GameDataContainer.GAME_TYPE.ONE_WAY, GameDataContainer.WORLD_TYPE.WORLD_CHENNAI);
            drive(360);
            Host.run(51f, 0.5f);
            crash();

            float distance = RaceMaster.instance.DistanceTraveled;
            Assert.Equal(distance, PlayerPrefs.GetFloat("highscoreoneway"));
            Assert.True(active("NewHighScoreTitle"));
            Assert.False(active("YourScoreTitle"));
            Assert.Equal(distance.ToString("0.00") + " KM", text("TotalScore"));
            // The leaderboard takes the distance in hundredths. For example, 5.1 km is submitted
            // as 510.
            Assert.True(printed("[services] score " + (long)Mathf.Round(distance * 100) + " submitted to YOUR_LEADERBOARD_ONE_WAY_ID"));
            Assert.True(printed("[services] achievement YOUR_ACHIEVEMENT_ID_GAMEOVER_CHENNAI_KING unlocked"));
            Assert.True(printed("[analytics] End - OW | Distance | 5 | 0"));
            // The score URL carries the distance with two decimals, the one way mode as "1l" and
            // Chennai's team code.
            Assert.True(printed("irlsubmit.php?action=write&score=" + distance.ToString("0.00") + "&gamemode=1l&team=MAA"));
        }

        [Fact]
        public void theGameOverButtonsShareSignInAndOpenTheirPanels()
        {
            race();
            crash();
            tap("WhatsApp");
            Assert.True(printed("[url] whatsapp://send?text="));
            Assert.Equal("IDEAS FOR IMPROVEMENT!", text("FeedbackText"));

            // The first Leaderboard tap only signs in. The panel opens on the second tap, once the
            // user is signed in.
            tap("Leaderboard");
            Assert.True(printed("[services] signed in"));
            Assert.False(active("LeaderboardPanel"));
            tap("Leaderboard");
            Assert.True(active("LeaderboardPanel"));
            tap("CityLeaderboard");
            tap("TwoWayLeaderboard");
            tap("CloseLeaderboard");
            Assert.False(active("LeaderboardPanel"));

            tap("Feedback");
            Assert.True(active("FeedbackPanel"));
            // Each panel button must log its own tap event.
            foreach (string e in new[] { "Open Leaderboard", "Leaderboard - City", "Leaderboard - TW", "Open Feedback" })
                Assert.True(printed("[analytics] " + e + " | Tap"));
        }

        [Fact]
        public void raceEscapePausesThenClosesPopUpsThenReturnsToTheGarage()
        {
            race();
            // During the race the first escape pauses and the second one resumes.
            escape();
            Assert.Equal(0f, Time.timeScale);
            escape();
            Assert.Equal(1f, Time.timeScale);

            crash();
            // Signing in ahead of time lets the first Leaderboard tap open the panel, so two
            // pop-ups are open at once.
            GameServicesHelper.signedIn = true;
            tap("Leaderboard");
            tap("Feedback");
            // Escape closes the pop-ups one at a time, starting with the leaderboard, and leaves
            // the game over panel showing.
            escape();
            Assert.False(active("LeaderboardPanel"));
            Assert.True(active("FeedbackPanel"));
            escape();
            Assert.False(active("FeedbackPanel"));
            Assert.True(active("GameOverPanel"));

            // With no pop-up left, escape leaves for the loading garage scene one frame later and
            // sets the garage type to GARAGE.
            escape();
            Host.runFrame();
            Assert.Equal("loadingGarage", Host.sceneName);
            Assert.Equal(GameDataContainer.GARAGE_TYPE.GARAGE, GameDataContainer.instance.garageType);
        }
    }
}
