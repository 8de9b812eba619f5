using System;
using UnityEngine;

namespace Assets.Source.DataControl.CarsData.Components
{
    /// <summary>
    /// Paint slot data
    /// </summary>
    [Serializable]
    public class PaintDataSlot
    {
        /// <summary>
        /// Paint state
        /// </summary>
        public PaintSpecs paintSpecs = new PaintSpecs();

        /// <summary>
        /// Paint resource
        /// </summary>
        public PaintObject paintObject = new PaintObject();
    }

    /// <summary>
    /// Paint state
    /// </summary>
    [Serializable]
    public class PaintSpecs
    {
        /// <summary>
        /// True when the paint can be used
        /// </summary>
        public bool isUnlocked;
    }

    /// <summary>
    /// Paint resource
    /// </summary>
    [Serializable]
    public class PaintObject
    {
        /// <summary>
        /// Color shown on the garage paint button
        /// </summary>
        public Color garagePaintColor;
    }
}
