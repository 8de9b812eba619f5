using Assets.Source.UI.Base;
using Assets.Source.UI.Components;
using Assets.Source.DataControl.Profile;

using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI
{
    /// <summary>
    /// This class handles the add cash panel
    /// </summary>
    public class PopUpAddCash : BasePanel
    {
        public Button confirmButton;
        public Text popUpMessageText;

        private int moneyToAdd;
        private int itemPrice;
        private int moneyPresent;

        //Initizlize the message to be displayed
        string message = string.Empty;

        public void setPanelData(object args)
        {
            //Get User Money
            moneyPresent = ProfileDataContainer.instance.getUserCash();

            //Get Part purchase price
            itemPrice = System.Convert.ToInt32(args);

            //Calculate money to add from user Money and part Price
            moneyToAdd = itemPrice - moneyPresent;

            //Show the message on the panel
            message = string.Format("You need <size=40><color=yellow>{0} coins</color></size> more to buy this.\nWould you like to buy more coins?", moneyToAdd);
            popUpMessageText.text = message;
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                CancelButton.closePopUp(gameObject);
            }
        }
    }
}
