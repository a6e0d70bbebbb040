/*
 * Handles a wellhead's side of well-type conversion and gas-lift setup: it deletes flow control
 * valves and nodal measurement points, moves or removes the wellhead's connections onto a chosen
 * port, and keeps gas-lift injections and injection pressure in line with the tubing settings.
 * Connection changes go through the IConnectService when one is registered; otherwise only the
 * port number on the existing connection is rewritten. Each bulk change runs inside one
 * NuDataManager transaction, and each object is locked before it is edited or deleted. Flow-path
 * flags built from the tubing nodes choose the port to use and drive the reported flow status.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///     WellHead is an Equipment having one connection flowing out, represents a production well
    /// </summary>
    public partial class WellHead : Equipment, IOperationContext, IFluidSource, INuIdentifiable, IHeatTransferAndFlowCorrelations, IHeatTransferOptionsOverridable
        , IFlowCorrelationOverridable, ICorrosionModel, IDeWaardCorrosionModelOverridable, ITpaCorrosionModelOverridable, IParameterKeyFromSubCode, IWellHead
    {
        #region DataObjectType Operations

        /// <summary>
        /// Uses a type pattern, so null or any value that is not a WellType gives false rather than
        /// throwing.
        /// </summary>
        private bool IsProductionWellType(object value)
        {
            return value is WellType wellType && wellType == WellType.Production;
        }

        private void DeleteFlowControlValves()
        {
            var valves = AllEquipments<FlowControlValve>();
            // All valves are removed in one transaction, so the deletions are committed together;
            // each valve is locked before FacadeAccessor.Delete is called on it.
            using (var trans = NuDataManager.NewTransaction())
            {
                foreach (var fcv in valves)
                {
                    LogWellTypeConversion($"Delete FCV '{fcv.Name}'");
                    trans.Lock(fcv);
                    FacadeAccessor.Delete(fcv);
                }

                trans.Commit();
            }
        }

        private void DeleteNodalPointMeasurements()
        {
            // Both passes share one transaction and commit once at the end, so the overburden
            // points and the outer-branch points are deleted together.
            using (var tran = NuDataManager.NewTransaction())
            {
                // First do it for all the overburden wellstrings measurement
                foreach (var wellString in DefaultBorehole.WellStrings)
                {
                    // Only NodalMeasurementPoint entries are taken; other measurement kinds on the
                    // well string are kept.
                    foreach (var measurementPoint in wellString.Measurements.Where(p => p is NodalMeasurementPoint))
                    {
                        DeleteHelper(tran, measurementPoint as NodalMeasurementPoint);
                    }
                }

                // Then all measurements for wells connected to this wellhead on outer tubing
                var cons = GetConnections();
                foreach (var connection in cons)
                {
                    // The branch equipment returned by FindOuterBranch is discarded; only the
                    // connections found along the outer branch are scanned for nodal points.
                    FindOuterBranch(connection, out _, out var connections);
                    var points = connections.SelectMany(c => c.Measurements).OfType<NodalMeasurementPoint>();
                    foreach (var point in points)
                    {
                        DeleteHelper(tran, point);
                    }
                }

                tran.Commit();
            }
        }

        private void DeleteHelper(INuTransaction trans, NodalMeasurementPoint point)
        {
            // Finds every nodal analysis operation that refers to this point, so each one can be
            // detached before the point goes away.
            var criteria = new NodalAnalysisOperationAccessor.QueryCriteria
            {
                MeasurementPoint = point
            };

            foreach (var op in FacadeAccessor.Query<NodalAnalysisOperation>(point.DataSource, criteria))
            {
                trans.Lock(op);
                // Pointing the operation at the point's NullObject, instead of leaving the
                // reference in place, means no operation is left referring to a deleted point.
                op.MeasurementPoint = point.NullObject;
            }

            // The point is locked and deleted only after all its operations are detached, inside
            // the caller's transaction, which the caller commits.
            trans.Lock(point);
            LogWellTypeConversion($"Delete NodalMeasurementPoint '{point.Name}'");
            FacadeAccessor.Delete(point);
        }

        private bool IsAnnulusFlowOnly()
        {
            // Exact equality, so this is true only when the annulus is the sole open path; annulus
            // together with a tubing gives false.
            return FlowPathOpenClosedType == FlowPathOpenTypes.Annulus;
        }

        private string FlowTypeDescription()
        {
            return IsAnnulusFlowOnly() ? CoreStrings.FlowType_Annulus : CoreStrings.Tubing;
        }

        private void DisconnectProducingConnection()
        {
            // Only the first connection is handled; with no connections the method returns before
            // any transaction is opened.
            var conn = GetConnections().FirstOrDefault();
            if (conn == null)
            {
                return;
            }

            using (var trans = NuDataManager.NewTransaction())
            {
                trans.Lock(conn);
                LogWellTypeConversion($"Disconnect and Re-connect {FlowTypeDescription()} only connection");
                // The wellhead's side of the connection is moved to the first item of the
                // producing port pair.
                var port = GetProducingPorts().Item1;

                var service = ServiceDirectory.GetService<IConnectService>();
                if (service == null)
                {
                    // Without the connect service the connection is kept and only the wellhead's
                    // port number is rewritten in place.
                    DefaultPortFallback(conn, port);
                }
                else
                {
                    // The ends, ports and link flag are read before Disconnect, so the reconnect
                    // rebuilds the connection with the values it had.
                    var startEq = conn.StartEquipment;
                    var startPort = conn.StartPort;
                    var endEq = conn.EndEquipment;
                    var endPort = conn.EndPort;
                    var isParentLinked = conn.IsLink;
                    var startDurableId = startEq.DurableId;
                    var endDurableId = endEq.DurableId;
                    service.Disconnect(startDurableId, endDurableId);
                    // Only the wellhead's end gets the new port; the other equipment keeps its
                    // original port. For example, when the wellhead is the start equipment, the
                    // connection is rebuilt as (wellhead, port) to (end equipment, original end
                    // port).
                    if (ReferenceEquals(this, startEq))
                    {
                        service.Connect(startEq.DurableId, port, endEq.DurableId, endPort, isParentLinked);
                    }
                    else
                    {
                        service.Connect(startEq.DurableId, startPort, endEq.DurableId, port, isParentLinked);
                    }

                    var stateService = ServiceDirectory.GetService<IStateService>();
                    if (stateService != null)
                    {
                        // Announces the rewiring only when a state service exists; the transaction
                        // is committed either way.
                        stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>("ACTION_CONNECTION_CHANGED", null, this));
                    }
                }

                trans.Commit();
            }
        }

        private IEnumerable<Equipment> DisconnectConnection(bool producing)
        {
            // Returns an empty sequence and opens no transaction when the wellhead has no
            // connection to keep.
            var conn = ConnectionToBeDisconnected(producing);
            if (conn == null)
            {
                return Enumerable.Empty<Equipment>();
            }

            using (var trans = NuDataManager.NewTransaction())
            {
                LogWellTypeConversion($"Disconnect and Delete {FlowTypeDescription()} only connection");
                trans.Lock(conn);
                // The kept connection is placed on port 2 for a production well and on port 0 for
                // every other well type.
                var port = WellType == WellType.Production ? 2 : 0;
                IEnumerable<Equipment> result;

                var service = ServiceDirectory.GetService<IConnectService>();
                if (service == null)
                {
                    DefaultPortFallback(conn, port);
                    // In the fallback branch the chosen connection survives with its new port
                    // number, and every other connection of the wellhead is deleted.
                    var connections = GetConnections().Except(new List<Connection> { conn });
                    result = DeleteDisconnectedConnections(connections, trans);
                }
                else
                {
                    var startEq = conn.StartEquipment;
                    var startPort = conn.StartPort;
                    var endEq = conn.EndEquipment;
                    var endPort = conn.EndPort;
                    var isParentLinked = conn.IsLink;
                    var startDurableId = startEq.DurableId;
                    var endDurableId = endEq.DurableId;
                    service.Disconnect(startDurableId, endDurableId);
                    // Runs after Disconnect and before Connect, so it deletes the connections that
                    // remain on the wellhead while the chosen one is detached; the chosen one is
                    // then rebuilt on the new port.
                    result = DeleteDisconnectedConnections(GetConnections(), trans);
                    if (ReferenceEquals(this, startEq))
                    {
                        service.Connect(startEq.DurableId, port, endEq.DurableId, endPort, isParentLinked);
                    }
                    else
                    {
                        service.Connect(startEq.DurableId, startPort, endEq.DurableId, port, isParentLinked);
                    }

                    var stateService = ServiceDirectory.GetService<IStateService>();
                    if (stateService != null)
                    {
                        stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>("ACTION_CONNECTION_CHANGED", null, this));
                    }
                }

                // Runs in both branches, after the connections change and before the commit.
                FixOutletEquipmentForAllWellString();

                trans.Commit();
                // The affected equipment is returned so the caller can act on the far ends of the
                // deleted connections.
                return result;
            }
        }

        private IEnumerable<Equipment> DeleteDisconnectedConnections(IEnumerable<Connection> connections, INuTransaction trans)
        {
            // A set, so equipment reached by several deleted connections is reported once; null
            // ends are filtered out when the result is returned.
            var equipmentsAffected = new HashSet<Equipment>();
            foreach (var connection in connections)
            {
                equipmentsAffected.Add(connection.StartEquipment);
                equipmentsAffected.Add(connection.EndEquipment);
                trans.Lock(connection);
                FacadeAccessor.Delete(connection);
            }

            return equipmentsAffected.Where(e => e != null);
        }

        private Connection ConnectionToBeDisconnected(bool producing)
        {
            var connections = GetConnections().ToList();
            // With zero connections this yields null, and with exactly one it yields that one
            // whatever its port; the choice by port applies only when there are two or more.
            if (connections.Count <= 1)
            {
                return connections.FirstOrDefault();
            }

            return producing ? PreferHigherPort(connections) : PickConnectionToInjectFrom(connections);
        }

        private Connection PickConnectionToInjectFrom(IEnumerable<Connection> connections)
        {
            // Annulus-only flow picks port 3; any other flow state, including no flow, picks port
            // 1.
            var outlet = FlowPathOpenClosedType == FlowPathOpenTypes.Annulus ? 3 : 1;
            return FindWellConnectionOnGivenPort(connections, outlet);
        }

        private Connection PreferHigherPort(IReadOnlyCollection<Connection> connections)
        {
            // Tries port 1, then port 2, then port 3, and returns the first match, or null when
            // none of the three ports has a connection.
            return FindWellConnectionOnGivenPort(connections, 1)
                ?? FindWellConnectionOnGivenPort(connections, 2)
                ?? FindWellConnectionOnGivenPort(connections, 3);
        }

        /// <summary>
        /// Finds the well connection on given port.
        /// </summary>
        /// <param name="connections">The connections.</param>
        /// <param name="port">The port.</param>
        /// <returns></returns>
        public Connection FindWellConnectionOnGivenPort(IEnumerable<Connection> connections, int port)
        {
            // A connection matches when this wellhead sits at either end on the given port;
            // SingleOrDefault throws if more than one connection matches, and returns null when
            // none does.
            return connections.SingleOrDefault(connection => (connection.StartEquipment == this && connection.StartPort == port) || (connection.EndEquipment == this && connection.EndPort == port));
        }

        /// <summary>
        /// Finds the well connection on given port.
        /// </summary>
        /// <param name="port">The port.</param>
        public Connection FindWellConnectionOnGivenPort(int port)
        {
            // Searches only this wellhead's own connections.
            var connections = GetConnections();
            return FindWellConnectionOnGivenPort(connections, port);
        }

        private void DefaultPortFallback(IConnection connection, int port)
        {
            var sEq = connection.StartEquipment;
            // Decides which end belongs to the wellhead: if it is not the start equipment, the end
            // port is changed.
            if (sEq.Equals(this))
            {
                connection.StartPort = port;
            }
            else
            {
                connection.EndPort = port;
            }
        }

        private void ConcentricTubingStateChanged(object sender)
        {
            // Does nothing unless the tubing is concentric.
            if (!IsConcentricTubing())
            {
                return;
            }

            // Injections belong on the inner well string when injecting through the outer tubing,
            // and on the outer well string otherwise.
            var correctWellString = IsInjectionThroughOuterTubing ? DefaultBorehole.InnerWellString : DefaultBorehole.OuterWellString;
            // Materialised so the loop below, which deletes injections, does not enumerate the
            // collection it changes.
            var allGasLiftInjections = AllGasliftInjections.ToList();
            var gasLiftInjectionsWithWrongWellString = new List<GasLiftInjection>();
            using (var tx = NuDataManager.NewTransaction())
            {
                // Only the wrong ones
                foreach (var injection in allGasLiftInjections.Where(gasLift => gasLift.WellString.Id != correctWellString.Id))
                {
                    // only deleting the associations to the wrong well string. Fire state changed events
                    tx.Lock(injection);
                    // Each misplaced injection is replaced, not edited: a new version with a fresh
                    // Guid in the current workspace's default source is pointed at the correct
                    // well string, and the original is deleted.
                    var copy = (GasLiftInjection)(object)FacadeAccessor.CreateVersion(injection.GetType(), injection, Guid.NewGuid().ToString(), ProductionWorkspace.CurrentWorkspace.DefaultSource);
                    copy.WellString = correctWellString;
                    gasLiftInjectionsWithWrongWellString.Add(copy);
                    FacadeAccessor.Delete(injection);
                }

                tx.Commit();
                // Events are fired only after the commit, so listeners see the copies in stored
                // form; with no state service the method returns and no event is fired.
                var stateService = ServiceDirectory.GetService<IStateService>();
                if (stateService == null)
                {
                    return;
                }

                foreach (var gasLiftInjection in gasLiftInjectionsWithWrongWellString)
                {
                    stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>("ACTION_COPY_PASTE_APPLIED", gasLiftInjection, null));
                }
            }
        }

        private void ActivateGasliftValveChanged(object sender)
        {
            UpdateGasliftDischargeParam();
            // The discharge parameters are updated before the model refreshes its operations, so
            // the operations see the new gas-lift settings.
            Model.GetCurrentModel().UpdateOperationsAfterModelChange(this);
        }

        private void UpdateGasliftDischargeParam()
        {
            // The two updates act on opposite values of UseGasliftValve, so at most one of them
            // changes anything on a call, and both do nothing unless the wellhead is of the
            // advanced type.
            UpdateGasLiftDischargeParamForInactiveGasLiftValves();
            UpdateGasLiftDischargeParamForActiveGasLiftValves();
        }

        private void UpdateGasLiftDischargeParamForActiveGasLiftValves()
        {
            if (!IsAdvancedType())
            {
                return;
            }

            // The Any check guarantees that the first injection read inside the transaction
            // exists.
            if (UseGasliftValve && GasliftInjections.Any())
            {
                TransactionHelper.InsideTransaction(InjectionThroughWellString.StreamOutlet, transaction =>
                {
                    // Only a GasInjectionSource at the stream outlet receives the first
                    // injection's pressure; any other outlet is left unchanged.
                    if (InjectionThroughWellString.StreamOutlet is GasInjectionSource)
                    {
                        var gasInjectionSource = InjectionThroughWellString.StreamOutlet as GasInjectionSource;
                        gasInjectionSource.InjectionPressure = (double)GasliftInjections.FirstOrDefault(g => true).InjectionPressure;
                    }
                });
            }
        }

        /// <summary>
        /// GasLiftType is set to default to InjectionGasRate when GasLiftValve Checkbox is unchecked.
        /// Sets GasLiftType to InjectionGasRate if GasliftValve Checkbox is unchecked
        /// </summary>
        private void UpdateGasLiftDischargeParamForInactiveGasLiftValves()
        {
            if (!IsAdvancedType())
            {
                return;
            }

            if (!UseGasliftValve)
            {
                // Each injection is changed in its own transaction, not as one batch.
                foreach (var gasLiftInjection in GasliftInjections)
                {
                    TransactionHelper.InsideTransaction(gasLiftInjection, transaction =>
                    {
                        gasLiftInjection.GasLiftType = GasLiftType.InjectionGasRate;
                    });
                }
            }
        }

        #endregion DataObjectType Operations

        #region Logging

        private void LogWellTypeConversion(string message)
        {
            NuLogger.Info($"{nameof(WellHead)}: {message}");
        }

        private void LogWellTypeConversion(string message, object oldValue, object newValue)
        {
            // Logs only a real change; the static Equals also compares null values without
            // throwing.
            if (!Equals(newValue, oldValue))
            {
                // For example, message "Type" with old value Production and new value Advanced
                // logs "WellHead: Type: 'Production' -> 'Advanced'".
                LogWellTypeConversion(string.Format(CultureInfo.CurrentCulture, "{0}: '{1}' -> '{2}'", message, oldValue, newValue));
            }
        }

        #endregion Logging

        #region Public Definition

        /// <summary>
        /// Gets a value indicating whether it is injection.
        /// </summary>
        /// <value><c>true</c> if it is injection; otherwise, <c>false</c>.</value>
        public bool IsInjection => WellType == WellType.Injection;

        /// <summary>
        /// Flow path open/close status of wellhead
        /// </summary>
        public FlowPathOpenTypes FlowPathOpenClosedType
        {
            get
            {
                var openType = FlowPathOpenTypes.NoFlow;
                var count = FlowPaths.Count();
                // A wellhead with no flow paths reports NoFlow without looking at any nodes.
                if (count == 0)
                {
                    return openType;
                }

                // Flags are added one by one, so several open paths combine; for example, an open
                // annulus and an open main tubing give Annulus | TubingOne.
                var tubingNodes = FlowPaths.SelectMany(f => f.OfType<TubingFlowPathNode>()).ToList();
                var openNodes = tubingNodes.Where(NodeInFlowPath).ToList();
                // The annulus flag is set when any open tubing node is an annulus node.
                if (openNodes.Any(IsAnnulus))
                {
                    openType |= FlowPathOpenTypes.Annulus;
                }

                var tubingOneNodes = tubingNodes.Where(IsMainTubing).ToList();
                if (tubingOneNodes.Any(NodeInFlowPath))
                {
                    openType |= FlowPathOpenTypes.TubingOne;
                }

                // The secondary tubing is checked only when the tubing is not a single string, so
                // a single-string well never reports TubingTwo.
                if (TubingConfig != TubingConfigType.SingleString)
                {
                    var tubingTwoNodes = tubingNodes.Where(IsSecondaryTubing).ToList();
                    if (tubingTwoNodes.Any(NodeInFlowPath))
                    {
                        openType |= FlowPathOpenTypes.TubingTwo;
                    }
                }

                return openType;
            }
        }

        /// <summary>
        /// Current well head flow type.
        /// </summary>
        public FlowStatus FlowStatusType()
        {
            var flowTypes = FlowPathOpenClosedType;

            // Single-path states map directly; any combination goes to GetFlowStatus.
            switch (flowTypes)
            {
                case FlowPathOpenTypes.NoFlow:
                    return FlowStatus.None;

                case FlowPathOpenTypes.Annulus:
                    return FlowStatus.CasingOnly;

                case FlowPathOpenTypes.TubingOne:
                    return FlowStatus.MainTubingOnly;

                case FlowPathOpenTypes.TubingTwo:
                    return FlowStatus.SecondaryTubingOnly;

                default:
                    return GetFlowStatus(flowTypes);
            }
        }

        private FlowStatus GetFlowStatus(FlowPathOpenTypes flowTypes)
        {
            // Each mixed state must match all three flags exactly; for example, Annulus |
            // TubingOne without TubingTwo gives CasingAndMainTubingOnly.
            if (flowTypes.HasFlag(FlowPathOpenTypes.Annulus) && flowTypes.HasFlag(FlowPathOpenTypes.TubingOne) &&
                flowTypes.HasFlag(FlowPathOpenTypes.TubingTwo))
            {
                return FlowStatus.CasingAndBothTubings;
            }

            if (flowTypes.HasFlag(FlowPathOpenTypes.Annulus) && flowTypes.HasFlag(FlowPathOpenTypes.TubingOne) &&
                !flowTypes.HasFlag(FlowPathOpenTypes.TubingTwo))
            {
                return FlowStatus.CasingAndMainTubingOnly;
            }

            if (flowTypes.HasFlag(FlowPathOpenTypes.Annulus) && !flowTypes.HasFlag(FlowPathOpenTypes.TubingOne) &&
                flowTypes.HasFlag(FlowPathOpenTypes.TubingTwo))
            {
                return FlowStatus.CasingAndSecondaryTubingOnly;
            }

            if (!flowTypes.HasFlag(FlowPathOpenTypes.Annulus) && flowTypes.HasFlag(FlowPathOpenTypes.TubingOne) &&
                flowTypes.HasFlag(FlowPathOpenTypes.TubingTwo))
            {
                return FlowStatus.MainAndSecondaryTubingOnly;
            }

            // Any flag mix not matched above reports None.
            return FlowStatus.None;
        }

        /// <summary>
        /// Check if the current wellhead type is advanced for the first time
        /// </summary>
        public bool IsASwitchFromConventionalToAdvanced(string oldWellType)
        {
            if (IsAdvancedType())
            {
                // Compares enum names as strings; for example, an advanced wellhead whose previous
                // type string is "Production" or "Injection" gives true, while a previous
                // "Advanced" gives false.
                return WellType.Production.ToString().Equals(oldWellType) || WellType.Injection.ToString().Equals(oldWellType);
            }

            return false;
        }

        /// <summary>
        /// Check if the  current wellhead type is conventional for the first time
        /// </summary>
        public bool IsASwitchFromAdvancedToConventional(string oldWellType)
        {
            // True only when the previous type string equals the name of WellType.Advanced and the
            // wellhead is no longer advanced.
            return !IsAdvancedType() && WellType.Advanced.ToString().Equals(oldWellType);
        }

        /// <summary>
        /// Gets a value indicating whether this instance can connect nodal point.
        /// </summary>
        /// <value><c>true</c> if this instance can connect nodal point; otherwise, <c>false</c>.</value>
        public bool CanConnectNodalPoint => IsGood && GetConnections().Any();

        /// <summary>
        /// Gets the active correlation.  If flow correlation is local to the wellhead and active, use it. otherwise
        /// use the the default from the model
        /// </summary>
        /// <value>The active correlation.</value>
        public FlowCorrelation ActiveCorrelation
        {
            get
            {
                // The model option is read with true as its fallback, so a model without this key
                // takes the branch that returns the model's default correlation.
                var currentModel = StandardDomain.Model.GetCurrentModel();
                var useOverride = currentModel.GetBoolOption(ModelKeys.UseWellOverrideCorrelations, true);
                return useOverride == false
                && OverrideCorrelation != null
                && OverrideCorrelation.IsActive
                    ? OverrideCorrelation
                    : currentModel.DefaultFlowCorrelation;
            }
        }

        #endregion Public Definition
    }
}
