/*
 * Imports a single well branch from a separate model file into the model of the current workspace,
 * and can replace an existing well with it. The static Import validates and converts the file,
 * builds a WellImporter, calls Initialize to open the source workspace, check it and ask the
 * INotifyIfErrorOnCopy callback how to treat fluids, and then calls ImportWell. ImportWell copies
 * the items on the source well's path, copies and links fluids, detaches the replaced well's
 * branch, chains the copies with new connections, hooks them to the equipment beside the old
 * branch, and copies studies and operations. Flowline, separator-port, neighbour and copied-object
 * state is filled by earlier steps and read by later ones, so Initialize must run before
 * ImportWell on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Export.FixImportWell;
using Velroren.Production.Engineering.Model.StandardDomain.Extensions.Production;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    /// <summary>
    /// Holds the per-import state shared between Initialize, the public ImportWell and their
    /// helpers; one instance serves one import because its maps are only ever added to.
    /// </summary>
    public class WellImporter
    {
        /// <summary>
        /// Result of an import: the outcome code, the objects created and detached, and warnings
        /// for the caller to show.
        /// </summary>
        public class Status: IImportWarnings
        {
            private readonly List<string> _warnings = new List<string>();

            /// <summary>
            /// All lists are created here and their setters are private, so callers and ImportWell
            /// can AddRange without null checks and only the contents ever change.
            /// </summary>
            public Status(ImportStatus s)
            {
                ImportStatus = s;
                ObjectsToDelete = new List<NamedItem>();
                DisconnectedFlowlines = new List<Flowline>();
            }

            public void AddWarning(string str)
            {
                _warnings.Add(str);
            }

            public ImportStatus ImportStatus { get; set; }
            public WellHead ImportedWellHead { get; set; }
            public WellHead OriginalWellHead { get; set; }
            public IEnumerable<IDomainObject> ImportedDomainObjects { get; set; }
            /// <summary>
            /// Returns the backing list itself, so AddRange on it, as ImportWell does with
            /// connection warnings, adds to the same list that AddWarning fills.
            /// </summary>
            public List<string> Warnings { get { return _warnings; } }
            public bool PelriTecExists { get; set; }
            /// <summary>
            /// ImportWell fills this with the replaced well's branch and removes their connections,
            /// but does not delete the items themselves.
            /// </summary>
            public List<NamedItem> ObjectsToDelete { get; private set; }
            public List<Flowline> DisconnectedFlowlines { get; private set; }
            public Point WellLogicalPosition { get; set; }
            public IGeographicalLocation WellGeographicalLocation { get; set; }
        }

        /// <summary>
        /// Path after database conversion in the constructor; InitializeData opens the source
        /// workspace from it.
        /// </summary>
        private readonly string _importingModelPath;

        private WellImportExportDataSourceContext _importableWorkspace;
        private Equipment _importedWellOutlet;
        /// <summary>
        /// Passed unchanged to WellImportExportDataSourceContext when the source workspace is
        /// opened.
        /// </summary>
        private readonly bool _useShallowCopy = false;

        /// <summary>
        /// Key is the created flowline copy and value is the source flowline it came from; handed
        /// to ImportFlowlineSimulationSettngs.
        /// </summary>
        private readonly Dictionary<Flowline, Flowline> _flowlineMap;
        /// <summary>
        /// Keyed by the DurableId string of a copied separator, with the port taken from the source
        /// separator's connections; RestoreConnections reads it when chaining copies.
        /// </summary>
        private readonly Dictionary<string, int> _separatorPorts;

        /// <summary>
        /// Equipment beside the replaced well's outlet that the imported branch gets connected to;
        /// it stays null when no well is replaced, none is found or the source outlet is a
        /// three-phase separator.
        /// </summary>
        private Equipment _connectedEquipment;
        /// <summary>
        /// First Model of the current workspace's default source, set in Initialize.
        /// </summary>
        private Model _currentModel;
        private List<WellHead> _importedWells;
        /// <summary>
        /// The only Model of the source workspace; Initialize fails when there is none.
        /// </summary>
        private Model _importedModel;

        /// <summary>
        /// May be null; GetFluidsWithConflictingNameUserOption asks it only when it is set.
        /// </summary>
        private INotifyIfErrorOnCopy _notifyIfErrorOnCopy;

		/// <summary>
		/// Chosen in Initialize and passed to every fluid copy; it keeps the enum's default value
		/// if Initialize returns before asking.
		/// </summary>
		NonPVTFluidImportOptions nonPVTFluidImportOption;

		PVTFluidImportOptions pVTFluidImportOption;

		/// <summary>
		/// Also keeps CopiedFluidsMap, which CopyStudiesAndOperations hands to StudyImporter, so
		/// the same instance must copy all fluids first.
		/// </summary>
		readonly FluidsImporter _fluidsImporter = new FluidsImporter();
		
		/// <summary>
		/// Maps each source path item to its created copy; filled in the private ImportWell and
		/// passed to StudyImporter.
		/// </summary>
		private readonly Dictionary<OdtDictionaryBase, OdtDictionaryBase> _copiedObjects = new Dictionary<OdtDictionaryBase, OdtDictionaryBase>();

        /// <summary>
        /// Message text for eight failure codes; ModelNotValid, Failure and Success are not keys,
        /// so a caller using the indexer on those gets a KeyNotFoundException.
        /// </summary>
        public static ImmutableDictionary<ImportStatus, string> WellImportErrorMessageMap =
            new Dictionary<ImportStatus, string>
                {
                    { ImportStatus.UnableToFindWorkspace, CoreResourceStrings.ImportMsgUnableToFindWorkspace },
                    { ImportStatus.UnableToFindModel, CoreResourceStrings.ImportMsgUnableToFindModel },
                    { ImportStatus.UnableToFindWell, CoreResourceStrings.ImportMsgUnableToFindWell },
                    { ImportStatus.MoreThanOneWell, CoreResourceStrings.ImportMsgMoreThanOneWell },
                    { ImportStatus.OtherThenBlackOilFluid, CoreResourceStrings.ImportMsgOtherThanBlackOilFluid },
                    { ImportStatus.NoWellStreamOutlet,   CoreResourceStrings.ImportMsgNoWellstreamOutlet},
                    { ImportStatus.NotSingleBrnachModel, CoreResourceStrings.ImportMsgNotSingleBrnachModel },
                    { ImportStatus.ImportAdvancedWell, CoreResourceStrings.ImportAdvancedWell }
                }.ToImmutableDictionary();
                

		/// <summary>
		/// Converts the database at the path if needed, removes unwanted tables, and stores the
		/// converted path for InitializeData to open later.
		/// </summary>
		public WellImporter([NotNull]string importingModelPath, bool useShallowCopy = false)
        {
            var databaseConverter = ServiceDirectory.GetService<IDatabaseConverter>();
			importingModelPath = databaseConverter.ConvertDatabaseIfNeeded(importingModelPath, "", false);
			using (var removeUnwantedTables = new RemoveUnwantedTables(importingModelPath))
			{
				removeUnwantedTables.PrepareDatabaseForImport();
			}
            _useShallowCopy = useShallowCopy;
            _importingModelPath = importingModelPath;
            _flowlineMap = new Dictionary<Flowline, Flowline>();
            _separatorPorts = new Dictionary<string, int>();
        }

        /// <summary>
        /// Entry point: returns ModelNotValid when WorkspaceDataRoot.CanOpen rejects the path or
        /// conversion throws, Initialize's status when that is not Success, and ImportWell's result
        /// otherwise. wellHead is cast with as, so an IWellHead that is not a WellHead is treated
        /// as no well to replace.
        /// </summary>
        public static Status Import([NotNull]string path, [CanBeNull]IWellHead wellHead,
                                    INotifyIfErrorOnCopy notifyIfErrorOnCopy, IDisposable disposable)
        {
            var archiveService = ServiceDirectory.GetService<IArchiveService>();
            if (!WorkspaceDataRoot.CanOpen(path))
            {
                ContextCoreLogger.Error("Model is not a valid OpenWorks Production V5 model.", "", Logger.LogCategories.Default);
                return new Status(ImportStatus.ModelNotValid);
            }
            string primaryFile;
            // From here on all work uses the primary file returned by the archive service, not the
            // path passed in.
            primaryFile = archiveService.OpenWellPrimaryFile(path);
			IDatabaseConverter converter = ServiceDirectory.GetService<IDatabaseConverter>();
			try
			{
				converter.ConvertDatabaseIfNeeded(primaryFile, "", true);
			}
			catch (DatabaseConvertToSqLiteException sqEx) when (sqEx.IsSqlCeNotSupported)
			{
				NuLogger.Error("OpenWorks Production Client cannot open the well file :\\\"" + path, sqEx);
				ContextCoreLogger.Error(DatabaseConvertToSqLiteException.CannotOpenWorkspaceMessage, "", Logger.LogCategories.Default);
				return new Status(ImportStatus.ModelNotValid);
			}
			catch (Exception ex)
			{
				NuLogger.Error("OpenWorks Production Client cannot open the well file :\\\"" + path, ex);
				return new Status(ImportStatus.ModelNotValid);
			}

			using (var removeUnwantedTables = new RemoveUnwantedTables(primaryFile))
			{
				removeUnwantedTables.PrepareDatabaseForImport();
			}
			WellImporter wellImporter = new WellImporter(primaryFile);
            Status status = wellImporter.Initialize(wellHead as WellHead, notifyIfErrorOnCopy);
            if (status.ImportStatus != ImportStatus.Success)
            {
                return status;
            }
			// The lambda returns the caller's object, and ImportWell wraps its whole body in using
			// on it, so that object is disposed when ImportWell ends, even through the early
			// return.
			status = wellImporter.ImportWell(wellHead as WellHead, status, () => disposable);
            return status;
        }

        /// <summary>
        /// Tries Source, then Injector, then WellHead; each helper gets null from the as cast and
        /// returns false for a wrong type, so any other equipment is left unchanged.
        /// </summary>
        private static void ClearAssociatedFluids(IDomainObject domainObject)
        {
            if (ClearSourceFluids(domainObject as Source))
            {
                return;
            }
            if (ClearInjectorFluids(domainObject as Injector))
            {
                return;
            }
            ClearWellHeadFluids(domainObject as WellHead);
        }

        /// <summary>
        /// Clears all three fluid links on a copied source in its own transaction, nested inside
        /// the caller's one.
        /// </summary>
        private static bool ClearSourceFluids(Source source)
        {
            if (source == null)
            {
                return false;
            }
            using (INuTransaction tn = NuDataManager.NewTransaction())
            {
                tn.Lock(source);
                source.AssociatedBlackOilFluid = null;
                source.AssociatedCompositionalFluid = null;
                source.AssociatedMFLFluid = null;
                tn.Commit();
            }
            return true;
        }

        private static bool ClearInjectorFluids(Injector injector)
        {
            if (injector == null)
            {
                return false;
            }
            using (INuTransaction tn = NuDataManager.NewTransaction())
            {
                tn.Lock(injector);
                injector.AssociatedBlackOilFluid = null;
                injector.AssociatedCompositionalFluid = null;
                injector.AssociatedMFLFluid = null;
                tn.Commit();
            }
            return true;
        }

        /// <summary>
        /// Besides the well's own three fluid links, this also clears the links on every
        /// perforation of every borehole.
        /// </summary>
        private static bool ClearWellHeadFluids(WellHead wellHead)
        {
            if (wellHead == null)
            {
                return false;
            }
            using (INuTransaction tn = NuDataManager.NewTransaction())
            {
                wellHead.AssociatedBlackOilFluid = null;
                wellHead.AssociatedCompositionalFluid = null;
                wellHead.AssociatedMFLFluid = null;
                foreach (Borehole borehole in wellHead.Boreholes)
                {
                    foreach (Perforation perforation in wellHead.GetPerforations(borehole))
                    {
                        perforation.AssociatedBlackOilFluid = null;
                        perforation.AssociatedCompositionalFluid = null;
                        perforation.AssociatedMFLFluid = null;
                    }
                }
                tn.Commit();
            }
            return true;
        }

        /// <summary>
        /// Copies every item on the path between the source well and its outlet into the current
        /// workspace and returns the copies in the order FindPathsConnectingNodes gives them.
        /// RestoreConnections chains neighbours in that list, so the order sets the flow of the new
        /// connections. Along the way it fills _copiedObjects, _flowlineMap and _separatorPorts and
        /// copies injector and junction fluids.
        /// </summary>
        private List<IDomainObject> ImportWell(Model sourceModel, WellHead sourceWell,
                                               NonPVTFluidImportOptions nonPVTOption, PVTFluidImportOptions pvtOption)
        {
            List<IDomainObject> importedObjects = new List<IDomainObject>();
            Equipment startEquipment = sourceWell;
            Equipment endEquipment = sourceWell.WellOutletEquipment;
            // Without an outlet the path runs from the well to itself, so only the well is copied.
            if (endEquipment == null)
            {
                endEquipment = startEquipment;
            }
            // Injection wells run from outlet to well. For example, well W with outlet S gives the
            // path S to W, so S's copy comes first in the list and production's last-item rule
            // turns into first-item.
            if (sourceWell.IsInjection)
            {
                startEquipment = sourceWell.WellOutletEquipment;
                endEquipment = sourceWell;
                if (startEquipment == null)
                {
                    startEquipment = endEquipment;
                }
            }

            List<NamedItem> wellPath = sourceModel.DefaultNetwork.FindPathsConnectingNodes(startEquipment, endEquipment).ToList();
            using (INuTransaction tn = NuDataManager.NewTransaction())
            {
                foreach (NamedItem item in wellPath)
                {
                    // Each path item must be Equipment and an OdtDictionaryBase, or the casts here
                    // and below throw InvalidCastException; each copy gets a new GUID string.
                    Equipment createdEquipment = (Equipment)FacadeAccessor.CreateVersion(item.GetType(), item,
                        Guid.NewGuid().ToString(), ProductionWorkspace.CurrentWorkspace.DefaultSource);
                    // Fluid links on the copy are cleared here; the public ImportWell later calls
                    // the FluidsImporter Link methods on the copies.
                    ClearAssociatedFluids(createdEquipment);
                    importedObjects.Add(createdEquipment);
                    _copiedObjects[(OdtDictionaryBase)item] = (OdtDictionaryBase)createdEquipment;
                    // Moves the copy onto the current model's default network so later connections
                    // can be created there.
                    TransactionHelper.InsideTransaction(createdEquipment, tn2 =>
                    {
                        createdEquipment.Network = _currentModel.DefaultNetwork;
                    });

                    Flowline flowline = item as Flowline;
                    if (flowline != null)
                    {
                        _flowlineMap.Add(createdEquipment as Flowline, flowline);
                    }

                    // A port is recorded only when GetSeparatorPort returns a positive value;
                    // Dictionary.Add throws if two connections of the same separator both give
                    // one.
                    Equipment separator = GetSeparator(item);
                    if (separator != null)
                    {
                        foreach (Connection connection in separator.GetConnections())
                        {
                            int port = GetSeparatorPort(connection);
                            if (port > 0)
                            {
                                _separatorPorts.Add(createdEquipment.DurableId.ToString(), port);
                            }
                        }
                    }

                    Injector injector = item as Injector;
                    if (injector != null)
                    {
                        _fluidsImporter.CopyInjectorFluid(sourceModel, injector, nonPVTOption, pvtOption);
                    }

                    Junction junction = item as Junction;
                    // Only junctions flagged TreatAsSource get their fluid copied here.
                    if (junction != null && junction.TreatAsSource)
                    {
                        _fluidsImporter.CopyJunctionFluid(sourceModel, junction, nonPVTOption, pvtOption);
                    }
                }
                tn.Commit();
            }
            return importedObjects;
        }

        /// <summary>
        /// Returns the object as Equipment when it is a two- or three-phase separator, otherwise
        /// null.
        /// </summary>
        private static Equipment GetSeparator(IDomainObject domainObject)
        {
            if (domainObject is TwoPhaseSeparator)
            {
                return domainObject as TwoPhaseSeparator;
            }
            if (domainObject is ThreePhaseSeparator)
            {
                return domainObject as ThreePhaseSeparator;
            }
            return null;
        }

        /// <summary>
        /// Returns a port number from the end side or the start side of the connection, or -1 when
        /// no check matches; only positive results are kept by the caller.
        /// </summary>
        private static int GetSeparatorPort(Connection connection)
        {
            if (connection.EndEquipment is TwoPhaseSeparator && connection.EndPort == 1 || connection.EndPort == 2)
            {
                return connection.EndPort;
            }
            if (connection.StartEquipment is TwoPhaseSeparator && connection.StartPort == 1 || connection.StartPort == 2)
            {
                return connection.StartPort;
            }
            if (connection.EndEquipment is ThreePhaseSeparator && connection.EndPort == 1 || connection.EndPort == 2 || connection.EndPort == 3)
            {
                return connection.EndPort;
            }
            if (connection.StartEquipment is ThreePhaseSeparator && connection.StartPort == 1 || connection.StartPort == 2 || connection.StartPort == 3)
            {
                return connection.StartPort;
            }
            return -1;
        }

        /// <summary>
        /// Opens the source workspace, then checks in order: upgrade need, a model exists, the
        /// model is a single branch, exactly one non-template well, and that well is not advanced.
        /// The fluid options are asked last because they read _currentModel, _importedModel and
        /// _importedWells. Any exception is logged and gives Failure. Only the first status carries
        /// OriginalWellHead; the later failure statuses are created without it.
        /// </summary>
        public Status Initialize(WellHead wellHeadTobeReplaced, INotifyIfErrorOnCopy notifyIfErrorOnCopy)
        {
			try
			{
				this._notifyIfErrorOnCopy = notifyIfErrorOnCopy;
				InitializeData();
				ImportStatus importStatus = ValidateImportWell.IsUpgradeWorkspaceRequired(_importableWorkspace.DataSource);
				Status status = new Status(importStatus) { OriginalWellHead = wellHeadTobeReplaced };
				if (importStatus != ImportStatus.Success)
				{
					return status;
				}
				// The current model takes the first match, but SingleOrDefault on the source
				// throws if it holds more than one model, which the catch turns into Failure.
				_currentModel = (from xx in FacadeAccessor.GetAll<Model>(ProductionWorkspace.CurrentWorkspace.DefaultSource)
						   select xx).FirstOrDefault();
				_importedModel = (from xx in FacadeAccessor.GetAll<Model>(_importableWorkspace.DataSource)
						   select xx).SingleOrDefault();
				if (_importedModel == null)
				{
					return new Status(ImportStatus.UnableToFindModel);
				}

				if (ValidateImportWell.IsSingleBranch(_importedModel) == ImportStatus.NotSingleBrnachModel)
				{
					return new Status(ImportStatus.NotSingleBrnachModel);
				}

				_importedWells = ValidateImportWell.GetNonTemplateWells(_importedModel);
				if (_importedWells.Count > 1)
				{
					return new Status(ImportStatus.MoreThanOneWell);
				}

				if (_importedWells.Count == 0)
				{
					return new Status(ImportStatus.UnableToFindWell);
				}

				if (_importedWells[0].IsAdvancedType())
				{
					return new Status(ImportStatus.ImportAdvancedWell);
				}
				if (status.ImportStatus == ImportStatus.Success)
				{
					nonPVTFluidImportOption = GetFluidsWithConflictingNameUserOption();
					pVTFluidImportOption = GetPVTFuidUserOption();
				}
				return status;
			}
			catch (Exception ex)
			{
				ContextCoreLogger.Error("Cannot import the well file.", ex, "", Logger.LogCategories.Default);
				return new Status(ImportStatus.Failure);
			}
		}

		/// <summary>
		/// For a non-PVT source model, collects names of fluids linked to the well, its
		/// perforations, its outlet, each well string's stream outlet, and the injectors and
		/// junctions on its path. It then lists those that match a name among the current model's
		/// active fluids. Only if that list is not empty and a callback exists is the user asked;
		/// otherwise DontImport is returned.
		/// </summary>
		public NonPVTFluidImportOptions GetFluidsWithConflictingNameUserOption()
		{
			NonPVTFluidImportOptions fluidReplacementOption = NonPVTFluidImportOptions.DontImport;
			if (_currentModel != null)
            {
				// _importedModel is not null-checked here; Initialize has already returned if it
				// was null before calling this.
				if (_importedModel.FluidType != FluidMode.fluidPVT)
				{
					List<Fluid> currentModelFluids = _currentModel.GetActiveFluids().ToList();
					WellHead well = _importedWells.FirstOrDefault();
					if (well != null)
                    {
                        List<Fluid> associatedFluids = new List<Fluid>();					
						foreach (Borehole borehole in well.Boreholes)
						{
						        var associatedPerforationsFluid = well.GetPerforations(borehole).Select(v => v.GetAssociatedFluid(_importedModel));
                                associatedFluids.AddRange(associatedPerforationsFluid);
                        }

                        Fluid associatedWellHeadFluid = well.GetAssociatedFluid(_importedModel);
                        associatedFluids.Add(associatedWellHeadFluid);

                        if (well.WellStreamOutlet != null)
                        {
                            var associatedOutletFluid =
                                well.WellStreamOutlet.GetAssociatedFluid(_importedModel);
                            associatedFluids.Add(associatedOutletFluid);
                        }

                        var wellStream = well.Boreholes.SelectMany(b => b.WellStrings.Select(w => w.StreamOutlet)).Where(s => s != null);
                        associatedFluids.AddRange(wellStream.Select(s => s.GetAssociatedFluid(_importedModel)));

                        List<NamedItem> foundNodes = _importedModel.DefaultNetwork.FindPathsConnectingNodes(well, well.WellOutletEquipment).ToList();
                        associatedFluids.AddRange(foundNodes.OfType<Injector>().Select(l => l.GetAssociatedFluid(_importedModel)));
                        // Unlike the copy step, every junction on the path is used here, not only
                        // those with TreatAsSource.
                        associatedFluids.AddRange(foundNodes.OfType<Junction>().Select(junction => junction.SimpleSource.GetAssociatedFluid(_importedModel)));
						
                        // Drops null fluids and repeated names before matching.
                        var associatedFluidsWithoutNull = new HashSet<string>(associatedFluids.Where(x => x != null).Select(x => x.Name));

						List<string> associatedFluidsName = new List<string>();
                        foreach (var importFluidName in associatedFluidsWithoutNull)
						{
							// Adds a name once for each current fluid of that name. For example,
							// source names {A, B}, with current fluids B and B, give [B, B].
							associatedFluidsName.AddRange(currentModelFluids.Where(currentAssociatedFluid => currentAssociatedFluid.Name == importFluidName).Select(currentAssociatedFluid => importFluidName));
						}
					    if (associatedFluidsName.Any() && this._notifyIfErrorOnCopy != null)
					    {
						    fluidReplacementOption = this._notifyIfErrorOnCopy.GetNonePVTReplacementOption(associatedFluidsName);
						}
					}
				}
			}
			return fluidReplacementOption;
		}

		/// <summary>
		/// Asks the callback only when both models are PVT and both have at least one active fluid;
		/// otherwise it returns DontImport.
		/// </summary>
		public PVTFluidImportOptions GetPVTFuidUserOption()
		{
			PVTFluidImportOptions fluidReplacementOption = PVTFluidImportOptions.DontImport;
			if (_currentModel != null)
			{
				if (_importedModel.FluidType == FluidMode.fluidPVT && _currentModel.FluidType == FluidMode.fluidPVT && _importedModel.GetActiveFluids().Any() && _currentModel.GetActiveFluids().Any())
				{
					fluidReplacementOption = _notifyIfErrorOnCopy.GetPVTReplacementOption();
				}
			}
			return fluidReplacementOption;
		}

		/// <summary>
		/// Runs the whole import inside one transaction and under the disposable from
		/// suspendValidation. The order matters: copies and fluids come first, then the neighbour
		/// of the old branch is found while its connections still exist, then the old branch is
		/// detached and the copies are connected and placed. Studies come last, since they need the
		/// copied-object and fluid maps.
		/// </summary>
		public Status ImportWell([NotNull]WellHead wellHeadTobeReplaced, [NotNull]Status status, [NotNull] Func<IDisposable> suspendValidation)
		{
			using (suspendValidation())
			{
				// Initialize only returns Success with exactly one well, so any other count skips
				// straight to OnImportTaskFinish.
				if (_importedWells.Count == 1)
				{
					var sourceWell = _importedWells.First();
					// A missing outlet only warns; the import goes on and copies just the well.
					if (sourceWell.WellOutletEquipment == null)
					{
						ContextCoreLogger.Warn(CoreResourceStrings.Import_NoWellstreamOutletWarning,
											   CoreResourceStrings.Import_Title);
					}
					using (INuTransaction tn = NuDataManager.NewTransaction())
					{
						// Created from the source model before overrides are unchecked on the
						// current model.
						SimulationSettingsImporter simulationSettingsImporter = new SimulationSettingsImporter(_importedModel);
						SimulationSettingsImporter.UncheckOverrides(_currentModel);

						bool containsNodalMeasurementPoint =
							_importedModel.DefaultNetwork.Connections.SelectMany(c => c.Measurements.OfType<NodalMeasurementPoint>()).Any();
						// Nodal measurement points in the source only cause a warning; the import
						// continues.
						if (containsNodalMeasurementPoint)
						{
							ContextCoreLogger.Warn(CoreResourceStrings.Import_NodalPointWarning, CoreResourceStrings.Import_Title);
						}
						//Import the well
						List<IDomainObject> importedObjects = ImportWell(_importedModel, sourceWell,
															   nonPVTFluidImportOption, pVTFluidImportOption);

                        // An empty copy list returns a new UnableToFindWell status at once,
                        // without the later steps.
                        if (!importedObjects.Any())
                            return new Status(ImportStatus.UnableToFindWell);


                        //Copy Fluids
                        _fluidsImporter.CopyFluids(_importedModel, sourceWell, nonPVTFluidImportOption, pVTFluidImportOption);

					    // The outlet copy matches the path direction chosen in the private
					    // ImportWell. For example, a production path [well, flowline, separator]
					    // gives the separator copy; for injection the outlet is at the front.
					    _importedWellOutlet = sourceWell.IsInjection
					        ? importedObjects.OfType<Equipment>().First()
					        : importedObjects.OfType<Equipment>().Last();

						// With a three-phase separator as source outlet, _connectedEquipment is
						// not set below, so ConnectToWellHead does not link to the old neighbour.
						bool isThreePhase = sourceWell.WellOutletEquipment is ThreePhaseSeparator;
						var nodalPoints = new Dictionary<NodalAnalysisOperation, WellNodalPointPosition>();
						if (wellHeadTobeReplaced != null)
						{
							// Must run before RemoveConnections, because it walks the old well's
							// existing connections.
							Equipment connectedEquipment = FindWellBranchConnectedToWellHead(_currentModel, wellHeadTobeReplaced);
							if (connectedEquipment != null && !isThreePhase)
							{
								_connectedEquipment = connectedEquipment;
							}

							// Clears nodal measurement points on operations whose context is the
							// replaced well.
							nodalPoints = ReplaceExistingWell(wellHeadTobeReplaced, tn);

							// The replaced well and its path to its outlet become ObjectsToDelete,
							// and RemoveConnections detaches them below.
							status.ObjectsToDelete.AddRange(
								RetrieveDependencies(_currentModel, wellHeadTobeReplaced));
						}
						// Simulation settings go from the source well to the copies and from each
						// source flowline to its copy via _flowlineMap, and are then set to local
						// on the current model.
						simulationSettingsImporter.ImportWellheadSimulationSettngs(sourceWell, importedObjects);
						simulationSettingsImporter.ImportFlowlineSimulationSettngs(_flowlineMap);
						SimulationSettingsImporter.SetSimulationsettingsToUseLocal(_currentModel);
						WellHead importedWell = (WellHead)importedObjects.Where(x => x is WellHead).FirstOrDefault();

						_fluidsImporter.LinkFluid(importedWell, _currentModel);

						var injectorInImportedObjects = importedObjects.Where(x => x is Injector).ToList();
						_fluidsImporter.LinkInjectorFluid(injectorInImportedObjects, _currentModel);

						var junctionInImportedObjects = importedObjects.Where(x => x is Junction).ToList();
						_fluidsImporter.LinkJunctionFluid(junctionInImportedObjects, _currentModel);


						// Deletes every connection of the old branch's equipment and collects the
						// flowlines found at either end of those connections.
						status.DisconnectedFlowlines.AddRange(RemoveConnections(status.ObjectsToDelete));


						List<IDomainObject> addConnections = new List<IDomainObject>();

						if (importedWell == null)
						{
							throw new InvalidOperationException();
						}

						// restore the old connections
						List<string> warningsConn = RestoreConnections(_currentModel, importedObjects, importedWell.IsInjection,
															 addConnections).ToList();
						status.Warnings.AddRange(warningsConn);

						// Set only after the connections exist; the outlet is the copy chosen
						// above.
						TransactionHelper.InsideTransaction(importedWell, tn2 =>
						{
							importedWell.WellOutletEquipment = _importedWellOutlet;
						});

						status.ImportedWellHead = importedWell;
						// Copies plus the junction and connections added by RestoreConnections;
						// Concat is lazy over these two lists.
						status.ImportedDomainObjects = importedObjects.Concat(addConnections);
						List<Equipment> importedEquipments =
							status.ImportedDomainObjects.OfType<Equipment>().ToList();
						// Skipped when only one piece of equipment was imported.
						if (importedEquipments.Count() > 1)
						{
							RemoveFlowLineXPositions(tn, status.DisconnectedFlowlines);
						}

						AssignDefaultGeographicalLocations(tn, importedEquipments);

						UpgradeBlackOilFluidAPIAndDeadOilDensity.Upgrade();

						// Placed after all copying and fluid work, because StudyImporter reads
						// _copiedObjects and the fluid map.
						CopyStudiesAndOperations(sourceWell, importedWell, wellHeadTobeReplaced, tn);

						tn.Commit();
					}
				}
				// Disposes the source workspace; another import on this instance needs Initialize
				// again, which opens a new context.
				OnImportTaskFinish();
			}
			return status;
		}

        /// <summary>
        /// For each nodal-analysis operation in WorkspaceDataRoot.Current.Model whose context is
        /// the old well, records where its nodal point sat and clears the point. Operations without
        /// a nodal point are left untouched. The locks use the caller's transaction.
        /// </summary>
        private Dictionary<NodalAnalysisOperation, WellNodalPointPosition> ReplaceExistingWell(WellHead wellToBeReplaced, INuTransaction x)
        {
            Dictionary<NodalAnalysisOperation, WellNodalPointPosition> nodePoints = new Dictionary<NodalAnalysisOperation,WellNodalPointPosition>();
            //** Keep nodal point positions **
            IEnumerable<NodalAnalysisOperation> operations =
                WorkspaceDataRoot.Current.Model.Operations.OfType<NodalAnalysisOperation>().
                    Where(n => n.Context == wellToBeReplaced);
            foreach (NodalAnalysisOperation operation in operations)
            {
                NodalMeasurementPoint nodalMeasurementPoint = operation.MeasurementPoint as NodalMeasurementPoint;
                if (nodalMeasurementPoint == null)
                    continue;
                // A point with a WellString is recorded as BottomHole; one without is recorded as
                // WellHead.
                nodePoints[operation] = nodalMeasurementPoint.WellString != null ? WellNodalPointPosition.BottomHole : WellNodalPointPosition.WellHead;
               
                // Remove NP association
                x.Lock(operation);
                operation.MeasurementPoint = null;
            }

            return nodePoints;
        }

        public void OnImportTaskFinish()
        {
            _importableWorkspace?.Dispose();
        }

        private void InitializeData()
        {
            _importableWorkspace = new WellImportExportDataSourceContext(_importingModelPath, _useShallowCopy);
        }

        /// <summary>
        /// Finds the equipment beside the old well's outlet that lies outside the old branch. For
        /// example, with path [W, F1, S] and outlet S connected to F1 and F2, F1 is on the path, so
        /// F2 is returned. When the outlet is the well itself, the outlet's first connected
        /// equipment is returned. The result is null when nothing matches.
        /// </summary>
        Equipment FindWellBranchConnectedToWellHead(Model model, WellHead wellHead)
        {
            IList<NamedItem> pathDown = new List<NamedItem>();
            Equipment returnEquipment = null;
            Equipment wso = wellHead.GetWellstreamOutlet();
            // Objects are compared by their DurableId strings here and below, not by reference.
            if (((wellHead).DurableId).ToString() != ((wso).DurableId).ToString())
            {

                var connectedWsoWellheadP = wso.GetConnectedEquipment().ToList();
                //Search downstream
                pathDown =
                    model.DefaultNetwork.FindPathsConnectingNodes(wellHead, wso).ToList();
                // Every neighbour on the path is checked, so a later match overwrites the result
                // of an earlier one.
                foreach (Tuple<Equipment, int> el in connectedWsoWellheadP)
                {
                    NamedItem found = pathDown.FirstOrDefault(x => ((x).DurableId).ToString() == ((el.Item1).DurableId).ToString());
                    if (found != null)
                    {
                        // Picks the first neighbour whose id differs from the matched one, which
                        // is not checked against the path.
                        Tuple<Equipment, int> firstOrDefault = connectedWsoWellheadP.FirstOrDefault(x => ((x.Item1).DurableId).ToString() != ((found).DurableId).ToString());
                        if (firstOrDefault != null)
                            returnEquipment = firstOrDefault.Item1;
                    }
                }
            }
            else
            {
                pathDown.Add(wellHead);
                var connectedEquipments = wso.GetConnectedEquipment();
                if (connectedEquipments != null)
                {
                    var firstOrDefault = connectedEquipments.FirstOrDefault();
                    if (firstOrDefault != null) returnEquipment = firstOrDefault.Item1;
                }
            }
            return returnEquipment;
        }

        /// <summary>
        /// Returns the path from the well to its outlet, with the well head added if the path lacks
        /// it.
        /// </summary>
        private static IEnumerable<NamedItem> RetrieveDependencies(Model model, WellHead wellHead)
        {
            List<NamedItem> originalPath = model.DefaultNetwork
                .FindPathsConnectingNodes(wellHead, wellHead.GetWellstreamOutlet()).ToList();
            if (!originalPath.Contains(wellHead))
            {
                originalPath.Add(wellHead);
            }
            return originalPath;
        }


        /// <summary>
        /// Per equipment, opens one transaction, clears both ends of each of its connections, and
        /// deletes them. Flowlines seen at either end are collected first, so a flowline can appear
        /// more than once in the result.
        /// </summary>
        private IEnumerable<Flowline> RemoveConnections(List<NamedItem> objectsToDelete)
        {
            var flowlines = new List<Flowline>();
            foreach (var equipment in objectsToDelete.OfType<Equipment>())
            {
                IEnumerable<Connection> connections = equipment.GetConnections();
                using (var tn = NuDataManager.NewTransaction())
                {
                    foreach (Connection c in connections)
                    {
                        tn.Lock(c);
                        addToList(c.StartEquipment, flowlines);
                        addToList(c.EndEquipment, flowlines);
                        c.StartEquipment = null;
                        c.EndEquipment = null;
                        FacadeAccessor.Delete(c);
                    }
                    tn.Commit();
                }
            }

            return flowlines;
        }

        private static void addToList(Equipment eq, List<Flowline> flowlines)
        {
            Flowline f = eq as Flowline;
            if (f != null)
            {
                flowlines.Add(f);
            }
        }

        /// <summary>
        /// Connects each copy to the next one in list order. A separator that is not last connects
        /// from its recorded port to the next item's InletPort; indexing _separatorPorts throws
        /// KeyNotFoundException if no port was recorded. For example, injection [S, F, W] creates
        /// S–F from S's port, then F–W. The first (injection) or last (production) copy is then
        /// handed to ConnectToWellHead.
        /// </summary>
        private IEnumerable<string> RestoreConnections(Model model, List<IDomainObject> insertedItems, bool isInjection, List<IDomainObject> addItems)
        {
            List<string> warnings = new List<string>();
            var parentNetwork = model.DefaultNetwork;

            //connect all imported equipment through one connection
            for (int x = 0; x < insertedItems.Count - 1; x++)
            {
                Equipment ins1 = (Equipment)insertedItems[x];
                Equipment ins2 = (Equipment)insertedItems[x + 1];
                if (ins1 is TwoPhaseSeparator || ins1 is ThreePhaseSeparator)
                {
                    int port = _separatorPorts[((ins1.DurableId).ToString())];
                    addItems.Add(parentNetwork.CreateConnection(ins1, port, ins2, ins2.InletPort));
                }
                else
                {
                    addItems.Add(parentNetwork.CreateConnection(ins1, ins2));
                }
            }

            // First and Last need at least one Equipment; ImportWell returns earlier on an empty
            // copy list.
            Equipment equipmentFirstOrLast = isInjection ? insertedItems.OfType<Equipment>().First() : insertedItems.OfType<Equipment>().Last();

            warnings.AddRange(ConnectToWellHead(model, equipmentFirstOrLast, isInjection, addItems));
            return warnings;
        }

        /// <summary>
        /// When the end copy is a flowline and the neighbour is a flowline or missing, inserts a
        /// uniquely named junction after it (production) or before it (injection), and that
        /// junction becomes the end. With a neighbour, first connections that have a missing end
        /// are deleted, the direction is decided, and the new link is made through
        /// CreateConnection.
        /// </summary>
        private IEnumerable<string> ConnectToWellHead(Model model, Equipment lastOrFirstImportedItem, bool isInjection, List<IDomainObject> connectionsToAdd)
        {
            List<string> warnings = new List<string>();
            var network = model.DefaultNetwork;
            var isLOFlowline = lastOrFirstImportedItem is Flowline;
            var wwohFlowLine = _connectedEquipment is Flowline;
            bool flag = false;
            if (isLOFlowline && wwohFlowLine || (isLOFlowline && _connectedEquipment == null))
            {
                //Create a junction between the flowlines
                using (var tn = NuDataManager.NewTransaction())
                {
                    string name = DataHelper.GenerateUniqueName(CoreResourceStrings.Flowline_BetweenFlowlines_Junction,
                                                                model.GetExistingNames());
                    Junction j = network.CreateJunction(name);
                    // The junction is committed before the connections to it are created.
                    tn.Commit();

                    if (isInjection)
                    {
                        Connection c = network.CreateConnection(j, lastOrFirstImportedItem);
                        lastOrFirstImportedItem = j;
                        connectionsToAdd.Add(j);
                        connectionsToAdd.Add(c);
                    }
                    else
                    {
                        Connection c = network.CreateConnection(lastOrFirstImportedItem, j);
                        lastOrFirstImportedItem = j;
                        connectionsToAdd.Add(j);
                        connectionsToAdd.Add(c);
                    }
                }
            }

            //connect the last imported object to the old well well
            if (_connectedEquipment != null)
            {
                // When the neighbour has both ConnectionsFrom and ConnectionsTo, the first of each
                // is deleted if one of its ends is null, and the direction stays normal.
                if (_connectedEquipment.ConnectionsFrom.Count > 0 &&
                    _connectedEquipment.ConnectionsTo.Count > 0)
                {
                    var c1 = _connectedEquipment.ConnectionsFrom.FirstOrDefault();
                    var c2 = _connectedEquipment.ConnectionsTo.FirstOrDefault();
                    if (c1 != null)
                    {
                        if (c1.StartEquipment == null || c1.EndEquipment == null)
                        {
                            using (var tn = NuDataManager.NewTransaction())
                            {
                                tn.Lock(c1);
                                FacadeAccessor.Delete(c1);
                                tn.Commit();
                            }
                        }
                    }
                    if (c2 != null)
                    {
                        if (c2.StartEquipment == null || c2.EndEquipment == null)
                        {
                            using (var tn = NuDataManager.NewTransaction())
                            {
                                tn.Lock(c2);
                                FacadeAccessor.Delete(c2);
                                tn.Commit();
                            }
                        }
                    }
                }
                else if (!isInjection && _connectedEquipment.ConnectionsTo.Count > 0)
                {
                    flag = true;
                }
                else if (isInjection && _connectedEquipment.ConnectionsFrom.Count > 0)
                {
                    flag = true;
                }

                CreateConnection(network, lastOrFirstImportedItem, flag);
            }
            else
            {
                if (lastOrFirstImportedItem == null)
                    warnings.Add(CoreResourceStrings.ImportMsgNoWellstreamOutlet);
            }
            return warnings;
        }

        /// <summary>
        /// With reverseDirection the neighbour becomes the start and the imported end becomes the
        /// end; otherwise it is the other way round. A three-phase separator end uses the network's
        /// own CreateConnection, and any other end uses explicit ports.
        /// </summary>
        private void CreateConnection
            (Network parentNetwork, Equipment lastOrFirstImportedItem, bool reverseDirection)
        {
            Equipment here = reverseDirection ? _connectedEquipment : lastOrFirstImportedItem;
            Equipment there = reverseDirection ? lastOrFirstImportedItem : _connectedEquipment;

            if (lastOrFirstImportedItem is ThreePhaseSeparator)
            {
                parentNetwork.CreateConnection(here, there);
                return;
            }

            CreateConnection(parentNetwork, here, there);
        }

        /// <summary>
        /// Chooses a port for a new connection: -1 for a junction, 2 for a two-phase separator, 0
        /// with no connections. Otherwise it takes the other of ports 0 and 1 from the equipment's
        /// side of its first connection. For example, a first connection that starts at this
        /// equipment on port 1 gives 0, and one on port 0 gives 1.
        /// </summary>
        private int GetStartOrEquipmentConnection(Equipment equipment)
        {
            var connection = -2;
            //we don't want that in 1phase model
            if (equipment is Junction)
            {
                connection = -1;
                return connection;
            }
            if (equipment is TwoPhaseSeparator)
            {
                return 2;
            }
            if (!equipment.GetConnections().Any())
            {
                return 0;
            }
            Connection c = equipment.GetConnections().First();
            if (c.StartEquipment == equipment)
            {
                connection = c.StartPort != 0 ? 0 : 1;
            }
            else
            {
                connection = c.EndPort != 0 ? 0 : 1;
            }
            return connection;
        }

        /// <summary>
        /// Creates the connection in its own transaction, with here as start and there as end, and
        /// ports from GetStartOrEquipmentConnection.
        /// </summary>
        private void CreateConnection(Network parentNetwork, Equipment here, Equipment there)
        {
            var hereConnection = GetStartOrEquipmentConnection(here);
            var thereConnection = GetStartOrEquipmentConnection(there);
            using (var tn = NuDataManager.NewTransaction())
            {
                Connection connection = FacadeAccessor.Create<Connection>(parentNetwork.DataSource);
                connection.Network = parentNetwork;
                connection.StartEquipment = here;
                connection.StartPort = hereConnection;
                connection.EndEquipment = there;
                connection.EndPort = thereConnection;
                tn.Commit();
            }
        }

        /// <summary>
        /// Deletes only the non-vertex survey points of each flowline, using the caller's
        /// transaction; ToList fixes the set before deleting.
        /// </summary>
        private static void RemoveFlowLineXPositions(INuTransaction tn, IList<Flowline> fls)
        {
            foreach (Flowline fl in fls)
            {
                IEnumerable<SimpleGeographicSurvey> simpleGeographicSurveys = fl.SimpleGeographicSurveys;
                SimpleGeographicSurveyAccessor sgsa = SimpleGeographicSurveyAccessor.GetFacadeAccessor(((IDomainObject)fl).FacadeAccessor.Host);
                foreach (SimpleGeographicSurvey sgs in simpleGeographicSurveys.Where(x => x.IsVertex == false).ToList())
                {
                    tn.Lock(sgs);
                    sgsa.Delete(sgs);
                }
            }
        }

        /// <summary>
        /// Flowline copies lose their survey points, and all other equipment gets a surface
        /// location with NaN values. Except also drops repeated items from the non-flowline list.
        /// </summary>
        private static void AssignDefaultGeographicalLocations(INuTransaction tn, [CanBeNull]IList<Equipment> equipments)
        {
            List<Flowline> flowlines = equipments.OfType<Flowline>().ToList();
            List<Equipment> nonFlowEquipment = equipments.Except(flowlines).ToList();
            SetGeographicalLocationOfAllFlowlineVertices(tn, flowlines);
            SetLocationOfEquipment(tn, nonFlowEquipment);
        }

        private static void SetGeographicalLocationOfAllFlowlineVertices(INuTransaction tn, List<Flowline> flowlines)
        {
            foreach (Flowline fl in flowlines)
            {
                SetFlowLineVertices(tn, fl);
            }
        }

        /// <summary>
        /// Deletes every survey point of the flowline, vertices included, unlike
        /// RemoveFlowLineXPositions.
        /// </summary>
        private static void SetFlowLineVertices(INuTransaction tn, Flowline fl2)
        {
            SimpleGeographicSurveyAccessor sgsa = SimpleGeographicSurveyAccessor.GetFacadeAccessor(((IDomainObject)fl2).FacadeAccessor.Host);
            foreach (SimpleGeographicSurvey sgs in fl2.SimpleGeographicSurveys.ToList())
            {
                tn.Lock(sgs);
                sgsa.Delete(sgs);
            }
        }

        /// <summary>
        /// Each piece of equipment gets a new surface location from its own network, with all four
        /// values NaN.
        /// </summary>
        private static void SetLocationOfEquipment(INuTransaction tn, IList<Equipment> otherEquipments)
        {
            if (!otherEquipments.Any())
                return;
            foreach (Equipment eq in otherEquipments)
            {
                tn.Lock(eq);
                eq.Location = eq.Network.CreateSurfaceLocation(double.NaN, double.NaN, double.NaN, double.NaN);
            }
        }

        /// <summary>
        /// Skipped when either well is null. The replaced well may be null, and the maps and the
        /// caller's transaction are passed on to StudyImporter.
        /// </summary>
        private void CopyStudiesAndOperations(WellHead fromWell, WellHead toWell, WellHead replacedWell, INuTransaction tn)
        {
            if (fromWell == null || toWell == null)
                return;

            var copier = new StudyImporter(_importedModel, _currentModel, fromWell, toWell, replacedWell, this._copiedObjects, _fluidsImporter.CopiedFluidsMap, tn);
            copier.ImportStudiesAndOperations();
        }

    }
}
