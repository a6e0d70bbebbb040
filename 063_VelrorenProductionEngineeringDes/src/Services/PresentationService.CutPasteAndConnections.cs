/*
 * Implements the presentation service's cut-and-paste, delete, connect and disconnect operations,
 * along with queries for flowline ids, the latest simulation execution and the result annotations
 * to show. The mutating methods build a domain action, add it to a DomainRuleBatch and commit it
 * inside a using block; outputs such as the created link id or a success flag are read from the
 * action object once the batch is gone. CutAndPaste first sorts the selection: nodal measurement
 * points and the connections that would not move cleanly with it are queued for deletion, and
 * flowline ends touching the far side of those connections are re-laid in the layout service.
 * Deletion and the geographic or logical move then commit together in one batch. Connection checks
 * and nodal-point connection are passed straight to connectionService.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Actions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reactive.Disposables;
using System.Windows;
using Point = System.Windows.Point;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal partial class PresentationService : IPresentationService
    {
        /// <summary>
        /// Moves the selected items to pasteArgs.TargetLocation; the connections that do not move
        /// cleanly with the selection are deleted in the same batch.
        /// </summary>
        public void CutAndPaste(PasteArgs pasteArgs)
        {
            // A null or empty selection returns before any layout change or batch is made.
            if (pasteArgs.ItemIds == null || !pasteArgs.ItemIds.Any())
            {
                return;
            }
            // Despite its name, this set collects connections that are deleted before the move
            // (see where it feeds removedShownItemsList).
            HashSet<Connection> connectionsToRestore = new HashSet<Connection>();
            DurableId[] itemIds = pasteArgs.ItemIds;
            // Ids that do not resolve, or resolve to an item that is not IsGood, drop out of this
            // array but stay in itemIds, which is the list the move action later receives.
            ModelItem[] itemsToCutAndPaste = itemIds.Select(FacadeAccessor.Resolve<ModelItem>).Where(i => i != null && i.IsGood).ToArray();
            //Need to track all (visible) flowlines for restore their start and end location if one endpoint is not selected.

            List<DurableId> removedShownItemsList = new List<DurableId>();

            // Nodal measurement points are taken out of the moved ids and deleted here instead;
            // the items are resolved again so the type filters below no longer see them.
            DurableId[] nodalMeasurementPoints = itemsToCutAndPaste.OfType<NodalMeasurementPoint>().Select(e => e.DurableId).ToArray();
            if(nodalMeasurementPoints.Any())
            {
                // nodal measurement points are handled by Model Services
                // since they are removed from the pasteArgs.ItemIds they will be missing in the targeting location
                itemIds = itemIds.Except(nodalMeasurementPoints).ToArray();
                itemsToCutAndPaste = itemIds.Select(FacadeAccessor.Resolve<ModelItem>).Where(i => i != null && i.IsGood).ToArray();

                removedShownItemsList.AddRange(nodalMeasurementPoints);
            }

            Model.StandardDomain.Model model = DataHelper.GetCurrentWorkspaceModel();
            // Every location read and write in this method goes through a layout service bound to
            // the default view of the default network.
            INetworkLayoutService networkLayoutService = ServiceDirectory.GetService<IPositionServiceFactory>().CreateNetworkLayoutService(model.DefaultNetwork.DefaultView);

            Equipment[] equipmentsToCutAndPaste = itemsToCutAndPaste.OfType<Equipment>().ToArray();
            MeasurementPoint[] measureMentPointsToCutAndPaste = itemsToCutAndPaste.OfType<MeasurementPoint>().ToArray();
            Connection[] connectorToCutAndPaste = itemsToCutAndPaste.OfType<Connection>().ToArray();

            // Gathers the connections of each selected equipment, the ConnectionPoint of each
            // selected measurement point and the selected connections themselves; nulls and
            // non-IsGood entries are dropped and Distinct ensures each connector is handled once.
            Connection[] relatedConnectors = equipmentsToCutAndPaste.SelectMany(i => i.GetConnections())
                                                    .Concat(measureMentPointsToCutAndPaste.Select(i => i.ConnectionPoint))
                                                    .Concat(connectorToCutAndPaste)
                                                    .Where(i => i != null && i.IsGood).Distinct().ToArray();
            
            // Maps each affected flowline to the (start, end) pair that is written back to the
            // layout once all connectors are processed.
            Dictionary<Flowline, Tuple<Point, Point>> relatedFlowLineEndLocations = new Dictionary<Flowline, Tuple<Point, Point>>();
            
            // Track locations of non-selected flowline endpoints.
            foreach (var connector in relatedConnectors)
            {
                var fromEquipment = connector.StartEquipment;
                var toEquipment = connector.EndEquipment;
                // True unless both ends exist and both are selected. Example: equipment A is
                // selected but B is not, so the A–B connector goes to the delete set and its
                // flowline end is re-laid.
                if (!((fromEquipment != null && itemIds.Contains(fromEquipment.DurableId)) && (toEquipment != null && itemIds.Contains(toEquipment.DurableId)))) // not both ends are selected.  K-62191
                {
                    connectionsToRestore.Add(connector);
                    // Only the start end is tested; when it is not a flowline the end end is used
                    // instead, and the as cast yields null when neither end is a flowline.
                    bool isStartEquipmentFlowline = fromEquipment is Flowline;
                    Flowline relatedFlowline = (isStartEquipmentFlowline ? fromEquipment as Flowline : toEquipment as Flowline);
                    Equipment unselectedEquipment = isStartEquipmentFlowline ? toEquipment : fromEquipment;
                    if (relatedFlowline != null)
                    {
                        if (!relatedFlowLineEndLocations.ContainsKey(relatedFlowline))
                        {
                            // On the first visit to a flowline, its current first and last points
                            // are recorded; intermediate vertices are not carried into the tuple.
                            // If no location is returned, no entry is made and the update below is
                            // skipped.
                            Point[] relatedFlowLineEndLocation = networkLayoutService.GetLinkLocation(relatedFlowline.DurableId, PositionType.CurrentPosition);
                            if (relatedFlowLineEndLocation != null)
                            {
                                relatedFlowLineEndLocations.Add(relatedFlowline, new Tuple<Point, Point>(relatedFlowLineEndLocation[0], relatedFlowLineEndLocation.Last()));
                            }
                        }
                        if (unselectedEquipment != null)
                        {
                            // The opposite end's current node location replaces the flowline end
                            // that touches it. Example: flowline F runs (0,0) to (10,0) and is the
                            // connector's start, node N is at (12,3), so F becomes ((0,0),(12,3)).
                            Point relocatedEquipmentLocation = networkLayoutService.GetNodeLocation(unselectedEquipment.DurableId, PositionType.CurrentPosition, true);
                            // Several connectors on the same flowline update the same dictionary
                            // entry in turn, so each can replace a different end.
                            if (relatedFlowLineEndLocations.ContainsKey(relatedFlowline))
                            {
                                var relatedFlowLineEndLocation = relatedFlowLineEndLocations[relatedFlowline];
                                relatedFlowLineEndLocations[relatedFlowline] =
                                    isStartEquipmentFlowline ? new Tuple<Point, Point>(relatedFlowLineEndLocation.Item1, relocatedEquipmentLocation)
                                                             : new Tuple<Point, Point>(relocatedEquipmentLocation, relatedFlowLineEndLocation.Item2);
                            }
                        }
                    }
                }
                else if (connector.IsLink && !itemIds.Contains(connector.DurableId))
                {
                    connectionsToRestore.Add(connector);
                }
            }

            // Each flowline gets a two-point location built from the recorded or replaced ends.
            foreach (var flowLineToNewEndLocations in relatedFlowLineEndLocations)
            {
                networkLayoutService.SetLinkLocation(flowLineToNewEndLocations.Key, flowLineToNewEndLocations.Value.Item1, flowLineToNewEndLocations.Value.Item2, false);
            }
               
            // Deleted ids are removed from the ids to move so the move action never receives an
            // item the same batch deletes.
            removedShownItemsList.AddRange(connectionsToRestore.Select(o => o.DurableId));
            itemIds = itemIds.Except(removedShownItemsList).ToArray();
            // Deletion and the move share one batch, so they are committed together.
            using (var transaction = new DomainRuleBatch())
            {
                if (removedShownItemsList.Any())
                {
                    transaction.Add(new DeleteAction(removedShownItemsList.ToArray(), ClusterEngine, true));
                }

                // The logical move is given the default network of the current workspace model.
                Model.StandardDomain.Model currentWorkspaceModel = DataHelper.GetCurrentWorkspaceModel();
                // Any source view other than LogicalView uses a geographic move to TargetLocation;
                // LogicalView uses a logical move that receives itemIds for both of its id
                // arguments.
                var moveAction = pasteArgs.SourceViewType != ViewType.LogicalView
                    //For paste location, we could rely on use the targetItem's location, or manually set
                    //the whole tree's local location according to `pasteArgs.TargetLocation` a.k.a current mouse location
                    ? (IDomainAction)new GeographicMoveAction(itemIds, pasteArgs.TargetLocation, ClusterEngine) //Use dslGeoCoordinate to move
                    : (IDomainAction)new LogicalMoveAction(currentWorkspaceModel.DefaultNetwork, itemIds, itemIds, pasteArgs.TargetLocation); //Use logical loc
                transaction.Add(moveAction);

                transaction.Commit();
            }
        }

        /// <summary>
        /// Wraps a single DeleteAction in its own batch; deleteLinkedConnectors is passed through
        /// and defaults to true.
        /// </summary>
        public void Delete(DurableId[] itemIds, bool deleteLinkedConnectors = true)
        {
            using (var transaction = new DomainRuleBatch())
            {
                transaction.Add(new DeleteAction(itemIds, ClusterEngine, modelItemService, deleteLinkedConnectors));
                transaction.Commit();
            }
        }

        /// <summary>
        /// Passes straight through to connectionService.
        /// </summary>
        public bool CanStartConnection(DurableId itemDroid, ModelItemPort itemPort, bool networkCanvas)
        {
            return connectionService.CanStartConnection(itemDroid, itemPort, networkCanvas);
        }

        /// <summary>
        /// Passes straight through to connectionService with both endpoints and ports.
        /// </summary>
        public bool CanCompleteConnection(DurableId fromItem, ModelItemPort fromPort, DurableId toItem, ModelItemPort toPort, bool networkCanvas)
        {
            return connectionService.CanCompleteConnection(fromItem, fromPort, toItem, toPort, networkCanvas);
        }

        /// <summary>
        /// Convenience overload that discards the created link id and uses Disposable.Empty as the
        /// finished marker.
        /// </summary>
        public bool Connect(ModelItemType connectionType, DurableId fromItem, ModelItemPort fromPort, DurableId toItem, ModelItemPort toPort, bool networkCanvas, IEnumerable<Type> execludedDomainRuleTyps = null)
        {
            DurableId link;
            return Connect(connectionType, fromItem, fromPort, toItem, toPort, networkCanvas, Disposable.Empty, execludedDomainRuleTyps, out link);
        }

        /// <summary>
        /// Connects two items and returns the created link.
        /// </summary>
        /// <param name="connectionType">Connection type.</param>
        /// <param name="fromId">From id.</param>
        /// <param name="fromPort">From port.</param>
        /// <param name="toId">To id.</param>
        /// <param name="toPort">To port.</param>
        /// <param name="networkCanvas">If set to <c>true</c> network canvas].</param>
        /// <param name="link">Out link.</param>
        /// <returns>Connect result.</returns>
        public bool Connect(ModelItemType connectionType, DurableId fromId, ModelItemPort fromPort, DurableId toId, ModelItemPort toPort, bool networkCanvas, out DurableId link)
        {
            // Forwards with no excluded domain rule types.
            return Connect(connectionType, fromId, fromPort, toId, toPort, networkCanvas, Disposable.Empty, out link);
        }

        public bool Connect(ModelItemType connectionType, DurableId fromId, ModelItemPort fromPort, DurableId toId, ModelItemPort toPort, bool networkCanvas, IDisposable finishedMarker, out DurableId link)
        {
            // Forwards with a null exclusion list, which the implementation treats as excluding
            // nothing.
            return Connect(connectionType, fromId, fromPort, toId, toPort, networkCanvas, finishedMarker, null, out link);
        }

        /// <summary>
        /// The implemetation of connect function 
        /// </summary>
        /// <param name="connectionType">Connection type name.</param>
        /// <param name="fromId">From id.</param>
        /// <param name="fromPort">From port.</param>
        /// <param name="toId">To id.</param>
        /// <param name="toPort">To port.</param>
        /// <param name="networkCanvas">If set to <c>true</c> network canvas].</param>
        /// <param name="finishedMarker">Finished marker.</param>
        /// <param name="execludedDomainRuleTyps">Execluded domain rule typs.</param>
        /// <param name="link">Link.</param>
        /// <returns>Connect result.</returns>
        private bool Connect(ModelItemType connectionType, DurableId fromId, ModelItemPort fromPort, DurableId toId, ModelItemPort toPort, bool networkCanvas, IDisposable finishedMarker, IEnumerable<Type> execludedDomainRuleTyps, out DurableId link)
        {
            // The action is created outside the batch so LinkId and Connected can still be read
            // after the batch is disposed.
            ConnectAction connectAction = new ConnectAction(connectionType, fromId, fromPort, toId, toPort, networkCanvas);
            using (DomainRuleBatch ruleEngine = new DomainRuleBatch(finishedMarker))
            {
                // Each excluded rule type is registered on the batch before the action is added
                // and committed.
                if (execludedDomainRuleTyps != null)
                {
                    execludedDomainRuleTyps.ToList().ForEach(x => ruleEngine.ExcludeDomainRuleType(x));
                }

                ruleEngine.Add(connectAction);

                ruleEngine.Commit();
            }

            // Both outputs come from the action after commit; a false return means the action did
            // not connect the items.
            link = connectAction.LinkId;
            return connectAction.Connected;
        }

        /// <summary>
        /// Runs a DisconnectAction between the two items in its own batch and returns the action's
        /// Disconnected flag.
        /// </summary>
        public bool Disconnect(DurableId item1Droid, DurableId item2Droid)
        {
            DisconnectAction disconnectAction = new DisconnectAction(item1Droid, item2Droid, ClusterEngine, true);
            using (DomainRuleBatch ruleEngine = new DomainRuleBatch())
            {
                ruleEngine.Add(disconnectAction);
                ruleEngine.Commit();
            }

            return disconnectAction.Disconnected;
        }

        /// <summary>
        /// Get FlowLine durableId colllection.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<DurableId> GetAllFlowlineDurableIds()
        {
            // ToList materializes the ids so the caller gets a list rather than a deferred query
            // over the current workspace's default source.
            return FacadeAccessor.GetAll<Flowline>(ProductionWorkspace.CurrentWorkspace.DefaultSource).Select(o => o.DurableId).ToList(); 
        }

        /// <summary>
        /// Passes straight through to modelItemService.
        /// </summary>
        public IEnumerable GetAll(ModelItemType type)
        {
            return modelItemService.GetAll(type);
        }
        
        /// <summary>
        /// Passes straight through to connectionService.
        /// </summary>
        public bool CanConnectNodalPoint(DurableId nodeId)
        {
            return connectionService.CanConnectNodalPoint(nodeId);
        }

        /// <summary>
        /// Passes straight through to connectionService.
        /// </summary>
        public bool ConnectNodalPoint(DurableId modelItemDroid, DurableId nodalPointDroid)
        {
            return connectionService.ConnectNodalPoint(modelItemDroid, nodalPointDroid);
        }

        /// <summary>
        /// Get the latest simulation operation
        /// </summary>
        /// <param name="taskExecution"></param>
        /// <param name="currentOperation"></param>
        /// <returns></returns>
        public bool GetLatestValidExecution(out TaskExecution taskExecution, out NetworkSimOperation currentOperation)
        {
            Model.StandardDomain.Model ambientModel = DataHelper.GetCurrentWorkspaceModel();
            NetworkSimOperationAccessor.QueryCriteria queryCrit = new NetworkSimOperationAccessor.QueryCriteria
            {
                Model = ambientModel,
                Study = WorkspaceDataRoot.Current.OpenStudy
            };
            // Takes the first simulation operation for the current model and open study; this can
            // be null and is still passed to ResultsUtils.
            currentOperation = FacadeAccessor.Query<NetworkSimOperation>(ambientModel.DataSource, queryCrit).FirstOrDefault();

            taskExecution = ResultsUtils.GetCurrentStudyLatestResult(currentOperation);
            // Returns false when there is no latest result or its status is blank; otherwise
            // returns true only if the status string differs from ResultStatus.Idle.
            if (taskExecution == null || string.IsNullOrWhiteSpace(taskExecution.Status))
            {
                return false;
            }

            return taskExecution.Status != ResultStatus.Idle.ToString();
        }

        /// <summary>
        /// Gets the items which need to show results
        /// </summary>
        /// <param name="model">Current model</param>
        /// <returns>The selected result table</returns>
        public Dictionary<ModelItemType, List<string>> GetVisibleResultsTable(Model.StandardDomain.Model model)
        {
            // A missing or false value for this model option disables result display and yields an
            // empty table.
            if (!(model.GetBoolOption(XamlGeneratedNamespace.XorTextHelper.XorChars("", 38267)) ?? false))
            {
                return new Dictionary<ModelItemType, List<string>>();
            }

            var selectedResultNames = new List<AnnotationType>();
            // Selects every AnnotationType except Labels whose same-named bool option on the model
            // is true; a missing option counts as false.
            foreach (var t in Enum.GetValues(typeof(AnnotationType)).OfType<AnnotationType>())
            {
                if (t == AnnotationType.Labels)
                {
                    continue;
                }
                if (model.GetBoolOption(t.ToString()) ?? false)
                {
                    selectedResultNames.Add(t);
                }
            }
            Dictionary<ModelItemType, List<String>> selectedResultModelItemTable = new Dictionary<ModelItemType, List<String>>();
            // Each selected annotation type is mapped to a result constant and a model item type,
            // and the pair is passed to UpdateVisibleResultConstantsTable together with the table.
            foreach (AnnotationType resultType in selectedResultNames)
            {
                var resultConstant = GetResultConstantForAnnotationType(resultType);
                var itemType = GetModelItemTypeForAnnotationType(resultType);
                UpdateVisibleResultConstantsTable(selectedResultModelItemTable, resultConstant, itemType);
            }

            return selectedResultModelItemTable;
        }
    }
}
