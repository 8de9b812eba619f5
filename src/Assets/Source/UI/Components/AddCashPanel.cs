using Assets.Source.UI.Base;

namespace Assets.Source.UI.Components
{
    /// <summary>
    /// Garage panel to add cash, opened from the add cash pop up
    /// </summary>
    public class AddCashPanel : BasePanel
    {
    }
}
