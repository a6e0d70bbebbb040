/*
 * Geographic line with optional vertexes, elevation points and presentation. Each optional value
 * has a Has flag to check before reading it. Each Set method returns an IGeographicLine, so
 * revisions can be chained.
 */
using System.Collections.Generic;

using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public interface IGeographicLine : IGeographicPresentation
    {
        IEnumerable<Coordinates> ElevationPoints { get; }

        bool HasElevationPoints { get; }

        bool HasPresentation { get; }

        bool HasVertexes { get; }

        IPresentation Presentation { get; }

        IEnumerable<Coordinates> Vertexes { get; }

        IGeographicLine SetElevationPoints( IEnumerable<Coordinates> elevationPoints );

        IGeographicLine SetPresentation( IPresentation revisedPresentation );

        IGeographicLine SetVertexes( IEnumerable<Coordinates> vertexes );
    }
}
