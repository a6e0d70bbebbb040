namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Layout recalculation interface
    /// </summary>
    public interface IRecalculateLayout
    {
        /// <summary>
        /// Recalculates the layout.
        /// </summary>
        void RecalculateLayout();
    }
}
