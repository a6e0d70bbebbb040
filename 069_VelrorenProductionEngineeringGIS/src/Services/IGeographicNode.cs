/*
 * Geographic node presentation with optional anchor key, cluster count, physical and schematic
 * locations and presentation. Each optional value has a Has flag that callers should check before
 * reading it. Each Set method returns an IGeographicNode, so revisions can be chained.
 */
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public interface IGeographicNode : IGeographicPresentation
    {
        DurableId AnchorKey { get; }

        /// <summary>
        /// An int count read alongside HasClusterCount.
        /// </summary>
        int ClusterCount { get; }

        bool HasAnchorKey { get; }

        bool HasClusterCount { get; }

        bool HasPhysicalLocation { get; }

        bool HasPresentation { get; }

        bool HasSchematicLocation { get; }

        Coordinates PhysicalLocation { get; }

        IPresentation Presentation { get; }

        Coordinates SchematicLocation { get; }

        IGeographicNode SetAnchorKey( DurableId revisedAnchorKey );

        IGeographicNode SetClusterCount( int revisedClusterCount );

        IGeographicNode SetPhysicalLocation( Coordinates revisedPhysicalLocation );

        IGeographicNode SetPresentation( IPresentation revisedPresentation );

        IGeographicNode SetSchematicLocation( Coordinates revisedSchematicLocation );
    }
}
