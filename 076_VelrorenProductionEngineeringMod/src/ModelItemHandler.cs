/*
 * Creates, vets and deletes production-model domain objects for a Network and Model. Create turns
 * a type name into a new object, either through a table of per-type default builders or through
 * the generic FacadeAccessor factory. CanDelete answers from a per-type predicate table. Delete
 * first runs a per-type cleanup in a transaction, which unlinks or deletes dependent objects
 * (measurement points, connections, constraints, operations, fluid references, zone links). Only
 * after that does it remove the object itself. Both tables are keyed on the exact runtime type, so
 * a subclass of a listed type matches neither table.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Keeps one lazily filled creation table per instance; the delete and can-delete tables are
    /// fixed when the instance is built.
    /// </summary>
    public class ModelItemHandler : IModelItemHandler
    {
        /// <summary>
        /// Maps a type's FullName (no assembly part) to a builder that makes a preconfigured
        /// instance for a given Network. It stays empty until the first Create call fills it
        /// through SetUpFactoryDictionaryIfEmpty.
        /// </summary>
        private readonly Dictionary<string, System.Func<Network, IOdtDictionary>> _typesDictionary = new Dictionary<string, System.Func<Network, IOdtDictionary>>();
        /// <summary>
        /// Maps an exact runtime type to the cleanup Delete runs before removing the object. A type
        /// missing here gets only the Equipment measurement-point cleanup, and only if it is
        /// Equipment. Listed types such as Sink or WellHead skip that generic cleanup.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<System.Type, System.Action<INuTransaction, IDomainObject, Model>> _deleteHandlerForType = new System.Collections.Generic.Dictionary<System.Type, System.Action<INuTransaction, IDomainObject, Model>>
        {
            {typeof (BlackOilFluid), ClearFluidAssociations},
            {typeof (CompositionalFluid), ClearFluidAssociations},
            {typeof (MFLFluid), ClearFluidAssociations},
            {typeof (Study), ClearStudyAssociations},
            {typeof (Connection), DeleteConnectionMeasurementPoints},
            {typeof (Flowline), DeleteFlowlineMeasurementPoints},
            {typeof (Sink), DeleteSinkAssociation},
            {typeof (Source), DeleteSourceAssociation},
            {typeof (Zone), DeleteZoneAssociations},
            {typeof (NodalMeasurementPoint), DeleteNodalAssociations},
            {typeof (WellHead), DeleteWellAssociations}
        };
        /// <summary>
        /// Maps each deletable exact type to a predicate that decides whether one instance may go.
        /// An entry of `_ =&gt; true` means every instance of that type may be deleted. CanDelete
        /// reports any type not listed here as CannotDeleteType.
        /// </summary>
        private System.Collections.Generic.Dictionary<System.Type, System.Func<IDomainObject, bool>> _canDeleteChecker = new System.Collections.Generic.Dictionary
            <System.Type, System.Func<IDomainObject, bool>>
        {
            {typeof (WellHead), IsValidWellHead},
            {typeof (BlackOilFluid), IsValidFluidDictionary},
            {typeof (CompositionalFluid), IsValidFluidDictionary},
            {typeof (FluidComponent), _ => true},
            {typeof (MFLFluid), IsValidFluidDictionary},
            {typeof (PVTFluid), IsValidFluidDictionary},
            {typeof (Source), IsValidEquipment},
            {typeof (Sink), IsValidEquipment},
            {typeof (Junction), IsValidEquipment},
            {typeof (CheckValve), IsValidEquipment},
            {typeof (TwoPhaseSeparator), IsValidEquipment},
            {typeof (ThreePhaseSeparator), IsValidEquipment},
            {typeof (GenericPump), IsValidEquipment},
            {typeof (MultiphaseBooster), IsValidEquipment},
            {typeof (HeatExchanger), IsValidEquipment},
            {typeof (Compressor), IsValidEquipment},
            {typeof (Expander), IsValidEquipment},
            {typeof (GenericEquipment), IsValidEquipment},
            {typeof (MultiplierAdder), IsValidEquipment},
            {typeof (Injector), IsValidEquipment},
            {typeof (EngineKeywords), IsValidEngineKeywords},
            {typeof (Flowline), _ => true},
            {typeof (Connection), _ => true},
            {typeof (NodalMeasurementPoint), _ => true},
            {typeof (DoubleValue), _ => true},
            {typeof (EmulsionPoint), _ => true},
            {typeof (Study), IsValidStudy},
            {typeof (MeasuredDataPoint), _ => true},
            {typeof (GeothermalSurvey), _ => true},
            {typeof (BoreholeGeothermalSurvey), IsValidBoreholeGeoSurvey},
            {typeof (FlowlineGeothermalSurvey), IsValidFlowlineGeoSurvey},
            {typeof (SeawaterGeothermalSurvey), _ => true},
            {typeof (TrajectoryMeasurement), _ => true},
            {typeof (SimpleGeographicSurvey), _ => true},
            {typeof (BasicDeviationSurvey), _ => true},
            {typeof (Zone), _ => true},
            {typeof (ZoneLink), _ => true},
            {typeof (PQData), _ => true},
            {typeof (TubingSection), IsValidTubingSection},
            {typeof (ESP), IsValidWellEquipment},
            {typeof (GasLiftInjection), IsValidWellEquipment},
            {typeof (Packer), IsValidWellEquipment},
            {typeof (SinglephaseSeparator), IsValidWellEquipment},
            {typeof (SSSV), IsValidWellEquipment},
            {typeof (SlidingSleeve), IsValidWellEquipment},
            {typeof (FlowControlValve), IsValidWellEquipment},
            {typeof (TubingPlug), IsValidWellEquipment},
            {typeof (Perforation), IsValidWellEquipment},
            {typeof (PCP), IsValidWellEquipment},
            {typeof (RodPump), IsValidWellEquipment},
            {typeof (Choke), IsValidChoke},
            {typeof (PressureTempProfileOperation), _ => true},
            {typeof (NetworkSimOperation), _ => true},
            {typeof (NodalAnalysisOperation), _ => true},
            {typeof (SystemAnalysisOperation), _ => true},
            {typeof (DataComparisonOperation), _ => true},
            {typeof (DataMatchingOperation), _ => true},
            {typeof (VFPTablesOperation), _ => true},
            {typeof (ESPDesignOperation), _ => true},
            {typeof (GLDipOperation), _ => true},
            {typeof (GLResponseOperation), _ => true},
            {typeof (GLDesignOperation), _ => true},
            {typeof (GLDiagnosticsOperation), _ => true},
            {typeof (PerforationAnalysisOperation), _ => true},
            {typeof (WellOptimizerOperation), _ => true},
            {typeof (WellCurvesOperation), _ => true},
            {typeof (SpotReport), _ => true},
            {typeof (ViscosityPoint), _ => true},
            {typeof (CoatingHeatTransfer), _ => true},
            {typeof (RelativePermeabilityPoint), _ => true},
            {typeof (WellCalibrationTestData), _ => true}
        };

        /// <summary>
        /// Resolves fullName with Type.GetType, refuses WellCalibrationTestData, then builds
        /// through the factory table or FacadeAccessor. Every failure path signals on status and
        /// returns None rather than throwing. A result that is not an IOdtDictionary also counts as
        /// failure, including a null from a builder.
        /// </summary>
        public IStrictOption<IOdtDictionary> Create(string fullName, Network network, IStatus status)
        {
            INuIdentifiable item;
            // Type.GetType returns null for a name it cannot resolve, and that takes the first
            // error path. An assembly-qualified name can resolve here yet still miss the
            // FullName-keyed factory table, so it goes down the generic branch.
            var elementType = System.Type.GetType(fullName);
            if (elementType == null)
            {
                status.SignalError((string)NamedItem.MessageService.GetMessage(1218, "%", "%"));
                return StrictOption.None<IOdtDictionary>();
            }

            // This type is listed as deletable in _canDeleteChecker, but Create turns it away
            // before any factory runs.
            if (elementType == typeof(WellCalibrationTestData))
            {
                status.SignalError((string)NamedItem.MessageService.GetMessage(1219, "%"));
                return StrictOption.None<IOdtDictionary>();
            }

            // The table must be filled before the ContainsKey lookup below, or every name would
            // fall through to the generic factory.
            SetUpFactoryDictionaryIfEmpty(network);
            try
            {
                // Looked up by the caller's string, not by elementType. For example, passing
                // typeof(Choke).FullName hits CreateDefaultChoke, which calls network.CreateChoke.
                if (_typesDictionary.ContainsKey(fullName))
                    item = _typesDictionary[fullName](network) as INuIdentifiable;
                else
                {
                    // Generic path: a plain instance from the data source. Operations made this
                    // way also get the network's Model and the workspace's open Study. Operations
                    // built through the table above do not get that step here.
                    item = FacadeAccessor.Create(elementType, network.DataSource) as INuIdentifiable;
                    setNetworkOrWorkspaceAssociation(item, network);
                }
            }
            catch (System.Exception ex)
            {
                // Both the exception and a message-service error with ex.Message appended go to
                // status. The same pattern is used in Delete.
                status.SignalException(ex);
                status.SignalError((string)NamedItem.MessageService.GetMessage(874, "%") + ex.Message);
                return StrictOption.None<IOdtDictionary>();
            }

            // A builder may return null, as CreateDefaultStudy does with no current workspace.
            // That null also lands here and is reported like an unresolvable type.
            var toReturn = item as IOdtDictionary;
            if (toReturn == null)
            {
                status.SignalError((string)NamedItem.MessageService.GetMessage(1218, "%", "%"));
                return StrictOption.None<IOdtDictionary>();
            }

            return StrictOption.Some(toReturn);
        }

        /// <summary>
        /// Works only when a workspace is open and the item is an Operation. In that case it sets
        /// the Operation's Model from the network and its Study from the default root's OpenStudy,
        /// and returns true. Every other case leaves the item untouched and returns false.
        /// </summary>
        private static bool setNetworkOrWorkspaceAssociation(INuIdentifiable item, Network network)
        {
            if (ProductionWorkspace.CurrentWorkspace == null)
                return false;
            var op = item as Operation;
            if (op == null)
                return false;

            op.Model = network.Model;
            var dataRoot = ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot;
            op.Study = dataRoot.OpenStudy;
            return true;
        }

        /// <summary>
        /// Null throws ArgumentNullException instead of signalling on status. An unlisted exact
        /// type gives CannotDeleteType. A listed type gives Success or CannotDeleteInstance,
        /// depending on its predicate from _canDeleteChecker.
        /// </summary>
        public CanDeleteErrorCode CanDelete(IDomainObject domainObject, IStatus status)
        {
            if (domainObject == null)
                throw new System.ArgumentNullException();

            if (!_canDeleteChecker.ContainsKey(domainObject.GetType()))
                return CanDeleteErrorCode.CannotDeleteType;

            if (CheckCanDelete(domainObject))
                return CanDeleteErrorCode.Success;

            return CanDeleteErrorCode.CannotDeleteInstance;
        }

        /// <summary>
        /// Indexes the table directly, so it assumes CanDelete has already confirmed that the type
        /// is present.
        /// </summary>
        private bool CheckCanDelete(IDomainObject domainObject)
        {
            return _canDeleteChecker[domainObject.GetType()](domainObject);
        }

        /// <summary>
        /// Returns None after signalling on status when the object is null or the final removal
        /// throws. Otherwise it returns Some with FacadeAccessor.Delete's result. It makes no
        /// CanDelete check of its own.
        /// </summary>
        public IStrictOption<bool> Delete(IDomainObject domainObject, Model model, IStatus status)
        {
            if (domainObject == null)
            {
                status.SignalError((string)NamedItem.MessageService.GetMessage(720, "%", "%"));
                return StrictOption.None<bool>();
            }

            bool removed;
            // The cleanup transaction is disposed before the removal below, so the cleanup runs
            // first. Only the removal is inside the try; an exception from a cleanup handler
            // propagates to the caller.
            using (var txn = NuDataManager.NewTransaction())
            {
                // Some cleanup handlers commit this transaction, while others, such as
                // DeleteNodalAssociations and DeleteZoneAssociations, only lock and edit through
                // it.
                txn.CanLogDisposeWarnings = false;
                if (_deleteHandlerForType.ContainsKey(domainObject.GetType()))
                {
                    _deleteHandlerForType[domainObject.GetType()](txn, domainObject, model);
                }
                else
                {
                    // Fallback for equipment types with no dedicated handler, for example Junction
                    // or Compressor: removes their nodal measurement points.
                    if (domainObject is Equipment)
                        DeleteEquipmentMeasurementPoints(txn, domainObject);
                }
            }

            try
            {
                removed = FacadeAccessor.Delete(domainObject);
            }
            catch (System.Exception ex)
            {
                status.SignalException(ex);
                status.SignalError((string)NamedItem.MessageService.GetMessage(874, "%") + ex.Message);
                return StrictOption.None<bool>();
            }

            return StrictOption.Some(removed);
        }

        /// <summary>
        /// Fills the factory table once; a non-empty table is taken as already set up. Each key is
        /// a type's FullName, so it matches the strings Create receives when those are plain full
        /// names.
        /// </summary>
        private void SetUpFactoryDictionaryIfEmpty(Network network)
        {
            if (_typesDictionary.Count > 0)
                return;

            _typesDictionary[typeof(NetworkSimOperation).FullName] = CreateDefaultNetworkSimOperation;
            _typesDictionary[typeof(WellOptimizerOperation).FullName] = CreateDefaultWellOptimizerOperation;
            _typesDictionary[typeof(CheckValve).FullName] = CreateDefaultCheckValve;
            _typesDictionary[typeof(SpotReport).FullName] = CreateDefaultSpotReport;
            _typesDictionary[typeof(Choke).FullName] = CreateDefaultChoke;
            _typesDictionary[typeof(Compressor).FullName] = CreateDefaultCompressor;
            _typesDictionary[typeof(Expander).FullName] = CreateDefaultExpander;
            _typesDictionary[typeof(GenericPump).FullName] = CreateDefaultGenericPump;
            _typesDictionary[typeof(MultiphaseBooster).FullName] = CreateDefaultMultiphaseBooster;
            _typesDictionary[typeof(MultiplierAdder).FullName] = CreateDefaultMultiplierAdder;
            _typesDictionary[typeof(NodalMeasurementPoint).FullName] = CreateDefaultNodalPoint;
            _typesDictionary[typeof(FlowCorrelation).FullName] = CreateDefaultFlowCorrelation;
            _typesDictionary[typeof(Flowline).FullName] = CreateDefaultFlowline;
            _typesDictionary[typeof(HeatExchanger).FullName] = CreateDefaultHeatExchanger;
            _typesDictionary[typeof(Injector).FullName] = CreateDefaultInjector;
            _typesDictionary[typeof(Junction).FullName] = CreateDefaultJunction;
            _typesDictionary[typeof(Sink).FullName] = CreateDefaultSink;
            _typesDictionary[typeof(ThreePhaseSeparator).FullName] = CreateDefaultThreePhaseSeparator;
            _typesDictionary[typeof(TwoPhaseSeparator).FullName] = CreateDefaultTwoPhaseSeparator;
            _typesDictionary[typeof(Source).FullName] = CreateDefaultSource;
            _typesDictionary[typeof(GenericEquipment).FullName] = CreateGenericEquipment;
            _typesDictionary[typeof(EngineKeywords).FullName] = CreateEngineKeywords;
            _typesDictionary[typeof(WellHead).FullName] = CreateDefaultWellHead;
            _typesDictionary[typeof(Connection).FullName] = CreateDefaultConnection;
            _typesDictionary[typeof(Borehole).FullName] = CreateDefaultBorehole;
            _typesDictionary[typeof(BlackOilFluid).FullName] = CreateDefaultBlackOilFluid;
            _typesDictionary[typeof(Study).FullName] = CreateDefaultStudy;
            _typesDictionary[typeof(Zone).FullName] = CreateDefaultZone;
            _typesDictionary[typeof(SimpleGeographicSurvey).FullName] = CreateDefaultSimpleGeographicSurvey;
            _typesDictionary[typeof(DetailedGeographicSurvey).FullName] = CreateDefaultDetailedGeographicSurvey;
        }

        /// <summary>
        /// Creates the zone through the generic factory and attaches it to the network. The `as`
        /// cast means a non-Zone result would fail on the Network assignment.
        /// </summary>
        private IOdtDictionary CreateDefaultZone(Network network)
        {
            var createdZone = FacadeAccessor.Create(typeof(Zone), network.DataSource) as Zone;
            createdZone.Network = network;
            return createdZone;
        }

        /// <summary>
        /// Creates a survey with latitude and longitude set explicitly to 0.0.
        /// </summary>
        private static IOdtDictionary CreateDefaultSimpleGeographicSurvey(Network network)
        {
            var createdSurvey = FacadeAccessor.Create(typeof(SimpleGeographicSurvey), network.DataSource) as SimpleGeographicSurvey;
            createdSurvey.Latitude = 0.0;
            createdSurvey.Longitude = 0.0;
            return createdSurvey;
        }

        private static IOdtDictionary CreateDefaultDetailedGeographicSurvey(Network network)
        {
            var createdSurvey = FacadeAccessor.Create(typeof(DetailedGeographicSurvey), network.DataSource) as DetailedGeographicSurvey;
            createdSurvey.Latitude = 0.0;
            createdSurvey.Longitude = 0.0;
            return createdSurvey;
        }

        /// <summary>
        /// Builds a bare borehole. It deletes any trajectory and the packer on the first well
        /// string whose tubing is not valid. It then deletes every section of every well string,
        /// and the strings themselves.
        /// </summary>
        private static IOdtDictionary CreateDefaultBorehole(Network network)
        {
            var createdBorehole = FacadeAccessor.Create(typeof(Borehole), network.DataSource) as Borehole;
            if (createdBorehole.Trajectory != null)
            {
                FacadeAccessor.Delete(createdBorehole.Trajectory);
                createdBorehole.Trajectory = null;
            }

            // Only the first invalid string is checked, and only its first Packer is deleted.
            var invalidTubing = createdBorehole.WellStrings.FirstOrDefault(x => !x.IsValidTubing);
            if (invalidTubing != null)
            {
                var packer = invalidTubing.DownholeEquipment.FirstOrDefault(x => x is Packer);
                if (packer != null)
                    FacadeAccessor.Delete(packer);
            }

            // The host is fetched once because TubingSectionAccessor needs it to obtain its facade
            // accessor for each section deletion.
            var domainObjectHost = ServiceDirectory.GetService<IDomainObjectHost>();
            foreach (var invalidWellstring in createdBorehole.WellStrings)
            {
                foreach (var existingSection in invalidWellstring.GetSections())
                {
                    TubingSectionAccessor.GetFacadeAccessor(domainObjectHost).Delete(existingSection);
                }

                FacadeAccessor.Delete(invalidWellstring);
            }

            return createdBorehole;
        }

        /// <summary>
        /// Creates the well through the network and then runs the network's non-template
        /// initialisation on it.
        /// </summary>
        private static IOdtDictionary CreateDefaultWellHead(Network network)
        {
            var createdWellHead = network.CreateWell();
            network.InitializeNonTemplateWell(createdWellHead);
            return createdWellHead;
        }

        private static IOdtDictionary CreateEngineKeywords(Network network)
        {
            return network.CreateEngineKeywords();
        }

        private static IOdtDictionary CreateGenericEquipment(Network network)
        {
            return network.CreateGenericEquipment();
        }

        private static IOdtDictionary CreateDefaultSource(Network network)
        {
            return network.CreateSource();
        }

        private static IOdtDictionary CreateDefaultTwoPhaseSeparator(Network network)
        {
            return network.CreateTwoPhaseSeparator();
        }

        private static IOdtDictionary CreateDefaultThreePhaseSeparator(Network network)
        {
            return network.CreateThreePhaseSeparator();
        }

        private static IOdtDictionary CreateDefaultSink(Network network)
        {
            return network.CreateSink();
        }

        private static IOdtDictionary CreateDefaultJunction(Network network)
        {
            return network.CreateJunction();
        }

        private static IOdtDictionary CreateDefaultInjector(Network network)
        {
            return network.CreateInjector();
        }

        private static IOdtDictionary CreateDefaultHeatExchanger(Network network)
        {
            return network.CreateHeatExchanger();
        }

        private IOdtDictionary CreateDefaultFlowline(Network network)
        {
            return network.CreateFlowline();
        }

        private static IOdtDictionary CreateDefaultFlowCorrelation(Network network)
        {
            return network.CreateFlowCorrelation();
        }

        private static IOdtDictionary CreateDefaultCheckValve(Network network)
        {
            return network.CreateCheckValve();
        }

        private static IOdtDictionary CreateDefaultSpotReport(Network network)
        {
            return network.CreateSpotReport();
        }

        /// <summary>
        /// Clears the new operation's boundary conditions in a committed transaction under a lock,
        /// then reloads them from the model. The reload runs only after that commit.
        /// </summary>
        private static IOdtDictionary CreateDefaultNetworkSimOperation(Network network)
        {
            var createdOperation = network.Model.CreateNetworkSimOperation();
            using (var txn = NuDataManager.NewTransaction())
            {
                txn.Lock(createdOperation);
                createdOperation.DeleteExistingBoundaryConditions();
                txn.Commit();
            }

            createdOperation.LoadBoundaryConditionsFromModel();
            return createdOperation;
        }

        /// <summary>
        /// Same clear-then-reload sequence as the network simulation builder, applied to a well
        /// optimizer operation.
        /// </summary>
        private static IOdtDictionary CreateDefaultWellOptimizerOperation(Network network)
        {
            var createdOperation = network.Model.CreateWellOptimizerOperation();
            using (var txn = NuDataManager.NewTransaction())
            {
                txn.Lock(createdOperation);
                createdOperation.DeleteExistingBoundaryConditions();
                txn.Commit();
            }

            createdOperation.LoadBoundaryConditionsFromModel();
            return createdOperation;
        }

        private static IOdtDictionary CreateDefaultChoke(Network network)
        {
            return network.CreateChoke();
        }

        private static IOdtDictionary CreateDefaultCompressor(Network network)
        {
            return network.CreateCompressor();
        }

        private static IOdtDictionary CreateDefaultExpander(Network network)
        {
            return network.CreateExpander();
        }

        private static IOdtDictionary CreateDefaultGenericPump(Network network)
        {
            return network.CreateGenericPump();
        }

        private static IOdtDictionary CreateDefaultMultiphaseBooster(Network network)
        {
            return network.CreateMultiphaseBooster();
        }

        private static IOdtDictionary CreateDefaultMultiplierAdder(Network network)
        {
            return network.CreateMultiplierAdder();
        }

        private static IOdtDictionary CreateDefaultNodalPoint(Network network)
        {
            return network.CreateNodalPoint();
        }

        /// <summary>
        /// Creates a connection through the generic typed factory and attaches it to the network;
        /// no endpoints are set here.
        /// </summary>
        private static IOdtDictionary CreateDefaultConnection(Network network)
        {
            var createdConnection = FacadeAccessor.Create<Connection>(network.DataSource);
            createdConnection.Network = network;
            return createdConnection;
        }

        /// <summary>
        /// Returns null when no workspace is open, and Create reports that as a failure. Otherwise
        /// it makes the new study the root's open study inside a transaction, then links the study
        /// to the root workspace.
        /// </summary>
        private static IOdtDictionary CreateDefaultStudy(Network network)
        {
            if (ProductionWorkspace.CurrentWorkspace == null)
                return null;

            var root = ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot;
            var study = FacadeAccessor.Create<Study>(network.DataSource);
            TransactionHelper.InsideTransaction(root, (INuTransaction transaction) => { root.OpenStudy = study; });
            study.Workspace = root;
            return study;
        }

        /// <summary>
        /// Passes null as the single argument to the model's black-oil factory.
        /// </summary>
        private static IOdtDictionary CreateDefaultBlackOilFluid(Network network)
        {
            return network.Model.CreateBlackOilFluid(null);
        }

        /// <summary>
        /// Deletes nodal measurement points found on the equipment's connections and commits the
        /// given transaction. Non-Equipment input returns without touching the transaction.
        /// </summary>
        public static void DeleteEquipmentMeasurementPoints(INuTransaction txn, IDomainObject item)
        {
            var equipment = item as Equipment;
            if (equipment == null)
                return;

            // From ConnectionsFrom it takes only points flagged ConnectedToStartEquipment; from
            // ConnectionsTo only points not flagged. For example, a connection in ConnectionsFrom
            // holding one flagged and one unflagged point loses only the flagged one.
            var inletMeasurement = equipment.ConnectionsFrom.SelectMany(c => c.Measurements)
                .OfType<NodalMeasurementPoint>()
                .Where(m => m.ConnectedToStartEquipment);
            var outletMeasurement = equipment.ConnectionsTo.SelectMany(c => c.Measurements)
                .OfType<NodalMeasurementPoint>()
                .Where(m => m.ConnectedToStartEquipment == false);
            // Both queries are deferred and run only when the loop below enumerates them.
            IEnumerable<NodalMeasurementPoint> nodalMeasurementPointsToDelete = inletMeasurement.Concat(outletMeasurement);
            txn.Lock(equipment);
            foreach (var measurement in nodalMeasurementPointsToDelete)
            {
                txn.Lock(measurement);
                FacadeAccessor.Delete(measurement);
            }

            txn.Commit();
        }

        /// <summary>
        /// Points each NodalAnalysisOperation that references this measurement point at its
        /// NullObject instead of deleting the operation. It does not commit the transaction.
        /// </summary>
        public static void DeleteNodalAssociations(INuTransaction txn, IDomainObject item, Model model)
        {
            var nodalPoint = item as NodalMeasurementPoint;
            if (nodalPoint == null)
                return;
            // Only operations already in model.Operations are scanned, so the model passed to
            // Delete must be the one holding them.
            var nodalAnalysisOperations = model.Operations.OfType<NodalAnalysisOperation>();
            foreach (var operation in nodalAnalysisOperations)
            {
                if (operation.MeasurementPoint == nodalPoint)
                {
                    txn.Lock(operation);
                    operation.MeasurementPoint = nodalPoint.NullObject;
                }
            }
        }

        /// <summary>
        /// Finds every ZoneLink tied to the zone in the model's data source. For each link it locks
        /// the link and its borehole, clears the zone reference, and deletes the link through
        /// ZoneLinkAccessor.
        /// </summary>
        public static void DeleteZoneAssociations(INuTransaction txn, IDomainObject item, Model model)
        {
            var zone = item as Zone;
            if (zone == null)
                return;
            var host = ServiceDirectory.GetService<IDomainObjectHost>();
            txn.Lock(zone);
            // The query constraint restricts the search to links whose AssociatedZone is this
            // zone.
            var criteria = new ZoneLinkAccessor.QueryCriteria
            {
                AssociatedZone = new QueryConstraint<Zone>(zone)
            };
            var zoneLinks = FacadeAccessor.Query<ZoneLink>(model.DataSource, criteria);
            foreach (var zoneLink in zoneLinks)
            {
                var borehole = zoneLink.Borehole;
                txn.Lock(borehole, zoneLink);
                zoneLink.AssociatedZone = null;
                ZoneLinkAccessor.GetFacadeAccessor(host).Delete(zoneLink);
            }
        }

        /// <summary>
        /// Sinks need only their local constraint items and group item ids removed; their
        /// measurement points are not touched.
        /// </summary>
        public static void DeleteSinkAssociation(INuTransaction txn, IDomainObject item, Model model)
        {
            var sink = item as Sink;
            if (sink == null)
                return;

            DeleteLocalConstraintItemsForEquipment(sink, model);
        }

        /// <summary>
        /// Same constraint-only cleanup as for sinks.
        /// </summary>
        public static void DeleteSourceAssociation(INuTransaction txn, IDomainObject item, Model model)
        {
            var source = item as Source;
            if (source == null)
                return;

            DeleteLocalConstraintItemsForEquipment(source, model);
        }

        /// <summary>
        /// Removes the flowline's local constraints, then every nodal measurement point on its
        /// connections, then the connections themselves, and commits the given transaction.
        /// </summary>
        public static void DeleteFlowlineMeasurementPoints(INuTransaction txn, IDomainObject item, Model model)
        {
            var flowline = item as Flowline;
            if (flowline == null)
                return;

            DeleteLocalConstraintItemsForEquipment(flowline, model);
            // Unlike DeleteEquipmentMeasurementPoints, this takes every nodal point on the
            // connections, with no ConnectedToStartEquipment filter.
            var measurements = flowline.GetConnections().SelectMany(c => c.Measurements).OfType<NodalMeasurementPoint>();
            txn.Lock(flowline);
            foreach (var measurement in measurements)
            {
                txn.Lock(measurement);
                FacadeAccessor.Delete(measurement);
            }

            // Both lists are taken with ToList before any connection is deleted, so the loop works
            // on a fixed set of connections.
            var connectionsFrom = flowline.ConnectionsFrom.ToList();
            var connectionsTo = flowline.ConnectionsTo.ToList();
            var connections = connectionsTo.Concat(connectionsFrom);
            foreach (var connection in connections)
            {
                txn.Lock(connection);
                FacadeAccessor.Delete(connection);
            }

            txn.Commit();
        }

        /// <summary>
        /// When Measurements is non-null, deletes every measurement on the connection, of any type,
        /// and commits. A null collection leaves the transaction uncommitted.
        /// </summary>
        public static void DeleteConnectionMeasurementPoints(INuTransaction txn, IDomainObject item, Model model)
        {
            var connection = item as Connection;
            if (connection == null)
                return;

            if (connection.Measurements != null)
            {
                txn.Lock(connection);
                foreach (var measurement in connection.Measurements)
                {
                    txn.Lock(measurement);
                    FacadeAccessor.Delete(measurement);
                }

                txn.Commit();
            }
        }

        /// <summary>
        /// Skips the cleanup when no workspace is open or when the study is not among the root's
        /// studies.
        /// </summary>
        public static void ClearStudyAssociations(INuTransaction txn, IDomainObject item, Model model)
        {
            if (ProductionWorkspace.CurrentWorkspace == null)
                return;

            var study = item as Study;
            if (study == null)
                return;

            var root = ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot;
            var studyFound = root.Studies.Any(rootStudy => study == rootStudy);
            if (!studyFound)
                return;

            // Clears whichever study is open, not only the one being deleted, in its own committed
            // transaction. A study already at its NullObject is left alone.
            if (root.OpenStudy != null && root.OpenStudy != root.OpenStudy.NullObject)
            {
                using (var transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(root);
                    root.OpenStudy = root.OpenStudy.NullObject;
                    transaction.Commit();
                }
            }

            ClearStudyAssociations(study, model);
        }

        /// <summary>
        /// Deletes the study's curve-file folder first, then, in one transaction, deletes every
        /// operation whose Study is this study. Each operation's Study is reset to NullObject
        /// before it is deleted.
        /// </summary>
        public static void ClearStudyAssociations(Study study, Model model)
        {
            CurveFileArchive.DeleteStudyFolder(study);
            using (var txn = NuDataManager.NewTransaction())
            {
                foreach (var op in model.Operations.Where(op => op.Study == study))
                {
                    txn.Lock(op);
                    op.Study = op.Study.NullObject;
                    FacadeAccessor.Delete(op);
                }

                txn.Commit();
            }
        }


        /// <summary>
        /// Removes the well's local constraints, then, in its own transaction, deletes every
        /// NodalAnalysisOperation whose Producer or Context is this well.
        /// </summary>
        public static void DeleteWellAssociations(INuTransaction txn, IDomainObject item, Model model)
        {
            var well = item as WellHead;
            if (well == null)
                return;

            // The query is deferred. It is evaluated inside the transaction below, after the
            // constraint deletion has run.
            var associatedOperations = model.Operations.OfType<NodalAnalysisOperation>().Where(n => n.Producer == well || n.Context == well);

            DeleteLocalConstraintItemsForEquipment(well, model);

            using (var transaction = NuDataManager.NewTransaction())
            {
                foreach (var assciatedOperation in associatedOperations)
                {
                    transaction.Lock(assciatedOperation);
                    FacadeAccessor.Delete(assciatedOperation);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Non-Equipment input and equipment without local-constraint support are skipped.
        /// Otherwise all matching LocalConstraintItems and GroupItemIds are deleted in one
        /// committed transaction.
        /// </summary>
        public static void DeleteLocalConstraintItemsForEquipment(NamedItem item, Model model)
        {
            var equipment = item as Equipment;
            if (equipment == null)
                return;

            if (!equipment.SupportsLocalConstraintItem)
                return;

            // The OfType filters narrow the IDomainObject sequences that the query helpers return
            // back to their concrete types.
            var localConstraintItems = LocalConstraintsForEquipment(equipment).OfType<LocalConstraintItem>();
            var groupItemIds = GroupItemIdsForEquipment(equipment).OfType<GroupItemId>();
            using (var transaction = NuDataManager.NewTransaction())
            {
                foreach (var assciatedOperation in localConstraintItems)
                {
                    transaction.Lock(assciatedOperation);
                    FacadeAccessor.Delete(assciatedOperation);
                }

                foreach (var groupItemId in groupItemIds)
                {
                    transaction.Lock(groupItemId);
                    FacadeAccessor.Delete(groupItemId);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns an empty sequence for null or unsupported equipment. Otherwise it returns the
        /// constraint items whose BoundaryNode is this equipment.
        /// </summary>
        public static IEnumerable<IDomainObject> LocalConstraintsForEquipment(Equipment equipment)
        {
            if (equipment == null || !equipment.SupportsLocalConstraintItem)
                return Enumerable.Empty<IDomainObject>();

            var constraints = FacadeAccessor.Query<LocalConstraintItem>(equipment.DataSource, new LocalConstraintItemAccessor.QueryCriteria()
            {
                BoundaryNode = equipment
            });

            return constraints;
        }

        /// <summary>
        /// Matches group item ids by the equipment's durable instance id, not by object reference.
        /// </summary>
        public static IEnumerable<IDomainObject> GroupItemIdsForEquipment(Equipment equipment)
        {
            if (equipment == null || !equipment.SupportsLocalConstraintItem)
                return Enumerable.Empty<IDomainObject>();

            var constraints = FacadeAccessor.Query<GroupItemId>(equipment.DataSource, new GroupItemIdAccessor.QueryCriteria
            {
                Value = equipment.DurableId.Instance
            });

            return constraints;
        }

        /// <summary>
        /// Clears references to a fluid from sources, fluid links, well heads, injectors, zones and
        /// user equipment, locking each object in the given transaction. It does not commit. The
        /// fluid's exact kind selects the property cleared, and each branch returns, so only one
        /// kind is handled.
        /// </summary>
        public static void ClearFluidAssociations(INuTransaction txn, IDomainObject item, Model model)
        {
            var fluid = item as Fluid;

            if (fluid == null)
                return;

            var list = new List<IFluidSource>();
            // Black-oil comes first. For example, a BlackOilFluid referenced by two sources and
            // one zone ends with three objects having AssociatedBlackOilFluid set to null.
            var blackOilFluid = fluid as BlackOilFluid;
            if (blackOilFluid != null)
            {
                list.AddRange(FacadeAccessor.Query<Source>(blackOilFluid.DataSource, 
                    new SourceAccessor.QueryCriteria { AssociatedBlackOilFluid = blackOilFluid }));
                list.AddRange(FacadeAccessor.Query<FluidLink>(blackOilFluid.DataSource, 
                    new FluidLinkAccessor.QueryCriteria { AssociatedBlackOilFluid = blackOilFluid }));
                list.AddRange(FacadeAccessor.Query<WellHead>(blackOilFluid.DataSource, 
                    new WellHeadAccessor.QueryCriteria { AssociatedBlackOilFluid = blackOilFluid }));
                list.AddRange(FacadeAccessor.Query<Injector>(blackOilFluid.DataSource, 
                    new InjectorAccessor.QueryCriteria { AssociatedBlackOilFluid = blackOilFluid }));
                list.AddRange(FacadeAccessor.Query<Zone>(blackOilFluid.DataSource, 
                    new ZoneAccessor.QueryCriteria { AssociatedBlackOilFluid = blackOilFluid }));
                list.AddRange(FacadeAccessor.Query<UserEquipment>(blackOilFluid.DataSource, 
                    new UserEquipmentAccessor.QueryCriteria { AssociatedBlackOilFluid = blackOilFluid}));
                list.ForEach((IFluidSource x) =>
                {
                    txn.Lock(x);
                    x.AssociatedBlackOilFluid = null;
                });
                return;
            }
            var compositionalFluid = fluid as CompositionalFluid;
            if (compositionalFluid != null)
            {
                list.AddRange(FacadeAccessor.Query<Source>(compositionalFluid.DataSource,
                    new SourceAccessor.QueryCriteria { AssociatedCompositionalFluid = compositionalFluid }));
                list.AddRange(FacadeAccessor.Query<FluidLink>(compositionalFluid.DataSource,
                    new FluidLinkAccessor.QueryCriteria { AssociatedCompositionalFluid = compositionalFluid }));
                list.AddRange(FacadeAccessor.Query<WellHead>(compositionalFluid.DataSource,
                    new WellHeadAccessor.QueryCriteria { AssociatedCompositionalFluid = compositionalFluid }));
                list.AddRange(FacadeAccessor.Query<Injector>(compositionalFluid.DataSource,
                    new InjectorAccessor.QueryCriteria { AssociatedCompositionalFluid = compositionalFluid }));
                list.AddRange(FacadeAccessor.Query<Zone>(compositionalFluid.DataSource,
                    new ZoneAccessor.QueryCriteria { AssociatedCompositionalFluid = compositionalFluid }));
                list.AddRange(FacadeAccessor.Query<UserEquipment>(compositionalFluid.DataSource,
                    new UserEquipmentAccessor.QueryCriteria { AssociatedCompositionalFluid = compositionalFluid }));
                list.ForEach((IFluidSource x) =>
                {
                    txn.Lock(x);
                    x.AssociatedCompositionalFluid = null;
                });
                return;
            }
            // A Fluid that is none of the three kinds reaches this return with nothing cleared.
            // PVTFluid, which has no delete handler here, never reaches this method through
            // Delete.
            var mflFluid = fluid as MFLFluid;
            if (mflFluid == null)
                return;

            list.AddRange(FacadeAccessor.Query<Source>(mflFluid.DataSource, new SourceAccessor.QueryCriteria { AssociatedMFLFluid = mflFluid }));
            list.AddRange(FacadeAccessor.Query<FluidLink>(mflFluid.DataSource, new FluidLinkAccessor.QueryCriteria { AssociatedMFLFluid = mflFluid }));
            list.AddRange(FacadeAccessor.Query<WellHead>(mflFluid.DataSource, new WellHeadAccessor.QueryCriteria { AssociatedMFLFluid = mflFluid }));
            list.AddRange(FacadeAccessor.Query<Injector>(mflFluid.DataSource, new InjectorAccessor.QueryCriteria { AssociatedMFLFluid = mflFluid }));
            list.AddRange(FacadeAccessor.Query<Zone>(mflFluid.DataSource, new ZoneAccessor.QueryCriteria { AssociatedMFLFluid = mflFluid }));
            list.AddRange(FacadeAccessor.Query<UserEquipment>(mflFluid.DataSource, new UserEquipmentAccessor.QueryCriteria { AssociatedMFLFluid = mflFluid }));

            list.ForEach((IFluidSource x) =>
            {
                txn.Lock(x);
                x.AssociatedMFLFluid = null;
            });
        }

        #region Static CanDelete checkers
        /// <summary>
        /// Built-in template well heads cannot be deleted; any other well head can.
        /// </summary>
        private static bool IsValidWellHead(IDomainObject dictionary)
        {
            var wellHead = dictionary as WellHead;
            if (wellHead == null)
                return false;
            return !wellHead.IsBuiltinTemplate;
        }

        /// <summary>
        /// Applies to every fluid kind registered in the checker; only the built-in template flag
        /// decides.
        /// </summary>
        private static bool IsValidFluidDictionary(IDomainObject dictionary)
        {
            var fluidDictionary = dictionary as Fluid;
            if (fluidDictionary == null)
                return false;
            // Just because we are dealing with a fluid isn't enough to destroy it, we need to check what it is first and make sure it is safe to destroy.
            return !fluidDictionary.IsBuiltinTemplate;
        }

        /// <summary>
        /// Refuses to delete the last study. For example, with one study Count() is 1, this returns
        /// false, and CanDelete gives CannotDeleteInstance. It reads CurrentWorkspace without a
        /// null check.
        /// </summary>
        private static bool IsValidStudy(IDomainObject dictionary)
        {
            var root = ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot;
            if (root == null)
                return false;
            return root.Studies.Count() > 1;
        }

        /// <summary>
        /// A flowline survey may be deleted only while it is still attached to a flowline.
        /// </summary>
        private static bool IsValidFlowlineGeoSurvey(IDomainObject dictionary)
        {
            var survey = dictionary as FlowlineGeothermalSurvey;
            if (survey == null)
                return false;

            return survey.Flowline != null;
        }

        /// <summary>
        /// A borehole survey may be deleted only while it is still attached to a borehole.
        /// </summary>
        private static bool IsValidBoreholeGeoSurvey(IDomainObject dictionary)
        {
            var survey = dictionary as BoreholeGeothermalSurvey;
            if (survey == null)
                return false;

            return survey.Borehole != null;
        }

        /// <summary>
        /// Surface equipment may be deleted only while it belongs to a network; detached equipment
        /// reports CannotDeleteInstance.
        /// </summary>
        private static bool IsValidEquipment(IDomainObject dictionary)
        {
            var equipment = dictionary as Equipment;
            if (equipment == null)
                return false;

            return equipment.Network != null;
        }

        private static bool IsValidTubingSection(IDomainObject dictionary)
        {
            var tubingSection = dictionary as TubingSection;
            if (tubingSection == null)
                return false;

            return CheckValidTubingSection(tubingSection);
        }

        /// <summary>
        /// Walks section to string to borehole to well head. A break anywhere in that chain allows
        /// deletion. A complete chain allows it only when the well head is not a built-in template.
        /// </summary>
        private static bool CheckValidTubingSection(TubingSection tubingSection)
        {
            if (tubingSection.WellString == null)
                return true;

            if (tubingSection.WellString == null)
                return true;

            if (tubingSection.WellString.Borehole == null)
                return true;

            if (tubingSection.WellString.Borehole.WellHead == null)
                return true;

            var wellHead = tubingSection.WellString.Borehole.WellHead;
            return !wellHead.IsBuiltinTemplate;
        }

        /// <summary>
        /// Keywords attached to a network are always deletable; otherwise the well-equipment rule
        /// applies.
        /// </summary>
        private static bool IsValidEngineKeywords(IDomainObject dictionary)
        {
            var keywords = dictionary as EngineKeywords;
            if (keywords == null)
                return false;

            if (keywords.Network != null)
                return true;

            return IsValidWellEquipment(keywords);
        }

        /// <summary>
        /// A network choke is always deletable. A well choke follows the well-equipment rule, so it
        /// is refused only inside a built-in template well.
        /// </summary>
        private static bool IsValidChoke(IDomainObject dictionary)
        {
            var choke = dictionary as Choke;
            if (choke == null)
                return false;

            if (choke.Network != null)
                return true;
            return IsValidWellEquipment(choke);
        }

        /// <summary>
        /// Equipment with no well string, or with no borehole or well head up the chain, is
        /// deletable. Equipment in a built-in template well is not.
        /// </summary>
        private static bool IsValidWellEquipment(IDomainObject dictionary)
        {
            var joint = dictionary as Equipment;
            if (joint == null)
                return false;

            if (joint.WellString == null)
                return true;

            var wellHead = GetAssociatedWellHead(joint);
            if (wellHead == null)
                return true;

            return !wellHead.IsBuiltinTemplate;
        }

        /// <summary>
        /// Returns null as soon as a link is missing, which IsValidWellEquipment treats as
        /// deletable.
        /// </summary>
        private static WellHead GetAssociatedWellHead(Equipment joint)
        {
            if (joint.WellString == null)
                return null;

            if (joint.WellString.Borehole == null)
                return null;

            return joint.WellString.Borehole.WellHead;
        }

        #endregion
    }
}
