using UnityEngine;

namespace Assets.Source.InputControl.Base
{
    /// <summary>
    /// Controls prefab of an input type
    /// </summary>
    public class BaseControlsContainer : MonoBehaviour
    {
    }
}
