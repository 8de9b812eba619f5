using Assets.Source.UI.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI.Components
{
    /// <summary>
    /// Cancel button of the add cash pop up
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class CancelButton : MonoBehaviour
    {
        /// <summary>
        /// Raised when the player closes the pop up
        /// </summary>
        public static event onPanel onCancelClose;

        /// <summary>
        /// Pop up closed by the button
        /// </summary>
        public GameObject popUpPanel;

        public void Awake()
        {
            GetComponent<Button>().onClick.AddListener(() => closePopUp(popUpPanel));
        }

        /// <summary>
        /// Report the cancel and close the pop up
        /// </summary>
        public static void closePopUp(GameObject popUp)
        {
            if (onCancelClose != null)
                onCancelClose(null);

            Destroy(popUp);
        }
    }
}
