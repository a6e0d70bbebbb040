using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    /// <summary>
    /// Handles color legends associated the network modelling space
    /// </summary>
    public interface ILegendManager
    {
        /// <summary>
        /// Visual id of the color legend, used to find or update it inside a transaction.
        /// </summary>
        Id LegendId { get; }

        /// <summary>
        /// Rewrites the legend text and range within the given transaction; min and max bound the
        /// color scale for the named variable and unit.
        /// </summary>
        void UpdateLegend( IVisualTransaction transaction, string variableName, string unit, double min, double max );
    }
}
