using Assets.Source.Audio.Components;
using Assets.Source.DataControl.Profile;
using UnityEngine;

namespace Assets.Source.GarageSystem
{
    /// <summary>
    /// Purchase event handler
    /// </summary>
    public delegate void onPurchase(object val);

    /// <summary>
    /// Sale of the garage cars
    /// </summary>
    public class GarageMerchant : MonoBehaviour
    {
        /// <summary>
        /// Raised with the price when the user has not enough cash
        /// </summary>
        public static event onPurchase onPurchaseFailed;

        /// <summary>
        /// True when the car is the user's; the first car is from the start
        /// </summary>
        public static bool isCarBought(int car)
        {
            return car == 0 || PlayerPrefs.GetInt("carbought_" + car, 0) == 1;
        }

        /// <summary>
        /// Buy the selected car
        /// </summary>
        public void purchaseCar()
        {
            int car = GarageMaster.instance.carSelectionIndex;

            if (isCarBought(car))
                return;

            int price = GameConstants.GetCarValues(car);

            if (ProfileDataContainer.instance.getUserCash() >= price)
            {
                ProfileDataContainer.instance.subtractCash((ushort)price);
                AudioObject.instance.playPurchaseSound();
                PlayerPrefs.SetInt("carbought_" + car, 1);
                PlayerPrefs.Save();
            }
            else if (onPurchaseFailed != null)
            {
                onPurchaseFailed(price);
            }
        }
    }
}
