/*
 * Geographic comment with optional physical and schematic locations, presentation and text
 * content. Each optional value has a Has flag to check before reading it. Each Set method returns
 * an IGeographicComment, so revisions can be chained.
 */
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public interface IGeographicComment : IGeographicPresentation
    {
        bool HasPhysicalLocation { get; }

        bool HasPresentation { get; }

        bool HasSchematicLocation { get; }

        bool HasContent { get; }

        Coordinates PhysicalLocation { get; }

        IPresentation Presentation { get; }

        Coordinates SchematicLocation { get; }

        string Content { get; }

        IGeographicComment SetPhysicalLocation( Coordinates revisedPhysicalLocation );

        IGeographicComment SetPresentation( IPresentation revisedPresentation );

        IGeographicComment SetSchematicLocation( Coordinates revisedSchematicLocation );

        IGeographicComment SetContent( string revisedContent );
    }
}
