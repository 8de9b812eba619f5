using UnityEngine;

namespace Assets.Source.Utilities
{
    /// <summary>
    /// MonoBehaviour that keeps a reference to its own game object
    /// </summary>
    public class CustomMono : MonoBehaviour
    {
        /// <summary>
        /// Cached game object
        /// </summary>
        protected GameObject cGameObject;

        /// <summary>
        /// Fill the cached references
        /// </summary>
        protected void initializeCustomMono()
        {
            cGameObject = gameObject;
        }
    }
}
