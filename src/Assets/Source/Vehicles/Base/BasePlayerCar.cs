using System;
using Assets.Source.DataControl.GameData;
using UnityEngine;

namespace Assets.Source.Vehicles.Base
{
    /// <summary>
    /// Player car event handler
    /// </summary>
    public delegate void onPlayer(object player);

    /// <summary>
    /// Speed values of the car
    /// </summary>
    [Serializable]
    public class CarDashboard
    {
        /// <summary>
        /// Speed set by what drives the car; shown divided by 6.5, in km/h
        /// </summary>
        public float actualRealSpeed;
    }

    /// <summary>
    /// Player car
    /// </summary>
    public class BasePlayerCar : MonoBehaviour
    {
        /// <summary>
        /// Hands the player car over when it starts
        /// </summary>
        public static event onPlayer onPlayerRef;

        /// <summary>
        /// Car speed values
        /// </summary>
        public CarDashboard carDashboard = new CarDashboard();

        /// <summary>
        /// True while the car drives in the opposite direction's lanes; set by its steering
        /// </summary>
        public bool isInOppositeDirection;

        /// <summary>
        /// Gear for the speed: gearsRatios holds the top speed of each gear
        /// </summary>
        public int CurrentRealGear
        {
            get
            {
                float[] ratios = GameDataContainer.instance.gearsRatios;
                int gear = 1;
                while (gear < ratios.Length && carDashboard.actualRealSpeed > ratios[gear - 1])
                    gear++;
                return gear;
            }
        }

        public void Start()
        {
            if (onPlayerRef != null)
                onPlayerRef(this);
        }
    }
}
