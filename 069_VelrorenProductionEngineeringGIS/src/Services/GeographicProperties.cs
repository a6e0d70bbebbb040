using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Pre-created, strongly typed property descriptors for shared Geographic properties.
    /// </summary>
    public static class GeographicProperties
    {
        /// <summary>
        /// The anchor node associated with the node.
        /// </summary>
        public static readonly IGeographicProperty<DurableId> AnchorKey;

        /// <summary>
        /// The number of nodes in the cluster for the aggregate node.
        /// </summary>
        public static readonly IGeographicProperty<int> ClusterCount;

        /// <summary>
        /// The valid points on the flowline.
        /// </summary>
        public static readonly IGeographicProperty<IEnumerable<Coordinates>> ElevationPoints;

        /// <summary>
        /// The physical location of a node on a map.
        /// </summary>
        public static readonly IGeographicProperty<Coordinates> PhysicalLocation;

        /// <summary>
        /// The presentation associated with the node.
        /// </summary>
        public static readonly IGeographicProperty<IPresentation> Presentation;

        /// <summary>
        /// The schematic location of a node relative to the origin node in the gridline.
        /// </summary>
        public static readonly IGeographicProperty<Coordinates> SchematicLocation;

        /// <summary>
        /// The collection of vertexes defining an edge.
        /// </summary>
        public static readonly IGeographicProperty<IEnumerable<Coordinates>> Vertexes;

        /// <summary>
        /// The content object of the node.
        /// </summary>
        public static readonly IGeographicProperty<string> Content;

        /// <summary>
        /// Initializes the <see cref="GeographicProperties"/> class.
        /// </summary>
        static GeographicProperties()
        {
            AnchorKey = new GeographicProperty<DurableId>(GeographicalNetworkRes.IDS_GIS_ANCHOR_KEY);
            ClusterCount = new GeographicProperty<int>(GeographicalNetworkRes.IDS_TOOLTIP_CLUSTER_COUNT);
            ElevationPoints = new GeographicProperty<IEnumerable<Coordinates>>(GeographicalNetworkRes.IDS_GIS_ELEVATION_POINTS);
            PhysicalLocation = new GeographicProperty<Coordinates>(GeographicalNetworkRes.IDS_GIS_PHYSICAL_LOCATION);
            Presentation = new GeographicProperty<IPresentation>(GeographicalNetworkRes.IDS_PRESENTATION_KEY);
            SchematicLocation = new GeographicProperty<Coordinates>(GeographicalNetworkRes.IDS_GIS_SCHEMATIC_LOCATION);
            Vertexes = new GeographicProperty<IEnumerable<Coordinates>>(GeographicalNetworkRes.IDS_GIS_VERTEXES);
            Content = new GeographicProperty<string>(GeographicalNetworkRes.IDS_CONTENT);
        }
    }
}
