using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.GamePreferences;
using Assets.Source.Utilities;
using Assets.Source.Vehicles.Base;
using UnityEngine;

namespace Assets.Source.Game.Race
{
    /// <summary>
    /// Race controller: counts the race figures from the race's start until the car crashes
    /// </summary>
    public class RaceMaster : MonoBehaviour, IMessaging
    {
        /// <summary>
        /// Class instance
        /// </summary>
        public static RaceMaster instance;

        BasePlayerCar _playerCar;

        /// <summary>
        /// Distance driven at or above the speed for the distance score, in km
        /// </summary>
        float _scoredDistance;

        /// <summary>
        /// True from the race's start until the car crashes
        /// </summary>
        public bool IsGameOn { get; private set; }

        /// <summary>
        /// Distance driven, in km
        /// </summary>
        public float DistanceTraveled { get; private set; }

        /// <summary>
        /// Number of close overtakes
        /// </summary>
        public int CloseOvertakes { get; private set; }

        /// <summary>
        /// Seconds driven at high speed
        /// </summary>
        public float HighSpeedTime { get; private set; }

        /// <summary>
        /// Seconds driven in the opposite direction, in two ways mode
        /// </summary>
        public float OppositeDirTime { get; private set; }

        public int DistanceScore { get { return (int)(_scoredDistance * 1000f); } }

        public int OvertakesScore { get { return CloseOvertakes * GamePrefsContainer.instance.cutOvertakeScore; } }

        public int HighSpeedScore { get { return (int)(HighSpeedTime * GamePrefsContainer.instance.highSpeedScoreIncrement); } }

        public int OppositeDirScore { get { return (int)(OppositeDirTime * GamePrefsContainer.instance.highSpeedScoreIncrement); } }

        public int TotalScore { get { return DistanceScore + OvertakesScore + HighSpeedScore + OppositeDirScore; } }

        public void Awake()
        {
            instance = this;
        }

        public void OnEnable()
        {
            subscribe();
        }

        public void OnDisable()
        {
            unsubscribe();
        }

        public void Start()
        {
            IsGameOn = true;
        }

        public void Update()
        {
            if (!IsGameOn || _playerCar == null)
                return;

            GamePrefsContainer prefs = GamePrefsContainer.instance;
            float speed = _playerCar.carDashboard.actualRealSpeed;
            float distance = speed / 6.5f * Time.deltaTime / 3600f;

            DistanceTraveled += distance;

            if (speed >= prefs.requiredSpeedForDistanceScore)
                _scoredDistance += distance;

            if (speed >= prefs.requiredSpeedForBonus)
                HighSpeedTime += Time.deltaTime;

            if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.TWO_WAYS
                && _playerCar.isInOppositeDirection && speed >= prefs.requiredSpeedOtherDirection)
                OppositeDirTime += Time.deltaTime;
        }

        /// <summary>
        /// The player car overtook a car closely
        /// </summary>
        public void closeOvertake()
        {
            CloseOvertakes++;
        }

        /// <summary>
        /// The player car crashed: the race is over
        /// </summary>
        public void crash()
        {
            IsGameOn = false;
        }

        void receivePlayerRef(object player)
        {
            _playerCar = (BasePlayerCar)player;
        }

        public void subscribe()
        {
            BasePlayerCar.onPlayerRef += receivePlayerRef;
        }

        public void unsubscribe()
        {
            BasePlayerCar.onPlayerRef -= receivePlayerRef;
        }
    }
}
