/*
 * Copies one well head, with its boreholes, strings, equipment, fluids, model-wide settings, item
 * views and nodal measurements, from the current workspace model into a target model and network,
 * inside a transaction the caller passes in. CloneWell drives the run in a fixed order: it fills
 * the type-to-handler dictionaries and copies model settings, clones the well head, then strips
 * and re-clones its sub-objects and clones every kept equipment. After that it rebuilds
 * connections, labels, views and measurements, and hands the shared maps to StudyExporter. Every
 * copy goes through Clone or CloneFlowline. Each creates the object in the target data source,
 * records it in _objectMatch and _objectsToBeDeleted, copies its non-link properties from
 * metadata, and runs the handler registered for its exact runtime type to copy link children.
 * Later steps look up copies in _objectMatch, so the order of steps in CloneWell matters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    /// <summary>
    /// This class is used to copy all, or only part, of a well and its settings from a source to a similar model.
    /// The normal use case is to provide a setting, well head and a target model and all wells in the source model
    /// settings are copied to the target model including studies and operations.
    /// If you want a more advanced case you can also provide a list of nodes to keep. See the text fixture for that.
    /// </summary>
    public class CloneWellForExport : IDisposable
    {
        /// <summary>
        /// Maps a source fluid to its copy in the target model. Only CloneFluid fills it, so each
        /// source fluid is copied at most once and later equipment that shares the fluid reuses the
        /// same copy.
        /// </summary>
        private readonly Dictionary<Fluid, Fluid> _fluidLinks = new Dictionary<Fluid, Fluid>();
        /// <summary>
        /// Keyed by exact runtime type. Clone runs the matching handler after copying plain
        /// properties, so a subclass without its own entry gets no link children copied.
        /// </summary>
        private readonly Dictionary<Type, Action<ModelItem, ModelItem>> _modelPropertyHandlers = new Dictionary<Type, Action<ModelItem, ModelItem>>();
        /// <summary>
        /// Maps every source object cloned through Clone or CloneFlowline to its copy. Handlers,
        /// connection rebuilding, item views and nodal measurements resolve references through it,
        /// and StudyExporter receives it too.
        /// </summary>
        private readonly Dictionary<OdtDictionaryBase, OdtDictionaryBase> _objectMatch = new Dictionary<OdtDictionaryBase, OdtDictionaryBase>();
        /// <summary>
        /// Completion model dispatch by runtime type, used by ClonePerforation when the fresh
        /// perforation's completion model is replaced.
        /// </summary>
        private readonly Dictionary<Type, Func<CompletionModel, CompletionModel>> _processCompletionModels = new Dictionary<Type, Func<CompletionModel, CompletionModel>>();
        /// <summary>
        /// Equipment dispatch by exact runtime type. Indexing with an unlisted type throws
        /// KeyNotFoundException, so a new equipment class needs an entry in
        /// InitializeEquipmentDictionary before it can be cloned.
        /// </summary>
        private readonly Dictionary<Type, Func<Equipment, Equipment>> _processEquipments = new Dictionary<Type, Func<Equipment, Equipment>>();
        /// <summary>
        /// Booster parameter bag dispatch, used for every defined bag of a multiphase booster.
        /// </summary>
        private readonly Dictionary<Type, Func<BoosterParameterBag, BoosterParameterBag>> _processParamBags = new Dictionary<Type, Func<BoosterParameterBag, BoosterParameterBag>>();
        /// <summary>
        /// Fluid dispatch, used only for fluid templates copied in SetUnitSetCorrelations.
        /// </summary>
        private readonly Dictionary<Type, Func<Fluid, Fluid>> _processFluids = new Dictionary<Type, Func<Fluid, Fluid>>();
        private readonly Dictionary<Type, Func<Option, Option>> _processOptionModels = new Dictionary<Type, Func<Option, Option>>();
        /// <summary>
        /// Catalog data dispatch for compressors and generic pumps, keyed by the runtime type of
        /// the catalog object.
        /// </summary>
        private readonly Dictionary<Type, Func<BaseCatalogPumpData, BaseCatalogPumpData>> _processPumpData = new Dictionary<Type, Func<BaseCatalogPumpData, BaseCatalogPumpData>>();
        private readonly Dictionary<Type, Func<BlackOilCalibration, BlackOilCalibration>> _processBlackOilCalibration = new Dictionary<Type, Func<BlackOilCalibration, BlackOilCalibration>>();
        /// <summary>
        /// Connections built by HandleDanglingConnections. They are not recorded in _objectMatch,
        /// so CloneNdmValues finds a target connection here by its cloned end equipment.
        /// </summary>
        private readonly List<Connection> _connectionsList = new List<Connection>();
        /// <summary>
        /// Every object this class creates in the target data source, in creation order. It is
        /// exposed through ObjectsToBeDeleted and shared with StudyExporter so the caller can
        /// remove the whole export.
        /// </summary>
        private List<IDomainObject> _objectsToBeDeleted = new List<IDomainObject>();
        
        public void Dispose()
        {
            // Only the lookup dictionaries are cleared. The deletion list is left as it is, so
            // ObjectsToBeDeleted still reports what was created.
            _modelPropertyHandlers.Clear();
            _objectMatch.Clear();
            _processCompletionModels.Clear();
            _processEquipments.Clear();
            _processParamBags.Clear();
            _processFluids.Clear();
            _processOptionModels.Clear();
            _processPumpData.Clear();
            _processBlackOilCalibration.Clear();
        }

        /// <summary>
        /// Clone a well from a source to a target model, and optionally keep nodes from a network.
        /// </summary>
        /// <param name="sourceWel">The well to clone</param>
        /// <param name="targetModel">The target model</param>
        /// <param name="targetNetwork">The target network</param>
        /// <param name="listOfNodesToKeep">The nodes to keep.</param>
        /// <param name="transaction">A transaction in which all objects should be created.</param>
        /// <returns>A cloned well head object</returns>
        public WellHead CloneWell(WellHead sourceWel, Model targetModel, Network targetNetwork, IEnumerable<NamedItem> listOfNodesToKeep, INuTransaction transaction)
        {
            // Stored first because InitializeTypeDictionaries, through SetUnitSetCorrelations,
            // locks the target model with this transaction.
            _transaction = transaction;

            // Materialized once because the nodes are read again by the equipment loop,
            // AttachLabelsToJunctions and CloneNdmValues.
            var nodeList = listOfNodesToKeep.ToList();
            // Needed before InitializeTypeDictionaries, which deletes this network's zones, and
            // before any clone that assigns it as its Network.
            _networkToCloneInto = targetNetwork;

            // Initialize dictionaries of types to functions.
            InitializeTypeDictionaries(targetModel);

            // Clone the well head. In the method below we also delete unnececary objects.
            _targetWell = Clone(sourceWel);

            // Delete unwanted objects. Only effort done to prevent lost objects
            // These deleted could also have been done through a cascade delete. But due to the delete algorithm
            // that spans many objects some of them (non-containments) would not be deleted resulting in some lost objects.

            // Delete the boreholes. We have to do it one by one to prevent lost objects.
            var borehole = _targetWell.Boreholes.FirstOrDefault();
            // Only the first borehole of the fresh well head is emptied and deleted. Its strings
            // and their contents go first through WhipDatabaseBoreholeCollection.
            if (borehole != null)
            {
                WhipDatabaseBoreholeCollection(borehole);
                FacadeAccessor.Delete(borehole);
            }

            // Delete the streamoutlet
            if (_targetWell.WellStreamOutlet != null)
            {
                FacadeAccessor.Delete(_targetWell.WellStreamOutlet);
                _targetWell.WellStreamOutlet = null;
            }

            // Delete canonic equipment properties
            if (_targetWell.OverrideDeWaardCorrosionModel != null)
            {
                // Each override on the fresh well head is deleted and nulled here, so the clones
                // assigned further down replace it rather than sit beside it.
                FacadeAccessor.Delete(_targetWell.OverrideDeWaardCorrosionModel);
                _targetWell.OverrideDeWaardCorrosionModel = null;
            }

            if (_targetWell.OverrideTpaCorrosionModel != null)
            {
                FacadeAccessor.Delete(_targetWell.OverrideTpaCorrosionModel);
                _targetWell.OverrideTpaCorrosionModel = null;
            }

            if (_targetWell.OverrideCorrelation != null)
            {
                FacadeAccessor.Delete(_targetWell.OverrideCorrelation);
                _targetWell.OverrideCorrelation = null;
            }

            if (_targetWell.OverrideTransferOptions != null)
            {
                FacadeAccessor.Delete(_targetWell.OverrideTransferOptions);
                _targetWell.OverrideTransferOptions = null;
            }


            // If the well is connected to the flowline then keep it since we need it to handle connections.
            _targetWell.WellOutletEquipment = _targetWell;

            // The copy acts as its own outlet unless the source well points at other equipment. In
            // that case that equipment is cloned through the equipment dispatch and set as the
            // outlet of the copy.
            if (sourceWel.WellOutletEquipment != sourceWel)
            {
                _targetWell.WellOutletEquipment = _processEquipments[sourceWel.WellOutletEquipment.GetType()](sourceWel.WellOutletEquipment);
            }

            // Set only after the outlet was cloned above. From here on Clone and CloneFlowline
            // return null for this object, so the equipment loop and the handlers do not copy it a
            // second time. When the source well is its own outlet, any later Clone of the source
            // well returns null too.
            _wellOutlet = sourceWel.WellOutletEquipment;

            // Clone well objects
            _targetWell.OverrideDeWaardCorrosionModel = Clone(sourceWel.OverrideDeWaardCorrosionModel);
            // Clone returns null for a null source, so overrides that the source well lacks stay
            // null on the copy.
            _targetWell.OverrideTpaCorrosionModel = Clone(sourceWel.OverrideTpaCorrosionModel);
            _targetWell.OverrideCorrelation = Clone(sourceWel.OverrideCorrelation);
            _targetWell.OverrideTransferOptions = Clone(sourceWel.OverrideTransferOptions);

            #region Stream setup

            // Handled streams
            _targetWell.WellStreamOutlet = Clone(sourceWel.WellStreamOutlet);
            // On a cloned well we need the owner reference. Otherwise fluid association will not work when using it.
            _targetWell.WellStreamOutlet.Parent = _targetWell;

            #endregion

            // Handled borehole
            _newDefaultBorehole = Clone(sourceWel.DefaultBorehole);
            // Cloning the default borehole runs CloneBoreholeProperties, which empties the new
            // borehole, points it at _targetWell and clones trajectory, surveys, well strings and
            // zone links. _newDefaultBorehole is assigned only after that call returns.
            _newDefaultBorehole.IsSimple = false;

            // Clone all equipment.
            foreach (var sourceEquipment in nodeList.Where(n => n != sourceWel).OfType<Equipment>())
            {
                // Dispatched by exact runtime type. The return value is not needed because Clone
                // records the copy in _objectMatch. The outlet equipment yields null here, and a
                // type missing from the dictionary throws KeyNotFoundException.
                _processEquipments[sourceEquipment.GetType()](sourceEquipment);
            }

            // Must follow all equipment cloning, because it rebuilds connections for every
            // Equipment key present in _objectMatch at this point.
            HandleDanglingConnections();

            // Runs after the connections exist, because CreateLabelEquipment attaches the new
            // junction to an open end of the cloned outlet's connections.
            AttachLabelsToJunctions(sourceWel.WellOutletEquipment, nodeList);

            // Item views are copied for every matched pair, so all clones must already be in
            // place.
            CloneItemViews(WorkspaceDataRoot.Current.Model);

            // Clones all fluid components, binary coefficients and component fractions, and
            // relinks fractions to fluids that CloneFluid has already copied, so it comes after
            // the equipment fluids are handled.
            SetModelCorrelations(WorkspaceDataRoot.Current.Model);

            // Searches _connectionsList, so it has to follow HandleDanglingConnections.
            CloneNdmValues(nodeList);

            // Handle experts
            var exportedStudyAndOpModel = new StudyExporter(_source,
                _targetModel,
                _targetWell,
                _rootData,
                _odtMeta,
                _objectMatch,
                _fluidLinks,
                _objectsToBeDeleted,
                transaction);

            // StudyExporter receives the same match, fluid and deletion collections, so studies
            // and operations can be linked to the copies made above and tracked in the same
            // deletion list.
            exportedStudyAndOpModel.CloneStudiesAndOperations(sourceWel);

            // This method does not commit the passed transaction; that is left to the caller.
            return _targetWell;
        }

        /// <summary>
        /// Clone the nodal measurements. We need to relink them.
        /// </summary>
        private void CloneNdmValues(List<NamedItem> listOfNodesToKeep)
        {
            // This is the current workspace model, the one InitializeTypeDictionaries uses as the
            // source, so the query returns the source measurement points.
            Model targetModel = WorkspaceDataRoot.Current.Model;

            var ndmQc = new NodalMeasurementPointAccessor.QueryCriteria();
            // Points without a connection are dropped up front, since the loop below dereferences
            // ConnectionPoint.
            var sourceNdms = FacadeAccessor.Query<NodalMeasurementPoint>(targetModel.DataSource, ndmQc).Where(i => i.ConnectionPoint != null).ToList();

            // A point whose connection touches two kept nodes is reached twice. For a point on A
            // to B with both kept, the pass for A clones it and the _objectMatch check makes the
            // pass for B skip it.
            foreach (var equipment in listOfNodesToKeep.OfType<Equipment>())
            {
                foreach (var sourceNdm in sourceNdms)
                {
                    // If we can't find the node in the list, why process it
                    if (sourceNdm.ConnectionPoint.StartEquipment != equipment && sourceNdm.ConnectionPoint.EndEquipment != equipment)
                    {
                        continue;
                    }

                    // Points already cloned, for example through CloneWellString, are skipped
                    // here.
                    if (_objectMatch.ContainsKey(sourceNdm))
                    {
                        continue;
                    }

                    Equipment targetStartNode = null;
                    Equipment targetEndNode = null;

                    // A null end stays null on the target side. A non-null end whose equipment was
                    // not cloned drops the whole point, because no rebuilt connection could match
                    // it.
                    if (sourceNdm.ConnectionPoint.StartEquipment != null)
                    {
                        if (!_objectMatch.ContainsKey(sourceNdm.ConnectionPoint.StartEquipment))
                        {
                            continue;
                        }

                        targetStartNode = _objectMatch[sourceNdm.ConnectionPoint.StartEquipment] as Equipment;
                    }
                    if (sourceNdm.ConnectionPoint.EndEquipment != null)
                    {
                        if (!_objectMatch.ContainsKey(sourceNdm.ConnectionPoint.EndEquipment))
                        {
                            continue;
                        }

                        targetEndNode = _objectMatch[sourceNdm.ConnectionPoint.EndEquipment] as Equipment;
                    }

                    // At this point we know we have a target and source for this ndm.
                    // Clone it.
                    NodalMeasurementPoint targetNdm = Clone(sourceNdm);

                    // Find the connection between the target nodes.
                    Connection targetConnection = _connectionsList.FirstOrDefault(c => c.StartEquipment == targetStartNode && c.EndEquipment == targetEndNode);

                    // FirstOrDefault yields null when no rebuilt connection has exactly these two
                    // ends, and the cloned point is then left without a connection.
                    targetNdm.ConnectionPoint = targetConnection;
                }
            }
        }

        /// <summary>
        /// Whip out the database from this borehole.
        /// </summary>
        private void WhipDatabaseBoreholeCollection(Borehole borehole)
        {
            // Items are gathered first and removed in one DeleteAll call. Children are added
            // before the objects holding them: tubing pieces before their sections, sections
            // before their strings, and the strings last.
            var modelItems = new List<ModelItem>();

            // Strings and sections are walked in Id order, so the deletion list always has the
            // same order for the same data.
            foreach (var wellString in borehole.WellStrings.OrderBy(s => s.Id))
            {
                // Stream outlets are deleted one by one and the reference nulled before the batch
                // delete runs.
                if (wellString.StreamOutlet != null)
                {
                    FacadeAccessor.Delete(wellString.StreamOutlet);
                    wellString.StreamOutlet = null;
                }

                modelItems.AddRange(wellString.DownholeEquipment);
                modelItems.AddRange(wellString.Measurements);

                foreach (var section in wellString.Sections.OrderBy(s => s.Id))
                {
                    modelItems.AddRange(section.PositionedTubingSections);
                }

                modelItems.AddRange(wellString.Sections);
            }

            // Note: We cant use the borehole.WellStrings so we have to use one that we created ourselves.
            // This is due to the generated code setting the Parent reference to null on the fly.
            modelItems.AddRange(borehole.WellStrings);

            FacadeAccessor.DeleteAll(modelItems);
        }

        /// <summary>
        /// Method to set up labels for a cloned junction and a source node.
        /// </summary>
        private void AttachLabelsToJunctions(Equipment wellHead, List<NamedItem> listOfNodes)
        {
            // If the well is connected to a Flowline we need to flag the connection so we can connect it to the lost junction.
            // Or keep track of where we last were connected so the new junction got created so we can connect it to the nearest neighbor.
            var flowline = wellHead as Flowline;

            // Only a flowline outlet is handled. For any other outlet type no junction or label is
            // made.
            if (flowline == null)
            {
                return;
            }

            var nodeList = listOfNodes.ToList();

            // Find connections. We don't need to handle one side connections.
            var listOfConnections =
                flowline.GetConnectedEquipment()
                    .Where(e => e.Item1 != null)
                    .Select(e => e.Item1)
                    .ToList();

            // Left as a lazy query over the durable instance ids of the kept nodes. It is
            // evaluated inside the SingleOrDefault predicate below, once for each connected
            // equipment.
            var idsToKeepSoFar = nodeList.Select(n => n.DurableId.Instance);

            // We are only interested in the one that we broke by inserting a junction.
            // This is so if the user protects the flowline we need to create the labels to preserve connectivity.
            var brokenConnection = listOfConnections.SingleOrDefault(e => !idsToKeepSoFar.Contains(e.DurableId.Instance));

            // SingleOrDefault gives null when every neighbour is kept, and throws
            // InvalidOperationException when more than one neighbour was left out of the kept
            // nodes.
            if (brokenConnection == null)
            {
                return;
            }

            // A new broken connection was found. Pour some sugar on that junction...
            // Create a label.
            var newLabel = CreateLabelEquipment();

            // IndexOf gives -1 when the flowline is not among the kept nodes and 0 when it comes
            // first, and both cases return here. For nodes [well, flowline, choke] the index is 1,
            // so the label goes next to the well at index 0.
            var brokenConnectionIndex = nodeList.IndexOf(flowline);

            if (brokenConnectionIndex <= 0)
            {
                return;
            }
            var equipmentOnEitherSideOfTheBrokenConnection = nodeList[brokenConnectionIndex - 1];

            // Link them up.
            AttachLabelToEquipment(newLabel, equipmentOnEitherSideOfTheBrokenConnection);
        }

        /// <summary>
        /// Method for attaching a label to a piece of equipment.
        /// </summary>
        private void AttachLabelToEquipment(ModelItem label, ModelItem clonedEquipment)
        {
            // The position comes from the equipment's item view in the default network view of the
            // current workspace model. Without such a view no label view is made.
            Model model = WorkspaceDataRoot.Current.Model;

            var query = new ItemViewAccessor.QueryCriteria
            {
                NetworkView = model.DefaultNetwork.DefaultView,
                AssociatedNode = clonedEquipment
            };

            var toBeCloned = FacadeAccessor.Query<ItemView>(model.DataSource, query).FirstOrDefault();
            if (toBeCloned == null)
            {
                return;
            }

            // The view is created in the target data source, while the query above ran on the
            // source model.
            var labelForEquipment = FacadeAccessor.Create<ItemView>(_source);

            // SMSPE-3237 Make sure no one sneeks to fast now that it is a list.
            _objectsToBeDeleted.Add(labelForEquipment);

            // Only a NamedItem label passes its name to the view. Otherwise the view keeps the
            // name it was created with.
            var cloneOfNamedItem = label as NamedItem;

            if (cloneOfNamedItem != null)
            {
                labelForEquipment.Name = cloneOfNamedItem.Name;
            }

            labelForEquipment.AssociatedNode = label;
            labelForEquipment.NetworkView = _networkToCloneInto.DefaultView;

            labelForEquipment.X = toBeCloned.X;
            labelForEquipment.X1 = toBeCloned.X1;
            // X values are kept and both Y values are reduced by 100. An equipment view at Y 400
            // and Y1 420 gives a label at 300 and 320.
            labelForEquipment.Y = toBeCloned.Y - 100;
            labelForEquipment.Y1 = toBeCloned.Y1 - 100;
            labelForEquipment.AnnotationOptions = toBeCloned.AnnotationOptions;
        }

        /// <summary>
        /// Creates a junction in the target network and wires it to the first open end among the
        /// cloned outlet's connections, giving it a map location from the outlet flowline's
        /// surveys.
        /// </summary>
        private Junction CreateLabelEquipment()
        {
            Junction newJunction;
            // Runs in its own transaction from NuDataManager and commits it before returning,
            // apart from the transaction passed to CloneWell.
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // The name is made unique against the names already in the target model.
                var someName = DataHelper.GenerateUniqueName("Split Equipment", _targetModel.GetExistingNames());
                newJunction = _networkToCloneInto.CreateJunction(someName);

                // Only the first connection with an open end is wired. A missing start is checked
                // before a missing end, and either case breaks the loop. A junction set as start
                // takes the flowline's first survey point as its location; one set as end takes
                // the last.
                var connections = _targetWell.WellOutletEquipment.GetConnections().ToList();
                foreach (Connection connection in connections)
                {
                    // Connect the junction to each connection.
                    if (connection.StartEquipment == null)
                    {
                        // Start equipment is not existing. Set the junction (see SMSPE-2410).
                        transaction.Lock(connection);
                        connection.StartEquipment = newJunction;

                        CreateMapLocation(transaction, newJunction, _targetWell.WellOutletEquipment as Flowline, true);

                        // Done
                        break;
                    }
                    if (connection.EndEquipment == null)
                    {
                        // Set the junction
                        transaction.Lock(connection);
                        connection.EndEquipment = newJunction;

                        CreateMapLocation(transaction, newJunction, _targetWell.WellOutletEquipment as Flowline, false);

                        // Done
                        break;
                    }
                }

                // If no connection has an open end, the junction is still created and committed,
                // with no connection.
                transaction.Commit();
            }

            return newJunction;
        }

        /// <summary>
        /// Method to clone map location properties (lat, long)
        /// </summary>
        private void CreateMapLocation(INuTransaction transaction, Junction mapLocationCarrier, Flowline sourceMapLocations, bool isStart)
        {
            // Without a flowline, or with no simple geographic surveys, the junction gets no
            // location.
            if (sourceMapLocations == null)
            {
                return;
            }

            if (!sourceMapLocations.SimpleGeographicSurveys.Any())
            {
                return;
            }

            // With isStart the survey with the lowest Id is used, otherwise the one with the
            // highest Id.
            var orderedSurveyList = sourceMapLocations.SimpleGeographicSurveys.OrderBy(o => o.Id).ToList();

            var surveyItem = isStart ? orderedSurveyList.FirstOrDefault() : orderedSurveyList.LastOrDefault();

            // A NaN in either coordinate skips the location entirely instead of writing half a
            // position.
            if (surveyItem == null || double.IsNaN(surveyItem.Latitude) || double.IsNaN(surveyItem.Longitude))
            {
                return;
            }

            var surfaceLocation = FacadeAccessor.Create<SurfaceLocation>(mapLocationCarrier.DataSource);
            _objectsToBeDeleted.Add(surfaceLocation);

            // Physical and schematic positions are both set to the same survey coordinates.
            surfaceLocation.PhysicalLatitude = surfaceLocation.SchematicLatitude = surveyItem.Latitude;
            surfaceLocation.PhysicalLongitude = surfaceLocation.SchematicLongitude = surveyItem.Longitude;

            // The carrier is locked in the given transaction before its Location reference
            // changes.
            transaction.Lock(mapLocationCarrier);

            mapLocationCarrier.Location = surfaceLocation;
        }

        /// <summary>
        /// Set in InitializeTypeDictionaries. CopyDomainObjectChildren and CloneSinglePointCalib
        /// need it, so no cloning may happen before it is assigned.
        /// </summary>
        private IDomainObjectMetadataProvider _odtMeta;
        private Model _targetModel;
        private Network _networkToCloneInto;
        /// <summary>
        /// Target data source; every Create call in Clone, CloneFlowline and the view copies uses
        /// it.
        /// </summary>
        private INuDataSource _source;
        /// <summary>
        /// The source well's outlet equipment. While it is set, Clone and CloneFlowline return null
        /// for this object. It is still null while InitializeTypeDictionaries runs, so model-level
        /// cloning is not filtered.
        /// </summary>
        private object _wellOutlet;
        /// <summary>
        /// The cloned well head. CloneBoreholeProperties attaches boreholes to it and ClonedModel
        /// is read from it.
        /// </summary>
        private WellHead _targetWell;
        /// <summary>
        /// Assigned after the default borehole clone returns. CloneWellString points strings at it.
        /// </summary>
        private Borehole _newDefaultBorehole;

        private INuTransaction _transaction;
        /// <summary>
        /// The single WorkspaceDataRoot of the target data source, passed on to StudyExporter.
        /// </summary>
        private WorkspaceDataRoot _rootData;

        /// <summary>
        /// Returns the live list rather than a copy, so it reflects every object added up to the
        /// moment it is enumerated.
        /// </summary>
        public IEnumerable<IDomainObject> ObjectsToBeDeleted
        {
            get
            {
                return _objectsToBeDeleted;
            }
        }

        /// <summary>
        /// Null before CloneWell has run, or when the cloned well head has no network.
        /// </summary>
        public Model ClonedModel
        {
            get
            {
                if (_targetWell == null)
                {
                    return null;
                }
                return _targetWell.Network != null ? _targetWell.Network.Model : null;
            }
        }

        /// <summary>
        /// Initializes the type dictionaries. This method is used in place of a large constructor.
        /// </summary>
        /// <param name="targetModel"></param>
        private void InitializeTypeDictionaries(Model targetModel)
        {
            // The current workspace model is the source of the model-wide settings copied at the
            // end of this method.
            var sourceModel = WorkspaceDataRoot.Current.Model;

            // Handle model properties
            InitializeModelPropertyHandlers();

            // Handle completion models.
            InitializeCompletionModelDictionary();

            // Handle equipment type dictionary. (If you ever get senior bingo by inserting a new equipment ESP, this is a method to consider.)
            InitializeEquipmentDictionary();

            // Handle pump param bags
            InitializeParamBags();

            // Handle fluids
            InitializeFluidDictionary();

            // Handle Option types
            InitializeOptionDictionary();

            // Handle pump data
            InitializeCatalogPumpData();

            // Init black oil calibration
            InitializeBlackOilCalibration();

            // The calls above only register delegates. The fields set from here on are what Clone
            // needs, and they must be in place before SetUnitSetCorrelations clones anything.
            _targetModel = targetModel;

            // OdtDictionaryBase meta data provider
            _odtMeta = DomainObjectMetadataProvider.Factory(Enumerable.Empty<DomainObjectMetadata>());
            // Built from an empty metadata list and pointed at the target model.
            // CopyDomainObjectChildren looks up property metadata through it by full type name.
            if (_odtMeta != null)
            {
                _odtMeta.Model = targetModel;
            }

            _source = targetModel.DataSource;

            // SingleOrDefault returns null when the target source has no root, and throws when it
            // has more than one.
            _rootData = FacadeAccessor.GetAll<WorkspaceDataRoot>(_source).SingleOrDefault();

            // Copy the model wide settings from the current model.
            SetUnitSetCorrelations(sourceModel);
        }

        #region OdtDictionaryBase object matching

        /// <summary>
        /// Initialize the OdtDictionaryBase dictionaries.
        /// </summary>
        private void InitializeModelPropertyHandlers()
        {
            // Each handler gets the source and its fresh copy, and copies the link children and
            // references that CopyDomainObjectChildren leaves out.
            _modelPropertyHandlers[typeof(Source)] = CloneSource;
            _modelPropertyHandlers[typeof(Junction)] = CloneJunction;
            _modelPropertyHandlers[typeof(MultiphaseBooster)] = CloneMultiphaseBooster;
            _modelPropertyHandlers[typeof(FlowCorrelation)] = CloneSource;
            _modelPropertyHandlers[typeof(Pipe)] = ClonePipe;
            _modelPropertyHandlers[typeof(Flowline)] = CloneFlowline;
            _modelPropertyHandlers[typeof(Connection)] = CloneConnection;
            _modelPropertyHandlers[typeof(FlowCorrelation)] = CloneMultiPhaseFlowCorrelation;
            _modelPropertyHandlers[typeof(Borehole)] = CloneBoreholeProperties;
            _modelPropertyHandlers[typeof(WellString)] = CloneWellString;
            _modelPropertyHandlers[typeof(ESP)] = CloneESP;
            _modelPropertyHandlers[typeof(PCP)] = ClonePCP;
            _modelPropertyHandlers[typeof(GenericPump)] = CloneGenericPump;
            _modelPropertyHandlers[typeof(Compressor)] = CloneCompressor;
            _modelPropertyHandlers[typeof(Perforation)] = ClonePerforation;
            _modelPropertyHandlers[typeof(TubingSection)] = CloneTubingSection;
            _modelPropertyHandlers[typeof(WellTrajectory)] = CloneWellTrajectory;
            _modelPropertyHandlers[typeof(GISSettings)] = CloneGISSettings;
            _modelPropertyHandlers[typeof(BlackOilFluid)] = CloneBlackOilFluid;
            _modelPropertyHandlers[typeof(EmulsionCollection)] = CloneEmulsionCollection;
            _modelPropertyHandlers[typeof(SinglePointCalibration)] = CloneSinglePointCalib;
            _modelPropertyHandlers[typeof(ESPCatalogData)] = CloneESPCatalogData;
            _modelPropertyHandlers[typeof(PCPCatalogData)] = ClonePCPCatalogData;
            _modelPropertyHandlers[typeof(CompressorCatalogData)] = CloneCompressorCatalogData;
            _modelPropertyHandlers[typeof(ReciprocatingCompressorCatalogData)] = CloneReciprocatingCompressorCatalogData;
            _modelPropertyHandlers[typeof(GenericPumpCatalogData)] = CloneGenericPumpCatalogData;
            _modelPropertyHandlers[typeof(FlowControlValve)] = CloneFlowControlValve;
            _modelPropertyHandlers[typeof(ValveCatalogData)] = CloneValveCatalogData;
        }

        #endregion

        #region CompletionModel 

        /// <summary>
        /// Init completion models dictionary.
        /// </summary>
        private void InitializeCompletionModelDictionary()
        {
            // Each entry casts to the concrete type, so Clone creates that exact type in the
            // target source.
            _processCompletionModels[typeof(BackPressureCompletionModel)] = cm => Clone((BackPressureCompletionModel)cm);
            _processCompletionModels[typeof(DistributedCompletionModel)] = CloneDistributedCompletionModel;
            _processCompletionModels[typeof(ForchheimerCompletionModel)] = CloneForchheimerCompletionModel;
            _processCompletionModels[typeof(JonesCompletionModel)] = CloneJonesCompletionModel;
            _processCompletionModels[typeof(HydraulicFractureCompletionModel)] = CloneHydraulicFractureCompletionModel;
            _processCompletionModels[typeof(PIModel)] = ClonePIModel;
            _processCompletionModels[typeof(VogelModel)] = CloneVogelModel;
            _processCompletionModels[typeof(FetkovitchEquationModel)] = CloneFetkovitchEquationModel;
            _processCompletionModels[typeof(DarcyCompletionModel)] = CloneDarcyCompletionModel;
            _processCompletionModels[typeof(MultiPointIPRModel)] = CloneMultiPointIPRModel;
            _processCompletionModels[typeof(TrilinearTransientModel)] = CloneTrilinearTransientModel;
            _processCompletionModels[typeof(GISLayerProperty)] = CloneBackPressureCompletionModel;
        }

        /// <summary>
        /// Clone completion model.
        /// </summary>
        private BackPressureCompletionModel CloneBackPressureCompletionModel(CompletionModel cm)
        {
            // The as cast yields null for any other type, and Clone then returns null.
            var model = cm as BackPressureCompletionModel;
            return Clone(model);
        }

        private DistributedCompletionModel CloneDistributedCompletionModel(CompletionModel cm)
        {
            var model = cm as DistributedCompletionModel;
            return Clone(model);
        }

        private ForchheimerCompletionModel CloneForchheimerCompletionModel(CompletionModel cm)
        {
            var model = cm as ForchheimerCompletionModel;
            return Clone(model);
        }

        private JonesCompletionModel CloneJonesCompletionModel(CompletionModel cm)
        {
            var model = cm as JonesCompletionModel;
            return Clone(model);
        }

        private MultiPointIPRModel CloneMultiPointIPRModel(CompletionModel cm)
        {
            var model = cm as MultiPointIPRModel;
            var result = Clone(model);

            // Clone model data.
            foreach (var md in model.InflowData.OrderBy(s => s.Id))
            {
                var mdc = Clone(md);
                mdc.CompletionModel = result;
            }

            return result;
        }

        private HydraulicFractureCompletionModel CloneHydraulicFractureCompletionModel(CompletionModel cm)
        {
            var model = cm as HydraulicFractureCompletionModel;
            return Clone(model);
        }

        private PIModel ClonePIModel(CompletionModel cm)
        {
            var model = cm as PIModel;
            return Clone(model);
        }

        private VogelModel CloneVogelModel(CompletionModel cm)
        {
            var model = cm as VogelModel;
            return Clone(model);
        }

        private FetkovitchEquationModel CloneFetkovitchEquationModel(CompletionModel cm)
        {
            var model = cm as FetkovitchEquationModel;
            return Clone(model);
        }

        private DarcyCompletionModel CloneDarcyCompletionModel(CompletionModel cm)
        {
            var model = cm as DarcyCompletionModel;
            var result = Clone(model);

            // Clone model data.
            foreach (var md in model.RelativePermeabilityData.OrderBy(s => s.Id))
            {
                var mdc = Clone(md);
                mdc.DarcyCompletionModel = result;
            }

            return result;
        }

        private TrilinearTransientModel CloneTrilinearTransientModel(CompletionModel cm)
        {
            var model = cm as TrilinearTransientModel;
            return Clone(model);
        }

        #endregion

        #region Equipment

        /// <summary>
        /// Init equipment type dictionary
        /// </summary>
        private void InitializeEquipmentDictionary()
        {
            // The cast fixes the generic argument of Clone, so the copy is created with the
            // source's concrete type.
            _processEquipments[typeof(Packer)] = equipment => Clone((Packer)equipment);
            _processEquipments[typeof(SSSV)] = equipment => Clone((SSSV)equipment);
            _processEquipments[typeof(SlidingSleeve)] = equipment => Clone((SlidingSleeve)equipment);
            _processEquipments[typeof(FlowControlValve)] = equipment => Clone((FlowControlValve)equipment);
            _processEquipments[typeof(SinglephaseSeparator)] = equipment => Clone((SinglephaseSeparator)equipment);
            _processEquipments[typeof(TwoPhaseSeparator)] = equipment => Clone((TwoPhaseSeparator)equipment);
            _processEquipments[typeof(ThreePhaseSeparator)] = equipment => Clone((ThreePhaseSeparator)equipment);
            _processEquipments[typeof(EngineKeywords)] = equipment => Clone((EngineKeywords)equipment);
            _processEquipments[typeof(SpotReport)] = equipment => Clone((SpotReport)equipment);
            _processEquipments[typeof(Choke)] = equipment => Clone((Choke)equipment);
            _processEquipments[typeof(TubingPlug)] = equipment => Clone((TubingPlug)equipment);
            _processEquipments[typeof(PCP)] = equipment => Clone((PCP)equipment);
            _processEquipments[typeof(ESP)] = equipment => Clone((ESP)equipment);
            _processEquipments[typeof(RodPump)] = equipment => Clone((RodPump)equipment);
            // Gas lift injection and flowline go through dedicated methods, which add the valve
            // copy or suspend change notifications.
            _processEquipments[typeof(GasLiftInjection)] = equipment => CloneGasLiftInjection((GasLiftInjection)equipment);
            _processEquipments[typeof(Perforation)] = equipment => Clone((Perforation)equipment);
            _processEquipments[typeof(Flowline)] = equipment => CloneFlowline((Flowline)equipment);
            _processEquipments[typeof(Junction)] = equipment => Clone((Junction)equipment);
            _processEquipments[typeof(MultiplierAdder)] = equipment => Clone((MultiplierAdder)equipment);
            _processEquipments[typeof(MultiphaseBooster)] = equipment => Clone((MultiphaseBooster)equipment);
            _processEquipments[typeof(HeatExchanger)] = equipment => Clone((HeatExchanger)equipment);
            _processEquipments[typeof(Compressor)] = equipment => Clone((Compressor)equipment);
            _processEquipments[typeof(Expander)] = equipment => Clone((Expander)equipment);
            _processEquipments[typeof(Injector)] = equipment => Clone((Injector)equipment);
            _processEquipments[typeof(GenericPump)] = equipment => Clone((GenericPump)equipment);
            _processEquipments[typeof(CheckValve)] = equipment => Clone((CheckValve)equipment);
            _processEquipments[typeof(GenericEquipment)] = equipment => Clone((GenericEquipment)equipment);
            _processEquipments[typeof(FlowControlValve)] = equipment => Clone((FlowControlValve)equipment);
            _processEquipments[typeof(UserEquipment)] = equipment => Clone((UserEquipment)equipment);
        }

        /// <summary>
        /// Clone a model item, register the match and run the type specific property handler.
        /// </summary>
        private T Clone<T>(T source) where T : ModelItem
        {
            // A null source, or the well's outlet once _wellOutlet is set, yields default(T),
            // which is null for these reference types.
            if ((ModelItem)source == null || source.Equals(_wellOutlet))
            {
                return default(T);
            }

            // The match is recorded before any handler runs, so handlers deeper in the recursion
            // can already resolve this object through _objectMatch.
            var target = FacadeAccessor.Create<T>(_source);
            _objectsToBeDeleted.Add(target);
            _objectMatch[source] = target;

            // Copies only non-link properties. Links are rebuilt by the location, fluid and type
            // handlers below.
            CopyDomainObjectChildren(target, source);

            if (source is Equipment)
            {
                HandleEquipmentLocation(source as Equipment, target as Equipment);
            }

            // Only IFluidSource items get a fluid; others return early inside
            // HandleEquipmentFluid.
            HandleEquipmentFluid(source, target);

            // Looked up by exact runtime type, not by T, so a Pipe cloned as a ModelItem still
            // runs ClonePipe.
            if (_modelPropertyHandlers.ContainsKey(source.GetType()))
            {
                _modelPropertyHandlers[source.GetType()](source, target);
            }

            return target;
        }

        /// <summary>
        /// Clone a flowline without raising change notifications while its children are copied.
        /// </summary>
        private Flowline CloneFlowline(Flowline source)
        {
            // Follows the same steps as Clone, but calls the flowline handler directly and does
            // all the copying with change subscription suspended on the target.
            if (source == null || source.Equals(_wellOutlet))
            {
                return null;
            }

            var target = FacadeAccessor.Create<Flowline>(_source);
            _objectsToBeDeleted.Add(target);
            _objectMatch[source] = target;

            using (target.SuspendChangingSubscription())
            {
                CopyDomainObjectChildren(target, source);
                HandleEquipmentLocation(source, target);
                HandleEquipmentFluid(source, target);
                // Resolves to the two-argument handler overload, which suspends change
                // subscription on the same target again for its own work.
                CloneFlowline(source, target);
            }

            return target;
        }

        private GasLiftInjection CloneGasLiftInjection(GasLiftInjection source)
        {
            // GasLiftInjection has no entry in the property handlers, so its valve is copied here
            // after the plain clone. A null clone makes CloneGasLiftValve return early.
            var target = Clone(source);
            CloneGasLiftValve(source, target);
            return target;
        }

        private void HandleEquipmentLocation(Equipment sourceObject, Equipment targetObject)
        {
            // Make sure we're not dealing with a null object.
            if (sourceObject == null)
            {
                return;
            }

            // Is this node physical or virtual
            var mapLocationObject1 = Clone(sourceObject.Location as DownholeLocation);
            var mapLocationObject2 = Clone(sourceObject.Location as SurfaceLocation);


            if (mapLocationObject1 != null)
            {
                targetObject.Location = mapLocationObject1;
            }
            if (mapLocationObject2 != null)
            {
                targetObject.Location = mapLocationObject2;
            }

            // Equipment without a network in the source stays without one. A source network is
            // replaced with the target network, not copied.
            if (sourceObject.Network != null)
            {
                targetObject.Network = _networkToCloneInto;
            }
        }

        #endregion

        #region Params Bag

        /// <summary>
        /// Init booster parameter bag type dictionary
        /// </summary>
        private void InitializeParamBags()
        {
            // Used by CloneMultiphaseBooster for every defined bag.
            _processParamBags[typeof(GenericBoosterParameterBag)] = equipment => Clone((GenericBoosterParameterBag)equipment);
            _processParamBags[typeof(MelteToBoosterParameterBag)] = equipment => Clone((MelteToBoosterParameterBag)equipment);
            _processParamBags[typeof(MelteToWetGasCompressorParameterBag)] = equipment => Clone((MelteToWetGasCompressorParameterBag)equipment);
        }

        #endregion

        #region Options and catalog data

        private void InitializeOptionDictionary()
        {
            // Used by SetUnitSetCorrelations for the source model's option list.
            _processOptionModels[typeof(BoolOption)] = option => Clone((BoolOption)option);
            _processOptionModels[typeof(DoubleOption)] = option => Clone((DoubleOption)option);
            _processOptionModels[typeof(IntegerOption)] = option => Clone((IntegerOption)option);
            _processOptionModels[typeof(StringOption)] = option => Clone((StringOption)option);
            _processOptionModels[typeof(DefaultOption)] = option => Clone((DefaultOption)option);
        }

        private void InitializeCatalogPumpData()
        {
            // Compressor and generic pump catalogs are dispatched here. ESP and PCP clone their
            // catalog data directly.
            _processPumpData[typeof(ESPCatalogData)] = data => Clone((ESPCatalogData)data);
            _processPumpData[typeof(GenericPumpCatalogData)] = data => Clone((GenericPumpCatalogData)data);
            _processPumpData[typeof(PCPCatalogData)] = data => Clone((PCPCatalogData)data);
            _processPumpData[typeof(ReciprocatingCompressorCatalogData)] = data => Clone((ReciprocatingCompressorCatalogData)data);
            _processPumpData[typeof(CompressorCatalogData)] = data => Clone((CompressorCatalogData)data);
        }

        private void InitializeBlackOilCalibration()
        {
            // Only single point calibration is registered. CloneBlackOilFluid looks up the
            // calibration's runtime type here.
            _processBlackOilCalibration[typeof(SinglePointCalibration)] = calibration => Clone((SinglePointCalibration)calibration);
        }

        #endregion

        #region Equipment Property Handlers
        private void CloneSource(ModelItem source, ModelItem target)
        {
            var sc = source as Source;
            var tc = target as Source;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            // Without a curve nothing is copied. Points are copied only when the list exists, each
            // in Id order and pointed at the new curve.
            if (sc.PQCurve == null)
            {
                return;
            }

            tc.PQCurve = Clone(sc.PQCurve);

            if (sc.PQCurve.PQList == null)
            {
                return;
            }

            foreach (var pqData in sc.PQCurve.PQList.OrderBy(s => s.Id))
            {
                var pqDataCopy = Clone(pqData);
                pqDataCopy.PQCurve = tc.PQCurve;
            }
        }

        private void CloneJunction(ModelItem source, ModelItem target)
        {
            var sc = source as Junction;
            var tc = target as Junction;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            // The simple source is cloned through Clone, so it gets its curve through CloneSource.
            if (sc.SimpleSource != null)
            {
                tc.SimpleSource = Clone(sc.SimpleSource);
            }
        }

        private void CloneMultiphaseBooster(ModelItem source, ModelItem target)
        {
            var sourceObject = source as MultiphaseBooster;
            var targetObject = target as MultiphaseBooster;

            if (sourceObject == null)
            {
                return;
            }

            if (targetObject == null)
            {
                return;
            }

            // Clone the bags.
            foreach (var bag in sourceObject.DefinedParameterBags)
            {
                // Each bag is cloned by runtime type and pointed at the new booster. The lookup
                // throws when a bag type is not registered.
                var paramBag = _processParamBags[bag.GetType()](bag);
                paramBag.Booster = targetObject;
            }

            // The selected bag is resolved from _objectMatch, so it must be one of the defined
            // bags cloned just above; otherwise the indexer throws KeyNotFoundException.
            if (sourceObject.SelectedParameterBag != null)
            {
                // This should already be clone.
                targetObject.SelectedParameterBag = _objectMatch[sourceObject.SelectedParameterBag] as BoosterParameterBag;
            }
        }

        private void CloneFlowline(ModelItem source, ModelItem target)
        {
            var sourceFlowline = source as Flowline;
            var targetFlowline = target as Flowline;

            if (sourceFlowline == null)
            {
                return;
            }
            if (targetFlowline == null)
            {
                return;
            }

            // Clean crust.
            if (targetFlowline.Section != null)
            {
                // The fresh target's section and overrides are deleted and nulled before the
                // source ones are cloned in.
                FacadeAccessor.Delete(targetFlowline.Section);
                targetFlowline.Section = null;
            }
            if (targetFlowline.OverrideDeWaardCorrosionModel != null)
            {
                FacadeAccessor.Delete(targetFlowline.OverrideDeWaardCorrosionModel);
                targetFlowline.OverrideDeWaardCorrosionModel = null;
            }
            if (targetFlowline.OverrideTpaCorrosionModel != null)
            {
                FacadeAccessor.Delete(targetFlowline.OverrideTpaCorrosionModel);
                targetFlowline.OverrideTpaCorrosionModel = null;
            }
            if (targetFlowline.OverrideCorrelation != null)
            {
                FacadeAccessor.Delete(targetFlowline.OverrideCorrelation);
                targetFlowline.OverrideCorrelation = null;
            }
            if (targetFlowline.OverrideTransferOptions != null)
            {
                FacadeAccessor.Delete(targetFlowline.OverrideTransferOptions);
                targetFlowline.OverrideTransferOptions = null;
            }

            // Change subscription is suspended while the overrides, the section and the survey
            // lists are filled.
            using (targetFlowline.SuspendChangingSubscription())
            {
                targetFlowline.OverrideDeWaardCorrosionModel = Clone(sourceFlowline.OverrideDeWaardCorrosionModel);
                targetFlowline.OverrideTpaCorrosionModel = Clone(sourceFlowline.OverrideTpaCorrosionModel);
                targetFlowline.OverrideCorrelation = Clone(sourceFlowline.OverrideCorrelation);
                targetFlowline.OverrideTransferOptions = Clone(sourceFlowline.OverrideTransferOptions);
                targetFlowline.Section = Clone(sourceFlowline.Section);

                // Each survey list is cloned in Id order and every copy is pointed at the new
                // flowline. CreateMapLocation later reads SimpleGeographicSurveys from such a
                // copy.
                foreach (var detailedGeographicSurvey in sourceFlowline.DetailedGeographicSurveys.OrderBy(s => s.Id))
                {
                    var detailedGeographicSurveyClone = Clone(detailedGeographicSurvey);
                    detailedGeographicSurveyClone.Flowline = targetFlowline;
                }

                foreach (var geoSurvey in sourceFlowline.GeoSurveys.OrderBy(s => s.Id))
                {
                    var geoSurveyClone = Clone(geoSurvey);
                    geoSurveyClone.Flowline = targetFlowline;
                }

                foreach (var simple in sourceFlowline.SimpleGeographicSurveys.OrderBy(s => s.Id))
                {
                    var simpleClone = Clone(simple);
                    simpleClone.Flowline = targetFlowline;
                }

                foreach (var mt in sourceFlowline.DeviationSurveys.OrderBy(s => s.Id))
                {
                    var inventoryCopy = Clone(mt);
                    inventoryCopy.Flowline = targetFlowline;
                }
            }
        }

        private void ClonePipe(ModelItem source, ModelItem target)
        {
            var sourceObject = source as Pipe;
            var targetObject = target as Pipe;

            if (sourceObject == null)
            {
                return;
            }
            if (targetObject == null)
            {
                return;
            }

            // A heat transfer shared by several pipes is cloned only for the first pipe that
            // reaches it. A later pipe skips this block.
            if (sourceObject.HeatTransfer != null && !_objectMatch.ContainsKey(sourceObject.HeatTransfer))
            {
                var clonedPipeHeatTransfer = Clone(sourceObject.HeatTransfer);
                targetObject.HeatTransfer = clonedPipeHeatTransfer;

                foreach (var coatingHeatTransfer in sourceObject.HeatTransfer.CoatingProperties.OrderBy(s => s.Id))
                {
                    var coatingCopy = Clone(coatingHeatTransfer);
                    coatingCopy.PipeHeatTransfer = clonedPipeHeatTransfer;
                }

                // Handle PipeHeatTransfer.Survey
                var flowlineGeothermalSurvey = sourceObject.HeatTransfer.Survey as FlowlineGeothermalSurvey;
                if (flowlineGeothermalSurvey != null)
                {
                    var flowlineGeothermalSurveyClone = Clone(flowlineGeothermalSurvey);
                    clonedPipeHeatTransfer.Survey = flowlineGeothermalSurveyClone;

                    // The survey's flowline is relinked only when IsGood holds, and then through
                    // _objectMatch, so that flowline must already be cloned.
                    if (flowlineGeothermalSurvey.Flowline.IsGood)
                    {
                        flowlineGeothermalSurveyClone.Flowline = _objectMatch[flowlineGeothermalSurvey.Flowline] as Flowline;
                    }
                }
            }

            if (sourceObject.Network != null)
            {
                targetObject.Network = _networkToCloneInto;
            }
        }

        private void CloneConnection(ModelItem source, ModelItem target)
        {
            var sc = source as Connection;
            var tc = target as Connection;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            // Ends whose equipment was cloned are pointed at the copy; other ends are not touched
            // here. A connection from a kept choke to a dropped separator gets its start set to
            // the cloned choke and leaves its end alone.
            if (sc.StartEquipment != null && _objectMatch.ContainsKey(sc.StartEquipment))
            {
                var targetObject = _objectMatch[sc.StartEquipment];
                tc.StartEquipment = targetObject as Equipment;
            }

            if (sc.EndEquipment != null && _objectMatch.ContainsKey(sc.EndEquipment))
            {
                var targetObject = _objectMatch[sc.EndEquipment];
                tc.EndEquipment = targetObject as Equipment;
            }

            // The network is replaced with the target network only when the source connection had
            // one.
            if (sc.Network != null)
            {
                tc.Network = _networkToCloneInto;
            }
        }

        private void CloneMultiPhaseFlowCorrelation(ModelItem source, ModelItem target)
        {
            var sc = source as FlowCorrelation;
            var tc = target as FlowCorrelation;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            // Each of the three parts is cloned on its own, and a part the source lacks stays
            // null.
            tc.HorizontalFlowCorrelation = Clone(sc.HorizontalFlowCorrelation);
            tc.VerticalFlowCorrelation = Clone(sc.VerticalFlowCorrelation);
            tc.SinglePhaseFlowCorrelation = Clone(sc.SinglePhaseFlowCorrelation);
        }

        private void CloneBoreholeProperties(ModelItem source, ModelItem target)
        {
            var sc = source as Borehole;
            var tc = target as Borehole;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            // Emptying the database the hard way.
            WhipDatabaseBoreholeCollection(tc);

            // The borehole is attached to _targetWell, which is why the default borehole is cloned
            // only after the well head copy exists.
            tc.WellHead = _targetWell;

            tc.Trajectory = Clone(sc.Trajectory);

            foreach (var geoSurvey in sc.GeoSurveys.OrderBy(s => s.Id))
            {
                var reportCopy = Clone(geoSurvey);
                reportCopy.Borehole = tc;
            }

            // This loop does not order by Id. Each string goes through Clone, which runs
            // CloneWellString. That handler sets Borehole to _newDefaultBorehole, still unassigned
            // at this point, and the next line then points it at this borehole.
            foreach (var wellString in sc.WellStrings)
            {
                var wellStringCopy = Clone(wellString);
                wellStringCopy.Borehole = tc;
            }

            foreach (var z in sc.ZoneLinks)
            {
                var zoneLink = Clone(z);
                zoneLink.Borehole = tc;

                // A zone shared by several links is cloned once and put on the target network.
                // Every link then takes the copy from _objectMatch.
                if (z.AssociatedZone != null)
                {
                    if (!_objectMatch.ContainsKey(z.AssociatedZone))
                    {
                        var zoneCopy = Clone(z.AssociatedZone);
                        zoneCopy.Network = _networkToCloneInto;
                    }

                    zoneLink.AssociatedZone = _objectMatch[z.AssociatedZone] as Zone;
                }
            }
        }

        private void CloneWellString(ModelItem source, ModelItem target)
        {
            var sc = source as WellString;
            var tc = target as WellString;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            // Clone it into the model.
            tc.Borehole = _newDefaultBorehole;

            // Downhole equipment goes through the equipment dispatch so that each type gets its
            // own handler, and each copy is pointed at the new string.
            foreach (var downholeEquipment in sc.DownholeEquipment.OrderBy(s => s.Id))
            {
                var dec = _processEquipments[downholeEquipment.GetType()](downholeEquipment);

                dec.WellString = tc;
            }

            foreach (var measurement in sc.Measurements.OrderBy(s => s.Id))
            {
                // Each measurement point is cloned with its connection point and downhole
                // location. Because the point is recorded in _objectMatch, CloneNdmValues later
                // skips it.
                var newMeasurementPoint = Clone(measurement as NodalMeasurementPoint);

                newMeasurementPoint.WellString = tc;
                newMeasurementPoint.ConnectionPoint = Clone(measurement.ConnectionPoint);
                newMeasurementPoint.Location = Clone(measurement.Location as DownholeLocation);

            }

            foreach (var s in sc.Sections.OrderBy(s => s.Id))
            {
                var tubingSectionCopy = Clone(s);
                tubingSectionCopy.WellString = tc;
            }

            // The string's stream outlet is cloned as well; a string without one keeps a null
            // outlet.
            tc.StreamOutlet = Clone(sc.StreamOutlet);
        }

        private void CloneESP(ModelItem source, ModelItem target)
        {
            var sc = source as ESP;
            var tc = target as ESP;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            // Catalog data is cloned directly, and CloneESPCatalogData then copies its curve and
            // coefficients.
            if (sc.CatalogData != null)
            {
                tc.CatalogData = Clone(sc.CatalogData);
            }
            if (sc.ESPMotorCatalogData != null)
            {
                tc.ESPMotorCatalogData = Clone(sc.ESPMotorCatalogData);

                var qc = new ESPMotorCoefficientAccessor.QueryCriteria();

                // Coefficients are found by querying each data source and filtering on the motor
                // catalog Id: the source side for the original, the target side for the copy. Each
                // source coefficient is paired with the target coefficient of the same
                // CoefficientIndex and its plain values are copied over, so no new coefficient
                // objects are created.
                var allSourceCoefficients = FacadeAccessor.Query<ESPMotorCoefficient>(sc.DataSource, qc).Where(m => m.ESPMotorCatalogData.Id == sc.ESPMotorCatalogData.Id).ToList();
                var allTargetCoefficients = FacadeAccessor.Query<ESPMotorCoefficient>(tc.DataSource, qc).Where(m => m.ESPMotorCatalogData.Id == tc.ESPMotorCatalogData.Id).ToList();

                foreach (var sourceCoefficient in allSourceCoefficients)
                {
                    var tc1 = allTargetCoefficients.FirstOrDefault(c => c.CoefficientIndex == sourceCoefficient.CoefficientIndex);

                    CopyDomainObjectChildren(tc1, sourceCoefficient);
                }
            }

            if (sc.CableCatalogData != null)
            {
                tc.CableCatalogData = Clone(sc.CableCatalogData);
            }
        }

        private void CloneCompressor(ModelItem source, ModelItem target)
        {
            var sc = source as Compressor;
            var tc = target as Compressor;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            if (sc.CatalogData != null)
            {
                // Dispatched by runtime type, so a reciprocating compressor catalog gets
                // CloneReciprocatingCompressorCatalogData.
                tc.CatalogData = _processPumpData[sc.CatalogData.GetType()](sc.CatalogData);
            }
        }

        private void CloneFlowControlValve(ModelItem source, ModelItem target)
        {
            var sc = source as FlowControlValve;
            var tc = target as FlowControlValve;

            if (sc != null && tc != null)
            {
                // Valve catalog data is cloned only when present, and CloneValveCatalogData copies
                // its coefficients.
                if (sc.ValveCatalogData != null)
                {
                    tc.ValveCatalogData = Clone(sc.ValveCatalogData);
                }
            }
        }

        private void CloneGenericPump(ModelItem source, ModelItem target)
        {
            var sc = source as GenericPump;
            var tc = target as GenericPump;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            if (sc.CatalogData != null)
            {
                // Dispatched by runtime type through the pump data dictionary, which runs the
                // matching catalog handler.
                tc.CatalogData = _processPumpData[sc.CatalogData.GetType()](sc.CatalogData);
            }
        }

        private void ClonePCP(ModelItem source, ModelItem target)
        {
            var sc = source as PCP;
            var tc = target as PCP;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            if (sc.CatalogData != null)
            {
                // PCP catalog data is cloned directly, and ClonePCPCatalogData then copies its
                // curve.
                tc.CatalogData = Clone(sc.CatalogData);
            }
        }

        private void CloneTubingSection(ModelItem source, ModelItem target)
        {
            var sc = source as TubingSection;
            var tc = target as TubingSection;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            // Positioned pieces are cloned in Id order and pointed at the new section. The heat
            // transfer is cloned separately for each section.
            foreach (var piece in sc.PositionedTubingSections.OrderBy(s => s.Id))
            {
                var pieceCopy = Clone(piece);
                pieceCopy.TubingSection = tc;
            }

            // And set the heat transfer object.
            tc.HeatTransfer = Clone(sc.HeatTransfer);
        }

        private void CloneWellTrajectory(ModelItem source, ModelItem target)
        {
            var sc = source as WellTrajectory;
            var tc = target as WellTrajectory;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            // Trajectory measurements are cloned in Id order and pointed at the new trajectory.
            foreach (var tm in sc.Measurements.OrderBy(s => s.Id))
            {
                var newMeasurement = Clone(tm);
                newMeasurement.WellTrajectory = tc;
            }
        }

        private void CloneGISSettings(ModelItem source, ModelItem target)
        {
            var sc = source as GISSettings;
            var tc = target as GISSettings;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            // The fresh target's elevation settings are removed before the source ones are cloned
            // in.
            if (tc.GISElevationSettings != null)
            {
                FacadeAccessor.Delete(tc.GISElevationSettings);
                tc.GISElevationSettings = null;
            }

            tc.GISElevationSettings = Clone(sc.GISElevationSettings);
        }

        private void CloneEmulsionCollection(ModelItem source, ModelItem target)
        {
            var sc = source as EmulsionCollection;
            var tc = target as EmulsionCollection;

            if (sc == null)
            {
                return;
            }
            if (tc == null)
            {
                return;
            }

            // Emulsion points are cloned in Id order and attached to the new collection.
            foreach (var emulsionPoint in sc.Points.OrderBy(s => s.Id))
            {
                var newPoint = Clone(emulsionPoint);
                newPoint.EmulsionCollection = tc;
            }
        }

        private void CloneSinglePointCalib(ModelItem source, ModelItem target)
        {
            var sc = source as SinglePointCalibration;
            var tc = target as SinglePointCalibration;

            if (sc == null) { return; }
            if (tc == null) { return; }

            // Metadata is looked up by the calibration's full type name, and only link properties
            // are visited.
            var md = _odtMeta.GetDomainObject(sc.GetType().FullName);
            var mds = md.Properties;

            // Clone child elements for deconstructed domain objects.
            foreach (var child in mds.Where(p => p.Type == DomainObjectPropertyType.LinkType))
            {
                // For each linked child, the source child's plain values are copied into the child
                // the target already holds, instead of creating a new child.
                if (sc[child.Name] is OdtDictionaryBase s)
                {
                    var newChild = tc[child.Name] as OdtDictionaryBase;
                    CopyDomainObjectChildren(newChild, s);
                }
            }

            // We might need to remove the default styffs.
            FacadeAccessor.DeleteAll(tc.TestDataPoints);

            // The fresh calibration's test data points were deleted above, so after this loop the
            // copy holds the source's points, in source enumeration order.
            foreach (var td in sc.TestDataPoints)
            {
                var newTd = Clone(td);

                newTd.SinglePointCalibration = tc;
            }
        }

        private void CloneESPCatalogData(ModelItem source, ModelItem target)
        {
            var sc = source as ESPCatalogData;
            var tc = target as ESPCatalogData;

            if (sc == null) { return; }
            if (tc == null) { return; }

            // Performance curve points and coefficients are cloned in Id order and pointed at the
            // new ESP catalog.
            foreach (var cd in sc.PerformanceCurve.OrderBy(s => s.Id))
            {
                var newCurveData = Clone(cd);
                newCurveData.ESPCatalogData = tc;
            }

            foreach (var c in sc.Coefficients.OrderBy(s => s.Id))
            {
                var newCoefficient = Clone(c);
                newCoefficient.CatalogData = tc;
            }
        }

        private void ClonePCPCatalogData(ModelItem source, ModelItem target)
        {
            var sc = source as PCPCatalogData;
            var tc = target as PCPCatalogData;

            if (sc == null) { return; }
            if (tc == null) { return; }

            // Performance curve points are cloned in Id order and pointed at the new PCP catalog.
            foreach (var cd in sc.PerformanceCurve.OrderBy(s => s.Id))
            {
                var newCurveData = Clone(cd);
                newCurveData.PCPCatalogData = tc;
            } 
        }

        private void CloneCompressorCatalogData(ModelItem source, ModelItem target)
        {
            var sc = source as CompressorCatalogData;
            var tc = target as CompressorCatalogData;

            if (sc == null) { return; }
            if (tc == null) { return; }

            // Performance curve points are cloned in Id order and pointed at the new compressor
            // catalog.
            foreach (var cd in sc.PerformanceCurve.OrderBy(s => s.Id))
            {
                var newCurveData = Clone(cd);
                newCurveData.CompressorCatalogData = tc;
            }
        }

        private void CloneReciprocatingCompressorCatalogData(ModelItem source, ModelItem target)
        {
            var sc = source as ReciprocatingCompressorCatalogData;
            var tc = target as ReciprocatingCompressorCatalogData;

            if (sc == null) { return; }
            if (tc == null) { return; }

            // Works on two levels: each curve is cloned and attached to the new catalog, then that
            // curve's points are cloned and attached to the new curve.
            foreach (var cd in sc.PerformanceCurves.OrderBy(s => s.Id))
            {
                var newCurveData = Clone(cd);
                newCurveData.ReciprocatingCompressorCatalogData = tc;

                foreach (var ni in cd.PerformanceCurve.OrderBy(s => s.Id))
                {
                    var newi = Clone(ni);
                    newi.ReciprocatingCompressorCurveData = newCurveData;
                }
            }
        }

        private void CloneGenericPumpCatalogData(ModelItem source, ModelItem target)
        {
            var sc = source as GenericPumpCatalogData;
            var tc = target as GenericPumpCatalogData;

            if (sc == null) { return; }
            if (tc == null) { return; }

            // Performance curve points are cloned in Id order and pointed at the new generic pump
            // catalog.
            foreach (var cd in sc.PerformanceCurve.OrderBy(s => s.Id))
            {
                var newCurveData = Clone(cd);
                newCurveData.GenericPumpCatalogData = tc;
            }
        }

        private void CloneValveCatalogData(ModelItem source, ModelItem target)
        {
            var sc = source as ValveCatalogData;
            var tc = target as ValveCatalogData;

            if (sc == null || tc == null)
            {
                return;
            }

            // Coefficients are cloned in Id order and pointed at the new valve catalog.
            foreach (var cd in sc.Coefficients.OrderBy(s => s.Id))
            {
                var newCoefficient = Clone(cd);
                newCoefficient.ValveCatalogData = tc;
            }
        }

        private void CloneGasLiftValve(ModelItem source, ModelItem target)
        {
            var sc = source as GasLiftInjection;
            var tc = target as GasLiftInjection;

            if (sc == null || tc == null)
            {
                return;
            }

            // The valve is cloned only when present, and the copy is set on the new injection.
            if (sc.VpcGasLiftValve != null)
            {
                var valveCopy = Clone(sc.VpcGasLiftValve);
                tc.VpcGasLiftValve = valveCopy;
            }
        }
        #endregion

        #region Fluid

        private void InitializeFluidDictionary()
        {
            // Used for fluid templates in SetUnitSetCorrelations. PVT fluids have no entry here.
            _processFluids[typeof(BlackOilFluid)] = fluid => Clone((BlackOilFluid)fluid);
            _processFluids[typeof(CompositionalFluid)] = fluid => Clone((CompositionalFluid)fluid);
            _processFluids[typeof(MFLFluid)] = fluid => Clone((MFLFluid)fluid);
        }

        private void CloneBlackOilFluid(ModelItem source, ModelItem target)
        {
            var sc = source as BlackOilFluid;
            var tc = target as BlackOilFluid;

            if (sc == null) { return; }
            if (tc == null) { return; }

            // Viscosity points are cloned in Id order and pointed at the new fluid.
            foreach (var viscosityPoint in sc.ViscosityData.OrderBy(s => s.Id))
            {
                var viscosityPointCopy = Clone(viscosityPoint);
                viscosityPointCopy.BlackOilFluid = tc;
            }

            // The fresh fluid's calibration, thermal and emulsion data are each deleted before the
            // source's are cloned in. The calibration goes through the calibration dispatch by
            // runtime type.
            if (tc.CalibrationData != null)
            {
                FacadeAccessor.Delete(tc.CalibrationData);
                tc.CalibrationData = null;
            }

            tc.CalibrationData = _processBlackOilCalibration[sc.CalibrationData.GetType()](sc.CalibrationData);

            if (tc.ThermalData != null)
            {
                FacadeAccessor.Delete(tc.ThermalData);
                tc.ThermalData = null;
            }

            tc.ThermalData = Clone(sc.ThermalData);

            if (tc.EmulsionData != null)
            {
                FacadeAccessor.Delete(tc.EmulsionData);
                tc.EmulsionData = null;
            }

            tc.EmulsionData = Clone(sc.EmulsionData);
        }

        /// <summary>
        /// Clone a fluid into the target model when it matches the target model fluid type.
        /// </summary>
        private void CloneFluid(Fluid fluid)
        {
            if (fluid == null)
            {
                return;
            }

            // Each source fluid is copied at most once. Later equipment that shares it reuses the
            // copy through GetClonedFluid.
            if (_fluidLinks.ContainsKey(fluid))
            {
                return;
            }

            // Only the branch matching the target model's FluidType copies anything. A
            // compositional fluid going into a black oil model is not copied, GetClonedFluid
            // returns null, and the equipment gets no associated fluid from this code.
            var blackOilFluid = fluid as BlackOilFluid;
            if (blackOilFluid != null && _targetModel.FluidType == FluidMode.fluidBlackOil)
            {
                var blackOilCopy = Clone(blackOilFluid);
                blackOilCopy.Model = _targetModel;
                _fluidLinks[fluid] = blackOilCopy;
                return;
            }

            var compositionalFluid = fluid as CompositionalFluid;
            if (compositionalFluid != null && _targetModel.FluidType == FluidMode.fluidCompositional)
            {
                var compositionalCopy = Clone(compositionalFluid);
                compositionalCopy.Model = _targetModel;
                _fluidLinks[fluid] = compositionalCopy;
                // Compositional fluids have no property handler, so their emulsion data is cloned
                // here.
                compositionalCopy.EmulsionData = Clone(compositionalFluid.EmulsionData);
                return;
            }

            var mflFluid = fluid as MFLFluid;
            if (mflFluid != null && _targetModel.FluidType == FluidMode.fluidMFL)
            {
                var mflCopy = Clone(mflFluid);
                mflCopy.Model = _targetModel;
                _fluidLinks[fluid] = mflCopy;
                // File-based fluids also get their stored data stream copied after the object is
                // made.
                LoadFileBasedFluid(mflFluid, mflCopy);
                return;
            }

            var pvtFluid = fluid as PVTFluid;
            if (pvtFluid != null && _targetModel.FluidType == FluidMode.fluidPVT)
            {
                var pvtCopy = Clone(pvtFluid);
                pvtCopy.Model = _targetModel;
                _fluidLinks[fluid] = pvtCopy;
                LoadFileBasedFluid(pvtFluid, pvtCopy);
            }
        }

        /// <summary>
        /// Copy the file based fluid data from a source fluid to a target fluid.
        /// </summary>
        public static void LoadFileBasedFluid(FileBasedFluid sourceFluid, FileBasedFluid targetFluid)
        {
            IList<Exception> errors;
            // Actualize reports failures through the out list. Any entry is rethrown as one
            // AggregateException before the streams are touched.
            FacadeAccessor.Actualize(targetFluid, out errors);

            if (errors != null && errors.Any())
            {
                throw new AggregateException(errors);
            }

            using (Stream sourceStream = sourceFluid.FluidData)
            using (Stream targetStream = targetFluid.FluidData)
            {
                // The target is rewritten from the start and then cut at the end of what was
                // written, so longer old content is not left behind. If the target held 500 bytes
                // and the source supplies 300, SetLength(300) drops the last 200. The source is
                // read from its current position, and both streams are disposed on exit.
                targetStream.Seek(0L, SeekOrigin.Begin);
                sourceStream.CopyTo(targetStream);
                targetStream.SetLength(targetStream.Position);
            }
        }

        private Fluid GetClonedFluid(Fluid sourceFluid)
        {
            // Null when CloneFluid skipped the fluid because of a fluid type mismatch.
            if (_fluidLinks.ContainsKey(sourceFluid))
            {
                return _fluidLinks[sourceFluid];
            }

            return null;
        }

        private void HandleEquipmentFluid<T>(T source, T targetObject) where T : ModelItem
        {
            var sourceFluidSource = source as IFluidSource;
            if (sourceFluidSource == null)
            {
                return;
            }

            var targetFluidSource = targetObject as IFluidSource;
            if (targetFluidSource == null)
            {
                return;
            }

            // The fluid is resolved against the current workspace model and set on the copy
            // against the target model.
            var associatedFluid = sourceFluidSource.GetAssociatedFluid(WorkspaceDataRoot.Current.Model);
            if (associatedFluid == null)
            {
                return;
            }

            CloneFluid(associatedFluid);

            var clonedFluid = GetClonedFluid(associatedFluid);
            if (clonedFluid != null)
            {
                targetFluidSource.SetAssociatedFluid(_targetModel, clonedFluid);
            }
        }

        #endregion

        #region Compositional

        /// <summary>
        /// Copies model-wide settings from the source model into the existing target model. Plain
        /// values are copied first. The target's own items are then deleted and replaced with
        /// clones of the source's templates, bookmarks, GIS layers, model properties, template
        /// wells, options, correlations, limits, corrosion models, unit set and GIS settings. It
        /// relies on _odtMeta, _source, _targetModel, _networkToCloneInto and _transaction being
        /// set.
        /// </summary>
        void SetUnitSetCorrelations(Model sources)
        {
            // Lock the target model
            _transaction.Lock(_targetModel);

            // Run without history
            using (_targetModel.SuspendModelChanging())
            {
                // The target model itself is not created anew, so only its plain values are
                // overwritten from the source.
                CopyDomainObjectChildren(_targetModel, sources);

                // Built-in templates are kept. Everything else listed here, including the target
                // network's zones, is deleted before cloning, so the clones made below are not
                // mixed with the target's previous items.
                var deadWood = new List<ModelItem>();

                deadWood.AddRange(_targetModel.CompositionalBIPs);
                deadWood.AddRange(_targetModel.FluidComponentLibrary);
                deadWood.AddRange(_targetModel.Fluids.Where(f => !f.IsBuiltinTemplate));
                deadWood.AddRange(_targetModel.GISBookmarks);
                deadWood.AddRange(_targetModel.GISLayerProperties);
                deadWood.AddRange(_targetModel.ModelProperties);
                deadWood.AddRange(_targetModel.TemplateWells.Where(w => !w.IsBuiltinTemplate));
                deadWood.AddRange(_targetModel.Options.Options);
                deadWood.AddRange(_networkToCloneInto.Zones);
                deadWood.Add(_targetModel.DefaultFlowCorrelation);
                deadWood.Add(_targetModel.DefaultHeatTransferOptions);
                deadWood.Add(_targetModel.UnitSet);
                deadWood.Add(_targetModel.UserProfileObject);
                deadWood.Add(_targetModel.ErosionLimits);
                deadWood.Add(_targetModel.CorrosionLimits);
                deadWood.Add(_targetModel.TpaCorrosionLimits);
                deadWood.Add(_targetModel.DefaultTpaCorrosionModel);
                deadWood.Add(_targetModel.DefaultDeWaardCorrosionModel);

                // Clear cruft on the target model.
                FacadeAccessor.DeleteAll(deadWood);

                // Next the templates
                foreach (var template in sources.Fluids.Where(f => f.IsTemplate && !f.IsBuiltinTemplate))
                {
                    // Fluid templates are dispatched by runtime type; a template type with no
                    // entry throws KeyNotFoundException.
                    var clonedTemplate = _processFluids[template.GetType()](template);
                    clonedTemplate.Model = _targetModel;
                }

                // Select(Clone) infers Clone's type argument from the element type, so each copy
                // keeps its concrete type.
                foreach (var bookmark in sources.GISBookmarks.Select(Clone))
                {
                    bookmark.Model = _targetModel;
                }

                foreach (var gisLayerProperty in sources.GISLayerProperties.Select(Clone))
                {
                    gisLayerProperty.Model = _targetModel;
                }

                foreach (var modelProperty in sources.ModelProperties.Select(Clone))
                {
                    modelProperty.Model = _targetModel;
                }

                // Template wells go through Clone, which has no WellHead handler, so only plain
                // values come across. Any override objects on the copy are then deleted and
                // cleared. _wellOutlet is still null here, so no template well is filtered out.
                foreach (var template in sources.TemplateWells.Where(t => t.IsTemplate).Where(w => !w.IsBuiltinTemplate).Select(Clone))
                {
                    // If we are here, we don't want the style_crap
                    if (template.OverrideDeWaardCorrosionModel != null)
                    {
                        FacadeAccessor.Delete(template.OverrideDeWaardCorrosionModel);
                        template.OverrideDeWaardCorrosionModel = null;
                    }
                    if (template.OverrideTpaCorrosionModel != null)
                    {
                        FacadeAccessor.Delete(template.OverrideTpaCorrosionModel);
                        template.OverrideTpaCorrosionModel = null;
                    }
                    if (template.OverrideCorrelation != null)
                    {
                        FacadeAccessor.Delete(template.OverrideCorrelation);
                        template.OverrideCorrelation = null;
                    }
                    if (template.OverrideTransferOptions != null)
                    {
                        FacadeAccessor.Delete(template.OverrideTransferOptions);
                        template.OverrideTransferOptions = null;
                    }

                    template.Model = _targetModel;
                }

                foreach (var option in sources.Options.Options.OrderBy(s => s.Id))
                {
                    // Options are cloned by runtime type in Id order and placed into the target
                    // model's option collection.
                    var clonedOption = _processOptionModels[option.GetType()](option);
                    clonedOption.Collection = _targetModel.Options;
                }

                // These singletons were deleted above and are now replaced with clones. A null
                // source value leaves the target value null.
                _targetModel.DefaultFlowCorrelation = Clone(sources.DefaultFlowCorrelation);
                _targetModel.DefaultHeatTransferOptions = Clone(sources.DefaultHeatTransferOptions);
                _targetModel.UnitSet = Clone(sources.UnitSet);
                _targetModel.ErosionLimits = Clone(sources.ErosionLimits);
                _targetModel.CorrosionLimits = Clone(sources.CorrosionLimits);
                _targetModel.DefaultTpaCorrosionModel = Clone(sources.DefaultTpaCorrosionModel);
                _targetModel.DefaultDeWaardCorrosionModel = Clone(sources.DefaultDeWaardCorrosionModel);
                _targetModel.TpaCorrosionLimits = Clone(sources.TpaCorrosionLimits);
                _targetModel.UserProfileObject = Clone(sources.UserProfileObject);


                // GIS settings are locked before deletion. The clone below runs CloneGISSettings,
                // which also copies the elevation settings.
                if (_targetModel.GISSettings != null)
                {
                    _transaction.Lock(_targetModel.GISSettings);

                    FacadeAccessor.Delete(_targetModel.GISSettings);
                    _targetModel.GISSettings = null;
                }

                _targetModel.GISSettings = Clone(sources.GISSettings);
            }
        }

        private void CloneGISLayerProperty(ModelItem source, ModelItem target)
        {
            GISLayerProperty sourceObject = source as GISLayerProperty;
            GISLayerProperty targetObject = target as GISLayerProperty;

            if (sourceObject == null)
            {
                return;
            }

            if (targetObject == null)
            {
                return;
            }

            // The three layer property kinds are cloned separately, and any kind the source lacks
            // stays null.
            targetObject.GISShapeFileLayerProperty = Clone(sourceObject.GISShapeFileLayerProperty);
            targetObject.GISWMSLayerProperty = Clone(sourceObject.GISWMSLayerProperty);
            targetObject.GISArcGISLayerProperty = Clone(sourceObject.GISArcGISLayerProperty);
        }

        /// <summary>
        /// Clones the fluid components.
        /// </summary>
        /// <remarks>
        /// We can't Create() and CopyDomainObjectChildren() on the model level as it only exists as a one.
        /// Have to memorize all components in the model fluid component list and then clone child elements.
        /// </remarks>
        private void SetModelCorrelations(Model source)
        {
            // All three helpers query the current workspace model's data source, clone every
            // component, binary coefficient and component fraction found there, and return maps
            // from source to copy.
            var sourceTotalLibraryObjects = CloneFluidComponents(source.DataSource);
            var sourceTotalTemplateBips = CloneSourceBips(source.DataSource);
            var sourceTotalTemplateCompFraction = CloneCompFraction(source.DataSource);

            foreach (var keyValuePair in sourceTotalTemplateCompFraction)
            {
                // Each fraction copy takes the cloned component through the map, and the cloned
                // fluid only if CloneFluid copied that fluid; otherwise its fluid is not set here.
                // The as cast yields null when the fluid copy is not compositional.
                keyValuePair.Value.Component = sourceTotalLibraryObjects[keyValuePair.Key.Component];

                if (_fluidLinks.ContainsKey(keyValuePair.Key.Fluid))
                {
                    keyValuePair.Value.Fluid = _fluidLinks[keyValuePair.Key.Fluid] as CompositionalFluid;
                }
            }

            foreach (var keyValuePair in sourceTotalLibraryObjects)
            {
                keyValuePair.Value.Model = _targetModel;
            }

            // Binary coefficients are attached to the target model, and both of their components
            // are remapped to the cloned components.
            foreach (var keyValuePair in sourceTotalTemplateBips)
            {
                keyValuePair.Value.Model = _targetModel;
                keyValuePair.Value.Component1 = sourceTotalLibraryObjects[keyValuePair.Key.Component1];
                keyValuePair.Value.Component2 = sourceTotalLibraryObjects[keyValuePair.Key.Component2];
            }
        }

        private Dictionary<FluidComponent, FluidComponent> CloneFluidComponents(INuDataSource dataSource)
        {
            var fluidComponents = new Dictionary<FluidComponent, FluidComponent>();

            var qc = new FluidComponentAccessor.QueryCriteria();
            var result = FacadeAccessor.Query<FluidComponent>(dataSource, qc);

            // Cloned in Id order; the returned map lets the caller swap source references for
            // copies.
            foreach (var sourceObject in result.OrderBy(s => s.Id))
            {
                fluidComponents[sourceObject] = Clone(sourceObject);
            }

            return fluidComponents;
        }

        private Dictionary<FluidBinaryCoefficient, FluidBinaryCoefficient> CloneSourceBips(INuDataSource dataSource)
        {
            var fluidBinaryCoefficient = new Dictionary<FluidBinaryCoefficient, FluidBinaryCoefficient>();

            var qc = new FluidBinaryCoefficientAccessor.QueryCriteria();
            var result = FacadeAccessor.Query<FluidBinaryCoefficient>(dataSource, qc);

            // Every binary coefficient in the data source is cloned in Id order and mapped to its
            // copy.
            foreach (var sourceObject in result.OrderBy(s => s.Id))
            {
                fluidBinaryCoefficient[sourceObject] = Clone(sourceObject);
            }

            return fluidBinaryCoefficient;
        }

        private Dictionary<FluidComponentFraction, FluidComponentFraction> CloneCompFraction(INuDataSource dataSource)
        {
            var fluidBinaryCoefficient = new Dictionary<FluidComponentFraction, FluidComponentFraction>();

            var qc = new FluidComponentFractionAccessor.QueryCriteria();
            var result = FacadeAccessor.Query<FluidComponentFraction>(dataSource, qc);

            // Every component fraction in the data source is cloned in Id order and mapped to its
            // copy.
            foreach (var sourceObject in result.OrderBy(s => s.Id))
            {
                fluidBinaryCoefficient[sourceObject] = Clone(sourceObject);
            }

            return fluidBinaryCoefficient;
        }

        #endregion

        #region Perforation

        private void ClonePerforation(ModelItem source, ModelItem target)
        {
            var sourceObject = source as Perforation;
            var targetObject = target as Perforation;

            if (sourceObject == null)
            {
                return;
            }

            if (targetObject == null)
            {
                return;
            }

            // Transfer completion model. Delete existing since it's created by default.
            if (targetObject.CompModel != null)
            {
                FacadeAccessor.Delete(targetObject.CompModel);
                targetObject.CompModel = null;
            }

            // This should cover all special cases.
            targetObject.CompModel = _processCompletionModels[sourceObject.CompModel.GetType()](sourceObject.CompModel);
            // The completion model is cloned by its runtime type and linked back to the new
            // perforation through FluidLink.
            targetObject.CompModel.FluidLink = targetObject;

            // target should be set to the default options.
            if (targetObject.Gravel != null)
            {
                FacadeAccessor.Delete(targetObject.Gravel);
                targetObject.Gravel = null;
            }

            // The default gravel was removed above and is replaced by the source gravel; a source
            // without gravel leaves the perforation with none.
            targetObject.Gravel = Clone(sourceObject.Gravel);

            // Coning and test data are cloned in Id order, and each copy points back at the new
            // perforation.
            foreach (var cp in sourceObject.ConingData.OrderBy(s => s.Id).Select(Clone))
            {
                cp.FluidLink = targetObject;
            }

            foreach (var tp in sourceObject.TestData.OrderBy(s => s.Id).Select(Clone))
            {
                tp.FluidLink = targetObject;
            }
        }
        #endregion

        #region Export methods

        private void CopyDomainObjectChildren(OdtDictionaryBase target, OdtDictionaryBase source)
        {
            // Metadata is found by the source's full type name. Own and parent properties are both
            // included and deprecated ones are dropped. Only non-link properties are copied by
            // name through the indexers, so references to other objects are never copied here and
            // are left to the type handlers.
            var domainObjectMetadata = _odtMeta.GetDomainObject(source.GetType().FullName);
            var properties = domainObjectMetadata.Properties.Concat(domainObjectMetadata.ParentProperties).Where(p => !p.IsDeprecated);
            // Any child element?
            foreach (var property in properties.Where(p => p.Type != DomainObjectPropertyType.LinkType))
            {
                target[property.Name] = source[property.Name];
            }
        }

        /// <summary>
        /// This method connects previously unconnected connections.
        /// </summary>
        private void HandleDanglingConnections()
        {
            // Source equipment is taken from the keys of _objectMatch, leaving out objects whose
            // exact type is WellHead.
            var clonedEquipments = _objectMatch.Keys.OfType<Equipment>().Where(key => key.GetType() != typeof(WellHead)).ToList();
            var excessConnections = new Dictionary<Connection, Connection>();

            foreach (var equipment in clonedEquipments)
            {
                foreach (var formerConnection in equipment.GetConnections())
                {
                    // A connection between two cloned equipments is reached from both ends, and
                    // this map makes the second visit skip it. For a choke and separator that are
                    // both cloned, the pass for the choke creates the copy and the pass for the
                    // separator finds it already done.
                    if (excessConnections.ContainsKey(formerConnection))
                    {
                        // Nothing more to do.
                        continue;
                    }

                    // Always create a new connection.
                    // Create desired object copy.
                    Connection result = FacadeAccessor.Create<Connection>(_source);

                    // Recorded in _connectionsList for CloneNdmValues and in the deletion list.
                    // The copy is not added to _objectMatch.
                    _connectionsList.Add(result);

                    _objectsToBeDeleted.Add(result);
                    CopyDomainObjectChildren(result, formerConnection);

                    // Manually call refresh the connections to match the equipments. Done in clone Connection.
                    CloneConnection(formerConnection, result);

                    // Save for later
                    excessConnections[formerConnection] = result;
                }
            }
        }

        /// <summary>
        /// Method for copying item view node labels.
        /// </summary>
        private void CloneItemViews(Model sourceModel)
        {
            var query = new ItemViewAccessor.QueryCriteria
            {
                NetworkView = sourceModel.DefaultNetwork.DefaultView
            };

            // Only views attached to a node are kept. Each matched pair then gets a copy of the
            // first such view of its source, with the same name, coordinates and annotation
            // options, placed in the target network's default view.
            var sourceItemViews = FacadeAccessor.Query<ItemView>(sourceModel.DataSource, query).Where(i => i.AssociatedNode != null).ToList();

            foreach (var keyValuePair in _objectMatch)
            {
                ModelItem sourceMi = keyValuePair.Key as ModelItem;
                ModelItem targetMi = keyValuePair.Value as ModelItem;

                // Pairs that are not ModelItems on both sides are skipped.
                if (sourceMi == null || targetMi == null)
                {
                    continue;
                }

                var toBeCloned = sourceItemViews.FirstOrDefault(x => x.AssociatedNode == sourceMi);
                if (toBeCloned == null)
                {
                    continue;
                }

                var labelForEquipment = FacadeAccessor.Create<ItemView>(_source);
                // We have to keep track of this for clean up.
                _objectsToBeDeleted.Add(labelForEquipment);
                // AssociatedNode is set to the clone, so the view belongs to the copy and not to
                // the source object.
                labelForEquipment.AssociatedNode = _objectMatch[sourceMi] as ModelItem;
                labelForEquipment.NetworkView = _networkToCloneInto.DefaultView;
                labelForEquipment.Name = toBeCloned.Name;
                labelForEquipment.X = toBeCloned.X;
                labelForEquipment.X1 = toBeCloned.X1;
                labelForEquipment.Y = toBeCloned.Y;
                labelForEquipment.Y1 = toBeCloned.Y1;
                labelForEquipment.AnnotationOptions = toBeCloned.AnnotationOptions;
            }
        }

        #endregion
    }
}
