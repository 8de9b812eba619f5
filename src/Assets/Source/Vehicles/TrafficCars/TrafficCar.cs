using UnityEngine;

namespace Assets.Source.Vehicles.TrafficCars
{
    /// <summary>
    /// Traffic car prefab
    /// </summary>
    public class TrafficCar : MonoBehaviour
    {
    }
}
