using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Base for geographic items keyed by DurableId, with a ready-to-publish flag and a merge that
    /// returns the combined item.
    /// </summary>
    public interface IGeographicPresentation
    {
        bool ReadyToPublish { get; }

        DurableId Key { get; }

        IGeographicPresentation MergeWith( IGeographicPresentation sourceEntity );
    }
}
