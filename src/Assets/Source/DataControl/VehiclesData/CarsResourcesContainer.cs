using Assets.Source.DataControl.Base;
using Assets.Source.DataControl.CarsData.Components;

namespace Assets.Source.DataControl.VehiclesData
{
    /// <summary>
    /// Container with the cars resources
    /// </summary>
    public class CarsResourcesContainer : BaseDataContainer
    {
        /// <summary>
        /// Class instance
        /// </summary>
        public static CarsResourcesContainer instance;

        /// <summary>
        /// Paint slots of the garage
        /// </summary>
        public PaintDataSlot[] paintDataSlots;

        /// <summary>
        /// Initialize container
        /// </summary>
        public override void initializeContainer()
        {
            instance = this;
        }
    }
}
