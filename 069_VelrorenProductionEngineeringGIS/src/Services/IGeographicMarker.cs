/*
 * Marker holding a counter and a transaction. MergeWith combines it with another marker and
 * returns the resulting marker.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public interface IGeographicMarker
    {
        int Counter { get; }

        INuTransaction Transaction { get; }

        IGeographicMarker MergeWith( IGeographicMarker sourceEntity );
    }
}
