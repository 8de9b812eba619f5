using Assets.Source.DataControl.Base;
using Assets.Source.DataControl.Components;
using System;
using TrafficRacerUtility;
using UnityEngine;

namespace Assets.Source.DataControl.Profile
{
    /// <summary>
    /// Profile container to manage user account information
    /// </summary>
    public class ProfileDataContainer : BaseDataContainer
    {
        /// <summary>
        /// Class instance
        /// </summary>
        public static ProfileDataContainer instance;

        /// <summary>
        /// User cash money
        /// </summary>
        public int userCash;

        /// <summary>
        /// Highest score for single user
        /// </summary>
        [Header("Highest score")]
        public float highestScoreOneWay = 0f;

        /// <summary>
        /// Highest score for single user
        /// </summary>
        public float highestScoreTwoWays = 0f;

        /// <summary>
        /// Set once the profile file is read or created: a file that was never read is not saved over
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// Get money accessor
        /// </summary>
        /// <returns>Amount of money</returns>
        public int getUserCash()
        {
            return userCash;
        }

        /// <summary>
        /// Add money to container
        /// </summary>
        /// <param name="amount">Amunt for adding</param>
        public void addUserCash(int amount)
        {
            // The amount is not checked, so a negative value lowers the cash with no floor at
            // zero.
            userCash += amount;
        }

        /// <summary>
        /// Subtract cash from money value
        /// </summary>
        /// <param name="amount">Amount for subtraction</param>
        public void subtractCash(ushort amount)
        {
            // A ushort caps a single charge at 65535. The balance is clamped so it never goes
            // below 0; for example, 300 minus 500 leaves 0.
            userCash -= amount;

            if (userCash < 0)
                userCash = 0;
        }

        /// <summary>
        /// Highest user score accessor
        /// </summary>
        public void setHighestScoreOneWay(float amount)
        {
            // Keeps only a new best score. Equal or lower scores are ignored.
            if (amount > highestScoreOneWay)
                highestScoreOneWay = amount;
        }

        /// <summary>
        /// Highest user score accessor
        /// </summary>
        public void setHighestScoreTwoWays(float amount)
        {
            if (amount > highestScoreTwoWays)
                highestScoreTwoWays = amount;
        }

        /// <summary>
        /// Initialize container
        /// </summary>
        public override void initializeContainer()
        {
            instance = this;
        }

        /// <summary>
        /// Save container
        /// </summary>
        public override void saveContainer()
        {
            // Writes a snapshot of the current values to ProfileData.dat under persistentDataPath,
            // replacing the existing file, once that file was read or created.
            if (!isLoaded)
                return;

            ProfileDataObject d = new ProfileDataObject(userCash, highestScoreOneWay, highestScoreTwoWays);

            string fileName = "ProfileData.dat";

            string datapath = Application.persistentDataPath;

            string fullName = string.Format("{0}/{1}", datapath, fileName);

            DataSerializer.WriteToBinaryFile<ProfileDataObject>(fullName, d, false);
            Debug.Log("<color=green>[Save report] saved <b>profile</b> data</color>\npath: " + fullName);
        }

        /// <summary>
        /// Load container
        /// </summary>
        public override void loadContainer()
        {
            // A missing file, as on first launch, falls through to createContainerData. A file
            // that can't be read is left as it is, and so are the values in memory.
            try
            {
                string fileName = "ProfileData.dat";

                string datapath = Application.persistentDataPath;

                string fullName = string.Format("{0}/{1}", datapath, fileName);

                ProfileDataObject d = DataSerializer.ReadFromBinaryFile<ProfileDataObject>(fullName);

                userCash = d.cash;
                highestScoreOneWay = d.highestScoreOneWay;
                highestScoreTwoWays = d.highestScoreTwoWays;
                isLoaded = true;
                Debug.Log("<color=orange>[Load report] loaded <b>profile</b> data</color>\npath: " + fullName);
            }
            catch (System.IO.FileNotFoundException)
            {
                createContainerData();
            }
            catch (System.Exception e)
            {
                Debug.LogError("[Load report] could not read <b>profile</b> data: " + e.Message);
            }
        }

        /// <summary>
        /// Create data container
        /// </summary>
        public override void createContainerData()
        {
            resetContainer();

            ProfileDataObject d = new ProfileDataObject(userCash, highestScoreOneWay, highestScoreTwoWays);

            string fileName = "ProfileData.dat";

            string datapath = Application.persistentDataPath;

            string fullName = string.Format("{0}/{1}", datapath, fileName);

            DataSerializer.WriteToBinaryFile<ProfileDataObject>(fullName, d, false);
            Debug.Log("<color=red>[Create report] created <b>profile</b> data</color>\npath: " + fullName);
            isLoaded = true;
        }

        /// <summary>
        /// Reset data container
        /// </summary>
        public override void resetContainer()
        {
            // Cash and both best scores go back to zero.
            userCash = 0;
            highestScoreOneWay = 0f;
            highestScoreTwoWays = 0f;
        }
    }
}
