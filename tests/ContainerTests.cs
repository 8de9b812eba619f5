/*
 * Checks the game's data containers, mostly through the race scene as Host loads it and partly on
 * containers the test base creates. The race scene must publish a single ContainerMaster that a
 * second one cannot replace. The random pickers for tiles, traffic cars and crash sounds must each
 * reach every entry, and each quality level must set its own quality index. The UI container must
 * publish itself and name each unset slot-button prefab, and the achievements manager must log
 * that it was reached.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Source.Containers;
using Assets.Source.DataControl.AudioData;
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.DataControl.Traffic;
using Assets.Source.DataControl.UI;
using Assets.Source.TileControl.Base;
using Assets.Source.Vehicles.TrafficCars;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ContainerTests : GameTest
    {
        [Fact]
        public void theRaceSceneHasOneContainerMasterWithItsFourContainers()
        {
            scene("race");
            // The first instance is kept so it can be compared after a duplicate is added and
            // again after the scene is reloaded.
            ContainerMaster first = ContainerMaster.instance;
            Assert.Equal("Tiles", first.tilesContainer.name);
            Assert.False(printed("container is null"));

            GameObject second = new GameObject("SecondWorld");
            second.AddComponent<ContainerMaster>();

            Assert.Same(first, ContainerMaster.instance);
            // With the stub's ==, a destroyed object equals null, so this checks that the
            // duplicate's object was destroyed; no frame runs in between, so a Destroy queued for
            // the frame's end would not yet count.
            Assert.False(second != null);
            // All four lines come after the duplicate is added, since none had been printed before
            // it.
            Assert.Equal(4, count("container is null"));

            scene("race");
            Assert.NotSame(first, ContainerMaster.instance);
        }

        [Fact]
        public void everyTileOfTheSelectedCityComesOut()
        {
            scene("race");
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_KOLKATA;
            BaseTile[] tiles = GameDataContainer.instance.tilesWorld_KOLKATA_Prefabs;
            Assert.Equal(4, tiles.Length);

            HashSet<BaseTile> picked = new HashSet<BaseTile>();
            // With a uniform pick over four tiles, any one tile is missed in 400 draws with chance
            // (3/4)^400, so a miss here means that tile can never come out.
            for (int i = 0; i < 400; i++)
                picked.Add(GameDataContainer.instance.getTile());

            Assert.Equal(tiles.ToHashSet(), picked);
        }

        [Fact]
        public void everyTrafficCarAndCrashSoundComesOut()
        {
            scene("race");
            HashSet<TrafficCar> cars = new HashSet<TrafficCar>();
            HashSet<AudioClip> crashes = new HashSet<AudioClip>();
            for (int i = 0; i < 300; i++)
            {
                cars.Add(TrafficResourcesContainer.instance.getRandomTrafficCar());
                crashes.Add(AudioDataContainer.instance.getCrashSound());
            }

            Assert.Equal(TrafficResourcesContainer.instance.trafficCars.ToHashSet(), cars);
            Assert.Equal(AudioDataContainer.instance.crashSounds.ToHashSet(), crashes);
        }

        [Fact]
        public void eachQualityLevelAppliesItsQualityIndex()
        {
            settings.initializeContainer();
            Assert.Equal(0, QualitySettings.vSyncCount);

            settings.applyQuality(SettingsDataContainer.QUALITY_LEVEL.MID);
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            settings.applyQuality(SettingsDataContainer.QUALITY_LEVEL.HIGH);
            Assert.Equal(5, QualitySettings.GetQualityLevel());
            settings.applyQuality(SettingsDataContainer.QUALITY_LEVEL.LOW);
            Assert.Equal(0, QualitySettings.GetQualityLevel());
        }

        [Fact]
        public void theUiContainerPublishesItselfAndNamesEachMissingPrefab()
        {
            ui.paintSlotButton = new GameObject("PaintSlotButton");
            ui.initializeContainer();

            Assert.Same(ui, UiDataContainer.instance);
            Assert.False(printed("Paint slot button prefab is null"));
            Assert.True(printed("Wheel slot button prefab is null"));
            Assert.True(printed("Upgrade slot button prefab is null"));
        }

        [Fact]
        public void achievementsManagerReportsThatProcessWasReached()
        {
            scene("race");
            obj("AchievementsManager").GetComponent<AchievementsManager>().Process(1);

            Assert.True(printed("[log] AchievementsManager Reached"));
        }
    }
}
