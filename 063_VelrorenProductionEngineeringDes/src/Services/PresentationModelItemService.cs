/*
 * Lists, names, creates and deletes network model items for the current production workspace.
 * GetAll maps a ModelItemType to a typed query against the workspace's data source, and
 * GetDefaultName feeds those results, as the names already in use, to a unique-name helper.
 * Downhole items are found instead by walking a well head's boreholes and well strings. Creation
 * goes through an ICreateNetworkItem chosen by the injected factory, or through a well command
 * when a templated well head is wanted. Delete does all its removals in one transaction, queues
 * the neighbours that remain for validation, and updates the state service's input context only
 * after the commit.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Views.Well;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Ribbon;
using Utilities = Velroren.Production.Engineering.Model.StandardDomain.DataHelper;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// Keeps no state besides the item factory, so each query reads the live workspace at the
    /// moment of the call.
    /// </summary>
    internal class PresentationModelItemService : IPresentationModelItemService
    {
        /// <summary>
        /// Turns a ModelItemType into the ICreateNetworkItem that actually builds the item. It is
        /// used by the overloads that take a type rather than a ready-made factory.
        /// </summary>
        private readonly ICreateNetworkItemFactory _createNetworkItemFactory;

        /// <summary>
        /// Parameterless construction wires in CreateRibbonNetworkItemFactory. The other
        /// constructor lets a caller supply its own factory.
        /// </summary>
        public PresentationModelItemService()
            : this(new CreateRibbonNetworkItemFactory())
        { }

        public PresentationModelItemService(ICreateNetworkItemFactory createNetworkItemFactory)
        {
            // Stored as given. Any type-based CreateModelItem overload calls Create on this value.
            _createNetworkItemFactory = createNetworkItemFactory;
        }

        /// <summary>
        /// Returns the items of one kind, or null when there is no current workspace or root. Most
        /// branches scope the query to the root model's default network. Fluid branches query the
        /// whole data source instead, and NodalPoint reads the network object directly. The element
        /// type of the result depends on the kind, so callers filter with OfType.
        /// </summary>
        public IEnumerable GetAll(ModelItemType type)
        {
            // Both the workspace and its default root may be absent, for example before a
            // workspace is loaded. Either case falls through to the final null.
            var current = ProductionWorkspace.CurrentWorkspace;
            if (current != null && current.DefaultWorkspaceRoot != null)
            {
                var domainModel = current.DefaultWorkspaceRoot.Model;
                var dataSource = domainModel.DataSource;
                var network = domainModel.DefaultNetwork;
                switch (type)
                {
                    case ModelItemType.Choke:
                        var query = new ChokeAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<Choke>(dataSource, query);

                    case ModelItemType.Expander:
                        var query1 = new ExpanderAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<Expander>(dataSource, query1);

                    case ModelItemType.HeatExchanger:
                        var query2 = new HeatExchangerAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<HeatExchanger>(dataSource, query2);

                    case ModelItemType.MultiphaseBooster:
                        var query3 = new MultiphaseBoosterAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<MultiphaseBooster>(dataSource, query3);

                    case ModelItemType.MultiplierAdder:
                        var query4 = new MultiplierAdderAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<MultiplierAdder>(dataSource, query4);

                    case ModelItemType.Junction:
                        var query5 = new JunctionAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<Junction>(dataSource, query5);

                    case ModelItemType.Sink:
                        var query6 = new SinkAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<Sink>(dataSource, query6);

                    case ModelItemType.Source:
                        var query7 = new SourceAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<Source>(dataSource, query7);

                    case ModelItemType.GenericPump:
                        var query8 = new GenericPumpAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<GenericPump>(dataSource, query8);

                    case ModelItemType.CheckValve:
                        var query9 = new CheckValveAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<CheckValve>(dataSource, query9);

                    case ModelItemType.TwoPhaseSeparator:
                        var query10 = new TwoPhaseSeparatorAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<TwoPhaseSeparator>(dataSource, query10);

                    case ModelItemType.ThreePhaseSeparator:
                        var query11 = new ThreePhaseSeparatorAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<ThreePhaseSeparator>(dataSource, query11);

                    case ModelItemType.WellHead:
                        // Model is set to null and built-in templates are excluded, so template
                        // well heads are not listed or counted as used names.
                        var query12 = new WellHeadAccessor.QueryCriteria { Network = network, Model = null, IsBuiltinTemplate = false } ;
                        return FacadeAccessor.Query<WellHead>(dataSource, query12);

                    case ModelItemType.UserEquipment:
                        var query13 = new UserEquipmentAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<UserEquipment>(dataSource, query13);

                    case ModelItemType.GenericEquipment:
                        var query14 = new GenericEquipmentAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<GenericEquipment>(dataSource, query14);

                    case ModelItemType.EngineKeywords:
                        var query15 = new EngineKeywordsAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<EngineKeywords>(dataSource, query15);

                    case ModelItemType.CheckList:
                        // CheckList, TwinConnection, None and DynamicSubgraphGroup leave the
                        // switch without querying and reach the return null below.
                        break;
                    case ModelItemType.Injector:
                        var query16 = new InjectorAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<Injector>(dataSource, query16);
                    case ModelItemType.Compressor:
                        var query17 = new CompressorAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<Compressor>(dataSource, query17);
                    // Connections are queried as a whole and then narrowed in the next step.
                    case ModelItemType.Connection:                       
                        var query18 = new ConnectionAccessor.QueryCriteria { Network = network };
                        var connections = FacadeAccessor.Query<Connection>(dataSource, query18);
                        // The Where is lazy. GetPresentation runs once per connection each time
                        // the result is enumerated, and it keeps only those whose presentation
                        // type is Connection.
                        return connections.Where(item => PresentationServiceHelper.GetPresentation(item.DurableId).Type == ModelItemType.Connection);
                    case ModelItemType.Flowline:
                        // Flowlines and risers share the Flowline type and accessor. The
                        // ShowAsRiser flag is the only thing that separates the Flowline and Riser
                        // results.
                        var query19 = new FlowlineAccessor.QueryCriteria { Network = network, ShowAsRiser = false };
                        return FacadeAccessor.Query<Flowline>(dataSource, query19);
                    case ModelItemType.Riser:
                        var query20 = new FlowlineAccessor.QueryCriteria { Network = network, ShowAsRiser = true };
                        return FacadeAccessor.Query<Flowline>(dataSource, query20);
                    case ModelItemType.NodalPoint:

                        // Read from the network's in-memory surface measurement points rather than
                        // from the data source. Only the NodalMeasurementPoint ones are returned.
                        return network.SurfaceMeasurementPoints.OfType<NodalMeasurementPoint>();
                    case ModelItemType.TwinConnection:
                        break;
                    case ModelItemType.None:
                    case ModelItemType.DynamicSubgraphGroup:
                        break;
                    // Downhole kinds cannot be listed per network. These must go through
                    // GetDefaultNameForDownholeItem and GetDownholeEquipment, so asking for them
                    // here throws an inconsistency error.
                    case ModelItemType.ESP:
                    case ModelItemType.PCP:
                    case ModelItemType.GasLiftInjection:
                    case ModelItemType.SinglephaseSeparator:
                    case ModelItemType.Packer:
                    case ModelItemType.TubingPlug:
                    case ModelItemType.Perforation:
                    case ModelItemType.SlidingSleeve:
                    case ModelItemType.SSSV:
                    case ModelItemType.FlowControlValve:
                    case ModelItemType.Tubing:
                    case ModelItemType.Casing:
                    case ModelItemType.OpenHole:
                        throw new ArgumentException(AppResources.InconsistencyError);
                    case ModelItemType.SpotReport:
                        var query21 = new SpotReportAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<SpotReport>(dataSource, query21);
                    case ModelItemType.FolderView:
                        // Folder views belong to the network's default view rather than to the
                        // network itself.
                        var query22 = new FolderViewAccessor.QueryCriteria { NetworkView = network.DefaultView };
                        return FacadeAccessor.Query<FolderView>(dataSource, query22);
                    case ModelItemType.BlackOilFluid:
                        // Fluids are not tied to a network. Every non-template, non-built-in fluid
                        // of this kind in the data source is returned.
                        var query23 = new BlackOilFluidAccessor.QueryCriteria { IsBuiltinTemplate = false, IsTemplate = false };
                        return FacadeAccessor.Query<BlackOilFluid>(dataSource, query23);
                    case ModelItemType.CompositionalFluid:
                        var query24 = new CompositionalFluidAccessor.QueryCriteria { IsBuiltinTemplate = false, IsTemplate = false };
                        return FacadeAccessor.Query<CompositionalFluid>(dataSource, query24);
                    case ModelItemType.PVTFluid:
                        var query25 = new PVTFluidAccessor.QueryCriteria { IsBuiltinTemplate = false, IsTemplate = false };
                        return FacadeAccessor.Query<PVTFluid>(dataSource, query25);
                    case ModelItemType.MFLFluid:
                        var query26 = new MFLFluidAccessor.QueryCriteria { IsBuiltinTemplate = false, IsTemplate = false };
                        return FacadeAccessor.Query<MFLFluid>(dataSource, query26);
                    case ModelItemType.Comment:
                        var query27 = new CommentAccessor.QueryCriteria { Network = network };
                        return FacadeAccessor.Query<Comment>(dataSource, query27);
                    default:
                        // Any kind not handled above, such as RodPump, throws with the type named
                        // in the message.
                        throw new ArgumentException(string.Format(AppResources.InvalidArgumentErrorHint, type));
                }

                // Reached only by the kinds that break out of the switch.
                return null;
            }
            return null;
        }

        /// <summary>
        /// Uses the current network, asks for no template and sets no location. It also opens no
        /// transaction of its own.
        /// </summary>
        public ModelItem CreateModelItem(ModelItemType type)
        {
            // promptForTemplate is false, so a WellHead request is built by the factory rather
            // than by the well command.
            return CreateModelItem(PresentationServiceHelper.GetCurrentNetwork(), type, promptForTemplate: false);
        }

        /// <summary>
        /// Resolves the factory from the injected type factory, then delegates to the
        /// transaction-wrapped overload so the location is placed as well.
        /// </summary>
        public ModelItem CreateModelItem(Network network, ModelItemType type, GeographicPoint geographicPoint, bool promptForTemplate)
        {
            return CreateModelItem(network, _createNetworkItemFactory.Create(type), geographicPoint, promptForTemplate);
        }

        public ModelItem CreateModelItem(Network network, ICreateNetworkItem networkItemFactory, GeographicPoint geographicPoint, bool promptForTemplate)
        {
            // Creation and surface placement share one transaction, so they are committed
            // together.
            using (var t = NuDataManager.NewTransaction())
            {
                var modelItem = CreateModelItem(network, networkItemFactory, promptForTemplate);
                // When creation yields null, for example because the well command produced no
                // ModelItem, the method returns before Commit. The using block then disposes the
                // transaction without committing it.
                if (modelItem == null) return null;

                // Must run after creation and before Commit, because SetSurfaceLocation locks and
                // edits objects inside this transaction.
                SetSurfaceLocation(t, modelItem, geographicPoint);

                t.Commit();
                return modelItem;
            }

        }

        /// <summary>
        /// Same as the transaction overload but without a location and without opening a
        /// transaction. The caller owns any transaction that is needed.
        /// </summary>
        public ModelItem CreateModelItem(Network network, ModelItemType type, bool promptForTemplate)
        {
            var createNetworkItemFactory = _createNetworkItemFactory.Create(type);
            return CreateModelItem(network, createNetworkItemFactory, promptForTemplate);
        }

        /// <summary>
        /// Runs the well creation command with a false parameter flag and returns whatever
        /// ModelItem the command leaves in ResultValue. A result of any other type comes back as
        /// null.
        /// </summary>
        public ModelItem CreateWellForJunctionConvert()
        {
            var parameter = new RelayCommandParameter(false);
            WellCommands.CreateNewWithTemplateAndLaunch.Execute(parameter);
            var modelItem = parameter.ResultValue as ModelItem;
            return modelItem;
        }

        /// <summary>
        /// Builds the item either through the well command or through the given factory. The well
        /// command is used only when promptForTemplate is true and the factory's type is WellHead.
        /// </summary>
        public ModelItem CreateModelItem(Network network, ICreateNetworkItem networkItemFactory, bool promptForTemplate)
        {
            ModelItem modelItem;
            if (promptForTemplate && networkItemFactory.ModelItemType == ModelItemType.WellHead)
            {
                // The command reports its outcome through the parameter. ResultValue is read after
                // Execute returns, and the as-cast gives null for any non-ModelItem value.
                var parameter = new RelayCommandParameter(true);
                WellCommands.CreateNewWithTemplateAndLaunch.Execute(parameter);
                modelItem = parameter.ResultValue as ModelItem;
            }
            else
            {
                // Every other type, and a WellHead when no prompt is requested, is created
                // directly on the given network.
                modelItem = networkItemFactory.CreateNetworkItem(network);
            }
            return modelItem;
        }
      
        /// <summary>
        /// Deletes a model item.
        /// </summary>
        /// <param name="itemIds">The ids of items to delete.</param>
        public void Delete(DurableId[] itemIds)
        {
            // The state service's input context is copied into a local list. Ids of deleted items
            // are removed from that list, and it is written back only after the transaction
            // commits. A null context starts as an empty list.
            var service = ServiceDirectory.GetService<IStateService>();
            var inputContext = service.InputContext == null ? new List<DurableId>() : service.InputContext.ToList();
            // A HashSet, so a connection shared by two deleted items is handled once. For example,
            // deleting both ends of one connection adds it only once.
            var connectionsToBeDeleted = new HashSet<Connection>();
            var deletingEquipments = new List<ModelItem>();
            // Collects the neighbours at the ends of removed connections. After filtering, these
            // are the items that survive and need revalidation.
            var itemsPendingDelete = new List<ModelItem>();
            foreach (var itemId in itemIds)
            {
                // Resolution happens outside the transaction. Every id, equipment or not, ends up
                // in deletingEquipments.
                var item = FacadeAccessor.Resolve<ModelItem>(itemId);
                var equipment = item as Equipment;
                if (equipment != null)
                {
                    // Extract the connections to be deleted.
                    // Either start or end node is being deleted equals connection should be deleted.
                    var pairedConnections = equipment.GetConnections().Where(c => !c.IsLink);
                    foreach (var connection in pairedConnections)
                    {
                        connectionsToBeDeleted.Add(connection);
                    }
                }

                deletingEquipments.Add(item);
            }
            using (var t = NuDataManager.NewTransaction())
            {
                if (connectionsToBeDeleted.Count > 0)
                {
                    // Both ends of every connection to be removed are gathered, including the
                    // items being deleted themselves. The Except below takes those out.
                    foreach (var connection in connectionsToBeDeleted)
                    {
                        itemsPendingDelete.AddRange(new Equipment[]
                        {connection.StartEquipment, connection.EndEquipment});
                    }

                    // Except also drops duplicates. For example, deleting A with connections A–B
                    // and A–C gives [A,B,A,C], then [B,C], so only the surviving B and C are
                    // queued.
                    itemsPendingDelete = itemsPendingDelete.Except(deletingEquipments).ToList();
                    // Measurement points on the doomed connections are loaded first, so the
                    // operations that reference them can be found and detached.
                    var measurements =
                        ConnectionAccessor.PrimeMeasurements(connectionsToBeDeleted, null).ToList();
                    if (measurements.Count > 0)
                    {
                        // One query covers all of those measurement points. The data source is
                        // taken from the first connection, which is safe because the set is
                        // non-empty inside this branch.
                        var nodalAnalysisOperations = FacadeAccessor.Query<NodalAnalysisOperation>(
                            connectionsToBeDeleted.First().DataSource,
                            new NodalAnalysisOperationAccessor.QueryCriteria() { MeasurementPoint = new QueryConstraint<MeasurementPoint>(measurements) });

                        foreach (var nodalAnalysisOperation in nodalAnalysisOperations)
                        {
                            // Each operation is locked before it is modified. Its reference is
                            // cleared rather than the operation being deleted.
                            t.Lock(nodalAnalysisOperation);
                            nodalAnalysisOperation.MeasurementPoint = null;
                        }
                    }
                }

                // Connections are deleted before their end items, so no item is removed while a
                // live connection still points at it.
                foreach (var connection in connectionsToBeDeleted)
                {
                    t.Lock(connection);
                    FacadeAccessor.Delete(connection);
                }

                // GIS views that point at the items come from the workspace's default source. They
                // are removed before the items they refer to.
                var linksToDelete = GetDefaultSourceLinks(deletingEquipments);
                foreach (var gisView in linksToDelete)
                {
                    t.Lock(gisView);
                    FacadeAccessor.Delete(gisView);
                }

                foreach (var item in deletingEquipments)
                {
                    // The whole batch is passed along so that link repositioning skips links that
                    // are also being deleted in this call.
                    Delete(item, t, deletingEquipments);
                    if (inputContext.Contains(item.DurableId))
                        inputContext.Remove(item.DurableId);
                }

                // Only surviving neighbours are validated. The validation is queued inside the
                // same transaction, before Commit.
                if (itemsPendingDelete.Count > 0)
                {
                    var validationService = ServiceDirectory.GetService<IValidationService>();
                    foreach (var item in itemsPendingDelete)
                        validationService.QueueWithTransaction((IValidation)item, t);
                }

                t.Commit();
            }
            // Runs after the using block, so the input context changes only once the deletion has
            // been committed.
            service.SetInputContext(inputContext, this);            
        }

        /// <summary>
        /// For each item, queries the GIS item views whose associated node is that item and
        /// collects them into one list. Per-item results are concatenated, so the list may repeat a
        /// view only if the accessor returns it for more than one item.
        /// </summary>
        private IList<GISItemView> GetDefaultSourceLinks(List<ModelItem> item)
        {
            var links = new List<GISItemView>();
            // The query runs against the workspace's default source rather than each item's own
            // data source.
            var ds = ProductionWorkspace.CurrentWorkspace.DefaultSource;
            foreach (var modelItem in item)
            {
                var query = new GISItemViewAccessor.QueryCriteria { AssociatedNode = new QueryConstraint<ModelItem>(modelItem) };
                var inks = FacadeAccessor.Query<GISItemView>(ds, query);
                // Properties of the found views are primed in bulk, and the returned handle is
                // disposed at once. The views are then added to the list.
                FacadeAccessor.PrimeProperties(inks, null).Dispose();
                links.AddRange(inks);
            }
            return links;
        }

        /// <summary>
        /// Gets a valid and one in nonexistent network automatic naming item.
        /// </summary>
        /// <param name="type">模型类型</param>
        /// <param name="root">名称前缀</param>
        /// <returns></returns>
        public string GetDefaultName(ModelItemType type, string root = null)
        {
            // A non-blank root replaces the resource prefix and is also passed to GetUniqueName as
            // the fixedPrefix flag. Blank or whitespace-only roots count as absent.
            var fixedPrefix = !string.IsNullOrWhiteSpace(root);

            // Each branch collects the names already used by items of the same kind via GetAll and
            // asks GetUniqueName for one outside that set. Names are only compared within one
            // kind, so for example a flowline's name is not checked against risers.
            switch (type)
            {
                case ModelItemType.Choke:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Choke_SN, GetAll(ModelItemType.Choke).OfType<Choke>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Expander:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Expander_SN, GetAll(ModelItemType.Expander).OfType<Expander>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.HeatExchanger:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_HeatExchanger_SN, GetAll(ModelItemType.HeatExchanger).OfType<HeatExchanger>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.MultiphaseBooster:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_MultiphaseBooster_SN, GetAll(ModelItemType.MultiphaseBooster).OfType<MultiphaseBooster>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.MultiplierAdder:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_MultiplierAdder_SN, GetAll(ModelItemType.MultiplierAdder).OfType<MultiplierAdder>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Junction:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Junction_SN, GetAll(ModelItemType.Junction).OfType<Junction>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Sink:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Sink_SN, GetAll(ModelItemType.Sink).OfType<Sink>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Source:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Source_SN, GetAll(ModelItemType.Source).OfType<Source>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.GenericPump:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_GenericPump_SN, GetAll(ModelItemType.GenericPump).OfType<GenericPump>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.CheckValve:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_CheckValve_SN, GetAll(ModelItemType.CheckValve).OfType<CheckValve>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.UserEquipment:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_UserEquipment_SN, GetAll(ModelItemType.UserEquipment).OfType<UserEquipment>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.EngineKeywords:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_EngineKeywords_SN, GetAll(ModelItemType.EngineKeywords).OfType<EngineKeywords>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.TwoPhaseSeparator:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_TwoPhaseSeparator_SN, GetAll(ModelItemType.TwoPhaseSeparator).OfType<TwoPhaseSeparator>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.ThreePhaseSeparator:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_ThreePhaseSeparator_SN, GetAll(ModelItemType.ThreePhaseSeparator).OfType<ThreePhaseSeparator>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.WellHead:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_WellHead_SN, GetAll(ModelItemType.WellHead).OfType<WellHead>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.GenericEquipment:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_GenericEquipment_SN, GetAll(ModelItemType.GenericEquipment).OfType<GenericEquipment>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Injector:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Injector_SN, GetAll(ModelItemType.Injector).OfType<Injector>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Compressor:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Compressor_SN, GetAll(ModelItemType.Compressor).OfType<Compressor>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Flowline:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Flowline_SN, GetAll(ModelItemType.Flowline).OfType<Flowline>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Riser:
                    // Risers are Flowline objects, so the filter type is Flowline. GetAll(Riser)
                    // has already limited the set to ShowAsRiser ones.
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Riser_SN, GetAll(ModelItemType.Riser).OfType<Flowline>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.NodalPoint:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.ModelItemType_NodalPoint_SN, GetAll(ModelItemType.NodalPoint).OfType<NodalMeasurementPoint>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.SpotReport:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_SpotReport_SN, GetAll(ModelItemType.SpotReport).OfType<SpotReport>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.FolderView:
                    // Folder views use the general folder string as their prefix, and the
                    // collision set is limited to the default view's folders.
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreStrings.Folder, GetAll(ModelItemType.FolderView).OfType<FolderView>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.BlackOilFluid:
                    // Fluid names are checked against every non-template fluid of the same kind in
                    // the data source, not just one network.
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreStrings.BlackOilFluid_ABR, GetAll(ModelItemType.BlackOilFluid).OfType<BlackOilFluid>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.CompositionalFluid:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreStrings.CompositionalFluid_ABR, GetAll(ModelItemType.CompositionalFluid).OfType<CompositionalFluid>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.PVTFluid:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreStrings.PVTFluid_ABR, GetAll(ModelItemType.PVTFluid).OfType<PVTFluid>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.MFLFluid:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreStrings.MFLFluid_ABR, GetAll(ModelItemType.MFLFluid).OfType<MFLFluid>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Comment:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Comment_SN, GetAll(ModelItemType.Comment).OfType<Comment>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.ESP:
                case ModelItemType.PCP:
                case ModelItemType.GasLiftInjection:
                case ModelItemType.SinglephaseSeparator:
                case ModelItemType.Packer:
                case ModelItemType.TubingPlug:
                case ModelItemType.Perforation:
                case ModelItemType.SlidingSleeve:
                case ModelItemType.SSSV:
                case ModelItemType.FlowControlValve:
                case ModelItemType.Tubing:
                case ModelItemType.Casing:
                case ModelItemType.OpenHole:
                    // Downhole kinds throw here, as in GetAll. Their names come from
                    // GetDefaultNameForDownholeItem.
                    throw new ArgumentException(AppResources.InconsistencyError);
                default:
                    break;
            }

            // Kinds without a naming rule, such as Connection or CheckList, get a fresh GUID
            // string instead of a readable name.
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Names a downhole item uniquely among items of the same kind found under the given well
        /// head's well strings. The wellString argument is used only for the gas-lift prefix.
        /// </summary>
        public string GetDefaultNameForDownholeItem(WellHead wellHead, ModelItemType type, WellString wellString, string root = null)
        {
            var fixedPrefix = !string.IsNullOrWhiteSpace(root);
            switch (type)
            {
                case ModelItemType.NodalPoint:
                    // Each branch gathers existing names from GetDownholeEquipment for this well
                    // head. When the well head has no boreholes or well strings, that set is
                    // empty.
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.ModelItemType_NodalPoint_SN, GetDownholeEquipment(wellHead, type).OfType<NodalMeasurementPoint>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.ESP:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_ESP_SN, GetDownholeEquipment(wellHead, type).OfType<ESP>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.PCP:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_PCP_SN, GetDownholeEquipment(wellHead, type).OfType<PCP>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.RodPump:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_RodPump_SN, GetDownholeEquipment(wellHead, type).OfType<RodPump>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.GasLiftInjection:
                    // Gas-lift prefixes come from the well string's criteria name. With no root
                    // and a null wellString, the prefix passed along is null.
                    return Utilities.GetUniqueName(fixedPrefix ? root : (wellString?.GetCriteriaNameForGasLiftInjection()), GetDownholeEquipment(wellHead, type).OfType<GasLiftInjection>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.SinglephaseSeparator:
                    // Singlephase separators take the general separator prefix, and perforations
                    // take the completion prefix.
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Separator_SN, GetDownholeEquipment(wellHead, type).OfType<SinglephaseSeparator>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Packer:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Packer_SN, GetDownholeEquipment(wellHead, type).OfType<Packer>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.TubingPlug:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_TubingPlug_SN, GetDownholeEquipment(wellHead, type).OfType<TubingPlug>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Perforation:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Completion_SN, GetDownholeEquipment(wellHead, type).OfType<Perforation>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.SlidingSleeve:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_SlidingSleeve_SN, GetDownholeEquipment(wellHead, type).OfType<SlidingSleeve>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.SSSV:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_SSSV_SN, GetDownholeEquipment(wellHead, type).OfType<SSSV>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.FlowControlValve:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_FCV_SN, GetDownholeEquipment(wellHead, type).OfType<FlowControlValve>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Choke:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Choke_SN, GetDownholeEquipment(wellHead, type).OfType<Choke>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Tubing:
                    // Tubing, Casing and OpenHole all draw their collision set from the same
                    // TubingSection query. A new casing name is therefore checked against tubing
                    // and open-hole names too.
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_Tubing_SN, GetDownholeEquipment(wellHead, type).OfType<TubingSection>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.Casing:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.SectionType_Casing_SN, GetDownholeEquipment(wellHead, type).OfType<TubingSection>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.OpenHole:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.SectionType_OpenHole_SN, GetDownholeEquipment(wellHead, type).OfType<TubingSection>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.UserEquipment:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_UserEquipment_SN, GetDownholeEquipment(wellHead, type).OfType<UserEquipment>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.EngineKeywords:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_EngineKeywords_SN, GetDownholeEquipment(wellHead, type).OfType<EngineKeywords>().Select(item => item.Name), fixedPrefix);
                case ModelItemType.SpotReport:
                    return Utilities.GetUniqueName(fixedPrefix ? root : CoreResourceStrings.EquipmentDataType_SpotReport_SN, GetDownholeEquipment(wellHead, type).OfType<SpotReport>().Select(item => item.Name), fixedPrefix);
                default:
                    // Surface-only kinds such as Junction throw here, and so do unknown kinds.
                    throw new ArgumentException(string.Format(AppResources.InvalidArgumentErrorHint, type));

            }
        }

        /// <summary>
        /// Finds the items of one kind on every well string of every borehole of the well head.
        /// Returns an empty sequence when there are no boreholes or no well strings. It throws only
        /// for a null well head, or for an unsupported kind once well strings exist.
        /// </summary>
        private static IEnumerable GetDownholeEquipment(WellHead wellHead, ModelItemType type)
        {
            if (wellHead == null)
                throw new ArgumentNullException("wellHead");

            // Every query uses the well head's own data source, not the workspace's current one.
            var dataSource = wellHead.DataSource;
            var query = new BoreholeAccessor.QueryCriteria { WellHead = wellHead };
            ICollection<Borehole> boreholes = FacadeAccessor.Query<Borehole>(dataSource, query);
            // Stays null unless at least one well string exists. A null value here short-circuits
            // to the empty result below.
            QueryConstraint<WellString> queryConstraint = null;
            if (boreholes.Count > 0)
            {
                // All boreholes are passed in a single constraint, so well strings from every
                // borehole are fetched together.
                var query2 = new WellStringAccessor.QueryCriteria { Borehole = new QueryConstraint<Borehole>(boreholes) };
                ICollection<WellString> wellStrings = FacadeAccessor.Query<WellString>(dataSource, query2);
                if (wellStrings.Count > 0)
                {
                    queryConstraint = new QueryConstraint<WellString>(wellStrings);
                }
            }

            // With no well strings the switch is skipped entirely. Even an unsupported type then
            // returns empty instead of throwing.
            if (queryConstraint != null)
            {
                switch (type)
                {
                    case ModelItemType.NodalPoint:
                        {
                            var p0 = new NodalMeasurementPointAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<NodalMeasurementPoint>(dataSource, p0);
                        }
                    case ModelItemType.ESP:
                        {
                            var p1 = new ESPAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<ESP>(dataSource, p1);
                        }
                    case ModelItemType.PCP:
                        {
                            var p2 = new PCPAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<PCP>(dataSource, p2);
                        }
                    case ModelItemType.RodPump:
                        {
                            var p3 = new RodPumpAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<RodPump>(dataSource, p3);
                        }
                    case ModelItemType.GasLiftInjection:
                        {
                            var p4 = new GasLiftInjectionAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<GasLiftInjection>(dataSource, p4);
                        }
                    case ModelItemType.SinglephaseSeparator:
                        {
                            var p5 = new SinglephaseSeparatorAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<SinglephaseSeparator>(dataSource, p5);
                        }
                    case ModelItemType.Packer:
                        {
                            var p6 = new PackerAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<Packer>(dataSource, p6);
                        }
                    case ModelItemType.TubingPlug:
                        {
                            var p7 = new TubingPlugAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<TubingPlug>(dataSource, p7);
                        }
                    case ModelItemType.Perforation:
                        {
                            var p8 = new PerforationAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<Perforation>(dataSource, p8);
                        }
                    case ModelItemType.SlidingSleeve:
                        {
                            var p9 = new SlidingSleeveAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<SlidingSleeve>(dataSource, p9);
                        }
                    case ModelItemType.SSSV:
                        {
                            var p10 = new SSSVAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<SSSV>(dataSource, p10);
                        }
                    case ModelItemType.FlowControlValve:
                        {
                            var p11 = new FlowControlValveAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<FlowControlValve>(dataSource, p11);
                        }
                    case ModelItemType.Choke:
                        {
                            var p12 = new ChokeAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<Choke>(dataSource, p12);
                        }
                    case ModelItemType.Tubing:
                        // The same unfiltered TubingSection query serves Tubing, Casing and
                        // OpenHole. All three return every section on the well strings.
                        var query3 = new TubingSectionAccessor.QueryCriteria { WellString = queryConstraint };
                        return FacadeAccessor.Query<TubingSection>(dataSource, query3);
                    case ModelItemType.Casing:
                        var query4 = new TubingSectionAccessor.QueryCriteria { WellString = queryConstraint };
                        return FacadeAccessor.Query<TubingSection>(dataSource, query4);
                    case ModelItemType.OpenHole:
                        var query5 = new TubingSectionAccessor.QueryCriteria { WellString = queryConstraint };
                        return FacadeAccessor.Query<TubingSection>(dataSource, query5);
                    case ModelItemType.UserEquipment:
                        {
                            var p13 = new UserEquipmentAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<UserEquipment>(dataSource, p13);
                        }
                    case ModelItemType.EngineKeywords:
                        {
                            var p14 = new EngineKeywordsAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<EngineKeywords>(dataSource, p14);
                        }
                    case ModelItemType.SpotReport:
                        {
                            var p15 = new SpotReportAccessor.QueryCriteria { WellString = queryConstraint };
                            return FacadeAccessor.Query<SpotReport>(dataSource, p15);
                        }

                    default:
                        throw new ArgumentException(string.Format(AppResources.InvalidArgumentErrorHint, type));
                }
                
            }

            // Typed as ModelItem, but callers only enumerate it with OfType, so the element type
            // does not matter.
            return Enumerable.Empty<ModelItem>();
        }

        #region Helper methods

        /// <summary>
        /// Gives an item that has a surface location the point's coordinates. Items without
        /// IHasSurfaceLocation are left unchanged.
        /// </summary>
        private static void SetSurfaceLocation(INuTransaction transaction, ModelItem modelItem, GeographicPoint geographicPoint)
        {
            var ihsl = modelItem as IHasSurfaceLocation;
            if (ihsl == null)
                return;

            var surfaceLocation = ihsl.Location as SurfaceLocation;
            // An existing location is reused and edited in place. A new SurfaceLocation is created
            // in the item's data source only when the current one is missing or is a null object.
            if (surfaceLocation == null || DataHelper.IsNullObject(surfaceLocation))
            {
                surfaceLocation = FacadeAccessor.Create<SurfaceLocation>(modelItem.DataSource);
            }

            // The location is locked before its fields are written, as the transaction requires
            // for edits.
            transaction.Lock(surfaceLocation);
            // X fills both the schematic and physical longitude, Y fills both latitudes, and Z
            // becomes the height. A point (10, 20, 5) gives longitudes 10, latitudes 20 and height
            // 5.
            surfaceLocation.SchematicLongitude = geographicPoint.X;
            surfaceLocation.SchematicLatitude = geographicPoint.Y;
            surfaceLocation.PhysicalLongitude = geographicPoint.X;
            surfaceLocation.PhysicalLatitude = geographicPoint.Y;
            surfaceLocation.Height = geographicPoint.Z;

            // The owner is locked separately, because assigning Location edits the item itself.
            transaction.Lock(ihsl);
            ihsl.Location = surfaceLocation;
        }

        /// <summary>
        /// Deletes one item and the objects that depend on it inside the caller's transaction. The
        /// list parameter holds the whole batch being deleted and is used only to skip links that
        /// are themselves going away.
        /// </summary>
        private static void Delete(ModelItem item, INuTransaction transaction, List<ModelItem> itemsPendingDelete)
        {
            if (item == null) return;
            // Measurement points whose nodal analysis operations must be detached before deletion.
            // It starts with the item itself when the item is a measurement point.
            var itemsPendingDeleteWithMeasurementPoint = new List<MeasurementPoint>();
            if (item is MeasurementPoint)
            {
                itemsPendingDeleteWithMeasurementPoint.Add(item as MeasurementPoint);
            }

            // Objects to queue for validation at the end. It collects neighbours and linked
            // connections, not things being deleted by this method.
            var equipments = new List<ModelItem>();
            var connection = item as Connection;
            if (connection != null)
            {
                // When a connection is deleted directly, both of its ends are revalidated and all
                // of its measurements are detached from analysis operations.
                if (connection.StartEquipment != null)
                {
                    equipments.Add(connection.StartEquipment);
                }
                if (connection.EndEquipment != null)
                {
                    equipments.Add(connection.EndEquipment);
                }
                if (connection.Measurements != null)
                {
                    itemsPendingDeleteWithMeasurementPoint.AddRange(connection.Measurements);
                }
            }

            var fluid = item as Fluid;
            if (fluid != null)
            {
                // Fluid links are cleared against the current workspace's root model before the
                // fluid is deleted.
                ModelItemHandler.ClearFluidAssociations(transaction, fluid, ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot.Model);
            }

            // Everything in this list is locked and deleted at the end. The item comes first,
            // followed by its dependents.
            var itemsPendingFinalDelete = new List<IDomainObject> { item };

            var equipment = item as Equipment;
            if (equipment != null)
            {
                IEnumerable<NodalMeasurementPoint> extraMeasurementPoints;
                // A flowline takes every nodal point on all of its connections. Other equipment
                // takes only the points on its side of each connection.
                if (equipment is Flowline)
                {
                    extraMeasurementPoints = equipment.GetConnections().SelectMany(c => c.Measurements).OfType<NodalMeasurementPoint>();
                }
                else
                {
                    // Outgoing connections contribute points flagged ConnectedToStartEquipment,
                    // and incoming ones contribute points not so flagged. Either way, these are
                    // the points attached to this equipment.
                    extraMeasurementPoints = equipment.ConnectionsFrom.SelectMany(
                         c => c.Measurements).OfType<NodalMeasurementPoint>().Where(m => m.ConnectedToStartEquipment)
                             .Concat(
                                 equipment.ConnectionsTo.SelectMany(c => c.Measurements)
                                     .OfType<NodalMeasurementPoint>()
                                     .Where(m => !m.ConnectedToStartEquipment));
                }

                // Materialised once, so later deletions cannot change the sequence while it feeds
                // both lists.
                var extraMeasurementPoints2 = extraMeasurementPoints.ToList();
                itemsPendingDeleteWithMeasurementPoint.AddRange(extraMeasurementPoints2);
                itemsPendingFinalDelete.AddRange(extraMeasurementPoints2);
                var linkedConnectionsFrom = equipment.ConnectionsFrom.ToList();
                var linkedConnectionsTo = equipment.ConnectionsTo.ToList();
                // Linked connections and the equipment at their far ends are revalidated. Null far
                // ends are skipped.
                equipments.AddRange(linkedConnectionsFrom);
                equipments.AddRange(linkedConnectionsTo);
                equipments.AddRange(linkedConnectionsFrom.Select(x => x.EndEquipment).Where(x => x != null));
                equipments.AddRange(linkedConnectionsTo.Select(x => x.StartEquipment).Where(x => x != null));

                //本操作更改了所关联的Link的位置信息
                if (equipment is Flowline)
                {
                    // A flowline's linked connections are deleted together with it.
                    itemsPendingFinalDelete.AddRange(linkedConnectionsFrom);
                    itemsPendingFinalDelete.AddRange(linkedConnectionsTo);
                }
                else
                {
                    // Other equipment keeps its links. Each link's end at this node is moved to a
                    // point near the node's schematic position instead.
                    var positionService = ServiceDirectory.GetService<IPositionServiceFactory>()
                        .CreateNetworkLayoutService(equipment.Network.DefaultView);
                    var centroid = positionService.GetNodeLocation(equipment.DurableId, PositionType.Schematic, true);
                    // When the far end is a flowline, the flowline itself is the link that gets
                    // moved. Otherwise the connection is.
                    foreach (var linkId in linkedConnectionsFrom.Select(x => x.EndEquipment is Flowline ? x.EndEquipment.DurableId : x.DurableId))
                    {
                        // Links that are part of the same batch are left alone, because they are
                        // being deleted anyway.
                        if (!itemsPendingDelete.Any(i => linkId == i.DurableId))
                        {
                            System.Windows.Point p1, p2;
                            positionService.GetLinkLocation(FacadeAccessor.Resolve<ModelItem>(linkId), out p1,
                                out p2, true);
                            // The centroid moves a tenth of the way toward the link's far point.
                            // With the centroid at (0,0) and p2 at (100,50) it becomes (10,5). The
                            // move builds up across links, since the centroid is changed in place.
                            // NaN coordinates skip the move, but the link is still set.
                            if (!(double.IsNaN(centroid.X) || double.IsNaN(centroid.Y) || double.IsNaN(p2.X) || double.IsNaN(p2.Y)))
                                centroid.Offset((p2.X - centroid.X) / 10, (p2.Y - centroid.Y) / 10);
                            // The link now runs from the shifted centroid to its unchanged far
                            // point p2.
                            positionService.SetLinkLocation(FacadeAccessor.Resolve<ModelItem>(linkId), centroid,
                                p2, false);
                        }
                    }
                    foreach (
                        var linkId in
                            linkedConnectionsTo.Select(x => x.StartEquipment is Flowline ? x.StartEquipment.DurableId : x.DurableId))
                    {
                        // Incoming links are also skipped when they belong to the batch.
                        if (!itemsPendingDelete.Any(i => linkId == i.DurableId))
                        {
                            System.Windows.Point p1, p2;
                            positionService.GetLinkLocation(FacadeAccessor.Resolve<ModelItem>(linkId), out p1,
                                out p2, true);
                            // The shift is a tenth of (centroid − p1). With the centroid at (0,0)
                            // and p1 at (−100,0) it becomes (10,0). This carries on from whatever
                            // value the outgoing loop left.
                            if (!(double.IsNaN(p1.X) || double.IsNaN(p1.Y) || double.IsNaN(centroid.X) || double.IsNaN(centroid.Y)))
                                centroid.Offset((centroid.X - p1.X) / 10, (centroid.Y - p1.Y) / 10);
                            // The incoming link keeps its start p1 and ends at the shifted
                            // centroid.
                            positionService.SetLinkLocation(FacadeAccessor.Resolve<ModelItem>(linkId), p1,
                                centroid, false);
                        }
                    }
                }
                var operationContext = equipment as IOperationContext;
                if (operationContext != null)
                {
                    // Operation-context data owned by the equipment is removed before the
                    // equipment itself is deleted.
                    operationContext.DeleteOperationContextData(operationContext.GetOperationContextInfo());
                }
            }

            // Every ItemView in the data source is loaded, and only those whose AssociatedNode is
            // this item are kept for deletion.
            var views = FacadeAccessor.Query<ItemView>(item.DataSource, new ItemViewAccessor.QueryCriteria());
            itemsPendingFinalDelete.AddRange(views.Where(v => v.AssociatedNode == item));
            // These helpers receive the item as Equipment, which is null for non-equipment items.
            itemsPendingFinalDelete.AddRange(ModelItemHandler.LocalConstraintsForEquipment(item as Equipment));
            itemsPendingFinalDelete.AddRange(ModelItemHandler.GroupItemIdsForEquipment(item as Equipment));

            // Analysis operations are detached from every collected measurement point before any
            // deletion, so none is left referring to a deleted point.
            foreach (var measurementPoint in itemsPendingDeleteWithMeasurementPoint)
            {
                DeleteNodalAnalysisOperations(transaction, measurementPoint);
            }

            foreach (var itemToDelete in itemsPendingFinalDelete)
            {
                // Each object is locked just before it is deleted, in the order collected: the
                // item, its measurement points, its flowline links, its views, its constraints and
                // its group items.
                transaction.Lock(itemToDelete);
                FacadeAccessor.Delete(itemToDelete);
            }

            if (equipments.Count > 0)
            {
                var validationService = ServiceDirectory.GetService<IValidationService>();
                // The cast assumes each collected object implements IValidation. Validation is
                // queued inside the same transaction.
                equipments.ForEach(x => validationService.QueueWithTransaction((IValidation)x, transaction));
            }
        }

        /// <summary>
        /// Clears the measurement point reference on every nodal analysis operation that uses it.
        /// The operations themselves stay and are not deleted.
        /// </summary>
        private static void DeleteNodalAnalysisOperations(INuTransaction transaction, MeasurementPoint measurementPoint)
        {
            var query = new NodalAnalysisOperationAccessor.QueryCriteria { MeasurementPoint = measurementPoint };
            foreach (var nodalAnalysisOperation in FacadeAccessor.Query<NodalAnalysisOperation>(measurementPoint.DataSource, query))
            {
                // Each operation is locked before its reference is cleared.
                transaction.Lock(nodalAnalysisOperation);
                nodalAnalysisOperation.MeasurementPoint = null;
            }

        }
    
        #endregion
    }
}
