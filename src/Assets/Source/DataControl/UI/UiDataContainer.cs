using Assets.Source.DataControl.Base;
using UnityEngine;

namespace Assets.Source.DataControl.UI
{
    /// <summary>
    /// Data container with all UI elements
    /// </summary>
    public class UiDataContainer : BaseDataContainer
    {
        /// <summary>
        /// Class instance
        /// </summary>
        public static UiDataContainer instance;

        /// <summary>
        /// Paint scrollview prefab button
        /// </summary>
        [Header("UI buttons prefabs")]
        public GameObject paintSlotButton;

        /// <summary>
        /// Wheel scrollview prefab button
        /// </summary>
        public GameObject wheelSlotButton;

        /// <summary>
        /// Upgrade scrollview prefab button
        /// </summary>
        public GameObject upgradeButton;

        /// <summary>
        /// Speed upgrade sprite
        /// </summary>
        [Header("UI sprites resources")]
        public Sprite speedUpgradeSprite;

        /// <summary>
        /// Handling upgrade sprite
        /// </summary>
        public Sprite handlingUpgradeSprite;

        /// <summary>
        /// Braking upgrade sprite
        /// </summary>
        public Sprite brakingUpgradeSprite;

        /// <summary>
        /// IAP prefab for adding cash to user
        /// </summary>
        [Header("UI garage panels resources")]
        public GameObject popUpAddCashPanel;

        /// <summary>
        /// Initialize container
        /// </summary>
        public override void initializeContainer()
        {
            // Publishes the shared instance before the prefab checks run.
            instance = this;

            // Missing prefabs are only logged. Initialization continues, and the null reference
            // appears later wherever the prefab is used.
            if (paintSlotButton == null)
                Debug.LogError("Paint slot button prefab is null");

            if (wheelSlotButton == null)
                Debug.LogError("Wheel slot button prefab is null");

            if (upgradeButton == null)
                Debug.LogError("Upgrade slot button prefab is null");
        }
    }
}
