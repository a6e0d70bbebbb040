/*
 * Answers the well head's questions about its downhole equipment, its connections and its role in
 * the network. Most lookups start from the default borehole's well strings and filter their
 * downhole equipment by type, active state and depth. Connection limits and the injection test for
 * each port depend on the well type, and for advanced wells on each string's flow direction. The
 * remaining members serve the optimizer and calibration, and delete a well's operation data in the
 * order that operations, task executions and measurement points depend on each other.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// All the information about the WellHead is stored into this class
    /// </summary>
    public partial class WellHead : Equipment, IOperationContext, IFluidSource, INuIdentifiable, IHeatTransferAndFlowCorrelations, IHeatTransferOptionsOverridable,IFlowCorrelationOverridable,ICorrosionModel,IDeWaardCorrosionModelOverridable,ITpaCorrosionModelOverridable, IParameterKeyFromSubCode, IWellHead
    {

        /// <summary>
        /// Recursively decides whether a junction joins the wellhead at one position: three or more
        /// connections give true at once, one or none give false, and exactly two are followed
        /// outward through each unchecked connection to the next junction on that branch.
        /// haveCheckedConnections is shared across the recursion, and the Where filter is evaluated
        /// lazily, so connections marked by a deeper call are skipped here too; this is what ends
        /// the walk when junctions form a loop.
        /// </summary>
        private void TestIfWellheadAndJunctionOnSamePosition(Equipment junction, out bool result, List<Connection> haveCheckedConnections)
        {
            // A null junction means the outward walk found nothing further, so the answer is
            // false.
            if (junction == null)
            {
                result = false;
                return;
            }
            var connections = junction.GetConnections().ToList();
            // At most one connection
            if (connections.Count <= 1)
            {
                result = false;
                return;
            }
            // more than 2 connections
            if (connections.Count > 2)
            {
                result = true;
                return;
            }
            // Mark each connection before recursing, so a deeper call that reaches this junction
            // again does not walk it a second time.
            foreach (var connection in connections.Where(connection => !haveCheckedConnections.Contains(connection)))
            {
                haveCheckedConnections.Add(connection);
                List<Equipment> outerEquipment;
                List<Connection> outerConnections;
                junction.FindOuterBranch(connection, out outerEquipment, out outerConnections);
                // The junction itself may appear in its own outer branch, so it is excluded from
                // the search for the next junction.
                var junctionLoop = outerEquipment.FirstOrDefault(e => e.Type == typeof(Junction) && (e != junction));
                if (junctionLoop != null)
                {
                    TestIfWellheadAndJunctionOnSamePosition(junctionLoop, out result, haveCheckedConnections);
                    // Stop at the first branch that reports true; otherwise try the remaining
                    // connections and fall through to false.
                    if (result) { return; }
                }
            }
            result = false;
        }

        protected override void NotifyPropertyChanged(string propertyName)
        {
            // The base notification is raised first, then the two dependent path properties
            // follow, so listeners validating operation paths re-read them after a flow path
            // change.
            base.NotifyPropertyChanged(propertyName);
            //types of flow can affect operation path validation
            if (propertyName.Equals(WellHeadGroup.PropertyNames.FlowPathOpenClosedType))
            {
                base.NotifyPropertyChanged(OperationPathGroup.PropertyNames.AttachedPath);
                base.NotifyPropertyChanged(OperationPathGroup.PropertyNames.DetachedPath);
            }
        }
        /// <summary>
        /// get maximum of in-comming connections of well head
        /// </summary>
        public override int MaximumIncomingConnections
        {
            get
            {
                // Production wells take no inlet and injection wells take one; advanced wells
                // count their inlets from the strings.
                switch (this.WellType)
                {
                    case WellType.Production:
                        return 0;
                    case WellType.Injection:
                        return 1;
                    case WellType.Advanced:
                        // Each of the tubing string and the casing (annulus) string adds one inlet
                        // when its test passes and its flow direction is Injection, so the count
                        // is 0, 1 or 2; for example, tubing injecting and annulus producing gives
                        // 1.
                        int inletMaxCount = 0;
                        if (FlowPathOpenClosedType.HasFlag(FlowPathOpenClosedType & FlowPathOpenTypes.TubingOne) &&
                            DefaultBorehole.TubingWellString.FlowDirectionType == FlowDirectionType.Injection)
                        {
                            inletMaxCount += 1;
                        }

                        if (FlowPathOpenClosedType.HasFlag(FlowPathOpenClosedType & FlowPathOpenTypes.Annulus) &&
                            DefaultBorehole.CasingWellString.FlowDirectionType == FlowDirectionType.Injection)
                        {
                            inletMaxCount += 1;
                        }

                        return inletMaxCount;
                    default:
                        // Any WellType value not handled above fails here instead of returning a
                        // guessed limit.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// get maximum of out-going connections of well head
        /// </summary>
        public override int MaximumOutgoingConnections
        {
            get
            {
                // Mirror of MaximumIncomingConnections: one outlet for production wells, none for
                // injection wells.
                switch (this.WellType)
                {
                    case WellType.Production:
                        return 1;
                    case WellType.Injection:
                        return 0;
                    case WellType.Advanced:
                        // Each of the tubing and annulus strings adds one outlet when its test
                        // passes and its direction is Production; tubing and annulus both
                        // producing gives 2.
                        int outletMaxCount = 0;

                        if (FlowPathOpenClosedType.HasFlag(FlowPathOpenClosedType & FlowPathOpenTypes.TubingOne) &&
                            DefaultBorehole.TubingWellString.FlowDirectionType == FlowDirectionType.Production)
                        {
                            outletMaxCount += 1;
                        }

                        if (FlowPathOpenClosedType.HasFlag(FlowPathOpenClosedType & FlowPathOpenTypes.Annulus) &&
                            DefaultBorehole.CasingWellString.FlowDirectionType == FlowDirectionType.Production)
                        {
                            outletMaxCount += 1;
                        }

                        return outletMaxCount;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// check connected port iis injection or not
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public bool IsConnectedPortInjection(int connectedPort)
        {
            // For production and injection wells only port 0 counts as injection, whatever the
            // well type; advanced wells map the port to a flow path instead.
            if (this.WellType != WellType.Advanced)
            {
                return connectedPort == 0;
            }

            FlowPathOpenTypes flowType;
            // A port with no entry in FlowPathOpenTypeMap is rejected with ArgumentException
            // rather than treated as no flow.
            if (!FlowPathOpenTypeMap.TryGetValue(connectedPort, out flowType))
            {
                throw new ArgumentException();
            }

            // The mapped flow path picks the well string whose direction decides the answer;
            // NoFlow is never injection.
            switch (flowType)
            {
                case FlowPathOpenTypes.NoFlow:
                    return false;
                case FlowPathOpenTypes.Annulus:
                    return DefaultBorehole.CasingWellString.FlowDirectionType == FlowDirectionType.Injection;
                case FlowPathOpenTypes.TubingOne:
                    return DefaultBorehole.TubingWellString.FlowDirectionType == FlowDirectionType.Injection;
                case FlowPathOpenTypes.TubingTwo:
                    return DefaultBorehole.SecondaryTubingWellString.FlowDirectionType == FlowDirectionType.Injection;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// get outlet port
        /// </summary>
        public override int OutletPort { get { return 0; } }

        /// <summary>
        /// get the measurement points and operations attached to the well head
        /// </summary>
        public OperationContextInfo GetOperationContextInfo()
        {
            // Without a current model there is nothing to query, and callers get null rather than
            // an empty info object.
            var model = WorkspaceDataRoot.Current.Model;
            if (model == null)
            {
                return null;
            }

            var measurementPoints = new List<MeasurementPoint>();
            // Measurement points are found in two steps, first the well strings of this well's
            // boreholes and then the points on those strings; the list stays empty when either
            // step finds nothing.
            if (Boreholes.Any())
            {
                var wellStringCriteria = new WellStringAccessor.QueryCriteria
                {
                    Borehole = new QueryConstraint<Borehole>(Boreholes)
                };
                var wellStrings = FacadeAccessor.Query<WellString>(DataSource, wellStringCriteria);
                if (wellStrings.Any())
                {
                    var measurementPointCriteria = new MeasurementPointAccessor.QueryCriteria
                    {
                        WellString = new QueryConstraint<WellString>(wellStrings)
                    };
                    measurementPoints = FacadeAccessor.Query<MeasurementPoint>(DataSource, measurementPointCriteria).ToList();
                }
            }

            // Operations are looked up by this well as their context, independently of whether any
            // measurement points were found.
            var operationCriteria = new OperationAccessor.QueryCriteria { Context = this };
            var operations = FacadeAccessor.Query<Operation>(DataSource, operationCriteria);
            return new OperationContextInfo(measurementPoints, operations);
        }

        public void DeleteOperationContextData(OperationContextInfo info)
        {
            // A null info, as GetOperationContextInfo returns when there is no model, makes this a
            // no-op.
            if (info == null) return;
            // delete task executions first
            var nuSystem = NuSystem.GetService<IDomainObjectHost>();
            // Each collection is copied with ToList before deleting, so removals made by the
            // deletes cannot disturb the loop; each object is write-locked before its delete.
            foreach (var taskexecution in info.TaskExecutions.ToList())
            {
                DataHelper.LockForWrite(taskexecution);
                TaskExecutionAccessor.GetFacadeAccessor(nuSystem).Delete(taskexecution);
            }

            //now delete operations
            foreach (var operation in info.Operations.ToList())
            {
                DataHelper.LockForWrite(operation);
                FacadeAccessor.Delete(operation);
            }

            // Measurement points go last, and each one first deletes its own operations and task
            // executions through the same method before the point itself is removed.
            foreach (var measurementPoint in info.MeasurementPoints.ToList())
            {
                ////first delete workflow data
                measurementPoint.DeleteOperationContextData(measurementPoint.GetOperationContextInfo());
                //then delete points
                DataHelper.LockForWrite(measurementPoint);
                MeasurementPointAccessor.GetFacadeAccessor(nuSystem).Delete(measurementPoint);
            }
        }

        internal override string GetValidationPath()
        {
            return WellHeadGroupValidationScopeProvider.GetPathToTarget(this);
        }

        /// <summary>
        /// check if validations needs to be run for the well head
        /// </summary>       
        public override bool IsValidationContextItem()
        {
            // Only a good, active well that belongs to a network takes part in validation.
            return IsGood && IsActive && Network != null;
        }

        /// <summary>
        /// Get all available Gas-Lift Injections
        /// </summary>
        public IEnumerable<GasLiftInjection> GasliftInjections
        {
            get
            {
                // Active, good injections including the dummy first and last entries; see
                // GasliftInjectionsNoDummies for the set without them.
                return AllGasliftInjections.Where(e => e.IsActive && e.IsGood);
            }
        }

        /// <summary>
        /// Get all available Gas-Lift Injections without first and last dummies
        /// </summary>
        public IEnumerable<GasLiftInjection> GasliftInjectionsNoDummies
        {
            get
            {
                // Same filter as GasliftInjections plus the dummy check.
                return AllGasliftInjections.Where(e => e.IsActive && e.IsGood && !e.IsDummy);
            }
        }

        /// <summary>
        /// get active gas-lift injections
        /// </summary>
        public IEnumerable<GasLiftInjection> AllGasliftInjections
        {
            get
            {
                //downhole gas-lifts are created for these wells
                return DefaultBorehole.WellStrings.SelectMany(i => i.DownholeEquipment).OfType<GasLiftInjection>();
            }
        }

        /// <summary>
        /// Gets a value indicating whether [production fluid measured temperature is mandatory].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [production fluid measured temperature is mandatory]; otherwise, <c>false</c>.
        /// </value>
        public bool ProductionFluidMeasuredTemperatureIsMandatory
        {
            get
            {
                // All four conditions must hold: an advanced well, at least one tubing section,
                // the gas-lift valve option on, and at least one active, good gas-lift injection.
                return
                    IsAdvancedType() && 
                    HasTubingSection &&
                    UseGasliftValve &&
                    GasliftInjections.Any();
            }
        }

        public string TubingHeadFluidTemperatureDisplayName
        {
            get
            {
                // short/long tubing
                if (IsDualString())
                {
                    // Dual-string wells label the long tubing explicitly, since a short tubing
                    // temperature also exists for them.
                    return CoreStrings.LongTubingHeadFluidTemperature;
                }
                return CoreStrings.TubingHeadFluidTemperature;
            }
        }

        private bool HasTubingSection
        {
            // True when any tubing well string in the current configuration of the default
            // borehole has at least one tubing section.
            get { return DefaultBorehole.TubingWellStringsForCurrentConfiguration.Any(s => s.TubingSectionsOnly.Any()); }
        }

        public bool ShortTubingProductionFluidMeasuredTemperatureIsMandatory
        {
            get
            {
                // The short tubing temperature is required only for dual-string wells, and then
                // under the same rule as the main production fluid temperature.
                return IsDualString() && ProductionFluidMeasuredTemperatureIsMandatory;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is turned off for optimizer.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is turned off for optimizer; otherwise, <c>false</c>.
        /// </value>
        public bool IsTurnedOffForOptimizer(WellOptimizerOperation operation, LocalConstraintItem constraint)
        {
            // An inactive well, an injection well, a missing constraint or a well with no active
            // perforation counts as turned off for the optimizer.
            if (!IsActive)
            {
                return true;
            }

            if (WellType == WellType.Injection)
            {
                return true;
            }

            if (constraint == null)
            {
                return true;
            }

            // Perforations are gathered across the default borehole's well strings; an empty list
            // also gives true below.
            var completions = AllEquipments<Perforation>().ToList();

            if (!completions.Any(c => c.IsActive))
            {
                return true;
            }
            if (IsActive)
            {
                return false;
            }

            bool anyActiveCompletions = false;
            foreach (var completion in completions)
            {
                var boundaryPair = operation.BoundaryConditions.FirstOrDefault(b => !b.IsSurfaceCondition && b.BoundaryNode.DurableId == completion.DurableId);

                if (boundaryPair != null)
                {
                    anyActiveCompletions = true;

                    if (!boundaryPair.IsActive && !constraint.WellMayShutIn)
                    {
                        return true;
                    }
                }
            }

            return !anyActiveCompletions;
        }
        
        public IEnumerable<Perforation> Perforations
        {
            get
            {
                if (!Boreholes.Any())
                    return Enumerable.Empty<Perforation>();

                return DefaultBorehole.WellStrings.SelectMany(i => i.DownholeEquipment).OfType<Perforation>();
            }
        }

        public IEnumerable<Equipment> Equipments
        {
            get
            {
                // Every downhole item on every well string of the default borehole, whatever its
                // type or state; AllEquipments and the typed lookups filter this.
                if (Boreholes.Any())
                    return DefaultBorehole.WellStrings.SelectMany(i => i.DownholeEquipment);

                return Enumerable.Empty<Equipment>();
            }
        }

        /// <summary>
        /// Get all the active artificial lifts existing in the wellhead
        /// </summary>
        public IEnumerable<Equipment> ActiveArtificialLifts
        {
            get
            {
                // Five kinds count as artificial lift: ESPs, PCPs, user equipment flagged as
                // artificial lift, rod pumps and gas-lift injections; only active ones are
                // returned.
                var allArtificialLifts = this.AllEquipments<ESP>().Concat(this.AllEquipments<PCP>().OfType<Equipment>())
                    .Concat(this.AllEquipments<UserEquipment>().Where(equipment=>equipment.IsArtificialLift))
                    .Concat(this.AllEquipments<RodPump>())
                    .Concat(this.AllEquipments<GasLiftInjection>());
                return allArtificialLifts.Where(e => e.IsActive);
            }
        }

        /// <summary>
        /// Check if the well has valid artificial lift setup for well calibration.
        /// If the well has more than 1 active artificial lift equipment and if artificial lift doesn't correspond to gas lift, then return false.
        /// </summary>        
        public bool ValidArtificialLiftSetupForWellCalibration()
        {
            var artificialLifts = ActiveArtificialLifts.ToList();

            // Zero or one active lift is always valid; several are valid only when the gas-lift
            // valve option is on and all of them are gas-lift injections. For example, two
            // gas-lift ports pass, while an ESP plus one port fails.
            if(artificialLifts.Count() <=1) { return true; }
            return UseGasliftValve ? artificialLifts.All( equipment=>equipment is GasLiftInjection): false;
        }

        /// <summary>
        /// Exists one ESP is the equipment
        /// </summary>
        public ESP SingleEsp
        {
            // Returns the deepest active ESP, or null when there is none.
            get { return SingleEquipment<ESP>(); }
        }

        /// <summary>
        /// Exists one Pcp is the equipment
        /// </summary>
        public PCP SinglePcp
        {
            // Returns the deepest active PCP, or null when there is none.
            get { return SingleEquipment<PCP>(); }
        }

        /// <summary>
        /// Exists one gas lift are the equipment
        /// </summary>
        public GasLiftInjection SinglePort
        {
            // Returns the deepest active gas-lift injection, or null when there is none.
            get { return SingleEquipment<GasLiftInjection>(); }
        }

        public IEnumerable<T> AllEquipments<T>() where T : Equipment
        {
            // Typed view over Equipments, so it is empty when the well has no boreholes.
            return Equipments.OfType<T>();
        }

        /// <summary>
        /// Return single equipment of the type supplied
        /// </summary>
        private T SingleEquipment<T>() where T : Equipment
        {
            // Among active items of the type, ordering by top measured depth and taking the last
            // gives the deepest one; an equal depth keeps the later item in list order, since
            // OrderBy is stable.
            return AllEquipments<T>().Where(p => p.IsActive)
                .OrderBy(p => p.Location.TopMeasuredDepth)
                .LastOrDefault();
        }
        /// <summary>
        /// Get the list of active equipments
        /// </summary>
        public IEnumerable<GasLiftInjection> ActivePorts
        {
            get
            {
                // Active gas-lift injections, shallowest first by top measured depth.
                var activeChambers = AllEquipments<GasLiftInjection>().
                    Where(p => p.IsActive).OrderBy(p => p.Location.TopMeasuredDepth);
                return activeChambers;
            }
        }

        /// <summary>
        /// Get the total of port injection rates if there is any
        /// </summary>
        public double TotalPortInjectionRate()
        {
            // Ports with a NaN gas rate are skipped; when no port has a rate the total is NaN
            // rather than 0. For example, rates 1.5, NaN and 2.0 sum to 3.5.
            var rates = ActivePorts.Where(p => p.GasRate.IsNotNaN()).Select(p=> p.GasRate);
            if (!rates.Any()) { return double.NaN;}
            return rates.Sum();
        }

        /// <summary>
        /// Exists one choke in the equipment or in its downstream
        /// </summary>
        public Choke SingleChoke
        {
            get
            {
                // A well with no connections has no choke.
                var connections = GetConnections().ToList();
                if (!connections.Any()) { return null; }
                //check if choke exists in any one of the connections
                foreach (var connection in connections)
                {
                    var choke = GetChokeFromEquipmentConnection(connection);
                    if (choke != null)
                    {
                        return choke;
                    }
                }
                //if choke is not present in connections
                //get the flowlines from connections
                var flowLines = connections.Select(connection => connection.Equipments.OfType<Flowline>().FirstOrDefault()).Where(flowline => flowline != null);

                //if flowline is present, check each connection to the flowline
                foreach (var flowline in flowLines)
                {
                    connections = flowline.GetConnections().ToList();
                    foreach (var connection in connections)
                    {
                        var choke = GetChokeFromEquipmentConnection(connection);

                        if (choke != null)
                        {
                            return choke;
                        }
                    }
                }
                return null;
            }

        }

        public bool IsEspWell
        {
            get
            {
                // Injection or inactive wells are never ESP wells; otherwise any active ESP is
                // enough.
                if (this.WellType == WellType.Injection || !IsActive)
                {
                    return false;
                }
                var activeEsps = AllEquipments<ESP>().Where(p => p.IsActive);
                return activeEsps.Any();
            }
        }

        public bool IsPcpWell
        {
            get
            {
                // Same rule as IsEspWell, for PCPs.
                if (this.WellType == WellType.Injection || !IsActive)
                {
                    return false;
                }

                var activePcps = AllEquipments<PCP>().Where(p => p.IsActive);
                return activePcps.Any();
            }
        }

        public bool IsChokeWell
        {
            get
            {
                // Unlike SingleChoke, only an active choke counts here.
                if (this.WellType == WellType.Injection || !IsActive)
                {
                    return false;
                }
                var connections = GetConnections().ToList();
                if (!connections.Any())
                {
                    return false;
                }
                // First look for an active choke directly on the well's connections.
                if (connections.Any(r =>
                {
                    var c = r.Equipments.OfType<Choke>().FirstOrDefault();
                    return c != null && c.IsActive;
                }))
                {
                    return true;
                }
                //if choke is not present in connections
                //get the flowlines from connections
                var firstFlowline = connections.Select(connection => connection.Equipments.OfType<Flowline>().FirstOrDefault()).Where(flowline => flowline != null).FirstOrDefault();

                //if flowline is present, check each connection to the flowline
                if (firstFlowline != null)
                {
                    if (firstFlowline.GetConnections().Any(r =>
                    {
                        var c = r.Equipments.OfType<Choke>().FirstOrDefault();
                        return c != null && c.IsActive;
                    }))
                    {
                        return true;
                    }
                }
                return false;
            }

        }

        private Choke GetChokeFromEquipmentConnection(Connection equipmentConnection)
        {
            // Returns the first choke on the connection, or null when the connection holds none.
            var choke = equipmentConnection.Equipments.OfType<Choke>().FirstOrDefault();
            if (choke != null)
            {
                return choke;
            }
            else
            {
                return null;
            }
        }

        public bool IsGasliftWell
        {
            get
            {
                // Same rule as IsEspWell, for gas-lift injections of any depth.
                if (this.WellType == WellType.Injection || !IsActive)
                {
                    return false;
                }

                var activeGasLifts = AllEquipments<GasLiftInjection>().Where(p => p.IsActive);
                return activeGasLifts.Any();
            }
        }

        public bool IsOptimizerWell(WellOptimizerOperation operation, out LocalConstraintItem constraint)
        {
            // The out constraint is cleared first, so every early false return leaves it null.
            constraint = null;
            if (operation == null)
            {
                return false;
            }
            if (WellType == WellType.Injection || !IsActive)
            {
                return false;
            }

            // Picks the first local constraint that has a type, is not a well head constraint, and
            // is tied either to this well or to the choke that SingleChoke finds for it.
            constraint = operation.LocalConstraints.FirstOrDefault(constr => constr.ConstraintType != OptimizerConstraintTypes.None && constr.ConstraintType != OptimizerConstraintTypes.WellHead && constr.ConstraintType != OptimizerConstraintTypes.Choke && (constr.BoundaryNode == this || (constr.BoundaryNode is Choke && constr.BoundaryNode == SingleChoke)));

            if (constraint == null)
            {
                return false;
            }
            // A matching constraint that does not control the well leaves the well out of the
            // optimizer.
            if (!constraint.IsControlledWell)
            {
                return false;
            }
            // The remaining checks need the operation to optimize one variable, the well to have
            // matching active equipment, and the constraint to be of that same kind.
            if (operation.GasliftRate && IsGasliftWell && constraint.ConstraintType == OptimizerConstraintTypes.Gaslift)
            {
                return true;
            }
            if (operation.ESPFrequency && IsEspWell && constraint.ConstraintType == OptimizerConstraintTypes.Esp)
            {
                return true;
            }
            if (operation.PCPSpeed && IsPcpWell && constraint.ConstraintType == OptimizerConstraintTypes.Pcp)
            {
                return true;
            }
            if (operation.ChokeBeanSize && IsChokeWell && constraint.ConstraintType == OptimizerConstraintTypes.Choke)
            {
                return true;
            }
            return false;
        }


        public bool CanSensetizeOnInjectionParams
        {
            get
            {
                // Needs at least one active, good gas-lift injection and either the gas-lift valve
                // option or the Alhanati check.
                return GasliftInjections.Any() && (UseGasliftValve || AlhanatiCheck);
            }
        }


        /// <summary>
        /// Get all packers
        /// </summary>
        public IEnumerable<Packer> ActivePackers
        {
            get
            {
                // Active packers across all well strings of the default borehole.
                return
                    DefaultBorehole.WellStrings.SelectMany(i => i.DownholeEquipment)
                        .OfType<Packer>()
                        .Where(e => e.IsActive);
            }
        }

        /// <summary>The well's equipment of a type (AllEquipments under the name the validators use).</summary>
        public IEnumerable<T> Find<T>() where T : Equipment
        {
            return AllEquipments<T>();
        }

        /// <summary>
        /// The measured depth of the last (deepest) active perforation; NaN when the well has none.
        /// </summary>
        public double GetLastPerfDepth()
        {
            // Inactive perforations and NaN depths are dropped before taking the maximum; for
            // depths 1200 and 1850 the result is 1850.
            var depths = DefaultBorehole.WellStrings.SelectMany(i => i.DownholeEquipment).OfType<Perforation>()
                .Where(p => p.IsActive).Select(p => p.Depth).Where(d => d.IsNotNaN()).ToList();
            return depths.Any() ? depths.Max() : double.NaN;
        }

        /// <summary>
        /// Whether the well's branches close a loop. Nothing in the model tells when they do (the
        /// network's topology checks do not), so no well reports one.
        /// </summary>
        public bool HasLoopedBranchIssue()
        {
            return false;
        }

        /// <summary>
        /// Before the well is deleted with other nodes (an import replacing it): its operations,
        /// their task executions and its measurement points go first, as the delete of an operation
        /// context does.
        /// </summary>
        public void OnDeletingWell(Model model, WellHead wellHead)
        {
            // The operation data is deleted inside one transaction and committed only after every
            // delete returns; an exception leaves the transaction uncommitted when the using block
            // disposes it.
            using (var transaction = NuDataManager.NewTransaction())
            {
                wellHead.DeleteOperationContextData(wellHead.GetOperationContextInfo());
                transaction.Commit();
            }
        }

        /// <summary>
        /// The measured depth of the last (deepest) active packer; NaN when the well has none.
        /// </summary>
        public double GetLastPackerDepth()
        {
            // Same as GetLastPerfDepth but over ActivePackers.
            var depths = ActivePackers.Select(p => p.Depth).Where(d => d.IsNotNaN()).ToList();
            return depths.Any() ? depths.Max() : double.NaN;
        }

        /// <summary>
        /// The true vertical depth of the last active packer, along the default borehole's trajectory.
        /// </summary>
        public double GetLastPackerDepthTVD()
        {
            // The measured depth is converted along the sorted trajectory measurements; a NaN
            // depth or a missing trajectory returns the input unchanged, so without a trajectory
            // the result is still measured depth.
            double depth = GetLastPackerDepth();
            var trajectory = DefaultBorehole.Trajectory;
            if (depth.IsNaN() || trajectory == null)
            {
                return depth;
            }
            return DataHelper.GetTvdFromMd(WellTrajectory.GetSortedTrajectoryMeasurements(trajectory), trajectory.SurveyType, depth);
        }


        /// <summary>
        /// get the current model
        /// </summary>
        public Model GetCurrentModel()
        {
            // Null when no workspace is current, and also when the workspace has no model.
            if (WorkspaceDataRoot.Current != null)
            {
                return WorkspaceDataRoot.Current.Model;
            }
            return null;
        }
        /// <summary>
        /// get the well stream outlet
        /// </summary>
        public Equipment GetWellstreamOutlet()
        {
            // The outlet is the configured outlet equipment only when another well head lies on
            // its inner branches; with no configured outlet, or no other well found there, the
            // well itself is the outlet.
            Equipment wellStreamOutletEquipment = WellOutletEquipment;
            if (wellStreamOutletEquipment == null)
            {
                wellStreamOutletEquipment = this;
            }
            else
            {
                // scan for another well detached from the current well as outlet equipment could be another well.
                var otherWells = wellStreamOutletEquipment.FindInnerBranches(false).SelectMany(b => b.Nodes).OfType<WellHead>().ToList();
                if (otherWells.Count() == 0)
                {
                    wellStreamOutletEquipment = this;
                }
            }
            return wellStreamOutletEquipment;
        }

        public IEnumerable<Perforation> GetPerforations(Borehole borehole)
        {
            // Unlike Perforations, this takes the borehole given, keeps inactive perforations and
            // returns a materialized list.
            return borehole.WellStrings.SelectMany(i => i.DownholeEquipment).OfType<Perforation>().ToList();
        }

        /// <summary>
        /// Returns false and changes nothing when the conditions fail; otherwise runs
        /// tryPostCloseActions inside a transaction and reports true.
        /// </summary>
        public bool DeactivateIfNeeded()
        {
            // Well is already down
            if(DeactivationConditionsNotMet)
            {
                return false;
            }
            TransactionHelper.InsideTransaction(this, tryPostCloseActions);
            return true;
        }

        private bool DeactivationConditionsNotMet
        {
            get
            {
                // Deactivation goes ahead only for a good well with boreholes whose perforations
                // all exist and are inactive; no perforations, or any active one, blocks it.
                if (!IsGood)
                    return true;
                if (!Boreholes.Any())
                    return true;
                var perforations = Perforations;
                if (perforations.Any())
                    return perforations.Any(p => p.IsActive);
                return true;
            }
        }

        public override ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
        {
            // Delegates to the rule-based lookup, passing the well's containment parent and
            // children as context.
            return base.GetChasingTechniqueFromRules(propertyName, cloningContext, ParentByContainment, ChildrenByContainment);
        }

        public override IList<IOverrideFluidSource> GetIOverrideFluidSources()
        {
            // A new list each call, holding the active perforations of the default borehole; null
            // well strings are skipped.
            IList<IOverrideFluidSource> overrideFluidSource = new List<IOverrideFluidSource>();
            foreach (WellString ws in DefaultBorehole.WellStrings)
            {
                if (ws != null)
                {
                    foreach (Equipment equipment in ws.DownholeEquipment)
                    {
                        if (equipment is Perforation && equipment.IsActive == true)
                        {
                            Perforation perforation = (Perforation)equipment;
                            overrideFluidSource.Add(perforation);
                        }
                    }
                }
            }
            return overrideFluidSource;
        }

    }
}
