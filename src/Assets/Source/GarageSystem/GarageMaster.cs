using Assets.Source.UI.Master;
using Assets.Source.Utilities;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Source.GarageSystem
{
    /// <summary>
    /// Garage controller: the selected car and the start of the race
    /// </summary>
    public class GarageMaster : MonoBehaviour, IMessaging
    {
        /// <summary>
        /// Class instance
        /// </summary>
        public static GarageMaster instance;

        /// <summary>
        /// Number of cars in the garage: Cooper, Ford, Audi and BMW
        /// </summary>
        public const int carsCount = 4;

        /// <summary>
        /// Selected car index
        /// </summary>
        public int carSelectionIndex;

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

        /// <summary>
        /// Move the selection by the switch direction, within the garage cars
        /// </summary>
        void switchCar(object dir)
        {
            carSelectionIndex = Mathf.Clamp(carSelectionIndex + (int)dir, 0, carsCount - 1);
        }

        /// <summary>
        /// Leave the garage for the race
        /// </summary>
        void startGame()
        {
            SceneManager.LoadScene("loadingRace");
        }

        public void subscribe()
        {
            UiMaster.onCarSwitch += switchCar;
            UiMaster.onStartGame += startGame;
        }

        public void unsubscribe()
        {
            UiMaster.onCarSwitch -= switchCar;
            UiMaster.onStartGame -= startGame;
        }
    }
}
