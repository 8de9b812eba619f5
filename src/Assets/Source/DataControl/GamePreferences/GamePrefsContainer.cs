using Assets.Source.DataControl.Base;
using UnityEngine;

namespace Assets.Source.DataControl.GamePreferences
{
    /// <summary>
    /// Game preferences container with all game related settings
    /// </summary>
    public class GamePrefsContainer : BaseDataContainer
    {
        /// <summary>
        /// Class instance
        /// </summary>
        public static GamePrefsContainer instance;

        #region Tile spawn
        /// <summary>
        /// If true - enable tile spawn trough tile collision 
        /// </summary>
        [Header("Tile spawn type")]
        public bool useCollisionToTriggerTileSpawn;
        #endregion

        #region Upgrades data
        /// <summary>
        /// Upgrade percentage
        /// </summary>
        [Header("Upgrades data")]
        public ushort upgradePercentage = 5;

        /// <summary>
        /// Starting upgrade price
        /// </summary>
        public ushort startUpgradePrice = 500;

        /// <summary>
        /// Step to increment price to buy upgrades
        /// </summary>
        public ushort upgradePriceStepIncrement = 2;
        #endregion

        #region In-App purchase data
        /// <summary>
        /// Price of cash small amount
        /// </summary>
        [Header("IAP data")]
        public float addCashSmallPrice = 1.99f;

        /// <summary>
        /// Price of cash medium amount
        /// </summary>
        public float addCashMediumPrice = 3.99f;

        /// <summary>
        /// Price of cash big amount
        /// </summary>
        public float addCashBigPrice = 9.99f;
        #endregion

        #region In-Game score Management
        /// <summary>
        /// Score for cut-overtaking
        /// </summary>
        [Header("Score management")]
        public int cutOvertakeScore = 200;

        /// <summary>
        /// Combo overtake timer
        /// </summary>
        public float comboOvertakeTimer = 3.5f;

        /// <summary>
        /// Required speed for large speed bonus
        /// </summary>
        public int requiredSpeedForBonus = 750;

        /// <summary>
        /// Required speed for large speed bonus to opposite directon
        /// </summary>
        public int requiredSpeedOtherDirection = 60;

        /// <summary>
        /// High speed score incrementation value
        /// </summary>
        public int highSpeedScoreIncrement = 50;

        /// <summary>
        /// Overtake combo timer
        /// </summary>
        public float overtakeComboTimer = 3.0f;

        /// <summary>
        /// Required speed earn score
        /// </summary>
        public int requiredSpeedForDistanceScore = 210;
        #endregion

        #region Ratio prizes
        /// <summary>
        /// Distance to cash ratio
        /// </summary>
        public float distanceCashRatio = .12f;

        /// <summary>
        /// Overtake to cash ratio
        /// </summary>
        public float overtakeCashRatio = 10.0f;

        /// <summary>
        /// Keep above cash ratio
        /// </summary>
        public float keepAboveCashRatio = 5.0f;

        /// <summary>
        /// Opposite direction overtake ratio
        /// </summary>
        public float oppositeDirectionRatio = 8.4f;
        #endregion

        /// <summary>
        /// Initialize container
        /// </summary>
        public override void initializeContainer()
        {
            // Publishes the shared instance. This runs when DataMaster initializes its containers.
            instance = this;
        }
    }
}
