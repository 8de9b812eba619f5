/*
 * Checks how a DataMaster over the test's own containers loads and saves the player profile at the
 * per-test ProfileData.dat path. The PlayerPrefs key run0 tells a first run from a later one. A
 * first run resets the containers and writes a zero-cash profile, while a later run keeps the
 * saved profile. A file that cannot be read leaves both memory and the file alone, and cash never
 * goes below zero.
 */
using System.IO;
using Assets.Source.DataControl.Components;
using Assets.Source.DataControl.Profile;
using TrafficRacerUtility;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DataTests : GameTest
    {
        string profileFile { get { return Path.Combine(Application.persistentDataPath, "ProfileData.dat"); } }

        [Fact]
        public void theProfileSavedByOneSceneIsLoadedByTheNext()
        {
            GameObject scene = dataMaster();
            ProfileDataContainer.instance.addUserCash(500);
            ProfileDataContainer.instance.setHighestScoreOneWay(3.5f);
            ProfileDataContainer.instance.setHighestScoreTwoWays(2f);

            // Destroying the scene and resetting the container clears memory, so the values below
            // can only come from the saved file.
            Object.DestroyImmediate(scene);
            profile.resetContainer();
            dataMaster();

            Assert.Equal(500, profile.getUserCash());
            Assert.Equal(3.5f, profile.highestScoreOneWay);
            Assert.Equal(2f, profile.highestScoreTwoWays);
        }

        [Fact]
        public void theFirstRunResetsTheContainersAndMarksTheLaunch()
        {
            profile.userCash = 700;

            dataMaster();

            Assert.Equal(0, profile.userCash);
            Assert.True(PlayerPrefs.HasKey("run0"));
            Assert.Equal(0, DataSerializer.ReadFromBinaryFile<ProfileDataObject>(profileFile).cash);
        }

        [Fact]
        public void aLaterRunKeepsTheSavedProfileAndOnlyBetterScores()
        {
            PlayerPrefs.SetString("run0", "check");
            // The saved scores are 4 one way and 1 two ways: 3 is lower and is dropped, while 1.5
            // is higher and replaces 1.
            DataSerializer.WriteToBinaryFile(profileFile, new ProfileDataObject(250, 4f, 1f), false);

            dataMaster();
            profile.setHighestScoreOneWay(3f);
            profile.setHighestScoreTwoWays(1.5f);

            Assert.Equal(250, profile.userCash);
            Assert.Equal(4f, profile.highestScoreOneWay);
            Assert.Equal(1.5f, profile.highestScoreTwoWays);
        }

        [Fact]
        public void anUnreadableProfileIsNeitherResetNorSavedOver()
        {
            PlayerPrefs.SetString("run0", "check");
            File.WriteAllText(profileFile, "not a profile");
            profile.userCash = 300;

            Object.DestroyImmediate(dataMaster());

            Assert.Equal(300, profile.userCash);
            Assert.Equal("not a profile", File.ReadAllText(profileFile));
        }

        [Fact]
        public void cashIsAddedAndSubtractedWithAFloorAtZero()
        {
            profile.addUserCash(300);
            profile.subtractCash(100);
            Assert.Equal(200, profile.getUserCash());

            // 200 minus 500 would be -300; the floor keeps it at 0.
            profile.subtractCash(500);
            Assert.Equal(0, profile.getUserCash());
        }
    }
}
