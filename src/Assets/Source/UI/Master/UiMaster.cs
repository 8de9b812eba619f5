/*
 * Runs the main menu. On Start it hides every panel in the list, then opens either the garage
 * panel or the location panel, depending on the shared garage type. In the garage case it also
 * turns on the paint panel a moment later through a coroutine. Button handlers raise static
 * events: switchCar passes a direction to onCarSwitch listeners, and startGame logs analytics for
 * the chosen car, game type and city before raising onStartGame. While enabled, it spawns one
 * add-cash pop-up when a purchase fails, and reopens the add-cash panel on confirm clicks; confirm
 * and cancel clicks both clear the flag that blocks another pop-up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Source.UI.Base;
using Assets.Source.DataControl.GameData;
using Assets.Source.Utilities;
using Assets.Source.GarageSystem;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.UI;
using Assets.Source.UI.Components;

namespace Assets.Source.UI.Master
{
    /// <summary>
    /// Signature for events that carry one untyped value. switchCar passes its int direction boxed
    /// as object, so listeners must unbox it to int.
    /// </summary>
    public delegate void onCar(object val);
    /// <summary>
    /// Parameterless signature used by onStartGame.
    /// </summary>
    public delegate void onStart();

    //Main Menu UI master class
    public class UiMaster : MonoBehaviour, IMessaging
    {

        //Panel references
        public GameObject rootPanel;
        /// <summary>
        /// These three panels are switched on or off directly by loadPanels, after the whole panels
        /// list has been hidden.
        /// </summary>
        public GameObject garagePanel;
        public GameObject gameTypePanel;
        public GameObject locationPanel;
        /// <summary>
        /// This class only ever turns this panel on, through DelayForPaintPanel, and only when the
        /// garage branch of loadPanels is taken.
        /// </summary>
        public GameObject paintPanel;

        //List of all panels
        public List<BasePanel> panels;

        /// <summary>
        /// Lets only one add-cash pop-up exist at a time: set when a pop-up spawns, and cleared
        /// only by resetPopUpPanelSpawnCondition on a confirm or cancel click. Repeated failed
        /// purchases in between spawn nothing.
        /// </summary>
        bool _wasPopUpPanelSpawned = false;

        //Events used to handle changes from UserInput and Garage to Vehicle Controller, GameManager, and SpawnManager
        public static event onCar onCarSwitch;
        /// <summary>
        /// The events are static, so listeners subscribe through the class rather than through this
        /// instance. A null event means no listener is attached, which switchCar and startGame
        /// check before raising.
        /// </summary>
        public static event onStart onStartGame;

        /// <summary>
        /// Paired with OnDisable: handlers are attached each time the object is enabled and removed
        /// each time it is disabled, so a disabled menu does not react to purchases or button
        /// events and re-enabling does not attach them twice.
        /// </summary>
        public void OnEnable()
        {
            subscribe();
        }

        public void OnDisable()
        {
            unsubscribe();
        }

        /// <summary>
        /// Awake runs before Start, so the empty-list check happens before loadPanels walks the
        /// list.
        /// </summary>
        public void Awake()
        {
            initializeObjects();
        }

        // Use this for initialization
        public void Start()
        {
            //Load all the panels to show the main one
            loadPanels();
        }

        // Use this for initial setup
        void initializeObjects()
        {
            //If there are no panels, log an error
            if(panels.Count == 0)
            {
                // Only logs; execution continues and Start still calls loadPanels with the empty
                // list.
                Debug.LogError("Panels are null");
            }
        }

        //Load all panels function
        void loadPanels()
        {
            //Hide all the panels
            panels.ForEach(p => { p.gameObject.SetActive(false); });

            //Show the proper select game panel on load, based on the garageType data container. If the garage type is the garage, show the garage, else show the location panel
            if (GameDataContainer.instance.garageType == GameDataContainer.GARAGE_TYPE.GARAGE)
            {
                // Read after the panel list has been hidden but before garagePanel is switched on,
                // so it reflects the state left by the hide-all step.
                if (!paintPanel.activeInHierarchy)
                {
                    // The coroutine delays activation until after loadPanels has returned, so the
                    // hide-all step above cannot undo it.
                    StartCoroutine(DelayForPaintPanel());
                }

                //Instead of using show/hide ok override method, use the setting active property of the corresponding GameObject
                garagePanel.SetActive(true);
                gameTypePanel.SetActive(false);
                locationPanel.SetActive(false);
            }
            else
            {                
                // Taken for every garage type other than GARAGE.
                garagePanel.SetActive(false);                
                gameTypePanel.SetActive(false);                
                locationPanel.SetActive(true);                
            }
        }
        //Delay to show the paint panel due to saved panel active activation bug
        IEnumerator DelayForPaintPanel()
        {
            // WaitForSeconds counts scaled game time, so this 0.01 s wait ends no earlier than a
            // later frame.
            yield return new WaitForSeconds(0.01f);
            paintPanel.SetActive(true);
        }

        //Spawn the add cash pop up panel
        void spawnPopUpPanel(object info)
        {
            // Handler for GarageMerchant.onPurchaseFailed. The info value is passed unchanged to
            // PopUpAddCash.setPanelData, which converts it with Convert.ToInt32 and uses it as the
            // item price.
            if (!_wasPopUpPanelSpawned)
            {
                // The flag is set before the pop-up is built, so any further failure event is
                // ignored until a confirm or cancel click resets it.
                _wasPopUpPanelSpawned = true;

                var popUpPanelObj = UiDataContainer.instance.popUpAddCashPanel;

                // Instantiate returns an Object, so the clone is cast to GameObject.
                GameObject popUpPanel = (GameObject)Instantiate(popUpPanelObj, Vector3.zero, Quaternion.identity);
                // Unity appends "(Clone)" to instantiated names; copying the prefab name keeps the
                // plain name.
                popUpPanel.name = popUpPanelObj.name;

                // Passing false for worldPositionStays keeps the prefab's local layout relative to
                // rootPanel, instead of keeping the world position it was spawned at.
                popUpPanel.GetComponent<RectTransform>().SetParent(rootPanel.transform, false);

                PopUpAddCash newPopUp = popUpPanel.GetComponent<PopUpAddCash>();
                // setPanelData subtracts the user's current cash from the price and shows the
                // shortfall; for example, a price of 500 with 320 cash displays 180 coins.
                newPopUp.setPanelData(info);
            }
        }

        /// <summary>
        /// Runs on a confirm click. The val argument is unused; the add-cash panel is found by a
        /// type test on each list entry rather than through a field.
        /// </summary>
        void openAddCashPanel(object val)
        {
            // Every AddCashPanel in the list is activated, not just the first one found.
            for (int i = 0; i < panels.Count; i++)
            {
                if (panels[i] is AddCashPanel)
                {
                    // activeSelf reads only the object's own flag, so a panel whose own flag is
                    // set is left untouched even if a parent is hidden.
                    if (!panels[i].gameObject.activeSelf)
                    {
                        panels[i].gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribed to both the confirm and the cancel event, so either way of closing the pop-up
        /// allows a new one on the next failed purchase.
        /// </summary>
        void resetPopUpPanelSpawnCondition(object val)
        {
            _wasPopUpPanelSpawned = false;
        }

        //Button click that tells other game objects to rotate the player car. The event is also handled by the GarageController class
        public void switchCar(int dir)
        {
            // Raising a null event would throw a NullReferenceException, so the call is guarded
            // and only a warning is logged.
            if (onCarSwitch != null)
            {
                // The int direction is boxed into the object parameter of onCar.
                onCarSwitch(dir);
            }
            else
                Debug.LogWarning("No listeners found for event 'onCarSwitch'");
        }

        //Button click that logs the selected car and location and starts the game
        public void startGame()
        {
            // All analytics sit inside this branch, so nothing is logged when no listener is
            // attached.
            if (onStartGame != null)
            {                
                // The generic select event is logged for any game type. Each index from 0 to 3 has
                // its own car label, and any other index logs nothing here or in the branches
                // below.
                if (GarageMaster.instance.carSelectionIndex == 0)
                {
                    GAHelper.LogEvent("Select Cooper", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 1)
                {
                    GAHelper.LogEvent("Select Ford", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 2)
                {
                    GAHelper.LogEvent("Select Audi", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 3)
                {
                    GAHelper.LogEvent("Select BMW", "Tap");
                }

                // For ONE_WAY, two more events are logged: a general start event and a
                // city-specific one, both with the car label and value 0. For example, index 2 in
                // a one-way Mumbai game logs three events: select, start, and Mumbai start.
                if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.ONE_WAY)
                {
                    if (GarageMaster.instance.carSelectionIndex == 0)
                    {
                        GAHelper.LogEvent( "Start - OW","Car Used","Cooper",0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 1)
                    {
                        GAHelper.LogEvent("Start - OW", "Car Used", "Ford", 0);                        
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 2)
                    {
                        GAHelper.LogEvent("Start - OW", "Car Used", "Audi", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 3)
                    {
                        GAHelper.LogEvent("Start - OW", "Car Used", "BMW", 0);
                    }

                    // Only the five listed world types log a city event; any other world type logs
                    // just the general start event.
                    if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_DELHI)
                    {
                        if (GarageMaster.instance.carSelectionIndex == 0)
                        {
                            GAHelper.LogEvent("Start Delhi - OW","Car Used","Cooper",0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 1)
                        {
                            GAHelper.LogEvent("Start Delhi - OW", "Car Used", "Ford", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 2)
                        {
                            GAHelper.LogEvent("Start Delhi - OW", "Car Used", "Audi", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 3)
                        {
                            GAHelper.LogEvent("Start Delhi - OW", "Car Used", "BMW", 0);

                        }
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_MUMBAI)
                    {
                        if (GarageMaster.instance.carSelectionIndex == 0)
                        {
                            GAHelper.LogEvent("Start Mumbai - OW", "Car Used", "Cooper", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 1)
                        {
                            GAHelper.LogEvent("Start Mumbai - OW", "Car Used", "Ford", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 2)
                        {
                            GAHelper.LogEvent("Start Mumbai - OW", "Car Used", "Audi", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 3)
                        {
                            GAHelper.LogEvent("Start Mumbai - OW", "Car Used", "BMW", 0);

                        }
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_BANGALORE)
                    {
                        if (GarageMaster.instance.carSelectionIndex == 0)
                        {
                            GAHelper.LogEvent("Start Bengaluru - OW", "Car Used", "Cooper", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 1)
                        {
                            GAHelper.LogEvent("Start Bengaluru - OW", "Car Used", "Ford", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 2)
                        {
                            GAHelper.LogEvent("Start Bengaluru - OW", "Car Used", "Audi", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 3)
                        {
                            GAHelper.LogEvent("Start Bengaluru - OW", "Car Used", "BMW", 0);

                        }
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_CHENNAI)
                    {
                        if (GarageMaster.instance.carSelectionIndex == 0)
                        {
                            GAHelper.LogEvent("Start Chennai - OW", "Car Used", "Cooper", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 1)
                        {
                            GAHelper.LogEvent("Start Chennai - OW", "Car Used", "Ford", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 2)
                        {
                            GAHelper.LogEvent("Start Chennai - OW", "Car Used", "Audi", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 3)
                        {
                            GAHelper.LogEvent("Start Chennai - OW", "Car Used", "BMW", 0);

                        }
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_KOLKATA)
                    {
                        if (GarageMaster.instance.carSelectionIndex == 0)
                        {
                            GAHelper.LogEvent("Start Kolkata - OW", "Car Used", "Cooper", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 1)
                        {
                            GAHelper.LogEvent("Start Kolkata - OW", "Car Used", "Ford", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 2)
                        {
                            GAHelper.LogEvent("Start Kolkata - OW", "Car Used", "Audi", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 3)
                        {
                            GAHelper.LogEvent("Start Kolkata - OW", "Car Used", "BMW", 0);

                        }
                    }                    
                }
                else if(GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.TWO_WAYS)
                {
                    // Same structure as the one-way branch, with the "- TW" suffix. A game type
                    // other than ONE_WAY or TWO_WAYS logs only the select event before onStartGame
                    // is raised.
                    if (GarageMaster.instance.carSelectionIndex == 0)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "Cooper", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 1)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "Ford", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 2)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "Audi", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 3)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "BMW", 0);
                    }

                    // City-specific two-way events, following the same index-to-label mapping as
                    // above.
                    if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_DELHI)
                    {
                        if (GarageMaster.instance.carSelectionIndex == 0)
                        {
                            GAHelper.LogEvent("Start Delhi - TW", "Car Used", "Cooper", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 1)
                        {
                            GAHelper.LogEvent("Start Delhi - TW", "Car Used", "Ford", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 2)
                        {
                            GAHelper.LogEvent("Start Delhi - TW", "Car Used", "Audi", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 3)
                        {
                            GAHelper.LogEvent("Start Delhi - TW", "Car Used", "BMW", 0);

                        }
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_MUMBAI)
                    {
                        if (GarageMaster.instance.carSelectionIndex == 0)
                        {
                            GAHelper.LogEvent("Start Mumbai - TW", "Car Used", "Cooper", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 1)
                        {
                            GAHelper.LogEvent("Start Mumbai - TW", "Car Used", "Ford", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 2)
                        {
                            GAHelper.LogEvent("Start Mumbai - TW", "Car Used", "Audi", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 3)
                        {
                            GAHelper.LogEvent("Start Mumbai - TW", "Car Used", "BMW", 0);

                        }
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_BANGALORE)
                    {
                        if (GarageMaster.instance.carSelectionIndex == 0)
                        {
                            GAHelper.LogEvent("Start Bengaluru - TW", "Car Used", "Cooper", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 1)
                        {
                            GAHelper.LogEvent("Start Bengaluru - TW", "Car Used", "Ford", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 2)
                        {
                            GAHelper.LogEvent("Start Bengaluru - TW", "Car Used", "Audi", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 3)
                        {
                            GAHelper.LogEvent("Start Bengaluru - TW", "Car Used", "BMW", 0);

                        }
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_CHENNAI)
                    {
                        if (GarageMaster.instance.carSelectionIndex == 0)
                        {
                            GAHelper.LogEvent("Start Chennai - TW", "Car Used", "Cooper", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 1)
                        {
                            GAHelper.LogEvent("Start Chennai - TW", "Car Used", "Ford", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 2)
                        {
                            GAHelper.LogEvent("Start Chennai - TW", "Car Used", "Audi", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 3)
                        {
                            GAHelper.LogEvent("Start Chennai - TW", "Car Used", "BMW", 0);

                        }
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_KOLKATA)
                    {
                        if (GarageMaster.instance.carSelectionIndex == 0)
                        {
                            GAHelper.LogEvent("Start Kolkata - TW", "Car Used", "Cooper", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 1)
                        {
                            GAHelper.LogEvent("Start Kolkata - TW", "Car Used", "Ford", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 2)
                        {
                            GAHelper.LogEvent("Start Kolkata - TW", "Car Used", "Audi", 0);

                        }
                        else if (GarageMaster.instance.carSelectionIndex == 3)
                        {
                            GAHelper.LogEvent("Start Kolkata - TW", "Car Used", "BMW", 0);

                        }
                    }
                }
                // Raised after all logging, so the start analytics are recorded before any
                // listener runs.
                onStartGame();
            }
            else           
                Debug.LogWarning("No listeners found for event 'onStartGame'");
            
        }

        //Receive garage data on message
        public void subscribe()
        {
            // onConfirmAddCash gets two handlers. Multicast delegates run in subscription order,
            // so openAddCashPanel runs before the reset.
            GarageMerchant.onPurchaseFailed += spawnPopUpPanel;
            ConfirmButton.onConfirmAddCash += openAddCashPanel;
            ConfirmButton.onConfirmAddCash += resetPopUpPanelSpawnCondition;
            CancelButton.onCancelClose += resetPopUpPanelSpawnCondition;
        }

        //Stop receiving garage data on message
        public void unsubscribe()
        {
            // Removes each handler exactly as it was added in subscribe; removing a handler that
            // is not attached does nothing.
            GarageMerchant.onPurchaseFailed -= spawnPopUpPanel;
            ConfirmButton.onConfirmAddCash -= openAddCashPanel;
            ConfirmButton.onConfirmAddCash -= resetPopUpPanelSpawnCondition;
            CancelButton.onCancelClose -= resetPopUpPanelSpawnCondition;
        }
    }
}
