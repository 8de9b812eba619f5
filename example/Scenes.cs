/*
 * Builds the shared data containers and prefab assets through Host.build(makeAssets) and registers
 * builders for six scene names. Each builder creates GameObjects, adds the game's components and
 * wires their fields and button listeners by hand. Every scene gets a DataMaster over the same
 * containers array, so one set of container instances serves all scenes. Menu, garage and race
 * also add the music player and sound object through common; the loading scenes do not. The race
 * builder stores its car in playerCar, which Program's drive command reads.
 */
using System.Collections.Generic;
using Assets.Source.Audio.Components;
using Assets.Source.Containers;
using Assets.Source.DataControl.AudioData;
using Assets.Source.DataControl.Base;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.GamePreferences;
using Assets.Source.DataControl.Master;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.DataControl.Traffic;
using Assets.Source.DataControl.UI;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.Game.Race;
using Assets.Source.GarageSystem;
using Assets.Source.Loading;
using Assets.Source.TileControl.Base;
using Assets.Source.UI.Loading.Base;
using Assets.Source.UI;
using Assets.Source.UI.Base;
using Assets.Source.UI.Components;
using Assets.Source.UI.Master;
using Assets.Source.Vehicles.Base;
using Assets.Source.Vehicles.TrafficCars;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Plays the engine's part: the data container assets and prefabs, made once, and the scenes
    /// that the game loads by name, built from the game's classes with the values a scene holds.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Filled by makeAssets and handed to each scene's DataMaster; it must exist before any
        /// scene builder runs.
        /// </summary>
        static BaseDataContainer[] containers;

        /// <summary>The player car of the race scene, driven by the console's commands.</summary>
        public static BasePlayerCar playerCar;

        public static void register()
        {
            // The assets builder is handed over before the scenes, because every scene builder
            // reads containers.
            Host.build(makeAssets);
            // The three loading scenes differ only in their LOADING_TARGET; the menu's Play button
            // loads loadingGarage and GarageMaster.startGame loads loadingRace.
            Host.registerScene("loadingMenu", () => loading(BaseLoadingScreen.LOADING_TARGET.MENU_SCENE));
            Host.registerScene("loadingGarage", () => loading(BaseLoadingScreen.LOADING_TARGET.GARAGE_SCENE));
            Host.registerScene("loadingRace", () => loading(BaseLoadingScreen.LOADING_TARGET.RACE_SCENE));
            Host.registerScene("menu", menu);
            Host.registerScene("garage", garage);
            Host.registerScene("race", race);
        }

        /// <summary>
        /// SetParent with false keeps the child's local transform. An inactive object hides all its
        /// later children from GameObject.Find and from the screen dump, even though the children
        /// themselves are active.
        /// </summary>
        static GameObject obj(string name, GameObject parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
                go.transform.SetParent(parent.transform, false);
            if (!active)
                go.SetActive(false);
            return go;
        }

        static Text text(string name, GameObject parent, string value = "")
        {
            Text text = obj(name, parent).AddComponent<Text>();
            text.text = value;
            return text;
        }

        /// <summary>
        /// Returns the GameObject rather than the Button so callers can add more to it, such as a
        /// RawImage or a child Text.
        /// </summary>
        static GameObject button(string name, GameObject parent, UnityAction onClick)
        {
            GameObject go = obj(name, parent);
            go.AddComponent<Button>().onClick.AddListener(onClick);
            return go;
        }

        /// <summary>
        /// Moves the panel flow one step: location to game type to garage.
        /// </summary>
        static void show(GameObject hide, GameObject open)
        {
            hide.SetActive(false);
            open.SetActive(true);
        }

        static void makeAssets()
        {
            GameDataContainer game = ScriptableObject.CreateInstance<GameDataContainer>();
            game.garageType = GameDataContainer.GARAGE_TYPE.CITY;
            game.gearsRatios = new[] { 130f, 325f, 520f, 780f, 1040f };
            // The four tile prefabs form one array shared by all five cities, so every city choice
            // yields the same tiles.
            BaseTile[] tiles = { tile("TileA"), tile("TileB"), tile("TileC"), tile("TileD") };
            game.tilesWorld_DELHI_Prefabs = game.tilesWorld_MUMBAI_Prefabs = game.tilesWorld_BANGALORE_Prefabs
                = game.tilesWorld_CHENNAI_Prefabs = game.tilesWorld_KOLKATA_Prefabs = tiles;

            AudioDataContainer audio = ScriptableObject.CreateInstance<AudioDataContainer>();
            audio.menuMusicClips = new[] { new AudioClip("MenuTheme1", 90f), new AudioClip("MenuTheme2", 90f) };
            audio.raceMusicClips = new[] { new AudioClip("RaceTheme1", 120f), new AudioClip("RaceTheme2", 120f) };
            audio.purchaseSound = new AudioClip("Purchase", 1f);
            audio.buttonClickSound = new AudioClip("Click", 0.2f);
            audio.upgradeClickSound = new AudioClip("Upgrade", 1f);
            audio.engineSound = new AudioClip("Engine", 5f);
            audio.crashSounds = new[] { new AudioClip("Crash1", 1f), new AudioClip("Crash2", 1f) };
            audio.hitSound = new AudioClip("Hit", 1f);
            audio.gearShiftSound = new AudioClip("GearShift", 0.5f);
            audio.skidSound = new AudioClip("Skid", 1f);

            CarsResourcesContainer cars = ScriptableObject.CreateInstance<CarsResourcesContainer>();
            // Four colours; i < 2 unlocks red and blue, while white and black start locked.
            Color[] colors = { new Color(1f, 0f, 0f), new Color(0f, 0f, 1f), new Color(1f, 1f, 1f), new Color(0f, 0f, 0f) };
            cars.paintDataSlots = new PaintDataSlot[colors.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                cars.paintDataSlots[i] = new PaintDataSlot();
                cars.paintDataSlots[i].paintSpecs.isUnlocked = i < 2;
                cars.paintDataSlots[i].paintObject.garagePaintColor = colors[i];
            }

            TrafficResourcesContainer traffic = ScriptableObject.CreateInstance<TrafficResourcesContainer>();
            // Each traffic car is a separate asset object with a TrafficCar component.
            foreach (string name in new[] { "Rickshaw", "Taxi", "Bus" })
                traffic.trafficCars.Add(Host.asset(obj(name)).AddComponent<TrafficCar>());

            UiDataContainer ui = ScriptableObject.CreateInstance<UiDataContainer>();
            ui.paintSlotButton = paintSlotButton();
            ui.wheelSlotButton = Host.asset(obj("WheelSlotButton"));
            ui.upgradeButton = Host.asset(obj("UpgradeButton"));
            ui.popUpAddCashPanel = popUpAddCashPanel();

            // Eight containers; the game prefs, profile and settings containers are created with
            // no fields set here.
            containers = new BaseDataContainer[] { game, ScriptableObject.CreateInstance<GamePrefsContainer>(),
                ScriptableObject.CreateInstance<ProfileDataContainer>(), ScriptableObject.CreateInstance<SettingsDataContainer>(),
                audio, ui, cars, traffic };
        }

        static BaseTile tile(string name)
        {
            return Host.asset(obj(name)).AddComponent<BaseTile>();
        }

        static GameObject paintSlotButton()
        {
            // PaintButton's paintImage is an Image on the same object, and a child Lock object
            // serves as its lockImage.
            GameObject prefab = Host.asset(obj("PaintSlotButton"));
            PaintButton paint = prefab.AddComponent<PaintButton>();
            paint.paintImage = prefab.AddComponent<Image>();
            prefab.AddComponent<Button>();
            paint.lockImage = obj("Lock", prefab);
            return prefab;
        }

        static GameObject popUpAddCashPanel()
        {
            // The panel gets a RectTransform, a PopUpAddCash with a Message text, and Confirm and
            // Cancel children that both point back to the panel.
            GameObject prefab = Host.asset(obj("PopUpAddCashPanel"));
            prefab.AddComponent<RectTransform>();
            PopUpAddCash popUp = prefab.AddComponent<PopUpAddCash>();
            popUp.popUpMessageText = text("Message", prefab);
            GameObject confirm = obj("Confirm", prefab);
            confirm.AddComponent<ConfirmButton>().popUpPanel = prefab;
            // No Button is added to Confirm here; confirmButton is whatever Button that object
            // holds once ConfirmButton is added.
            popUp.confirmButton = confirm.GetComponent<Button>();
            obj("Cancel", prefab).AddComponent<CancelButton>().popUpPanel = prefab;
            return prefab;
        }

        /// <summary>What every scene holds: the data master over the shared containers, the sounds.</summary>
        static void common(AudioPlayer.PLAYER_TYPE music)
        {
            // Each of these scenes gets a new DataMaster over the shared containers.
            obj("DataMaster").AddComponent<DataMaster>().dataContainers = containers;
            AudioPlayer player = obj("AudioPlayer").AddComponent<AudioPlayer>();
            player.playerType = music;
            player.play = true;
            obj("AudioObject").AddComponent<AudioObject>();
        }

        /// <summary>
        /// Loading scenes skip common, so they have no music player or sound object, only the data
        /// master, the Loading component and the indicator.
        /// </summary>
        static void loading(BaseLoadingScreen.LOADING_TARGET target)
        {
            obj("DataMaster").AddComponent<DataMaster>().dataContainers = containers;
            GameObject canvas = obj("LoadingCanvas");
            // global:: picks the Loading type declared outside any namespace.
            canvas.AddComponent<global::Loading>().loadingTarget = target;
            Indicator indicator = canvas.AddComponent<Indicator>();
            indicator.anchorIndicator = obj("LoadingIndicator", canvas);
            // The indicator's panel and image both live on the one LoadingIndicator object.
            indicator.loadingPanel = indicator.anchorIndicator.transform;
            indicator.loadingIndicator = indicator.anchorIndicator.AddComponent<Image>();
            text("LoadingText", canvas, "LOADING...");
        }

        static void menu()
        {
            common(AudioPlayer.PLAYER_TYPE.MENU_GARAGE);
            obj("SDKUnityCallbackListener").AddComponent<SDKUnityCallbackListener>();
            GameObject canvas = obj("MenuCanvas");
            // The settings panel starts inactive, so CloseSettings can be tapped only after the
            // Settings button opens it.
            GameObject settings = obj("SettingPanel", canvas, false);
            button("CloseSettings", settings, () => settings.SetActive(false));
            IntroBackButtonScript back = canvas.AddComponent<IntroBackButtonScript>();
            back.settingPanel = settings;
            button("Play", canvas, () =>
            {
                // Play fixes the garage type to CITY before the garage loading scene is loaded.
                GameDataContainer.instance.garageType = GameDataContainer.GARAGE_TYPE.CITY;
                SceneManager.LoadScene("loadingGarage");
            });
            button("Settings", canvas, () => settings.SetActive(true));
            button("Exit", canvas, back.Exit);
            button("Cancel", canvas, back.Cancel);
            button("ExitPromoLink", canvas, back.ExitPromoLink);

            GameObject alsoPlayPanel = obj("AlsoPlayPanel", canvas);
            AlsoPlay alsoPlay = alsoPlayPanel.AddComponent<AlsoPlay>();
            // Each promo button also carries a RawImage that is assigned to the matching promo
            // field.
            alsoPlay.promo_1 = button("Promo1", alsoPlayPanel, alsoPlay.Promo_Button_1).AddComponent<RawImage>();
            alsoPlay.promo_2 = button("Promo2", alsoPlayPanel, alsoPlay.Promo_Button_2).AddComponent<RawImage>();
            alsoPlay.promo_3 = button("Promo3", alsoPlayPanel, alsoPlay.Promo_Button_3).AddComponent<RawImage>();
            alsoPlay.promo_4 = button("Promo4", alsoPlayPanel, alsoPlay.Promo_Button_4).AddComponent<RawImage>();
        }

        static void garage()
        {
            common(AudioPlayer.PLAYER_TYPE.MENU_GARAGE);
            obj("GarageMaster").AddComponent<GarageMaster>();
            GarageMerchant merchant = obj("GarageMerchant").AddComponent<GarageMerchant>();
            GameObject canvas = obj("GarageCanvas");
            UiMaster master = canvas.AddComponent<UiMaster>();
            master.rootPanel = canvas;

            // The three flow panels start active; addCash starts hidden until something activates
            // it.
            GameObject location = obj("LocationPanel", canvas);
            GameObject gameType = obj("GameTypePanel", canvas);
            GameObject garagePanel = obj("GaragePanel", canvas);
            GameObject addCash = obj("AddCashPanel", canvas, false);

            LocationPanel cities = location.AddComponent<LocationPanel>();
            text("ChooseCity", location, "CHOOSE YOUR CITY");
            // Each city button calls the matching chooser on LocationPanel, then hides the
            // location panel and shows the game type panel.
            button("Delhi", location, () => { cities.chooseLocationWorldDelhi(); show(location, gameType); });
            button("Mumbai", location, () => { cities.chooseLocationWorldMumbai(); show(location, gameType); });
            button("Bengaluru", location, () => { cities.chooseLocationWorldBangalore(); show(location, gameType); });
            button("Chennai", location, () => { cities.chooseLocationWorldChennai(); show(location, gameType); });
            button("Kolkata", location, () => { cities.chooseLocationWorldKolkata(); show(location, gameType); });
            button("Achievements", location, cities.ShowAchivement);

            GameTypePanel types = gameType.AddComponent<GameTypePanel>();
            types.highestScoreOneWayText = text("HighestScoreOneWay", gameType);
            types.highestScoreTwoWaysText = text("HighestScoreTwoWays", gameType);
            types.CoinMultiplierText = text("CoinMultiplier", gameType);
            // Choosing one way or two ways sets the game type, then moves on to the garage panel.
            button("OneWay", gameType, () => { types.selectGameTypeOneWay(); show(gameType, garagePanel); });
            button("TwoWays", gameType, () => { types.selectGameTypeTwoWays(); show(gameType, garagePanel); });

            button("PreviousCar", garagePanel, () => master.switchCar(-1));
            button("NextCar", garagePanel, () => master.switchCar(1));
            // GarageMerchant.purchaseCar does nothing for car 0 or a car already bought; otherwise
            // it buys if the cash covers the price, or raises onPurchaseFailed with the price.
            button("BuyCar", garagePanel, merchant.purchaseCar);
            button("StartRace", garagePanel, master.startGame);
            GameObject paint = obj("PaintPanel", garagePanel);
            paint.AddComponent<PaintPanel>();

            addCash.AddComponent<AddCashPanel>();
            text("CoinPacks", addCash, "BUY COINS");
            button("CloseAddCash", addCash, () => addCash.SetActive(false));

            master.garagePanel = garagePanel;
            master.gameTypePanel = gameType;
            master.locationPanel = location;
            master.paintPanel = paint;
            // panels holds the city, game type and add-cash components; the paint panel is
            // assigned separately.
            master.panels = new List<BasePanel> { cities, types, addCash.GetComponent<AddCashPanel>() };

            // The back button script receives all four panels.
            GarageBackButtonScript back = canvas.AddComponent<GarageBackButtonScript>();
            back.locationPanel = location;
            back.gameTypePanel = gameType;
            back.garagePanel = garagePanel;
            back.addCashPanel = addCash;
        }

        static void race()
        {
            common(AudioPlayer.PLAYER_TYPE.RACE);
            GameObject world = obj("World");
            ContainerMaster containerMaster = world.AddComponent<ContainerMaster>();
            containerMaster.triggersContainer = obj("Triggers", world).transform;
            containerMaster.spawnPointsContainer = obj("SpawnPoints", world).transform;
            containerMaster.trafficContainer = obj("Traffic", world).transform;
            containerMaster.tilesContainer = obj("Tiles", world).transform;
            // RaceMaster sets IsGameOn in Start, but counts distance and time only after
            // BasePlayerCar.onPlayerRef has delivered the car.
            obj("RaceMaster").AddComponent<RaceMaster>();
            obj("AchievementsManager").AddComponent<AchievementsManager>();
            // Stored for the console's drive command; it is replaced each time a race scene is
            // built.
            playerCar = obj("PlayerCar").AddComponent<BasePlayerCar>();

            GameObject canvas = obj("RaceCanvas");
            UiRaceMaster master = canvas.AddComponent<UiRaceMaster>();
            GameObject dashboard = obj("DashboardPanel", canvas);
            master.dashboardPanel = dashboard;
            master.totalScoreText = text("BestScore", dashboard);
            master.speedText = text("Speed", dashboard);
            master.gear = text("Gear", dashboard);
            master.distanceText = text("Distance", dashboard);
            master.distanceScoreText = text("DistanceScore", dashboard);
            master.highSpeedScoreText = text("HighSpeedScore", dashboard);
            master.closeOvertakes = text("CloseOvertakes", dashboard);
            master.overtakesScore = text("OvertakesScore", dashboard);
            master.oppositeDirScore = text("OppositeDirScore", dashboard);
            master.oppositeDirTime = text("OppositeDirTime", dashboard);
            master.scoreText = text("Score", dashboard);
            master.controlsPanel = obj("ControlsPanel", canvas);

            // Pause and Resume both call setPause.
            master.pauseMenuButton = button("Pause", canvas, master.setPause);
            master.pauseMenuPanel = obj("PauseMenuPanel", canvas, false);
            button("Resume", master.pauseMenuPanel, master.setPause);

            // The game over panel starts inactive, so its buttons and its leaderboard and feedback
            // children stay hidden until it is shown.
            GameObject gameOver = obj("GameOverPanel", canvas, false);
            master.gameOverPanel = gameOver;
            GameOverPanel results = gameOver.AddComponent<GameOverPanel>();
            results.yourScoreTitleText = text("YourScoreTitle", gameOver, "YOUR SCORE");
            results.yourNewHighScoreTitleText = text("NewHighScoreTitle", gameOver, "NEW HIGH SCORE");
            results.totalScoreText = text("TotalScore", gameOver);
            results.totalDistanceText = text("TotalDistance", gameOver);
            results.closeOvertakesCount = text("CloseOvertakesCount", gameOver);
            results.keepAboveText = text("KeepAbove", gameOver);
            results.oppositeDirection = text("OppositeDirection", gameOver);
            results.totalDistanceRewardText = text("DistanceReward", gameOver);
            results.closeOvertakesCountRewardText = text("CloseOvertakesReward", gameOver);
            results.keepAboveRewardText = text("KeepAboveReward", gameOver);
            results.oppositeDirectionRewardText = text("OppositeDirectionReward", gameOver);
            results.totalCashRewardText = text("TotalCashReward", gameOver);
            button("WhatsApp", gameOver, results.WhatsAppButton);
            button("RateUs", gameOver, results.RateUs);
            button("Achievements", gameOver, results.Achievements);
            button("Leaderboard", gameOver, results.ShowLeaderboard);
            // The FeedbackText is a child of the Feedback button, which button returns as its
            // GameObject.
            results.feedbackButtonDynamicText = text("FeedbackText", button("Feedback", gameOver, results.Feedback));

            GameObject leaderboard = obj("LeaderboardPanel", gameOver, false);
            // The same leaderboard object is shared by the results panel and the race UI master.
            results.leaderboardPopup = master.leaderboardPanel = leaderboard;
            button("CityLeaderboard", leaderboard, results.LogGAForCityLeaderboard);
            button("IndividualLeaderboard", leaderboard, results.LogGAForIndividualLeaderboard);
            button("OneWayLeaderboard", leaderboard, results.LogGAForOneWayLeaderboard);
            button("TwoWayLeaderboard", leaderboard, results.LogGAForTwoWayLeaderboard);
            // Closing calls CloseLeaderboard and also deactivates the panel directly.
            button("CloseLeaderboard", leaderboard, () => { results.CloseLeaderboard(); leaderboard.SetActive(false); });

            GameObject feedback = obj("FeedbackPanel", gameOver, false);
            results.feedbackPopup = master.feedbackPanel = feedback;
            // The feedback panel's default text comes from GameConstants.FeedbackDefaultText.
            text("FeedbackDefault", feedback, GameConstants.FeedbackDefaultText);
        }
    }
}
