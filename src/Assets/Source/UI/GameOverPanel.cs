/*
 * Builds the end-of-race results screen from the finished race's figures in RaceMaster. Awake runs
 * initializePanel, which records a new best for the current mode in PlayerPrefs and submits it to
 * the leaderboard. It also sends the distance with a mode and city code in a background web
 * request, fills the stat texts and caches the four cash ratios. Start then runs
 * updateGameOverResults, which needs those ratios; it turns each stat into coins, applies the mode
 * and car multipliers, credits the player once, and logs analytics and achievements. The other
 * public methods are button handlers that check connectivity before opening rating, achievements,
 * leaderboard or feedback views.
 */
using UnityEngine;
using System.Collections;
using Assets.Source.Utilities;
using Assets.Source.DataControl;
using Assets.Source.DataControl.Profile;
using UnityEngine.UI;
using Assets.Source.GarageSystem;
using Assets.Source.Game.Race;
using System;
using I2.Loc;
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.GamePreferences;


namespace Assets.Source.UI
{
    public class GameOverPanel : Base.BasePanel
    {
        [Space(15)]
        public Text totalScoreText;
        public Text totalDistanceText;
        public Text closeOvertakesCount;
        public Text keepAboveText;
        public Text oppositeDirection;
		public Text yourScoreTitleText;
		public Text yourNewHighScoreTitleText;
        [Space(15)]
        public Text totalDistanceRewardText;
        public Text closeOvertakesCountRewardText;
        public Text keepAboveRewardText;
        public Text oppositeDirectionRewardText;
        public Text totalCashRewardText;

		public GameObject feedbackPopup;
		public GameObject leaderboardPopup;

        /// <summary>
        /// Guards updateGameOverResults so coins are credited only once per panel; initializePanel
        /// clears it.
        /// </summary>
        private bool _isRaceFinished = false;

        /// <summary>
        /// The per-stat coin amounts and their total are kept as fields so UpdateGAEvents can
        /// report the final total after it has been computed.
        /// </summary>
        private int _totalDistanceCash;
    private int _closeOvertakesCash;
    private int _keepAboveCash;
    private int _oppositeDirCash;
	private int _totalCashReward;
    /// <summary>
    /// Coins per unit of each stat, copied from GamePrefsContainer in initializePanel. They stay 0
    /// until then, which would make every reward 0.
    /// </summary>
    private float _distanceRatio;
    private float _overtakesRatio;
    private float _keepAboveRatio;
    private float _oppositeDirRatio;

		public Text feedbackButtonDynamicText;


        public void Awake()
        {
            initializePanel();
        }

        public void Start()
        {
            feedbackButtonDynamicText.text = GameConstants.FeedbackButtonText;

            // Start runs after Awake, so the ratios cached by initializePanel are already set when
            // the rewards are computed here.
            updateGameOverResults();
        }

        /// <summary>
        /// Unlocks the current city's achievement once the distance reaches the unlock threshold.
        /// An unrecognised world leaves the name empty, so nothing is unlocked.
        /// </summary>
        void UpdateLevelOverAchievements()
        {
            Debug.Log("UpdateLevelOverAchievements");
            string achievementNameToUnLock = string.Empty;

            if (RaceMaster.instance.DistanceTraveled >= GameConstants.ACHIEVEMENT_UNLOCK_CITY)
            {
                switch (GameDataContainer.instance.worldType)
                {
                    case GameDataContainer.WORLD_TYPE.WORLD_BANGALORE:
                        achievementNameToUnLock = AchievementsManager.ACHIEVEMENT_GAMEOVER_BENGALURU_KING;
                        break;
                    case GameDataContainer.WORLD_TYPE.WORLD_CHENNAI:
                        achievementNameToUnLock = AchievementsManager.ACHIEVEMENT_GAMEOVER_CHENNAI_KING;
                        break;
                    case GameDataContainer.WORLD_TYPE.WORLD_DELHI:
                        achievementNameToUnLock = AchievementsManager.ACHIEVEMENT_GAMEOVER_DELHI_KING;
                        break;
                    case GameDataContainer.WORLD_TYPE.WORLD_KOLKATA:
                        achievementNameToUnLock = AchievementsManager.ACHIEVEMENT_GAMEOVER_KOLKATTA_KING;
                        break;
                    case GameDataContainer.WORLD_TYPE.WORLD_MUMBAI:
                        achievementNameToUnLock = AchievementsManager.ACHIEVEMENT_GAMEOVER_MUMBAI_KING;
                        break;
                    default:
                        Debug.Log("Semantics:UpdateLevelOverAchievements:Unknown City");
                        break;
                }

                if (achievementNameToUnLock != string.Empty)
                {
                    GameServicesHelper.UnlockAchievements(achievementNameToUnLock);
                }
            }
        }

        /// <summary>
        /// Logs the end-screen tap and, for either game mode, the distance and coin total as
        /// EstimateVal buckets. Distance is rounded to whole units first, so 12.6 becomes 13 and is
        /// reported as "11 to 15". It relies on _totalCashReward already being final.
        /// </summary>
        void UpdateGAEvents()
        {
            GAHelper.LogEvent("End Screen", "Tap");

            if(GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.ONE_WAY) 
			{
				GAHelper.LogEvent("End - OW", "Distance", EstimateVal(Mathf.RoundToInt(RaceMaster.instance.DistanceTraveled)), 0);
				GAHelper.LogEvent("End - OW", "Coins Earned", EstimateVal(_totalCashReward), 0);
            }
			else if(GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.TWO_WAYS)
            {
				GAHelper.LogEvent("End - TW", "Distance", EstimateVal(Mathf.RoundToInt(RaceMaster.instance.DistanceTraveled)), 0);
				GAHelper.LogEvent("End - TW", "Coins Earned", EstimateVal(_totalCashReward), 0);
            }
        }

        #region GameOverPanel methods
        public void setPanelData(System.Object args)
        {
        }

        public override void initializePanel()
        {


			string url = "https://scores.example/scores/irlsubmit.php?action=write";

			// Score
			string score = RaceMaster.instance.DistanceTraveled.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			url += "&score="+score;
			string worldParameter = string.Empty;  
			_isRaceFinished = false;
			// Leaderboard scores are whole numbers, so the distance is scaled by 100 and rounded:
			// 12.347 becomes 1235.
			float leaderboardScore = Mathf.Round(RaceMaster.instance.DistanceTraveled * 100);

			Debug.Log("SCORE : TO GOOGLE" + ((long)leaderboardScore));
			if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.ONE_WAY)
			{

				// Only a strictly greater distance counts as a new best. Matching the stored value
				// shows the normal score title and submits nothing. GameTypePanel reads this same
				// key to display the best.
				if(PlayerPrefs.GetFloat("highscoreoneway", 0f) < RaceMaster.instance.DistanceTraveled)
				{
					PlayerPrefs.SetFloat("highscoreoneway", RaceMaster.instance.DistanceTraveled);
					yourNewHighScoreTitleText.gameObject.SetActive(true);
					yourScoreTitleText.gameObject.SetActive(false);
                    GameServicesHelper.SubmitScore(GameConstants.LEADERBOARD_ONE_WAY_BEST_SCORE_ID, (long)leaderboardScore);
					Debug.Log("score sent to Google:"+(long)leaderboardScore);
				} else
				{
					yourNewHighScoreTitleText.gameObject.SetActive(false);
					yourScoreTitleText.gameObject.SetActive(true);
				}
				// World
				if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_DELHI)
				{
					// Each city adds a team code plus the one-way mode flag. A world not listed
					// here adds no parameters at all.
					worldParameter = "&gamemode=1l&team=DEL";
				}
				else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_MUMBAI)
				{
					worldParameter = "&gamemode=1l&team=BOM";
				}
				else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_BANGALORE)
				{
					worldParameter = "&gamemode=1l&team=BLR";
				}
				else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_CHENNAI)
				{
					worldParameter = "&gamemode=1l&team=MAA";
				}
				else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_KOLKATA)
				{
					worldParameter = "&gamemode=1l&team=CCU";
				}
				Debug.Log("Paras "+worldParameter);
				string finalurl = url + worldParameter;
				Debug.Log("Final url" + finalurl);
				WWW www = new WWW (finalurl);


				// The request runs in a coroutine so the panel is not blocked; its result is only
				// logged.
				StartCoroutine (WaitForRequest (www));     

			}
			else if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.TWO_WAYS)
			{
				// Same flow as the one-way branch, but with the two-way key, leaderboard and mode
				// flag.
				if(PlayerPrefs.GetFloat("highscoretwoway", 0f) < RaceMaster.instance.DistanceTraveled)
				{
					PlayerPrefs.SetFloat("highscoretwoway", RaceMaster.instance.DistanceTraveled);
					yourNewHighScoreTitleText.gameObject.SetActive(true);
					yourScoreTitleText.gameObject.SetActive(false);
                    GameServicesHelper.SubmitScore(GameConstants.LEADERBOARD_TWO_WAY_BEST_SCORE_ID, (long)leaderboardScore);
					Debug.Log("Score sent to Google:"+(long)leaderboardScore);
				}else
				{
					yourNewHighScoreTitleText.gameObject.SetActive(false);
					yourScoreTitleText.gameObject.SetActive(true);
				}
				// World
				if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_DELHI)
				{
					worldParameter = "&gamemode=2l&team=DEL";
				}
				else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_MUMBAI)
				{
					worldParameter = "&gamemode=2l&team=BOM";
				}
				else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_BANGALORE)
				{
					worldParameter = "&gamemode=2l&team=BLR";
				}
				else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_CHENNAI)
				{
					worldParameter = "&gamemode=2l&team=MAA";
				}
				else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_KOLKATA)
				{
					worldParameter = "&gamemode=2l&team=CCU";
				}
				Debug.Log("URL "+worldParameter);
				string finalurl = url + worldParameter;
				WWW www = new WWW (finalurl);


				StartCoroutine (WaitForRequest (www));     
			}

            
            // The headline shows two decimals and a unit, while the other stat texts use default
            // number formatting.
            totalScoreText.text = RaceMaster.instance.DistanceTraveled.ToString("0.00") + " KM";
            totalDistanceText.text = RaceMaster.instance.DistanceTraveled.ToString();
            closeOvertakesCount.text = RaceMaster.instance.CloseOvertakes.ToString();
            keepAboveText.text = RaceMaster.instance.HighSpeedTime.ToString();
            oppositeDirection.text = RaceMaster.instance.OppositeDirTime.ToString();
            
            _distanceRatio = GamePrefsContainer.instance.distanceCashRatio;
            _overtakesRatio = GamePrefsContainer.instance.overtakeCashRatio;
            _keepAboveRatio = GamePrefsContainer.instance.keepAboveCashRatio;
            _oppositeDirRatio = GamePrefsContainer.instance.oppositeDirectionRatio;
        }

		/// <summary>
		/// Waits for the request to complete, then logs either the response text or the error;
		/// nothing else reads the outcome.
		/// </summary>
		IEnumerator WaitForRequest(WWW www)
		{
			yield return www;

			// check for errors
			if (www.error == null)
			{
				Debug.Log("WWW Ok!: " + www.text);
			} else {
				Debug.Log("WWW Error: "+ www.error);
			}    
		}

        public void updateGameOverResults()
        {
            if (!_isRaceFinished)
            {
                _isRaceFinished = true;

                // Each stat is multiplied by its ratio and rounded to whole coins. For example,
                // 8.4 distance at ratio 10 gives 84.
                _totalDistanceCash = Mathf.RoundToInt(RaceMaster.instance.DistanceTraveled * _distanceRatio);
                totalDistanceRewardText.text = _totalDistanceCash.ToString();

                _closeOvertakesCash = Mathf.RoundToInt(RaceMaster.instance.CloseOvertakes * _overtakesRatio);
                closeOvertakesCountRewardText.text = _closeOvertakesCash.ToString();

                _keepAboveCash = Mathf.RoundToInt(RaceMaster.instance.HighSpeedTime * _keepAboveRatio);
                keepAboveRewardText.text = _keepAboveCash.ToString();

                _oppositeDirCash = Mathf.RoundToInt(RaceMaster.instance.OppositeDirTime * _oppositeDirRatio);
                oppositeDirectionRewardText.text = _oppositeDirCash.ToString();

                _totalCashReward = _totalDistanceCash + _closeOvertakesCash + _keepAboveCash + _oppositeDirCash;


				// The summed coins are scaled by the game-mode multiplier and then by the selected
				// car's multiplier. A game type or car index outside the handled cases skips that
				// factor.
				if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.ONE_WAY)
				{
                    _totalCashReward *= GameConstants.OneWayMultiplyer;
				}
				else if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.TWO_WAYS)
				{
                    _totalCashReward *= GameConstants.TwoWayMultiplyer;
				}

                if(GarageMaster.instance.carSelectionIndex == 0)
                {
                    _totalCashReward *= GameConstants.CarMultiplyer_1;
                }
                else if (GarageMaster.instance.carSelectionIndex == 1)
                {
                    _totalCashReward *= GameConstants.CarMultiplyer_2;
                }
                else if (GarageMaster.instance.carSelectionIndex == 2)
                {
                    _totalCashReward *= GameConstants.CarMultiplyer_3;
                }
                else if (GarageMaster.instance.carSelectionIndex == 3)
                {
                    _totalCashReward *= GameConstants.CarMultiplyer_4;
                }
                
				// Integer division truncates. With a sum of 37, a mode multiplier of 2 and a car
				// multiplier of 3, the 222 becomes 22 coins.
				_totalCashReward = _totalCashReward / 10;
                totalCashRewardText.text = _totalCashReward.ToString();


                // Credits the coins to the profile; the _isRaceFinished guard above stops a second
                // call from paying again.
                ProfileDataContainer.instance.addUserCash(_totalCashReward);

                if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.ONE_WAY)
                {
                    // The profile best uses RaceMaster.TotalScore, unlike the PlayerPrefs best in
                    // initializePanel, which uses DistanceTraveled. Any game type other than
                    // one-way is stored as two-way.
                    ProfileDataContainer.instance.setHighestScoreOneWay(RaceMaster.instance.TotalScore);
                }
                else
                {
                    ProfileDataContainer.instance.setHighestScoreTwoWays(RaceMaster.instance.TotalScore);
                }

                // Called only after the total is final, since this event reports _totalCashReward.
                UpdateGAEvents();

                UpdateLevelOverAchievements();
            }
        }

		/// <summary>
		/// Buckets a value into a coarse analytics label. Below 6 (including 0 and negatives) it
		/// returns the number itself, then steps of five up to 50, steps of ten up to 200, and
		/// "&gt;201" from 201 up. For example, 47 gives "46 to 50" and 137 gives "131 to 140".
		/// </summary>
		private string EstimateVal(int val)
		{
			string scoreRange = string.Empty;
			if (val < 6)
			{
				scoreRange = val.ToString();
			}
			else if (val >= 6 && val <= 10)
			{
				scoreRange = "6 to 10";
			}
			else if (val >= 11 && val <= 15)
			{
				scoreRange = "11 to 15";
			}
			else if (val >= 16 && val <= 20)
			{
				scoreRange = "16 to 20";
			}
			else if (val >= 21 && val <= 25)
			{
				scoreRange = "21 to 25";
			}
			else if (val >= 26 && val <= 30)
			{
				scoreRange = "26 to 30";
			}
			else if (val >= 31 && val <= 35)
			{
				scoreRange = "31 to 35";
			}
			else if (val >= 36 && val <= 40)
			{
				scoreRange = "36 to 40";
			}
			else if (val >= 41 && val <= 45)
			{
				scoreRange = "41 to 45";
			}
			else if (val >= 46 && val <= 50)
			{
				scoreRange = "46 to 50";
			}
			else if (val >= 51 && val <= 60)
			{
				scoreRange = "51 to 60";
			}
			else if (val >= 61 && val <= 70)
			{
				scoreRange = "61 to 70";
			}
			else if (val >= 71 && val <= 80)
			{
				scoreRange = "71 to 80";
			}
			else if (val >= 81 && val <= 90)
			{
				scoreRange = "81 to 90";
			}
			else if (val >= 91 && val <= 100)
			{
				scoreRange = "91 to 100";
			}
			else if (val >= 101 && val <= 110)
			{
				scoreRange = "101 to 110";
			}
			else if (val >= 111 && val <= 120)
			{
				scoreRange = "111 to 120";
			}
			else if (val >= 121 && val <= 130)
			{
				scoreRange = "121 to 130";
			}
			else if (val >= 131 && val <= 140)
			{
				scoreRange = "131 to 140";
			}
			else if (val >= 141 && val <= 150)
			{
				scoreRange = "141 to 150";
			}
			else if (val >= 151 && val <= 160)
			{
				scoreRange = "151 to 160";
			}
			else if (val >= 161 && val <= 170)
			{
				scoreRange = "161 to 170";
			}
			else if (val >= 171 && val <= 180)
			{
				scoreRange = "171 to 180";
			}
			else if (val >= 181 && val <= 190)
			{
				scoreRange = "181 to 190";
			}
			else if (val >= 191 && val <= 200)
			{
				scoreRange = "191 to 200";
			}
			else if (val >= 201)
			{
				scoreRange = ">201";
			}
			return scoreRange;
		}

        public void WhatsAppButton()
        {
            GAHelper.LogEvent("WhatsApp Share", "Tap");
            Application.OpenURL(GameConstants.WHATSAPP_LINK);
        }

        /// <summary>
        /// Opens the rating page only when some network is reachable; otherwise it shows the shared
        /// no-network notice.
        /// </summary>
        public void RateUs()
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                GAHelper.LogEvent("Rate US", "Tap");
                Application.OpenURL(GameConstants.RATE_US_LINK);
            }
            else
            {
                GameConstants.NoNetworkAvailable();
            }
            
        }

        /// <summary>
        /// Shows achievements if the player is signed in to game services; otherwise it starts
        /// sign-in instead of showing them.
        /// </summary>
        public void Achievements()
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                if (GameServicesHelper.isAuthenticated())
                {
                    GameServicesHelper.showAchievements();
                }
                else
                {
                    GameServicesHelper.SignIn(true);
                }
            }
            else
            {
                GameConstants.NoNetworkAvailable();
            }
        }

        /// <summary>
        /// Hides the banner ad while the leaderboard popup is open; CloseLeaderboard shows it
        /// again.
        /// </summary>
        public void ShowLeaderboard()
        {
            if(Application.internetReachability != NetworkReachability.NotReachable)
            {
                if (GameServicesHelper.isAuthenticated())
                {
					leaderboardPopup.gameObject.SetActive(true);
					MoPub.showBanner (false);
					GAHelper.LogEvent("Open Leaderboard", "Tap");
                }
                else
                {
                    GameServicesHelper.SignIn(false,true);
                }
            }
            else
            {
                GameConstants.NoNetworkAvailable();
            }
        }

		/// <summary>
		/// When online, hides the banner and opens the feedback popup.
		/// </summary>
		public void Feedback()
		{
			if(Application.internetReachability != NetworkReachability.NotReachable) 
			{
                MoPub.showBanner (false);
                feedbackPopup.gameObject.SetActive (true);
				GAHelper.LogEvent ("Open Feedback", "Tap");
			}
			else
			{
				GameConstants.NoNetworkAvailable();
			}

		}

		/// <summary>
		/// These four handlers only log which leaderboard tab was tapped.
		/// </summary>
		public void LogGAForCityLeaderboard()
		{
			GAHelper.LogEvent ("Leaderboard - City", "Tap");
		}

		public void LogGAForIndividualLeaderboard()
		{
			GAHelper.LogEvent ("Leaderboard - Individual", "Tap");
		}

		public void LogGAForOneWayLeaderboard()
		{
			GAHelper.LogEvent ("Leaderboard - OW", "Tap");
		}

		public void LogGAForTwoWayLeaderboard()
		{
			GAHelper.LogEvent ("Leaderboard - TW", "Tap");
		}


		public void CloseLeaderboard()
		{
            MoPub.showBanner(true);

		}
        #endregion
    }
}
