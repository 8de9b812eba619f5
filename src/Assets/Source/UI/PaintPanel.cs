using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.UI.Base;
using Assets.Source.UI.Components;
using Assets.Source.DataControl.UI;

namespace Assets.Source.UI
{
    /// <summary>
    /// This class will handle the paint slot panel
    /// </summary>
    public class PaintPanel : BasePanel
    {
        /// <summary>
        /// The panel on enable event handler to manage the panels listeners
        /// </summary>
        public static event onPanel onEnable;

       /// <summary>
       /// The panel active event handler to manage the panels listeners
       /// </summary>
        public static event onPanel onActive;

        //Array to store the paint slots objects to get the paint color
        PaintDataSlot[] paintSlotsObjects;
        //List to store the paint buttons objects
        List<Button> paintButtonsObjs = new List<Button>();
        //List to store the paint button components
        List<PaintButton> paintButtons = new List<PaintButton>();

        //Counter to continuosly update the lock icon
        int counter;
        //Smaller counter to trigger the active state continuosly until the panel gets deactivated
        int repeatCounter;
        //Variable to store the initial counter value
        int counterMax = 10;
        //Variable to store the initial counter repear value
        int repeatCounterMax = 30;

        public void OnEnable()
        {
            //Report the panel enable to let other panels to deactivate if they are on
            reportPanelEnable();
        }

        // Use this for initialization
        public void Start()
        {
            //Initialize the panel and buttons
            initializePanel();
            // Order matters: the buttons must exist before they are coloured or have their locks
            // set, because both loops index the button lists by slot.
            spawnSlotButtons();
            setButtonsAppearance();
            updateLockedButtons();
        }

        // Update is called once per frame
        public void Update()
        {
            //counter logic
            counter--;
            repeatCounter--;

            // Lock icons are rechecked every counterMax (10) frames so an unlock made elsewhere
            // shows up without rebuilding the panel.
            if(counter <= 0)
            {
                counter = counterMax;
                updateLockedButtons();
            }

            // Active status is re-broadcast every repeatCounterMax (30) frames for as long as the
            // panel is enabled.
            if(repeatCounter <= 0)
            {
                repeatCounter = repeatCounterMax;                              
                reportActive(panelType);                
            }
        }

        // Use this for initializating the initial local variables
        public override void initializePanel()
        {
            //To set the main referebce
            panel = gameObject;

            //To load all the littoles object and data
            slotButton = UiDataContainer.instance.paintSlotButton;

            //To load all the paint related DBs
            paintSlotsObjects = CarsResourcesContainer.instance.paintDataSlots;

            //To set the counter variable
            counter = counterMax;
            // Both countdowns start full, so the first periodic lock check and active report come
            // 10 and 30 frames after start.
            repeatCounter = repeatCounterMax;
        }

        // Use this for spawning all the slot paint buttons and adding the buttons onto the 2 lists
        public override void spawnSlotButtons()
        {
            //Local buttons value
            byte buttonSlot = 0;
            for (int i = 0; i < paintSlotsObjects.Length; i++)
            {
                // The slot index is narrowed to a byte, so only the first 256 slots get distinct
                // values.
                buttonSlot = (byte)i;

                //Instantiate the button gameobject at the origin
                GameObject paintSlotButtonObj = (GameObject)Instantiate(slotButton, new Vector3(), Quaternion.identity);
                paintSlotButtonObj.name = "PaintSlotButton";

                //Reference to be parented on the proper transform slot
                paintSlotButtonObj.transform.SetParent(panel.transform, false);
                // Buttons sit 70 units apart along x from the panel origin: slot 0 at 0, slot 3 at
                // 210.
                paintSlotButtonObj.transform.localPosition = new Vector3(70 * i, 0, 0);

                //Initialize the panel
                paintSlotButtonObj.GetComponent<PaintButton>().initializeButton(buttonSlot);

                //Add it to the lists
                addButtons(paintSlotButtonObj.GetComponent<Button>(), paintSlotButtonObj.GetComponent<PaintButton>());
            }
        }

        //Set the lock state on the paint buttons
        void updateLockedButtons()
        {
            for(int i = 0; i < paintSlotsObjects.Length; i++)
            {
                // paintButtonsObjs[i] must match paintSlotsObjects[i]; this holds because
                // spawnSlotButtons adds exactly one button per slot, in slot order.
                if(!paintSlotsObjects[i].paintSpecs.isUnlocked)
                {
                    if(!paintButtonsObjs[i].GetComponent<PaintButton>().lockImage.activeSelf)
                    {
                        paintButtonsObjs[i].GetComponent<PaintButton>().lockImage.SetActive(true);
                    }
                }
                else
                {
                    if (paintButtonsObjs[i].GetComponent<PaintButton>().lockImage.activeSelf)
                    {
                        paintButtonsObjs[i].GetComponent<PaintButton>().lockImage.SetActive(false);
                    }
                }
            }
        }

        //Private method to add the buttons on the 2 lists
        void addButtons(Button button, PaintButton paintButton)
        {
            paintButtonsObjs.Add(button);
            paintButtons.Add(paintButton);
        }

        //Method to set the buttons colors
        void setButtonsAppearance()
        {
            for (int i = 0; i < paintButtons.Count; i++)
            {
                paintButtons[i].paintImage.color = paintSlotsObjects[i].paintObject.garagePaintColor;
            }
        }

        //Report to other panels that that this panel is active
        public override void reportActive(object val)
        {
            if (onActive != null)
            {
                onActive(val);
            }
        }

        //Report just once that the panel will be enable
        void reportPanelEnable()
        {
            if (onEnable != null)
            {
                // Fired once on every enable so that other panels can close themselves.
                onEnable(null);
            }
            else
                Debug.LogWarning("No listeners found for event 'onEnable'");

        }
    }
}
