namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Reads over an operation's boundary conditions.
    /// </summary>
    public static class BoundaryPairCollectionExtensions
    {
        /// <summary>
        /// The pressure of the deepest active layer: of the active conditions on active inflows
        /// (fluid links at a downhole location), the one whose inflow's top measured depth is the
        /// greatest. NaN when there is none.
        /// </summary>
        public static double GetDeepestLayerPressure(this IEnumerable<BoundaryPair> boundaryConditions)
        {
            var deepest = boundaryConditions
                .Where(bc => bc.IsActive && bc.BoundaryNode is FluidLink link && link.IsActive && link.Location is DownholeLocation)
                .OrderByDescending(bc => ((DownholeLocation)((FluidLink)bc.BoundaryNode).Location).TopMeasuredDepth)
                .FirstOrDefault();
            return deepest == null ? double.NaN : deepest.Pressure;
        }
    }
}
