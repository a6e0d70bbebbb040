/*
 * Creates downhole model items on a well string and pastes copies of existing model items at a
 * target location. CreateDownholeItem works inside one data transaction. It fetches a default
 * name, builds the entity that matches the requested item type and locks it. For most types it
 * attaches a new DownholeLocation at the given top measured depth, then links the entity to the
 * well string and commits. CopyAndPaste picks a move-action factory from the source view type,
 * runs a CopyPasteAction through a DomainRuleBatch and returns the ids the action reports. Both
 * methods pass the injected model item service into their work.
 */
namespace Velroren.Production.Engineering.Desktop.Services
{
    using Velroren.Production.Engineering.Common.Extension;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Desktop.Services.Presentation;
    using Velroren.Production.Engineering.Desktop.Services.Presentation.Actions;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using System;
    using System.Linq;

    /// <summary>
    /// PresentationService class
    /// </summary>
    internal partial class PresentationService : IPresentationService
    {
        /// <summary>
        /// CreateDownholeItem Method
        /// </summary>
        /// <param name="wellString">WellString</param>
        /// <param name="type">Type</param>
        /// <param name="topMeasuredDepth">TopMeasuredDepth</param>
        /// <returns>A durableId</returns>
        public DurableId CreateDownholeItem(WellString wellString, ModelItemType type, double topMeasuredDepth)
        {
            // The null check must come first, because the naming call and the DataSource read
            // below both dereference wellString.
            if (wellString == null)
            {
                throw new ArgumentNullException(LocalizationResourceProxy.GetLocalizedString(-268418603));
            }

            // Declared outside the using block so the id survives disposal of the transaction.
            // Every switch case either assigns it or throws, which keeps it definitely assigned at
            // the return.
            DurableId result;
            // One transaction covers the whole creation: the entity, its location and its links
            // are all made inside it. Commit at the end is reached only when a case matched.
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // New entities are created in the well string's own data source, so they live in
                // the same store as the string they attach to.
                INuDataSource dataSource = wellString.DataSource;

                // The default name is computed from the wellhead, the type and the string before
                // the type is checked. It is therefore also computed for an unsupported type that
                // the default case then rejects.
                var name = this.modelItemService.GetDefaultNameForDownholeItem(wellString.Borehole.WellHead, type, wellString);

                // Each case maps the requested item type to the entity class it creates. The class
                // does not always echo the enum name: HoldupSeparator creates a
                // SinglephaseSeparator, WHP a UserEquipment, OperationSingle an EngineKeywords and
                // OddsAndSods a SpotReport.
                switch(type)
                {
                    case ModelItemType.MeasurementPointNodal:
                        // In every case the new entity is locked in the transaction right after it
                        // is created and before any of its properties are set.
                        NodalMeasurementPoint measurementPoint = dataSource.Create<NodalMeasurementPoint>();
                        transaction.Lock(measurementPoint);
                        // Each point-like item gets its own new DownholeLocation, so locations are
                        // never shared between items. Only the top measured depth is set on it
                        // here.
                        DownholeLocation measurementPointLocation = dataSource.Create<DownholeLocation>();
                        measurementPointLocation.TopMeasuredDepth = topMeasuredDepth;
                        measurementPoint.Location = measurementPointLocation;
                        measurementPoint.Name = name;
                        measurementPoint.WellString = wellString;
                        // The id is taken from the entity itself, not from its location, so
                        // callers receive the id of the item they asked for.
                        result = measurementPoint.DurableId;
                        break;
                    case ModelItemType.ESP:
                        // Worked example: with type ESP and topMeasuredDepth 1500, an ESP and a
                        // DownholeLocation are created and the location's TopMeasuredDepth becomes
                        // 1500. The location, the default name and the well string are then set on
                        // the ESP, and the ESP's DurableId is returned once the transaction
                        // commits.
                        ESP esp = dataSource.Create<ESP>();
                        transaction.Lock(esp);
                        DownholeLocation espLocation = dataSource.Create<DownholeLocation>();
                        espLocation.TopMeasuredDepth = topMeasuredDepth;
                        esp.Location = espLocation;
                        esp.Name = name;
                        esp.WellString = wellString;
                        result = esp.DurableId;
                        break;
                    case ModelItemType.PCP:
                        PCP pcp = dataSource.Create<PCP>();
                        transaction.Lock(pcp);
                        DownholeLocation pcpLocation = dataSource.Create<DownholeLocation>();
                        pcpLocation.TopMeasuredDepth = topMeasuredDepth;
                        pcp.Location = pcpLocation;
                        pcp.Name = name;
                        pcp.WellString = wellString;
                        result = pcp.DurableId;
                        break;
                    case ModelItemType.RodPump:
                        RodPump rodPump = dataSource.Create<RodPump>();
                        transaction.Lock(rodPump);
                        DownholeLocation rodPumpLocation = dataSource.Create<DownholeLocation>();
                        rodPumpLocation.TopMeasuredDepth = topMeasuredDepth;
                        rodPump.Location = rodPumpLocation;
                        rodPump.Name = name;
                        rodPump.WellString = wellString;
                        result = rodPump.DurableId;
                        break;
                    case ModelItemType.GasLiftInjection:
                        GasLiftInjection gasLiftInjection = dataSource.Create<GasLiftInjection>();
                        transaction.Lock(gasLiftInjection);
                        DownholeLocation gasLiftInjectionLocation = dataSource.Create<DownholeLocation>();
                        gasLiftInjectionLocation.TopMeasuredDepth = topMeasuredDepth;
                        gasLiftInjection.Location = gasLiftInjectionLocation;
                        gasLiftInjection.Name = name;
                        gasLiftInjection.WellString = wellString;
                        result = gasLiftInjection.DurableId;
                        break;
                    case ModelItemType.HoldupSeparator:
                        SinglephaseSeparator separator = dataSource.Create<SinglephaseSeparator>();
                        transaction.Lock(separator);
                        DownholeLocation separatorLocation = dataSource.Create<DownholeLocation>();
                        separatorLocation.TopMeasuredDepth = topMeasuredDepth;
                        separator.Location = separatorLocation;
                        separator.Name = name;
                        separator.WellString = wellString;
                        result = separator.DurableId;
                        break;
                    case ModelItemType.Packer:
                        Packer packer = dataSource.Create<Packer>();
                        transaction.Lock(packer);
                        DownholeLocation packerLocation = dataSource.Create<DownholeLocation>();
                        packerLocation.TopMeasuredDepth = topMeasuredDepth;
                        packer.Location = packerLocation;
                        packer.Name = name;
                        packer.WellString = wellString;
                        result = packer.DurableId;
                        break;
                    case ModelItemType.Plug:
                        TubingPlug plug = dataSource.Create<TubingPlug>();
                        transaction.Lock(plug);
                        DownholeLocation plugLocation = dataSource.Create<DownholeLocation>();
                        plugLocation.TopMeasuredDepth = topMeasuredDepth;
                        plug.Location = plugLocation;
                        plug.Name = name;
                        plug.WellString = wellString;
                        result = plug.DurableId;
                        break;
                    case ModelItemType.Perforation:
                        // Perforation is the only point-like case with extra set-up. A PIModel
                        // completion model is obtained or created on it, and its geometry profile
                        // type is derived from the deviation angle.
                        Perforation perforation = dataSource.Create<Perforation>();
                        transaction.Lock(perforation);
                        DownholeLocation perforationLocation = dataSource.Create<DownholeLocation>();
                        perforationLocation.TopMeasuredDepth = topMeasuredDepth;
                        perforation.Location = perforationLocation;
                        perforation.Name = name;
                        // The completion model is requested before the well string is assigned,
                        // and the result of the call is not kept here.
                        perforation.GetOrCreateCompletionModel<PIModel>();
                        perforation.WellString = wellString;
                        // This runs after WellString is assigned, so the derivation is made with
                        // the perforation already attached to the string.
                        perforation.GeometryProfileType = perforation.GetGeometryProfileTypeFromDeviationAngle();
                        result = perforation.DurableId;
                        break;
                    case ModelItemType.SlidingSleeve:
                        SlidingSleeve slidingSleeve = dataSource.Create<SlidingSleeve>();
                        transaction.Lock(slidingSleeve);
                        DownholeLocation slidingSleeveLocation = dataSource.Create<DownholeLocation>();
                        slidingSleeveLocation.TopMeasuredDepth = topMeasuredDepth;
                        slidingSleeve.Location = slidingSleeveLocation;
                        slidingSleeve.Name = name;
                        slidingSleeve.WellString = wellString;
                        result = slidingSleeve.DurableId;
                        break;
                    case ModelItemType.SSSV:
                        SSSV sssv = dataSource.Create<SSSV>();
                        transaction.Lock(sssv);
                        DownholeLocation sssvLocation = dataSource.Create<DownholeLocation>();
                        sssvLocation.TopMeasuredDepth = topMeasuredDepth;
                        sssv.Location = sssvLocation;
                        sssv.Name = name;
                        sssv.WellString = wellString;
                        result = sssv.DurableId;
                        break;
                    case ModelItemType.FlowControlValve:
                        FlowControlValve flowControlValve = dataSource.Create<FlowControlValve>();
                        transaction.Lock(flowControlValve);
                        DownholeLocation flowControlValveLocation = dataSource.Create<DownholeLocation>();
                        flowControlValveLocation.TopMeasuredDepth = topMeasuredDepth;
                        flowControlValve.Location = flowControlValveLocation;
                        flowControlValve.Name = name;
                        flowControlValve.WellString = wellString;
                        result = flowControlValve.DurableId;
                        break;
                    case ModelItemType.Choke:
                        Choke choke = dataSource.Create<Choke>();
                        transaction.Lock(choke);
                        DownholeLocation chokeLocation = dataSource.Create<DownholeLocation>();
                        chokeLocation.TopMeasuredDepth = topMeasuredDepth;
                        choke.Location = chokeLocation;
                        choke.Name = name;
                        choke.WellString = wellString;
                        result = choke.DurableId;
                        break;
                    case ModelItemType.LowerCompletionEquipment:
                        // The two tubular cases create no DownholeLocation and ignore
                        // topMeasuredDepth; the section is set up by InitializeTubularSection
                        // instead.
                        TubingSection lowerCompletionSection = dataSource.Create<TubingSection>();
                        transaction.Lock(lowerCompletionSection);
                        lowerCompletionSection.Name = name;
                        // The section is typed as lower completion equipment and marked as
                        // carrying flow inside. InitializeTubularSection is still passed
                        // SectionType.Tubing, the same value the plain tubing case passes.
                        lowerCompletionSection.SectionType = SectionType.LowerTubingCompletionEquipment;
                        lowerCompletionSection.IsFlowPresentInside = true;
                        lowerCompletionSection.WellString = wellString;
                        // Called only after WellString is set, with the same well string passed
                        // again and false as its second argument.
                        lowerCompletionSection.InitializeTubularSection(wellString, false, SectionType.Tubing);
                        result = lowerCompletionSection.DurableId;
                        break;
                    case ModelItemType.Tubing:
                        TubingSection tubingSection = dataSource.Create<TubingSection>();
                        transaction.Lock(tubingSection);
                        tubingSection.Name = name;
                        // Unlike the lower completion case, plain tubing does not set
                        // IsFlowPresentInside, so it keeps the value the newly created section
                        // starts with.
                        tubingSection.SectionType = SectionType.Tubing;
                        tubingSection.WellString = wellString;
                        tubingSection.InitializeTubularSection(wellString, false, SectionType.Tubing);
                        result = tubingSection.DurableId;
                        break;
                    case ModelItemType.WHP:
                        // The WHP type is built the same way as the other point-like items, with a
                        // location at the given depth, but the entity created is a UserEquipment.
                        UserEquipment userEquipment = dataSource.Create<UserEquipment>();
                        transaction.Lock(userEquipment);
                        DownholeLocation userEquipmentLocation = dataSource.Create<DownholeLocation>();
                        userEquipmentLocation.TopMeasuredDepth = topMeasuredDepth;
                        userEquipment.Location = userEquipmentLocation;
                        userEquipment.Name = name;
                        userEquipment.WellString = wellString;
                        result = userEquipment.DurableId;
                        break;
                    case ModelItemType.OperationSingle:
                        EngineKeywords engineKeywords = dataSource.Create<EngineKeywords>();
                        transaction.Lock(engineKeywords);
                        DownholeLocation engineKeywordsLocation = dataSource.Create<DownholeLocation>();
                        engineKeywordsLocation.TopMeasuredDepth = topMeasuredDepth;
                        engineKeywords.Location = engineKeywordsLocation;
                        engineKeywords.Name = name;
                        engineKeywords.WellString = wellString;
                        result = engineKeywords.DurableId;
                        break;
                    case ModelItemType.OddsAndSods:
                        SpotReport spotReport = dataSource.Create<SpotReport>();
                        transaction.Lock(spotReport);
                        DownholeLocation spotReportLocation = dataSource.Create<DownholeLocation>();
                        spotReportLocation.TopMeasuredDepth = topMeasuredDepth;
                        spotReport.Location = spotReportLocation;
                        spotReport.Name = name;
                        spotReport.WellString = wellString;
                        result = spotReport.DurableId;
                        break;
                    default:
                        // Any other item type throws an ArgumentException whose localized message
                        // is formatted with the type. Commit is then never called, and the using
                        // block disposes the transaction without it.
                        throw new ArgumentException(string.Format(LocalizationResourceProxy.GetLocalizedString(-241590801), type));
                }

                // Commit runs inside the using block, before the transaction is disposed.
                transaction.Commit();
            }

            // The id is returned only after the transaction has been committed and disposed.
            return result;
        }

        /// <summary>
        /// Copies and pastes model items as if they were "dragged" onto the
        /// target location.
        /// </summary>
        /// <param name="pasteArgs">Paste args (itemIds, targetLocation, viewType, isSoftCopy)</param>
        /// <returns>A list of id's of the newly created model items</returns>
        public DurableId[] CopyAndPaste(PasteArgs pasteArgs)
        {
            // A null or empty id list returns null rather than an empty array, so callers must
            // check for null before using the result.
            if (pasteArgs.ItemIds == null || 
                !pasteArgs.ItemIds.Any())
            {
                return null;
            }

            // The current workspace model supplies the default network, which is used both by the
            // logical move factory and by the copy action.
            Model model = DataHelper.GetCurrentWorkspaceModel();
            IMoveActionFactory moveActionFactory;
            // Only a geographic source view uses the cluster engine for moves. Every other view
            // type falls back to logical moves on the model's default network.
            if (pasteArgs.SourceViewType == ViewType.GeographicView)
            {
                moveActionFactory = new GeographicMoveActionFactory(ClusterEngine);
            }
            else
            {
                moveActionFactory = new LogicalMoveActionFactory(model.DefaultNetwork);
            }

            // The copy action is not run directly; it is added to a DomainRuleBatch and committed
            // through it.
            using (DomainRuleBatch batch = new DomainRuleBatch())
            {
                // The action receives the default network, the ids to copy, the target location,
                // the chosen move factory and the model item service.
                CopyPasteAction copyPasteAction = new CopyPasteAction(model.DefaultNetwork, pasteArgs.ItemIds, pasteArgs.TargetLocation, moveActionFactory, this.modelItemService);
                batch.Add(copyPasteAction);
                batch.Commit();
                // NewItemIds is read after Commit and returned from inside the using block, so the
                // batch is disposed only after the value has been taken.
                return copyPasteAction.NewItemIds;
            }
        }
    }
}
