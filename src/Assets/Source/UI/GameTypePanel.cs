/*
 * Mode-selection screen. Each frame, Update refreshes the best one-way and two-way distances from
 * the PlayerPrefs keys written by GameOverPanel, showing two decimals and " KM". It also shows the
 * ratio of the two-way to the one-way coin multiplier followed by "X". The select methods store
 * the chosen mode in GameDataContainer for the race and results screens.
 */
using UnityEngine;
using Assets.Source.DataControl;
using Assets.Source.DataControl.GameData;
using Assets.Source.Utilities.EventManager;
using Assets.Source.Utilities;

namespace Assets.Source.UI
{
    public class GameTypePanel : Base.BasePanel
    {
        public UnityEngine.UI.Text highestScoreOneWayText;
        public UnityEngine.UI.Text highestScoreTwoWaysText;
        public UnityEngine.UI.Text CoinMultiplierText;

        private string message = string.Empty;
        public void Awake()
        {
            initializePanel();
        }

        public void Update()
        {
            updateHighestScoreTexts();
        }



        #region GameTypePanel methods
        public override void initializePanel()
        {
            if (highestScoreOneWayText == null || highestScoreTwoWaysText == null)
            {
                Debug.LogError("Some text element is not initialized");
            }
        }

        private void updateHighestScoreTexts()
        {
            if (highestScoreOneWayText.text != PlayerPrefs.GetFloat("highscoreoneway", 0f).ToString())
            {
                highestScoreOneWayText.text = PlayerPrefs.GetFloat("highscoreoneway", 0f).ToString("F2")+" KM";
            }

            if (highestScoreTwoWaysText.text != PlayerPrefs.GetFloat("highscoretwoway", 0f).ToString())
            {
                highestScoreTwoWaysText.text = PlayerPrefs.GetFloat("highscoretwoway", 0f).ToString("F2")+" KM";
            }

            if (CoinMultiplierText.text != GameConstants.TwoWayMultiplyer.ToString())
            {
				CoinMultiplierText.text = (GameConstants.TwoWayMultiplyer / GameConstants.OneWayMultiplyer).ToString()+"X";

            }
        }


        /// <summary>
        /// Sets the mode that GameOverPanel reads to choose the high-score key, leaderboard and
        /// coin multiplier.
        /// </summary>
        public void selectGameTypeOneWay()
        {
            GameDataContainer.instance.gameType = GameDataContainer.GAME_TYPE.ONE_WAY;
        }

        public void selectGameTypeTwoWays()
        {
            GameDataContainer.instance.gameType = GameDataContainer.GAME_TYPE.TWO_WAYS;
        }

        #endregion

      

    }
}
