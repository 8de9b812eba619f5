using Assets.Source.UI.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI.Components
{
    /// <summary>
    /// Confirm button of the add cash pop up
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class ConfirmButton : MonoBehaviour
    {
        /// <summary>
        /// Raised when the player confirms to add cash
        /// </summary>
        public static event onPanel onConfirmAddCash;

        /// <summary>
        /// Pop up closed by the button
        /// </summary>
        public GameObject popUpPanel;

        public void Awake()
        {
            GetComponent<Button>().onClick.AddListener(confirm);
        }

        /// <summary>
        /// Report the confirmation and close the pop up
        /// </summary>
        public void confirm()
        {
            if (onConfirmAddCash != null)
                onConfirmAddCash(null);

            Destroy(popUpPanel);
        }
    }
}
