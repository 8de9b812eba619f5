using Assets.Source.DataControl.Base;
using Assets.Source.Vehicles.TrafficCars;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Source.DataControl.Traffic
{
    /// <summary>
    /// Container with traffic cars
    /// </summary>
    public class TrafficResourcesContainer : BaseDataContainer
    {
        /// <summary>
        /// Class instance
        /// </summary>
        public static TrafficResourcesContainer instance;

        /// <summary>
        /// Traffics cars array
        /// </summary>
        public List<TrafficCar> trafficCars = new List<TrafficCar>();

        /// <summary>
        /// Get random car from array
        /// </summary>
        /// <returns>Car resource</returns>
        public TrafficCar getRandomTrafficCar()
        {
            // The count is cast to byte, so 256 or more cars wraps around. For example, 300
            // becomes 44.
            byte trafficCarsLength = ((byte)trafficCars.Count);
            // The int overload of Random.Range excludes its upper bound, so the index falls
            // between 0 and count-1. An empty list makes the lookup below throw.
            byte randomVal = (byte)(UnityEngine.Random.Range(0, trafficCarsLength));

            return trafficCars[randomVal];
        }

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
