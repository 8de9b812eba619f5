/*
 * Runs the in-race interface. Each frame Update counts down _counter and refreshes the dashboard
 * texts on every 10th frame from playerCar and RaceMaster.instance. It also checks whether the
 * race has stopped, to show the game over panel, and handles Escape. The player car arrives
 * through the static BasePlayerCar.onPlayerRef event while this object is enabled; until then the
 * dashboard is not updated. setPause and OnApplicationPause both change Time.timeScale, the pause
 * panels and the sound effects volume, through the shared _isPaused flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.Source.Utilities;
using Assets.Source.Game.Race;
using Assets.Source.Vehicles.Base;
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.SettingsData;

namespace Assets.Source.UI.Master
{
    public class UiRaceMaster : MonoBehaviour, IMessaging
    {
        //Dashboard UI components
        [Header("Dashboard UI components")]
        public Text totalScoreText;
        public Text speedText;
        public Text highSpeedScoreText;
        public Text distanceText;
        public Text distanceScoreText;
        public Text closeOvertakes;
        public Text overtakesScore;
        public Text oppositeDirScore;
        public Text oppositeDirTime;

        public Text scoreText;
        public Text gear;

        //UI Canvas Panels
        [Header("Pause menu elements")]
        public GameObject pauseMenuPanel;
        public GameObject pauseMenuButton;

        //Game Over UI Image
        [Header("Game over UI components")]
        public GameObject gameOverPanel;
        public GameObject leaderboardPanel;    
        public GameObject feedbackPanel;    

        //All the different UI Panels
        [Header("Other race UI panels")]
        public GameObject controlsPanel;
        public GameObject dashboardPanel;

        //Player Car Reference
        [Header("Other references")]
        public BasePlayerCar playerCar;

        // Local variables
        bool _isGameOverScreenSpawned = false;
        /// <summary>
        /// Shared by setPause and OnApplicationPause. Going to the background sets it to true, so
        /// the next setPause call flips it to false and resumes the race.
        /// </summary>
        bool _isPaused;
        /// <summary>
        /// Frame countdown: starting at 10, it reaches 0 on the 10th Update, which triggers a
        /// dashboard refresh and a reset to 10.
        /// </summary>
        int _counter = 10;

        public void OnEnable()
        {
            subscribe();
        }

        public void OnDisable()
        {
            unsubscribe();
        }

        // Update is called once per frame
        public void Update()
        {
            //Update Dashboard UI
            _counter--;
            if (_counter <= 0)
            {
                updateDashboardUi();
                _counter = 10;
            }
            //Update Game Over UI
            updateGameOverScreen();

            //Check for other input
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Escape is resolved in order: while the race runs it toggles pause; otherwise it
                // closes a leaderboard or feedback overlay on the game over panel; with the game
                // over panel alone it leaves for the garage.
                if (RaceMaster.instance.IsGameOn)
                {
                    setPause();
                }
                else if (gameOverPanel.activeInHierarchy && leaderboardPanel.activeInHierarchy)
                {
                    // The banner is shown again when an overlay closes back to the plain game over
                    // panel.
                    MoPub.showBanner(true);
                    leaderboardPanel.SetActive(false);
                }
                else if (gameOverPanel.activeInHierarchy && feedbackPanel.activeInHierarchy)
                {
                    MoPub.showBanner(true);
                    feedbackPanel.SetActive(false);
                }
                else if (gameOverPanel.activeInHierarchy)
                {
                    MoPub.showBanner(false);
                    // Set before the scene load so UiMaster.loadPanels in the menu takes its
                    // GARAGE branch and opens the garage panel.
                    GameDataContainer.instance.garageType = GameDataContainer.GARAGE_TYPE.GARAGE;
                    SceneManager.LoadScene("loadingGarage");
                }
            }
        }

        //Update Dashboard UI - Called on every 10th frame to update all the UI elements values
        void updateDashboardUi()
        {
            //Update UI if the player car is not null
            if (playerCar != null)
            {
                if (speedText.text != playerCar.carDashboard.actualRealSpeed.ToString())
                {
                    // The displayed speed is the raw dashboard speed divided by 6.5 and rounded;
                    // for example, 130 shows as 20.
                    speedText.text = Mathf.RoundToInt(playerCar.carDashboard.actualRealSpeed / 6.5f).ToString();
                }

                if (gear.text != playerCar.CurrentRealGear.ToString())
                    gear.text = playerCar.CurrentRealGear.ToString();

                if (distanceText.text != RaceMaster.instance.DistanceTraveled.ToString())
                {
                    // Two decimal places; for example, 1.5 shows as "1.50".
                    distanceText.text = RaceMaster.instance.DistanceTraveled.ToString("0.00");
                }

                if (closeOvertakes.text != RaceMaster.instance.CloseOvertakes.ToString())
                {
                    closeOvertakes.text = RaceMaster.instance.CloseOvertakes.ToString();
                }

                if (overtakesScore.text != RaceMaster.instance.OvertakesScore.ToString())
                {
                    overtakesScore.text = RaceMaster.instance.OvertakesScore.ToString();
                }

                if (distanceScoreText.text != RaceMaster.instance.DistanceScore.ToString())
                {
                    distanceScoreText.text = RaceMaster.instance.DistanceScore.ToString();
                }

                if (totalScoreText.text != RaceMaster.instance.TotalScore.ToString())
                {
                    // The total-score text shows the stored high score for the current game type,
                    // read from PlayerPrefs with 0 when the key is missing; for example, 1234.5
                    // shows as "1234.50". Other game types leave the text unchanged.
                    if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.ONE_WAY)
                    {
                        totalScoreText.text = PlayerPrefs.GetFloat("highscoreoneway",0).ToString("0.00");
                    }

                    else if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.TWO_WAYS)
                    {
                        totalScoreText.text = PlayerPrefs.GetFloat("highscoretwoway",0).ToString("0.00");
                    }
                }

                if (highSpeedScoreText.text != RaceMaster.instance.HighSpeedScore.ToString())
                {
                    highSpeedScoreText.text = RaceMaster.instance.HighSpeedScore.ToString();
                }

                if (oppositeDirScore.text != RaceMaster.instance.OppositeDirScore.ToString())
                {
                    oppositeDirScore.text = RaceMaster.instance.OppositeDirScore.ToString();
                }

                if (oppositeDirTime.text != RaceMaster.instance.OppositeDirTime.ToString())
                {
                    oppositeDirTime.text = RaceMaster.instance.OppositeDirTime.ToString();
                }
            }
        }

        //Update Game Over UI - Called on the last loop of the game to show the game over screen
        void updateGameOverScreen()
        {
            // The flag is overwritten from IsGameOn on every frame, so whenever the race is not
            // on, showGameOverScreen is called each frame.
            _isGameOverScreenSpawned = RaceMaster.instance.IsGameOn;

            //Check if the game is over
            if (!_isGameOverScreenSpawned)
            {
                //Show the game over UI if the game is created and spawned
                showGameOverScreen();

                _isGameOverScreenSpawned = true;
            }
        }

        //Shows the game over screem
        void showGameOverScreen()
        {
            // The activeSelf check makes the repeated calls do nothing once the panel is shown.
            if (!gameOverPanel.activeSelf)
            {
                gameOverPanel.SetActive(true);
            }
        }

        //Receive the player car reference
        void receivePlayerRef(object player)
        {
            // The cast throws an InvalidCastException if the event payload is not a BasePlayerCar.
            playerCar = (BasePlayerCar)player;
        }

        //Message subscribe
        public void subscribe()
        {
            BasePlayerCar.onPlayerRef += receivePlayerRef;
        }

        //Message unsubscribe
        public void unsubscribe()
        {
            BasePlayerCar.onPlayerRef -= receivePlayerRef;
        }

        // Toggle the pause state of the race
        public void setPause()
        {
            // Each call flips the state, so the same button or Escape press both pauses and
            // resumes.
            _isPaused = !_isPaused;

            if (_isPaused)
            {
                Time.timeScale = 0;
            }
            else if (!_isPaused)
            {
                Time.timeScale = 1;
            }

            // The pause panel and the pause button are always set to opposite states.
            pauseMenuPanel.SetActive(_isPaused);
            pauseMenuButton.SetActive(!_isPaused);
            // Called on both pause and resume.
            InterstitialHandler.InterstitialEventOccrred();

            if (_isPaused)
            {
                // Sound effects are muted while paused. On resume, the volume is read back from
                // PlayerPrefs, which gives 0 if the key was never saved.
                SettingsDataContainer.instance.soundEffectsVolume = 0;
            }
            else if (!_isPaused)
            {
                SettingsDataContainer.instance.soundEffectsVolume = PlayerPrefs.GetFloat("soundEffectsVolume", 0);
            }

            // The analytics event is chosen from the time scale just set: 0 logs the pause tap,
            // and 1 logs the continue tap.
            if (Time.timeScale == 0)
            {
                GAHelper.LogEvent("Pause Button", "Tap");
            }
            else if (Time.timeScale == 1)
            {
                GAHelper.LogEvent("Continue", "Tap");
            }
           
        }

        /// <summary>
        /// Going to the background always shows the pause menu and stops time. On return, time
        /// and sound effects restart only if no race is running, so a live race stays paused
        /// until the player resumes.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
           
            if (pauseStatus)
            {
                _isPaused = true;
                SettingsDataContainer.instance.soundEffectsVolume = 0;
                Debug.Log("Game Pausd " + pauseStatus);
                pauseMenuPanel.SetActive(pauseStatus);
                pauseMenuButton.SetActive(!pauseStatus);
                Time.timeScale = 0;
            }
            else if(!pauseStatus)
            {
                if (!RaceMaster.instance.IsGameOn)
                {
                    Time.timeScale = 1;
                    SettingsDataContainer.instance.soundEffectsVolume = PlayerPrefs.GetFloat("soundEffectsVolume", 0);
                }
            }
        }
    }
}
