using UnityEngine;

namespace Assets.Source.TileControl.Base
{
    /// <summary>
    /// Road tile prefab of a city
    /// </summary>
    public class BaseTile : MonoBehaviour
    {
    }
}
