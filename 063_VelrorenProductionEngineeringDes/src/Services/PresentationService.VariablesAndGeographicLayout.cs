/*
 * Covers part of the presentation service: checks whether a named variable applies to a piece of
 * equipment, picks the fluid icon, stores GIS annotation offsets, and edits the network's
 * geographic and schematic layout. Each layout edit builds one or more actions, runs them inside a
 * DomainRuleBatch tagged with the caller's marker, and commits them together. Extent queries are
 * handed on unchanged to presentationLayoutService. UpdateConnectionEndPointLocation and
 * UpdateConnection share TryCreateDisconnectAction, which detaches a connection end before the new
 * points or the new connection are applied in the same batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal partial class PresentationService : IPresentationService
    {
        #region Private methods

        /// <summary>
        /// Looks up the item's presentation type and folds every well-family type into Well, so a
        /// single Well list in variablesByType covers them all. A type with no entry gives false
        /// rather than throwing. Example: a GasWell item with variablesByType { Well: ["P"] } and
        /// variableName "P" maps to Well, finds "P" and returns true.
        /// </summary>
        private static bool IsVariableApplicable(IPresentationService presentationService,
            Equipment equipment, Dictionary<ModelItemType, List<string>> variablesByType, string variableName)
        {
            var itemType = presentationService.GetPresentation(equipment.DurableId).Type;
            if (IsWellType(itemType))
                itemType = ModelItemType.Well;
            if (!variablesByType.ContainsKey(itemType))
                return false;
            return variablesByType[itemType].Contains(variableName);
        }

        /// <summary>
        /// Sixteen types count as wells here, including the wellhead, subsea, injection-wellhead
        /// and IPR types, not only the Well* types.
        /// </summary>
        private static bool IsWellType(ModelItemType itemType) =>
            itemType == ModelItemType.WellHead ||
            itemType == ModelItemType.Well ||
            itemType == ModelItemType.AdvancedWell ||
            itemType == ModelItemType.DualLateralWell ||
            itemType == ModelItemType.MultiLateralWell ||
            itemType == ModelItemType.GroundWellHead ||
            itemType == ModelItemType.SingleSubSeaWellHead ||
            itemType == ModelItemType.DualSubSeaWellHead ||
            itemType == ModelItemType.WaterWell ||
            itemType == ModelItemType.GasWell ||
            itemType == ModelItemType.WaterInjectionWellHead ||
            itemType == ModelItemType.GasInjectionWellHead ||
            itemType == ModelItemType.SimpleIPR ||
            itemType == ModelItemType.NonAdvanceWell ||
            itemType == ModelItemType.AdvancedIPR ||
            itemType == ModelItemType.PressureLossIPR;

        /// <summary>
        /// Decides from the first character of the name alone, and uses the last character only in
        /// the default branch. So a name that starts with 'P' and ends with 'R' is judged by the
        /// 'P' rules.
        /// </summary>
        private static bool IsBoundaryVariableApplicable(Equipment equipment, string variableName, BoundarySpec boundarySpec, bool hasTemperature, bool excludeWellHeads)
        {
            // A null or empty name has no first character to switch on, so it is never applicable.
            if (variableName == null || variableName.Length == 0)
            {
                return false;
            }

            char firstChar = variableName[0];
            switch (firstChar)
            {
                // Wellheads can be excluded from 'P' names on request. Otherwise the name applies
                // for any defined spec except a pure flowrate condition.
                case 'P':
                    if (excludeWellHeads && equipment is WellHead)
                    {
                        return false;
                    }

                    return boundarySpec != BoundarySpec.conditionFlowrate && boundarySpec != BoundarySpec.Undefined;
                // 'Q' names need a rate-based spec: conditionFlowrate or RateAndOilFraction. For
                // example, a Q name with BoundarySpec.Undefined returns false.
                case 'Q':
                    return boundarySpec == BoundarySpec.conditionFlowrate || boundarySpec == BoundarySpec.RateAndOilFraction;
                // 'T' names follow the same wellhead exclusion as 'P' and otherwise depend only on
                // whether the caller reports a temperature.
                case 'T':
                    if (excludeWellHeads && equipment is WellHead)
                    {
                        return false;
                    }

                    return hasTemperature;
                // 'W' names apply to everything except sinks and injection wellheads.
                case 'W':
                    return !IsSinkOrInjector(equipment);
                default:
                    // Any other name applies only if it ends in 'R' and the equipment is not a
                    // sink or injector. For example, "ABR" on a source gives true, the same name
                    // on a Sink gives false, and "AB" gives false everywhere.
                    return variableName.Last() == 'R' && !IsSinkOrInjector(equipment);
            }
        }

        /// <summary>
        /// The network nodes, beside sources, sinks and wells, that can hold a boundary condition: a
        /// junction (which may be treated as a source) and an injector.
        /// </summary>
        private static bool IsNodePoint(ModelItemType type) =>
            type == ModelItemType.Junction || type == ModelItemType.Injector;

        /// <summary>
        /// Counts as a sink or injector if it is any Sink, or a WellHead whose IsInjection flag is
        /// set. A non-injection wellhead and all other equipment give false.
        /// </summary>
        private static bool IsSinkOrInjector(Equipment equipment)
        {
            if (equipment is Sink)
            {
                return true;
            }

            if (equipment is WellHead && (equipment as WellHead).IsInjection)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null when there is no current workspace or default root, so callers must handle
        /// null. With a model present, it returns the icon for the fluid mode, or the Empty image
        /// for any mode not listed below.
        /// </summary>
        private ImageSource GetFluidImageSource()
        {
            ImageSource image = null;
            var workspace = ProductionWorkspace.CurrentWorkspace;
            if (workspace != null && workspace.DefaultWorkspaceRoot != null)
            {
                var model = workspace.DefaultWorkspaceRoot.Model;
                switch (model.FluidType)
                {
                    case FluidMode.fluidBlackOil:
                        image = ImageKey.FluidBlackOil.ToImageSource();
                        break;
                    case FluidMode.fluidCompositional:
                        image = ImageKey.FluidCompositional.ToImageSource();
                        break;
                    case FluidMode.Eclipse:
                        image = ImageKey.FluidFile.ToImageSource();
                        break;
                    case FluidMode.MultiFluid:
                        image = ImageKey.FluidMFL.ToImageSource();
                        break;
                    default:
                        image = ImageKey.Empty.ToImageSource();
                        break;
                }
            }
            return image;
        }
        #endregion Private methods

        #region IPresentationService Members

        /// <summary>
        /// Reads every GISItemView from the current workspace's default data source, with no
        /// filtering.
        /// </summary>
        public IEnumerable<GISItemView> GetGISItemViews()
        {
            var dataSource = ProductionWorkspace.CurrentWorkspace.DefaultSource;
            return dataSource.GetAll<GISItemView>();
        }

        /// <summary>
        /// Double.PositiveInfinity marks an offset argument as "not given". double.IsInfinity also
        /// treats negative infinity as not given. For each axis an absolute offset wins over an
        /// incremental one. An incremental change is added to the stored offset, or to the default
        /// GIS offset when the stored value is NaN. Example: stored XOffset NaN, xOffetIncreamental
        /// 5, gives DefaultGISXOffset + 5. Returns null when the id resolves to no model item.
        /// </summary>
        public GISItemView AddOrUpdateGISItemView(DurableId associatedDurableId,
            double xOffet = Double.PositiveInfinity, double yOffset = Double.PositiveInfinity,
            double xOffetIncreamental = Double.PositiveInfinity, double yOffetIncreamental = Double.PositiveInfinity,
            bool? isCollapsed = null)
        {
            var modelItem = associatedDurableId.Resolve<ModelItem>();
            if (modelItem == null)
                return null;
            var dataSource = ProductionWorkspace.CurrentWorkspace.DefaultSource;
            var criteria = new GISItemViewAccessor.QueryCriteria
            {
                AssociatedNode = modelItem
            };
            // Finds the existing view for this node by querying on AssociatedNode. The first match
            // is used, and a new view is created only when there is none.
            var views = dataSource.Query<GISItemView>(criteria);
            using (views.PrimeProperties())
            {
            }
            var itemView = views.FirstOrDefault();
            // Creating the view, creating its location and writing the offsets all happen in one
            // transaction that is committed at the end.
            using (var transaction = NuDataManager.NewTransaction())
            {
                if (itemView == null)
                {
                    itemView = dataSource.Create<GISItemView>();
                    itemView.AssociatedNode = modelItem;
                }
                var location = itemView.AnnotationLocation;
                if (location == null)
                {
                    // The view is locked before its AnnotationLocation reference changes. The
                    // location itself is locked below before any field on it is written.
                    transaction.Lock(itemView);
                    itemView.AnnotationLocation = dataSource.Create<AnnotationLocation>();
                    location = itemView.AnnotationLocation;
                }

                transaction.Lock(location);
                if (!double.IsInfinity(xOffet))
                    location.XOffset = xOffet;
                else if (!double.IsInfinity(xOffetIncreamental))
                    location.XOffset = (double.IsNaN(location.XOffset) ? AnnotationSettings.DefaultGISXOffset : location.XOffset) + xOffetIncreamental;
                if (!double.IsInfinity(yOffset))
                    location.YOffset = yOffset;
                else if (!double.IsInfinity(yOffetIncreamental))
                    location.YOffset = (double.IsNaN(location.YOffset) ? AnnotationSettings.DefaultGISYOffset : location.YOffset) + yOffetIncreamental;

                // Changing the collapsed state also replaces NaN offsets with the defaults. After
                // a collapse or expand, the annotation therefore always has a usable position,
                // even if no offset was ever set.
                if (isCollapsed != null)
                {
                    location.Collapsed = isCollapsed.Value;
                    if (double.IsNaN(location.XOffset))
                        location.XOffset = AnnotationSettings.DefaultGISXOffset;
                    if (double.IsNaN(location.YOffset))
                        location.YOffset = AnnotationSettings.DefaultGISYOffset;
                }
                transaction.Commit();
            }

            return itemView;
        }

        public string OriginatingWorkspaceLocation { get => WorkspaceRuntimeInfo.OriginatingWorkspaceLocation; }
        /// <summary>
        /// True only in a Pdm workspace whose state service has an active context that resolves to
        /// an advanced-type WellHead. A missing data root, service, context or wellhead gives
        /// false.
        /// </summary>
        public bool IsAdvanceWellOnSingleBranch
        {
            get
            {
                var dataRoot = WorkspaceDataRoot.Current;
                if (dataRoot == null || dataRoot.WorkspaceType != WorkspaceType.Pdm)
                    return false;

                var stateService = ServiceDirectory.GetService<IStateService>();
                if (stateService == null)
                    return false;
                var wellHead = stateService.ActiveContext == null ? null : stateService.ActiveContext.TryResolveAs<WellHead>();
                if (wellHead != null && wellHead.IsAdvancedType())
                    return true;
                return false;
            }
        }

        /// <summary>
        /// The insert action is run inside a batch tagged with the marker. ConnectionId is read
        /// only after Commit, once the action has run.
        /// </summary>
        public DurableId CreateFlowline(Network network, DurableId fromItemDurableId, ModelItemPort fromPort,
                    DurableId toItemDurableId, ModelItemPort toPort, GeographicPoint[] geographicPoints, IDisposable marker)
        {
            var insertAction = new Desktop.Services.Presentation.Actions.InsertConnectionAction(network, ModelItemType.Flowline,
                                    fromItemDurableId, fromPort, toItemDurableId, toPort, geographicPoints);

            using (var batch = new DomainRuleBatch((object)marker))
            {
                batch.Add(insertAction);
                batch.Commit();
            }
            return insertAction.ConnectionId;
        }

        /// <summary>
        /// Same flow as CreateFlowline, except that the inserted connection has the Riser type.
        /// </summary>
        public DurableId CreateRiser(Network network, DurableId fromItemDurableId, ModelItemPort fromPort,
                    DurableId toItemDurableId, ModelItemPort toPort, GeographicPoint[] geographicPoints, IDisposable marker)
        {
            var insertAction = new Desktop.Services.Presentation.Actions.InsertConnectionAction(network, ModelItemType.Riser,
                                    fromItemDurableId, fromPort, toItemDurableId, toPort, geographicPoints);

            using (var batch = new DomainRuleBatch((object)marker))
            {
                batch.Add(insertAction);
                batch.Commit();
            }
            return insertAction.ConnectionId;
        }

        /// <summary>
        /// Resolves the equipment inside the batch and hands it to the schematic-location action
        /// together with ClusterEngine.
        /// </summary>
        public void SetSchematicNodeLocation(DurableId item, GeographicPoint schematicPoint, IDisposable marker)
        {
            using (var batch = new DomainRuleBatch((object)marker))
            {
                var equipment = item.Resolve<Equipment>();
                batch.Add(new Desktop.Services.Presentation.Actions.ChangeSchematicNodeLocationAction(equipment, schematicPoint, ClusterEngine));
                batch.Commit();
            }
        }

        /// <summary>
        /// Same flow as SetSchematicNodeLocation, but it moves the node's physical position through
        /// the physical-location action.
        /// </summary>
        public void SetPhysicalNodeLocation(DurableId item, GeographicPoint physicalPoint, IDisposable marker)
        {
            using (var batch = new DomainRuleBatch((object)marker))
            {
                var equipment = item.Resolve<Equipment>();
                batch.Add(new Desktop.Services.Presentation.Actions.ChangePhysicalNodeLocationAction(equipment, physicalPoint, ClusterEngine));
                batch.Commit();
            }
        }

        /// <summary>
        /// Replaces the flowline's route with the given points through a single action in a
        /// marker-tagged batch.
        /// </summary>
        public void SetFlowlinePoints(DurableId flowlineDurableId, GeographicPoint[] geographicPoints, IDisposable marker)
        {
            using (var batch = new DomainRuleBatch((object)marker))
            {
                var flowline = flowlineDurableId.Resolve<Flowline>();
                batch.Add(new Desktop.Services.Presentation.Actions.ChangeFlowlinePointsAction(flowline, geographicPoints));
                batch.Commit();
            }
        }

        /// <summary>
        /// The marker goes both to the batch and to the split action itself. It defaults to null
        /// when the caller supplies none.
        /// </summary>
        public void SplitFlowline(DurableId flowlineDurableId, GeographicPoint[] points1, GeographicPoint[] points2, IDisposable marker = null)
        {
            using (var batch = new DomainRuleBatch((object)marker))
            {
                var flowline = flowlineDurableId.Resolve<Flowline>();
                batch.Add(new Desktop.Services.Presentation.Actions.SplitFlowlineAction(flowline, points1, points2, marker));
                batch.Commit();
            }
        }

        /// <summary>
        /// Returns quietly if the id does not resolve to a flowline. Otherwise the dragged end is
        /// detached first, when it is attached to a node, and then the new points are applied. Both
        /// steps commit together in one batch.
        /// </summary>
        public void UpdateConnectionEndPointLocation(DurableId connectionId,
            GeographicPoint[] points, ConnectionEndPointType endPointType, IDisposable marker)
        {
            var flowline = connectionId.Resolve<Flowline>();
            if (flowline == null) return;

            using (var batch = new DomainRuleBatch((object)marker))
            {
                Desktop.Services.Presentation.Actions.DisconnectAction disconnectAction;
                if (TryCreateDisconnectAction(connectionId, endPointType, out disconnectAction))
                {
                    batch.Add(disconnectAction);
                }
                batch.Add(new Desktop.Services.Presentation.Actions.ChangeFlowlinePointsAction(flowline, points));
                batch.Commit();
            }
        }

        public void UpdateConnection(DurableId connectionId, DurableId newNodeId, ModelItemPort newNodePort,
            ConnectionEndPointType endPointType, IDisposable marker)
        {
            // For the Start end, the new node becomes the source and the connection the target.
            // For the End end the roles are swapped. In both cases the connection's own port is
            // left Unknown.
            var connectAction =
                endPointType == ConnectionEndPointType.Start ?
                new Desktop.Services.Presentation.Actions.ConnectAction(ModelItemType.Unknown, newNodeId, newNodePort,
                         connectionId, ModelItemPort.Unknown, true) :
                new Desktop.Services.Presentation.Actions.ConnectAction(ModelItemType.Unknown, connectionId, ModelItemPort.Unknown,
                         newNodeId, newNodePort, true);

            using (var batch = new DomainRuleBatch((object)marker))
            {
                Desktop.Services.Presentation.Actions.DisconnectAction disconnectAction;
                // newNodeId is passed so the disconnect action can tell whether the end is being
                // reattached to the node it already uses. The disconnect is added before the
                // connect, so the old link is removed first within the same batch.
                if (TryCreateDisconnectAction(connectionId, endPointType, out disconnectAction, newNodeId))
                {
                    batch.Add(disconnectAction);
                }
                batch.Add(connectAction);
                batch.Commit();
            }
        }

        public void RefreshElevationPoints(Flowline[] flowlines)
        {
            using (var batch = new DomainRuleBatch())
            {
                batch.Add(new Desktop.Services.Presentation.Actions.RefreshElevationPointsAction(flowlines));
                batch.Commit();
            }
        }

        /// <summary>
        /// Calls the array overload with null flowlines.
        /// </summary>
        public void RefreshElevationPoints() => RefreshElevationPoints(null);

        /// <summary>
        /// The bounds and ClusterEngine are passed straight to the relocate action, which runs in a
        /// batch that has no marker.
        /// </summary>
        public void RelocateNetwork(Network network, double minx, double miny, double maxx, double maxy)
        {
            using (var batch = new DomainRuleBatch())
            {
                batch.Add(new Desktop.Services.Presentation.Actions.RelocateAction(network, ClusterEngine, minx, miny, maxx, maxy));
                batch.Commit();
            }
        }

        public void LogicalToGeographic(Network network, double minx, double miny, double maxx, double maxy)
        {
            using (var batch = new DomainRuleBatch())
            {
                batch.Add(new Desktop.Services.Presentation.Actions.LogicalToGeographicAction(network, ClusterEngine, minx, miny, maxx, maxy));
                batch.Commit();
            }
        }

        /// <summary>
        /// Unlike LogicalToGeographic, this conversion does not use ClusterEngine but does take the
        /// schematic viewport.
        /// </summary>
        public void GeographicToLogical(Network network, double minx, double miny, double maxx, double maxy, LayoutExtent schematicViewPort)
        {
            using (var batch = new DomainRuleBatch())
            {
                batch.Add(new Desktop.Services.Presentation.Actions.GeographicToLogicalAction(network, minx, miny, maxx, maxy, schematicViewPort));
                batch.Commit();
            }
        }

        /// <summary>
        /// Selects the clustered or non-clustered extent calculation. Both fill minExtent and
        /// maxExtent through the overloads below.
        /// </summary>
        public void GetGeographicExtent(Network network, bool clustered, out Point minExtent, out Point maxExtent)
        {
            if (clustered)
            {
                GetGeographicClusterExtent(network, out minExtent, out maxExtent);
            }
            else
            {
                GetGeographicNonClusterExtent(network, out minExtent, out maxExtent);
            }
        }

        /// <summary>
        /// This overload and the extent overloads after it only forward to
        /// presentationLayoutService, so their results come entirely from that service.
        /// </summary>
        public void GetGeographicClusterExtent(Network network, out Point minExtent, out Point maxExtent)
        {
            presentationLayoutService.GetGeographicClusterExtent(network, out minExtent, out maxExtent);
        }

        public void GetGeographicClusterExtent(IEnumerable<DurableId> itemIds, out Point minExtent, out Point maxExtent)
        {
            presentationLayoutService.GetGeographicClusterExtent(itemIds, out minExtent, out maxExtent);
        }

        public void GetGeographicClusterExtent(IEnumerable<Equipment> nodes,
            IEnumerable<Flowline> flowlines, out Point minExtent, out Point maxExtent)
        {
            presentationLayoutService.GetGeographicClusterExtent(nodes, flowlines, out minExtent, out maxExtent);
        }

        public void GetGeographicNonClusterExtent(Network network, out Point minExtent, out Point maxExtent)
        {
            presentationLayoutService.GetGeographicNonClusterExtent(network, out minExtent, out maxExtent);
        }

        public void GetGeographicNonClusterWithoutInternalNodesExtent(Network network, out Point minExtent, out Point maxExtent)
        {
            presentationLayoutService.GetGeographicNonClusterWithoutInternalNodesExtent(network, out minExtent, out maxExtent);
        }

        public void GetGeographicNonClusterExtent(IEnumerable<DurableId> itemIds, out Point minExtent, out Point maxExtent)
        {
            presentationLayoutService.GetGeographicNonClusterExtent(itemIds, out minExtent, out maxExtent);
        }

        public void GetGeographicNonClusterExtent(IEnumerable<Equipment> nodes,
            IEnumerable<Flowline> flowlines, out Point minExtent, out Point maxExtent)
        {
            presentationLayoutService.GetGeographicNonClusterExtent(nodes, flowlines, out minExtent, out maxExtent);
        }
        #endregion IPresentationService Members

        /// <summary>
        /// Looks only at the first connection of the connection item's presentation and takes its
        /// Start or End node id. It returns false when that end has no node, leaving
        /// disconnectAction null.
        /// </summary>
        private static bool TryCreateDisconnectAction(DurableId connectionId, ConnectionEndPointType endPointType, out Desktop.Services.Presentation.Actions.DisconnectAction disconnectAction, DurableId newNodeId = null)
        {
            disconnectAction = null;
            var presentation = new ModelItemPresentation(connectionId);
            var connection = new GISConnection(presentation.GetConnections().FirstOrDefault());
            var nodeId = endPointType == ConnectionEndPointType.Start ? connection.Start.DurableId : connection.End.DurableId;
            if (nodeId == null)
            {
                return false;
            }

            // The last flag is false only when the new node is the one already attached. Example:
            // reattaching the End to the same node X gives false. With the default null newNodeId,
            // nodeId is non-null at this point, so the flag is true.
            disconnectAction = new Desktop.Services.Presentation.Actions.DisconnectAction(nodeId, connectionId, ClusterEngine, newNodeId != nodeId);
            return true;
        }
    }
}
