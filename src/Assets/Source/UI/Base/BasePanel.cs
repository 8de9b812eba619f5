using UnityEngine;

namespace Assets.Source.UI.Base
{
    /// <summary>
    /// Panel event handler
    /// </summary>
    public delegate void onPanel(object val);

    /// <summary>
    /// Base class of the menu and garage panels
    /// </summary>
    public class BasePanel : MonoBehaviour
    {
        /// <summary>
        /// Panel root object
        /// </summary>
        public GameObject panel;

        /// <summary>
        /// Prefab of the panel's slot buttons
        /// </summary>
        public GameObject slotButton;

        /// <summary>
        /// Panel type that the panel reports
        /// </summary>
        public string panelType;

        /// <summary>
        /// Initialize the panel references
        /// </summary>
        public virtual void initializePanel()
        { }

        /// <summary>
        /// Spawn the panel's slot buttons
        /// </summary>
        public virtual void spawnSlotButtons()
        { }

        /// <summary>
        /// Report to other panels that this panel is active
        /// </summary>
        public virtual void reportActive(object val)
        { }
    }
}
