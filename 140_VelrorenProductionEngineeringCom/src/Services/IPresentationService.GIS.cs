using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>The members of the presentation service that the GIS network view (069) calls.</summary>
    public partial interface IPresentationService
    {
        DurableId Create(Network network, ModelItemType type, GeographicPoint geographicPoint, bool promptForTemplate = false);

        DurableId Create(Network network, ICreateNetworkItem networkItemFactory, GeographicPoint geographicPoint, bool promptForTemplate = false);

        bool Connect(ModelItemType connectionType, DurableId fromId, ModelItemPort fromPort, DurableId toId, ModelItemPort toPort, bool networkCanvas, IDisposable finishedMarker, out DurableId link);

        IEnumerable<DurableId> GetAllFlowlineDurableIds();

        IEnumerable GetAll(ModelItemType type);

        Dictionary<ModelItemType, List<string>> GetVisibleResultsTable(Model.StandardDomain.Model model);

        Dictionary<DurableId, List<IAnnotationDisplay>> ParseResultsForVisibleAnnotations(ICollection<Result> results, NetworkSimOperation currentOperation, Dictionary<ModelItemType, List<string>> visibleResultTypesByEquipType);

        /// <summary>True when the table of visible results shows the result for the equipment.</summary>
        bool IsAnnotationTypeVisible(Equipment equipment, Dictionary<ModelItemType, List<string>> visibleResultTypesByEquipType, string resultConstant);

        IEnumerable<GISItemView> GetGISItemViews();

        GISItemView AddOrUpdateGISItemView(DurableId associatedDurableId,
            double xOffet = double.PositiveInfinity, double yOffset = double.PositiveInfinity,
            double xOffetIncreamental = double.PositiveInfinity, double yOffetIncreamental = double.PositiveInfinity,
            bool? isCollapsed = null);

        DurableId CreateFlowline(Network network, DurableId fromItemDurableId, ModelItemPort fromPort,
            DurableId toItemDurableId, ModelItemPort toPort, GeographicPoint[] geographicPoints, IDisposable marker);

        DurableId CreateRiser(Network network, DurableId fromItemDurableId, ModelItemPort fromPort,
            DurableId toItemDurableId, ModelItemPort toPort, GeographicPoint[] geographicPoints, IDisposable marker);

        void SetSchematicNodeLocation(DurableId item, GeographicPoint schematicPoint, IDisposable marker);

        void SetPhysicalNodeLocation(DurableId item, GeographicPoint physicalPoint, IDisposable marker);

        void SetFlowlinePoints(DurableId flowlineDurableId, GeographicPoint[] geographicPoints, IDisposable marker);

        void SplitFlowline(DurableId flowlineDurableId, GeographicPoint[] points1, GeographicPoint[] points2, IDisposable marker = null);

        void UpdateConnectionEndPointLocation(DurableId connectionId, GeographicPoint[] points, ConnectionEndPointType endPointType, IDisposable marker);

        void UpdateConnection(DurableId connectionId, DurableId newNodeId, ModelItemPort newNodePort, ConnectionEndPointType endPointType, IDisposable marker);

        void RefreshElevationPoints(Flowline[] flowlines);

        /// <summary>Refreshes the elevation points of every flowline.</summary>
        void RefreshElevationPoints();

        void RelocateNetwork(Network network, double minx, double miny, double maxx, double maxy);

        void LogicalToGeographic(Network network, double minx, double miny, double maxx, double maxy);

        void GetGeographicExtent(Network network, bool clustered, out Point minExtent, out Point maxExtent);

        void GetGeographicNonClusterExtent(IEnumerable<DurableId> itemIds, out Point minExtent, out Point maxExtent);
    }

    public static class PresentationServiceExtensions
    {
        /// <summary>
        /// The items of every surface equipment type the presentation service holds.
        /// </summary>
        public static IEnumerable<ModelItem> GetSurfaceModelItems(this IPresentationService presentationService)
        {
            return ModelItemTypeExtensions.SurfaceEquipmentTypes.SelectMany(t => presentationService.GetAll(t).OfType<ModelItem>()).Distinct();
        }
    }
}
