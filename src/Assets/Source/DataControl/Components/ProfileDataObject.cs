using System;

namespace Assets.Source.DataControl.Components
{
    /// <summary>
    /// Profile data saved to the profile file
    /// </summary>
    [Serializable]
    public class ProfileDataObject
    {
        /// <summary>
        /// User cash money
        /// </summary>
        public int cash;

        /// <summary>
        /// Highest score for one way
        /// </summary>
        public float highestScoreOneWay;

        /// <summary>
        /// Highest score for two ways
        /// </summary>
        public float highestScoreTwoWays;

        public ProfileDataObject(int cash, float highestScoreOneWay, float highestScoreTwoWays)
        {
            this.cash = cash;
            this.highestScoreOneWay = highestScoreOneWay;
            this.highestScoreTwoWays = highestScoreTwoWays;
        }
    }
}
