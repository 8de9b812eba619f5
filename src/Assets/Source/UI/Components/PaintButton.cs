using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI.Components
{
    /// <summary>
    /// Paint slot button of the paint panel
    /// </summary>
    public class PaintButton : MonoBehaviour
    {
        /// <summary>
        /// Icon shown while the paint is locked
        /// </summary>
        public GameObject lockImage;

        /// <summary>
        /// Image showing the paint color
        /// </summary>
        public Image paintImage;

        /// <summary>
        /// Paint slot of the button
        /// </summary>
        public byte slot;

        /// <summary>
        /// Initialize the button for its paint slot
        /// </summary>
        public void initializeButton(byte buttonSlot)
        {
            slot = buttonSlot;
        }
    }
}
