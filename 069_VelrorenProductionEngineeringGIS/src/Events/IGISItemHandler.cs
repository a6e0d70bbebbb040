using System.Collections.Generic;

using Velroren.Production.Engineering.GISNetwork.Services;

namespace Velroren.Production.Engineering.GISNetwork.Events
{
    /// <summary>
    /// Contract for applying network and simulation changes to the map visuals; change and delete
    /// batches are applied through one visual transaction passed in by the caller.
    /// </summary>
    public interface IGISItemHandler
    {
        /// <summary>
        /// Ads, modifies and deletes visual data to reflect changes detected in the Network and during simulation execution
        /// </summary>
        void Execute( IEnumerable<IGeographicPresentation> changeEvents, IEnumerable<IGeographicPresentation> deleteEvents, IVisualTransaction visualTransaction );
    }
}
