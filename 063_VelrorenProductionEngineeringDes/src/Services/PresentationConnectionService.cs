/*
 * Checks and makes connections between network model items, meaning equipment, link items such as
 * Connection and Flowline, and nodal measurement points, and removes them again, with each change
 * done inside a data transaction. A connect request goes through CanCompleteConnection, which
 * sends equipment-to-link pairs to StartConnection and equipment-to-equipment pairs to the private
 * Connect. It then either creates a new link (ConnectToCreated) or fills the free end of an
 * existing link (ConnectEstablished), and both of these finish in ConfigureForRemainingLink. The
 * instance shares a license manager task, a cached license-check task and two warning flags. The
 * flags make each restriction warning log only once until SetDefaultValueForDisplayMsgParameter
 * clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Velroren.Ocean.Avocet.Licensing;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Desktop.Services.Presentation;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class PresentationConnectionService : IPresentationConnectionService
    {
        private readonly IPresentationModelItemService _modelItemService;
        /// <summary>
        /// Its Result is read in a blocking way, so the license connection must finish before any
        /// license check can answer.
        /// </summary>
        private readonly Task<LicenseManager> _connectToLicenseServerTask;
        /// <summary>
        /// Created lazily on the first CheckIfLatencyEnabled call that gets past the initialization
        /// check, then reused so the feature lookup runs only once.
        /// </summary>
        private Task<bool> _checkIfLatencyEnabled;
        /// <summary>
        /// Set after the network-canvas license warning is logged, and stays set so the same
        /// warning is not logged again on every attempt.
        /// </summary>
        private bool _shouldDisplayMessageOfRightPortBranchRestriction;
        /// <summary>
        /// Set after the single-branch restriction warning is logged off the network canvas, and
        /// stays set until reset.
        /// </summary>
        private  bool _shouldDisplayMessageOfSurfaceEquipmentInSingleBranch;

        /// <summary>
        /// Chains to the other constructor with a default PresentationModelItemService, then stores
        /// the license task and starts the background feature check early.
        /// </summary>
        public PresentationConnectionService(Task<LicenseManager> connectToLicenseServerTask)
          : this(new PresentationModelItemService())
        {
            _connectToLicenseServerTask = connectToLicenseServerTask;
            // The returned value is thrown away. The call is made so the cached license-check task
            // exists before the first connection attempt needs it.
            CheckIfLatencyEnabled();
        }

        public PresentationConnectionService(IPresentationModelItemService modelItemService)
        {
            _modelItemService = modelItemService;
        }

        /// <summary>
        /// Clears both warning flags so the next blocked connection logs its warning again, for
        /// example when a new drawing session begins.
        /// </summary>
        public void SetDefaultValueForDisplayMsgParameter()
        {
            if (_shouldDisplayMessageOfRightPortBranchRestriction)
            {
                _shouldDisplayMessageOfRightPortBranchRestriction = false;
            }

            if (_shouldDisplayMessageOfSurfaceEquipmentInSingleBranch)
            {
                _shouldDisplayMessageOfSurfaceEquipmentInSingleBranch = false;
            }
        }

        /// <summary>
        /// Returns true when a nodal measurement point may be attached to the given equipment. This
        /// is only when the equipment is not in a branch that has an advanced wellhead, and when
        /// neither its first-port connections nor the connections of a junction it touches already
        /// carry a nodal measurement point.
        /// </summary>
        public bool CanConnectNodalPoint(DurableId nodeId)
        {
            var item1 = FacadeAccessor.Resolve<ModelItem>(nodeId) as Equipment;
            if (item1 == null)
                return false;

            if (IsConnectedToAdvancedWell(item1))
                return false;

            // Only the first port's connections are checked here. First expects the equipment to
            // have at least one port.
            var connections = item1.GetConnections(item1.Ports.First()).ToList();
            // Equipment with no connections on that port has nothing that could already hold a
            // nodal point.
            if (connections.Count == 0)
                return true;

            if (HasNodalMeasurementPoint(connections))
                return false;

            // When the equipment hangs off a junction, the junction's other connections count too,
            // so one junction group gets at most one nodal point.
            var connString = item1.GetConnectedEquipment().FirstOrDefault(t => t.Item1 is Junction);
            if (connString != null && HasNodalMeasurementPoint(connString.Item1.GetConnections()))
                return false;

            return true;
        }

        /// <summary>
        /// A branch counts as advanced when any of its nodes is a WellHead with IsAdvancedType
        /// true. Equipment without a network belongs to no branch and passes.
        /// </summary>
        private static bool IsConnectedToAdvancedWell(Equipment equipment)
        {
            if (equipment.Network == null)
                return false;

            return equipment.FindInnerBranches(true)
                .Any(b => b.Nodes.OfType<WellHead>().Any(well => well.IsAdvancedType()));
        }

        /// <summary>
        /// Rechecks CanConnectNodalPoint before resolving both items. It returns false on a null or
        /// wrong-typed id, and otherwise returns whatever ConnectToEquipment reports.
        /// </summary>
        public bool ConnectNodalPoint(DurableId modelItemDroid, DurableId nodalPointDroid)
        {
            if (modelItemDroid == null)
                return false;

            if (!CanConnectNodalPoint(modelItemDroid))
                return false;

            var item1 = FacadeAccessor.Resolve<ModelItem>(modelItemDroid) as Equipment;
            if (null == item1)
                return false;

            var nodalPoint = FacadeAccessor.Resolve<ModelItem>(nodalPointDroid) as NodalMeasurementPoint;
            if (nodalPoint == null)
                return false;

            bool result;
            using (var transaction = NuDataManager.NewTransaction())
            {
                // Only the nodal point is locked because it is the object that ConnectToEquipment
                // changes. The transaction is committed even when that call returns false.
                transaction.Lock(nodalPoint);
                result = nodalPoint.ConnectToEquipment(item1);
                transaction.Commit();
            }
            return result;
        }

        /// <summary>
        /// The checks run in a fixed order: the port must suit the item's type, the port must be
        /// free (junctions always are), and the item must not be over its branch or license limit.
        /// The first failure ends the check.
        /// </summary>
        public bool CanStartConnection(DurableId fromItem, ModelItemPort fromPort, bool networkCanvas)
        {
            if (fromItem == null)
                return false;

            var modelItem = FacadeAccessor.Resolve<ModelItem>(fromItem);
            if (!CheckPortType(modelItem, fromPort))
                return false;

            if (!CheckPortAvailability(modelItem as Equipment, fromPort))
                return false;

            if (!HasTransitionalEquipment(modelItem, fromPort, networkCanvas))
                return false;

            return true;
        }

        /// <summary>
        /// When exactly one side is a link, StartConnection is called with the equipment first and
        /// the link second, whichever order the caller used. For example, dragging from a flowline
        /// to a choke checks the choke as the start. Two links never connect, and two equipment
        /// items go through the private Connect.
        /// </summary>
        public bool CanCompleteConnection(DurableId fromItem, ModelItemPort fromPort, DurableId toItem, ModelItemPort toPort, bool networkCanvas)
        {
            if (fromItem == null || toItem == null)
                return false;

            bool firstItemIsLink = ModelItemData(fromItem).Type.IsLink();
            bool secondItemIsLink = ModelItemData(toItem).Type.IsLink();

            if (firstItemIsLink != secondItemIsLink)
            {
                return StartConnection(firstItemIsLink ? toItem : fromItem,
                    firstItemIsLink ? toPort : fromPort,
                    firstItemIsLink ? fromItem : toItem,
                    firstItemIsLink ? fromPort : toPort,
                    networkCanvas);
            }
            else if (firstItemIsLink && secondItemIsLink)
                return false;

            return Connect(fromItem, fromPort, toItem, toPort, networkCanvas);
        }

        /// <summary>
        /// When either id is a Connection, only that connection's end on the other item is detached
        /// and the connection itself stays. Otherwise item1 must be Equipment, and every connection
        /// between the two items, in both directions, is deleted.
        /// </summary>
        public bool Disconnect(DurableId item1Droid, DurableId item2Droid)
        {
            var item1 = FacadeAccessor.Resolve<ModelItem>(item1Droid);
            var item2 = FacadeAccessor.Resolve<ModelItem>(item2Droid);

            var connection1 = item1 as Connection;
            if (connection1 != null)
            {
                return DoDisconnectTransaction(connection1, item2);
            }
            
            var connection2 = item2 as Connection;
            if (connection2 != null)
            {
                return DoDisconnectTransaction(connection2, item1);
            }

            // The cast expects item1 to be Equipment when neither item is a Connection, and throws
            // an InvalidCastException otherwise.
            var equipment = (Equipment)item1;
            var connections = new List<Connection>();
            connections.AddRange(equipment.ConnectionsFrom.Where(x => x.EndEquipment.Equals(item2)));
            connections.AddRange(equipment.ConnectionsTo.Where(x => x.StartEquipment.Equals(item2)));

            if (connections.Any())
            {
                // Runs before the deletion so that nodal analysis operations still find their
                // measurement points on the connections being removed.
                DisplayWarningMsgOfNodeBeingDeleted(equipment);
            }

            // Called even with an empty list, which commits an empty transaction. The return value
            // only tells whether anything was found.
            DoDisconnectTransaction(connections);
            return connections.Any();
        }

        /// <summary>
        /// Clears the MeasurementPoint of every nodal analysis operation that uses a nodal point on
        /// any of this equipment's connections, whenever that point's connection starts or ends at
        /// the equipment. This covers all of its connections, not only those being removed. Each
        /// clearing is done in its own transaction.
        /// </summary>
        private static void DisplayWarningMsgOfNodeBeingDeleted(Equipment item)
        {
            var connectionsFromEquipment = item.GetConnections();
            var workspaceModel = DataHelperExtension.GetWorkspaceModel((IProductionWorkspace)ProductionWorkspace.CurrentWorkspace);
            // Without a workspace model or without nodal analysis operations, there are no
            // references to clear.
            if (workspaceModel == null)
            {
                return;
            }

            var nodalAnalysisOperations = workspaceModel.Operations.OfType<NodalAnalysisOperation>().ToList();
            if (!nodalAnalysisOperations.Any())
            {
                return;
            }

            foreach (var connection in connectionsFromEquipment)
            {
                var nodalPoints = connection.Measurements.Where(o => o is NodalMeasurementPoint).ToList();
                foreach (var nodalPoint in nodalPoints)
                {
                    var operationsUsingNodalPoint = nodalAnalysisOperations.Where(nodalOperation => nodalOperation.MeasurementPoint == nodalPoint);
                    foreach (var nodalOperation in operationsUsingNodalPoint)
                    {
                        if (nodalPoint.ConnectionPoint.StartEquipment == item || nodalPoint.ConnectionPoint.EndEquipment == item)
                        {
                            TransactionHelper.InsideTransaction(nodalOperation,
                                transaction => { nodalOperation.MeasurementPoint = null; });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the overload below, for callers that do not need the id of the link that was
        /// used.
        /// </summary>
        public bool Connect(ModelItemType connectionType, DurableId fromItem, ModelItemPort fromPort, DurableId toItem, ModelItemPort toPort, bool networkCanvas)
        {
            DurableId link;
            return Connect(connectionType, fromItem, fromPort, toItem, toPort, networkCanvas, out link);
        }

        /// <summary>
        /// Runs the full CanCompleteConnection check first. A connectionType other than None
        /// creates a new link of that type between the items, while None attaches the equipment to
        /// the free end of the existing link given as one of the ids.
        /// </summary>
        public bool Connect(ModelItemType connectionType, DurableId fromId, ModelItemPort fromPort, DurableId toId, ModelItemPort toPort, bool networkCanvas, out DurableId link)
        {
            if (!CanCompleteConnection(fromId, fromPort, toId, toPort, networkCanvas))
            {
                link = null;
                return false;
            }

            if (connectionType != ModelItemType.None)
                return ConnectToCreated(connectionType, fromId, fromPort, toId, toPort, out link);
            else
                return ConnectEstablished(fromId, fromPort, toId, toPort, out link);
        }

        /// <summary>
        /// All deletions share one transaction. Each connection is locked together with both of its
        /// end equipment so the ends change together.
        /// </summary>
        private static void DoDisconnectTransaction(IEnumerable<Connection> connections)
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                foreach (var connection in connections)
                {
                    transaction.Lock(connection, connection.StartEquipment, connection.EndEquipment);

                    FacadeAccessor.Delete(connection);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns false for null or not-IsGood inputs. Otherwise it clears whichever end matches
        /// modelItem, checking start before end, then queues validation and returns true even when
        /// modelItem was neither end.
        /// </summary>
        private static bool DoDisconnectTransaction(Connection connection, ModelItem modelItem)
        {
            if (connection == null || !connection.IsGood)
                return false;

            if (modelItem == null || !modelItem.IsGood)
                return false;

            var validationService = ServiceDirectory.GetService<IValidationService>();

            using (var transaction = NuDataManager.NewTransaction())
            {
                // Start and end equipment are locked only when present, because an end of the link
                // may already be empty.
                transaction.Lock(connection);
                if (connection.StartEquipment != null)
                    transaction.Lock(connection.StartEquipment);
                if (connection.EndEquipment != null)
                    transaction.Lock(connection.EndEquipment);

                if (connection.StartEquipment == modelItem)
                    connection.StartEquipment = null;
                else if (connection.EndEquipment == modelItem)
                    connection.EndEquipment = null;

                validationService.QueueWithTransaction(modelItem, transaction);
                transaction.Commit();
            }

            return true;
        }

        /// <summary>
        /// Tells whether the network modeling feature may be used. It returns false when the
        /// license manager failed to initialize and reported an error, and returns true while the
        /// check is still running. Once the check is done it returns that result, or false if the
        /// check threw.
        /// </summary>
        private bool CheckIfLatencyEnabled()
        {
            // Reading Result blocks the caller until the license server connection task has
            // finished.
            if (!_connectToLicenseServerTask.Result.IsInitialized())
            {
                var sError = _connectToLicenseServerTask.Result.getLastErrorMessage();
                if (!string.IsNullOrWhiteSpace(sError))
                    return false;
            }

            if (_checkIfLatencyEnabled == null)
                _checkIfLatencyEnabled = Task.Factory.StartNew(() => CheckIfPipeLineLogicisLicenced(LicenseHelper.PipesimNetworkModelingLicenseFeature), TaskCreationOptions.LongRunning);
            try
            {
                // Wait(0) returns false at once for an unfinished task, so pending means allowed.
                // A faulted task makes Wait throw, and that lands in the catch.
                return !_checkIfLatencyEnabled.Wait(0) || _checkIfLatencyEnabled.Result;
            }
            catch (Exception ex)
            {
                NuLogger.Error(ex.Message);
                return false;
            }
        }

        private bool CheckIfPipeLineLogicisLicenced(string nsLicenseFeature)
        {
            return _connectToLicenseServerTask.Result.LicenseIsValid(nsLicenseFeature);
        }

        /// <summary>
        /// Creates a new link item of the given type and wires both ends inside one transaction.
        /// The out id is set before wiring. If the service creates nothing, the transaction is
        /// dropped uncommitted and the method returns false with a null id.
        /// </summary>
        private bool ConnectToCreated(ModelItemType connectionType, DurableId fromDroid, ModelItemPort fromPortId, DurableId toDroid, ModelItemPort toPortId, out DurableId connection)
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                var modelItem = _modelItemService.CreateModelItem(connectionType);
                if (modelItem != null)
                {
                    transaction.Lock(modelItem);
                    connection = modelItem.DurableId;

                    ConfigureForRemainingLink(fromDroid, fromPortId, modelItem, toDroid, toPortId, transaction);

                    transaction.Commit();

                    return true;
                }
            }

            connection = null;
            return false;
        }

        /// <summary>
        /// Only handles one equipment plus one existing link. The link's first connection record
        /// must have at least one empty end, otherwise the method returns false with a null id.
        /// </summary>
        private bool ConnectEstablished(DurableId fromDroid, ModelItemPort fromPortId, DurableId toDroid, ModelItemPort toPortId, out DurableId connection)
        {
            IPresentation fromItem = ModelItemData(fromDroid);
            IPresentation toItem = ModelItemData(toDroid);

            bool fromIsLink = fromItem.Type.IsLink();
            bool toIsLink = toItem.Type.IsLink();

            if (fromIsLink != toIsLink)
            {
                var link = fromIsLink ? fromItem : toItem;
                connection = link.DurableId;
                DurableId modelItemDroid = fromIsLink ? toDroid : fromDroid;

                var modelConnection = link.GetConnections().FirstOrDefault();
                if (modelConnection != null && (modelConnection.StartItemDroid == null || modelConnection.EndItemDroid == null))
                {
                    var modelItem = FacadeAccessor.Resolve<ModelItem>(modelConnection.LinkItemDroid);
                    using (var transaction = NuDataManager.NewTransaction())
                    {
                        // The equipment id goes into the from slot or the to slot to match its
                        // position in the call, and the other slot is null. So equipment given as
                        // from becomes the link's start, and equipment given as to becomes its
                        // end.
                        ConfigureForRemainingLink(modelItemDroid == fromDroid ? fromDroid : null,
                            fromPortId, 
                            modelItem,
                            modelItemDroid == toDroid ? toDroid : null, 
                            toPortId,
                            transaction);
                        transaction.Commit();
                    }
                    return true;
                }
            }

            connection = null;
            return false;
        }

        /// <summary>
        /// Connection links get their start and end equipment, port index and network set directly,
        /// and the to item's network wins when both ends are given. Flowline links get new network
        /// connections from the equipment port to the inlet port and from the outlet port to the
        /// equipment. Every touched item is queued for validation.
        /// </summary>
        private static void ConfigureForRemainingLink(DurableId fromDroid, ModelItemPort fromPortId, ModelItem modelItem, DurableId toDroid, ModelItemPort toPortId, INuTransaction transaction)
        {
            var validationService = ServiceDirectory.GetService<IValidationService>();
            if (modelItem is Connection)
            {
                var connection = (Connection)modelItem;
                transaction.Lock(connection);

                // create start connection
                if (fromDroid != null)
                {
                    var fromItem = FacadeAccessor.Resolve<Equipment>(fromDroid);
                    connection.Network = fromItem.Network;
                    connection.StartEquipment = fromItem;
                    connection.StartPort = GetEquipmentPortIndex(fromItem, fromPortId);
                    validationService.QueueWithTransaction(fromItem, transaction);
                }

                // create end connection
                if (toDroid != null)
                {
                    var toItem = FacadeAccessor.Resolve<Equipment>(toDroid);
                    connection.Network = toItem.Network;
                    connection.EndEquipment = toItem;
                    connection.EndPort = GetEquipmentPortIndex(toItem, toPortId);
                    validationService.QueueWithTransaction(toItem, transaction);
                }
            }
            else if (modelItem is Flowline)
            {
                var statement = (Flowline)modelItem;

                // Create start connection
                if (fromDroid != null)
                {
                    var connectionEquipment = FacadeAccessor.Resolve<Equipment>(fromDroid);
                    statement.Network.CreateConnection(connectionEquipment, GetEquipmentPortIndex(connectionEquipment, fromPortId), statement, statement.InletPort);
                    validationService.QueueWithTransaction(connectionEquipment, transaction);
                }

                // create end connection
                if (toDroid != null)
                {
                    var connectionEquipment = FacadeAccessor.Resolve<Equipment>(toDroid);
                    statement.Network.CreateConnection(statement, statement.OutletPort, connectionEquipment, GetEquipmentPortIndex(connectionEquipment, toPortId));
                    validationService.QueueWithTransaction(connectionEquipment, transaction);
                }
            }
            // Queued for every link type, including types that matched neither branch above.
            validationService.QueueWithTransaction(modelItem, transaction);
        }

        /// <summary>
        /// Both items must each be able to start a connection on their ports. An item may not
        /// connect to itself, and the in/out direction rule must hold.
        /// </summary>
        private bool Connect(DurableId fromId, ModelItemPort fromPort, DurableId toId, ModelItemPort toPort, bool networkCanvas)
        {
            if (!CanStartConnection(fromId, fromPort, networkCanvas) ||
                !CanStartConnection(toId, toPort, networkCanvas))
                return false;

            if (fromId == toId)
                return false;

            return CheckIfNodeIsPartOfRestrictedBranch(fromId, fromPort, toId, toPort);
        }

        /// <summary>
        /// Branch limits apply off the network canvas, and on it only when the network modeling
        /// license is not confirmed. Because a pending license check counts as confirmed, limits
        /// are skipped while it runs. A blocked item logs its warning once and returns false.
        /// </summary>
        private bool HasTransitionalEquipment(ModelItem item, ModelItemPort port, bool networkCanvas)
        {
            if (!networkCanvas || !CheckIfLatencyEnabled())
            {
                var connections = ModelItemData(item.DurableId).GetConnections();
                if (ExceedsLimitForDisconnectedModelItem(item, port, connections))
                {
                    if (networkCanvas)
                    {
                        if (!_shouldDisplayMessageOfRightPortBranchRestriction)
                        {
                            NuLogger.Warn(string.Format(CoreStrings.LicensedFeatureStatus_NotAvailable, CoreStrings.LicenseFeature_PipesimNetworkModeling));
                            _shouldDisplayMessageOfRightPortBranchRestriction = true;
                        }
                    }
                    else if (!_shouldDisplayMessageOfSurfaceEquipmentInSingleBranch)
                    {
                        NuLogger.Warn(string.Format(CoreStrings.SingleBranchSurfaceEquipTabRestricted));
                        _shouldDisplayMessageOfSurfaceEquipmentInSingleBranch = true;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A junction accepts any number of connections here, since its limit of two is enforced in
        /// ExceedsLimitForDisconnectedModelItem. Any other equipment needs its port index to have
        /// no existing connection.
        /// </summary>
        private static bool CheckPortAvailability(Equipment equipment, ModelItemPort modelItemPort)
        {
            int port = GetEquipmentPortIndex(equipment, modelItemPort);
            return equipment is Junction || !equipment.GetConnections(port).Any();
        }

        /// <summary>
        /// A junction is over its limit once it has two connections. A two-phase separator is over
        /// its limit on a non-In port once any connection already uses one of its non-In ports. A
        /// three-phase separator is over its limit once any connection has both ends filled. Every
        /// other item passes.
        /// </summary>
        private static bool ExceedsLimitForDisconnectedModelItem(ModelItem modelItem, ModelItemPort connectionPort, IEnumerable<ModelItemConnection> modelconnections)
        {
            var itemToConnect = modelItem;
            if (itemToConnect is Junction)
            {
                return modelconnections.Count() >= 2;
            }
            else if (itemToConnect is TwoPhaseSeparator && connectionPort != ModelItemPort.In)
            {
                return modelconnections.Any(item =>
                    (item.StartItemDroid == modelItem.DurableId && item.StartItemPort != ModelItemPort.In)
                    || (item.EndItemDroid == modelItem.DurableId && item.EndItemPort != ModelItemPort.In));
            }
            else if (itemToConnect is ThreePhaseSeparator)
            {
                return modelconnections.Any(item => item.StartItemDroid != null && item.EndItemDroid != null);
            }

            return false;
        }

        /// <summary>
        /// Decides from the presentation type which ports may begin a connection. An advanced
        /// wellhead allows tubing and casing, plus secondary tubing only in a two-tubing setup. A
        /// plain wellhead allows In when it injects and Out when it produces. Junctions use only
        /// Unknown. Types not listed allow nothing.
        /// </summary>
        private bool CheckPortType(ModelItem modelItem, ModelItemPort port)
        {
            switch (ModelItemData(modelItem.DurableId).Type)
            {
                case ModelItemType.Junction:
                    return port == ModelItemPort.Unknown;

                case ModelItemType.WellHead:
                    var wellHead = modelItem as WellHead;
                    if (wellHead == null)
                        return false;

                    if (wellHead.IsAdvancedType())
                    {
                        switch (port)
                        {
                            case ModelItemPort.Tubing:
                            case ModelItemPort.Casing:
                                return true;
                            case ModelItemPort.SecondaryTubing:
                                return wellHead.IsTwoTubingConfiguration();
                            default:
                                return false;
                        }
                    }

                    if (port == ModelItemPort.In)
                        return wellHead.IsInjection;

                    if (port == ModelItemPort.Out)
                        return !wellHead.IsInjection;

                    return false;

                case ModelItemType.Source:
                    return port == ModelItemPort.Out;

                case ModelItemType.Sink:
                    return port == ModelItemPort.In;

                case ModelItemType.InjectionPoint:
                    // An injection point takes any named port except Out, so In and the other
                    // typed ports pass.
                    return port != ModelItemPort.Out && port != ModelItemPort.Unknown;

                case ModelItemType.Connector:
                    return port != ModelItemPort.Unknown;

                case ModelItemType.Unknown:
                case ModelItemType.Choke:
                case ModelItemType.TwoPhaseSeparator:
                case ModelItemType.Compressor:
                case ModelItemType.Pump:
                case ModelItemType.HeatExchanger:
                case ModelItemType.Expander:
                case ModelItemType.ThreePhaseSeparator:
                case ModelItemType.Multiplier:
                case ModelItemType.Adder:
                case ModelItemType.GenericEquipment:
                case ModelItemType.MultiphaseBoosterPump:
                case ModelItemType.EspPump:
                    return port == ModelItemPort.In || port == ModelItemPort.Out;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Applies only when neither item is Unknown or a separator. It rejects In-to-In and it
        /// rejects two outlet-type ports. For example, Source Out to Sink In passes, Source Out to
        /// Choke Out fails, and a junction's Unknown port passes with anything.
        /// </summary>
        private bool CheckIfNodeIsPartOfRestrictedBranch(DurableId fromDroid, ModelItemPort fromPort, DurableId toDroid, ModelItemPort toPort)
        {
            if (IsValidDataGatherModelItem(fromDroid) && IsValidDataGatherModelItem(toDroid))
            {
                // Advanced wellhead ports that inject are mapped to In first, so they follow the
                // same direction rule as ordinary inlets.
                fromPort = TransformIfNecessary(fromDroid, fromPort);
                toPort = TransformIfNecessary(toDroid, toPort);

                if (fromPort == ModelItemPort.In && toPort == ModelItemPort.In)
                    return false;

                if (fromPort != ModelItemPort.In && fromPort != ModelItemPort.Unknown &&
                    toPort != ModelItemPort.In && toPort != ModelItemPort.Unknown)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Separators and Unknown are left out so their several outlet ports are not held to the
        /// two-port direction rule.
        /// </summary>
        private bool IsValidDataGatherModelItem(DurableId modelItemDroid)
        {
            var itemType = ModelItemData(modelItemDroid).Type;

            if (itemType == ModelItemType.Unknown || itemType == ModelItemType.ThreePhaseSeparator || itemType == ModelItemType.TwoPhaseSeparator)
                return false;

            return true;
        }

        /// <summary>
        /// The first id is the equipment and the second is the link. A link with no connection
        /// record, or with both ends set, cannot take more. A link with both ends free takes
        /// anything the equipment allows. Otherwise the equipment may not already be one of its
        /// ends, and the direction rule is checked against the item on the filled end.
        /// </summary>
        private bool StartConnection(DurableId fromDroid, ModelItemPort fromPort, DurableId toDroid, ModelItemPort toPort, bool networkCanvas)
        {
            if (!CanStartConnection(fromDroid, fromPort, networkCanvas))
                return false;

            var modelItemConnection = ModelItemData(toDroid).GetConnections()
                .FirstOrDefault();
            if (modelItemConnection == null)
                return false;

            if (modelItemConnection.StartItemDroid != null && modelItemConnection.EndItemDroid != null)
                return false;

            if (modelItemConnection.StartItemDroid == null && modelItemConnection.EndItemDroid == null)
                return true;

            var connectToDroid = modelItemConnection.StartItemDroid ?? modelItemConnection.EndItemDroid;
            if (modelItemConnection.StartItemDroid == fromDroid || modelItemConnection.EndItemDroid == fromDroid)
                return false;

            // The port passed is the one on the filled end, start first, so the rule compares the
            // new equipment's port with the port the link already uses.
            return CheckIfNodeIsPartOfRestrictedBranch(fromDroid, fromPort, connectToDroid, modelItemConnection.StartItemDroid != null  ? modelItemConnection.StartItemPort : modelItemConnection.EndItemPort);
        }

        /// <summary>
        /// Only advanced wellheads are mapped. A Tubing, SecondaryTubing (outside a OneWay
        /// configuration) or Casing port whose well string flows as Injection becomes In, and every
        /// other port comes back unchanged.
        /// </summary>
        private ModelItemPort TransformIfNecessary(DurableId modelItemDroid, ModelItemPort fromPort)
        {
            if(ModelItemData(modelItemDroid).Type == ModelItemType.WellHead) 
            {
                var wellHeadData = FacadeAccessor.Resolve<WellHead>(modelItemDroid);
                if(wellHeadData != null && wellHeadData.IsAdvancedType())
                {
                    switch(fromPort)
                    {
                        case ModelItemPort.Tubing:
                            if(wellHeadData.DefaultBorehole.TubingWellString.FlowDirectionType == FlowDirectionType.Injection)
                                return ModelItemPort.In;
                            break;

                        case ModelItemPort.SecondaryTubing:
                            if( wellHeadData.TubingConfig != TubingConfigType.OneWay && 
                                wellHeadData.DefaultBorehole.SecondaryTubingWellString.FlowDirectionType == FlowDirectionType.Injection)
                                return ModelItemPort.In;
                            break;

                        case ModelItemPort.Casing:
                            if(wellHeadData.DefaultBorehole.CasingWellString.FlowDirectionType == FlowDirectionType.Injection)
                                return ModelItemPort.In;
                            break;
                    }
                }
            }
            return fromPort;
        }

        /// <summary>
        /// Turns a port into the index that Equipment connection calls use. Unknown ports and
        /// junctions give -1, and In gives 0. On a two-phase separator Gas gives 1 and any other
        /// port gives 2. Three-phase separators and advanced wellheads use the enum's numeric
        /// value. Equipment whose maximum incoming or outgoing count is zero or less gives 0, so
        /// its single port is index 0, and all other equipment gives 1, so a choke's Out is 1.
        /// </summary>
        private static int GetEquipmentPortIndex(Equipment equipment, ModelItemPort port)
        {
            if (port == ModelItemPort.Unknown || equipment is Junction)
                return -1;

            if (port == ModelItemPort.In)
                return 0;

            if (equipment is TwoPhaseSeparator)
                return port != ModelItemPort.Gas ? 2 : 1;

            if (equipment is ThreePhaseSeparator)
                return (int)port;

            var wellHead = equipment as WellHead;
            if (wellHead != null && wellHead.WellType == WellType.Advanced)
                return (int)port;

            if (equipment.MaximumIncomingConnections <= 0 || equipment.MaximumOutgoingConnections <= 0)
                return 0;

            return 1;
        }

        /// <summary>
        /// Looks through every measurement on every connection and returns false for an empty
        /// sequence.
        /// </summary>
        private static bool HasNodalMeasurementPoint(IEnumerable<Connection> connections)
        {
            return connections.SelectMany(c => c.Measurements).OfType<NodalMeasurementPoint>().Any();
        }

        /// <summary>
        /// Builds a new presentation wrapper on each call, so callers that read the type and the
        /// connections make separate lookups.
        /// </summary>
        private IPresentation ModelItemData(DurableId id)
        {
            return new ModelItemPresentation(id);
        }
    }
}
