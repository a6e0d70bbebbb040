/*
 * Holds the root data object of a production workspace, plus static state recording which root is
 * current. Static members either create an empty workspace database or open an existing project
 * file, then return the root exposed by the new ProductionWorkspace. Opening runs database
 * conversion, a version upgrade, secondary file preparation, a result upgrade and several
 * post-open fixes before it returns. SetCurrent and the workspace-closed handler share the static
 * s_current that Current and GetModel read. Instance properties forward each persisted attribute
 * to an implementation object and register getters and setters by name, and Close notifies the
 * event sequencer, resets owning workspaces, then clears the fluid link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [System.Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class WorkspaceDataRoot : OdtDictionaryBase, IDomainObject, INuIdentifiable, IWorkspaceDataRoot
    {
        /// <summary>
        ///     Occurs before the current workspace changes, or when the current workspace is set to null.
        /// </summary>
        public static EventHandler CurrentWorkspaceChanging { get; set; }
        /// <summary>
        ///     Occurs after the current workspace has changed, or when the current workspace is set.
        /// </summary>
        public static EventHandler CurrentWorkspaceChanged { get; set; }


        /// <summary>
        /// Has the Wells and Flowlines correlation been updated since last check.
        /// </summary>
        public bool WellsAndFlowlinesCorrelationsUpdated { get; set; } = true;

        /// <summary>
        /// Backing store for Current; written by SetCurrent and set back to null by
        /// OnWorkspaceClosed when the closed workspace's default source matches this root's data
        /// source.
        /// </summary>
        private static WorkspaceDataRoot s_current;

        /// <summary>
        /// Cached study collection; OnUncache resets it to null together with the base cache reset.
        /// </summary>
        private IDomainObjectCollection<Study> m_studies;

        /// <summary>
        ///     The currently active workspace.
        /// </summary>
        public static WorkspaceDataRoot Current
        {
            // Returns whatever SetCurrent last stored, which can be null before the first call or
            // after the matching workspace has closed.
            get { return s_current; }
        }

        /// <summary>
        /// Gets the model of the current work space root
        /// </summary>
        public static Model GetModel()
        {
            // Each failure case logs at info level and returns null instead of throwing, so
            // callers must handle null; a current root whose Model is null is logged as a
            // corrupted workspace.
            if (Current == null)
            {
                NuLogger.Info(CoreStrings.InitializationException_WorkspaceNull);
                return null;
            }

            if (Current.Model == null)
            {
                NuLogger.Info(CoreStrings.WorkspaceCorrupted_ErrorMessage);
                return null;
            }

            return Current.Model;
        }
        /// <summary>
        /// Is this a server workspace
        /// </summary>
        public bool IsServerWorkspace { get; set; }
        /// <summary>
        /// Like IsServerWorkspace, this flag lives on the facade object itself; it is not forwarded
        /// to the implementation and does not appear in the attribute getter or setter maps.
        /// </summary>
        public bool IsModelManagementWorkspace { get; set; }

        /// <summary>
        ///		Returns whether the current workspace root is valid
        /// </summary>
        public static bool IsWorkspaceValid
        {
            get
            {
                // Validity is judged from ProductionWorkspace.CurrentWorkspace, not from
                // s_current, so this can be true while Current is null or refers to a different
                // root.
                if (ProductionWorkspace.CurrentWorkspace == null)
                {
                    return false;
                }
                // A workspace that is in the middle of closing counts as invalid.
                return !ProductionWorkspace.CurrentWorkspace.IsClosing;
            }
        }

        /// <summary>
        /// Set the current Workspace Root.
        /// </summary>
        public static void SetCurrent(WorkspaceDataRoot workspaceRoot)
        {
            // The changing event fires only when a previous root exists, with that old root as
            // sender; replacing a null current raises no changing event.
            if (Current != null)
            {
                // Copying the delegate to a local before the null check keeps it from changing
                // between the test and the call.
                var handle = CurrentWorkspaceChanging;
                if (handle != null)
                    handle(Current, null);
            }
            s_current = workspaceRoot;
            // Changed fires after every assignment, with the new root as sender (possibly null)
            // and null event args.
            EventHandler currentWorkspaceChangedHandler = CurrentWorkspaceChanged;
            if (currentWorkspaceChangedHandler != null)
                currentWorkspaceChangedHandler(Current, null);

            // The closed subscription is only made while a root is current.
            if (Current != null)
            {
                // Removing before adding leaves at most one subscription of this handler, however
                // many times SetCurrent is called with a root.
                NuDataManager.WorkspaceEvents.Closed -= OnWorkspaceClosed;
                NuDataManager.WorkspaceEvents.Closed += OnWorkspaceClosed;
            }
        }

        /// <summary>
        /// Sets s_current to null without raising CurrentWorkspaceChanging or
        /// CurrentWorkspaceChanged; closes of other workspace types, or of workspaces whose default
        /// source differs from the current root's data source, leave it unchanged.
        /// </summary>
        private static void OnWorkspaceClosed(object sender, NuWorkspaceEventArgs e)
        {
            var ps = e.Workspace as ProductionWorkspace;
            if (s_current != null && ps != null && ps.DefaultSource == s_current.DataSource)
                s_current = null;
        }

        /// <summary>
        /// Only a fresh create (isCreate true, isClone false) fills defaults after base
        /// initialization: the reference coordinate system, a new Model in this root's data source,
        /// a new GUID string and the Network workspace type.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            // Handle create
            if (isCreate && !isClone)
            {
                // Set the default coordinate system
                CoordSystem = CoreResourceStrings.CoordSystemReference;

                // Create the model
                Model = Infrastructure.Toolkit.Common.FacadeAccessor.Create<Model>(DataSource);

                // Generate a GUID for this workspace.
                WorkspaceGuid = Guid.NewGuid().ToString();
                // New roots start as Network; OpenWorkspaceCore rewrites the type on open when the
                // caller requests a different one.
                WorkspaceType = WorkspaceType.Network;
            }
        }

        /// <summary>
        ///		Returns true if the workspace root is empty. i.e. Studies is empty, and
        ///		Model has no data in it.
        /// </summary>
        public bool IsEmpty()
        {
            // Example: one study with no task executions passes these first checks; two studies,
            // or one study with at least one task execution, make the workspace non-empty.
            if (Studies.Count > 1)
                return false;

            if (Studies.Count == 1 && Studies[0].TaskExecutions.Count > 0)
                return false;

            if (Model == null)
                // This is odd, we have a workspace with no model. But Studies is empty and we can assume the workspace is empty.
                return true;

            Model model = Model;

            // Template fluids do not count as data: a model whose fluid count equals its template
            // fluid count passes, while one extra fluid makes it non-empty.
            if (model.Fluids.Count > model.GetTemplatFluids().Count())
                return false;

            if (model.Operations.Count > 0)
                return false;

            if (model.DefaultNetwork == null)
                // This is odd, we have a model with no network. But Operations and Fluids are empty so we can assume the model is empty.
                return true;

            // The network counts as empty with no equipment, or with exactly one item that is a
            // WellHead with a non-null Model; it must also have no zones, no surface measurement
            // points and at most one flow correlation. Example: one linked wellhead, zero zones
            // and one correlation give true, while a second correlation gives false.
            Network network = model.DefaultNetwork;

            // Even if the network has just a wellhead (which is created by default) the model should be considered empty
            if (network.Equipment.Count == 0 || (network.Equipment.Count == 1 && network.Equipment[0] is WellHead && ((WellHead)network.Equipment[0]).Model != null))
                // Check if there are any Zones, measurement points, equipment, or flow correlations (other than the default one assigned to the network)
                if (network.Zones.Count == 0 &&
                    !network.SurfaceMeasurementPoints.Any() &&
                    network.FlowCorrelations.Count <= 1)
                    return true;

            // Any other network content, including a single wellhead whose Model is null, falls
            // through to false.
            return false;
        }

        /// <summary>
        /// Close does not change Current; that only happens through SetCurrent or the
        /// workspace-closed handler. Steps run in order: sequencer, reset of owning workspaces,
        /// then the fluid link.
        /// </summary>
        public void Close()
        {
            // Notify sequencer first about closing in order to obtain data needed from workspace before it close things.
            var sequencer = ServiceDirectory.GetService<IWorkspaceEventSequencer>();
            // The sequencer service is optional and the notification is skipped without one; the
            // reset query below snapshots the matching workspaces with ToList before any reset
            // runs.
            if (sequencer != null)
                sequencer.WorkspaceClosed();

            // Reset the workspaces that belong to this root.
            ProductionWorkspace.NuWorkspaceManager.Workspaces.OfType<ProductionWorkspace>().Where(z => z.DefaultWorkspaceRoot == this).ToList().ForEach(i => i.ResetWorkspace());

            // Any exception from the factory lookup or either clear call is caught and dropped, so
            // Close returns normally even if the fluid link fails.
            try
            {
                PipesimCSLink.IPsBlackOilFluidFactory bof = PipesimCSLink.PsLink.GetBlackOilFluidFactory();
                // Black-oil fluids are cleared from the factory before the whole link is cleared.
                bof.ClearAllFluids();
                // make sure no fluids defined in link anymore
                PipesimCSLink.PsLink.clink_clear_all();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Null unless OpenWorkspaceCore ran an upgrade, in which case it holds the version
        /// returned by the upgrade service; ResetUpgradedFromVersion replaces it with the latest
        /// known version.
        /// </summary>
        public Version UpgradedFromVersion { get; private set; }

        public void ResetUpgradedFromVersion()
        {
            IVersionHandlingService versionHandlingService = VersionHandlingService.GetService();
            // After this the value equals LatestVersion of the version handling service, which
            // OpenWorkspaceCore sets during each open that reaches the upgrade status check.
            UpgradedFromVersion = versionHandlingService.LatestVersion;
        }

        /// <summary>
        /// Creates a <see cref="ProductionWorkspace"/> with empty database.
        /// </summary>
        /// <param name="progressHandler">Used to handle the progress of the workspace creation.</param>
        /// <returns>Returns the root of the new <see cref="ProductionWorkspace"/>.</returns>
        public static WorkspaceDataRoot Create(WorkspaceType type, Action<string> progressHandler)
        {
            // Create supplies no file path, so the new root is named with the default
            // new-workspace string.
            return CreateEmptyWorkspace(type, progressHandler);
        }

        private static WorkspaceDataRoot CreateEmptyWorkspace(WorkspaceType type, Action<string> progressHandler, string fullFilePath = null)
        {
            // Steps run in order inside one performance scope: report progress, create the
            // database from the empty template through the archive service, point a connection
            // string at it, build a ProductionWorkspace, let it replace the previous workspace,
            // then create the root in it.
            using (PerformanceLogger.StartScope(StringResources.PerformanceScopeRegion_CreateEmptyWorkspace))
            {
                progressHandler(CoreResourceStrings.ProgressMessage_CreatingWorkspace);

                // Create the database file.
                IArchiveService archiveService = ServiceDirectory.GetService<IArchiveService>();
                // The location returned by the archive service becomes the connection's data
                // source; the template path itself is never used as the connection target.
                string emptyDatabaseLocation = archiveService.Create(EmptyDatabaseManager.EmptyDatabaseFullPath);

                // Set the project file as the local file.
                IDatabaseService databaseService = ServiceDirectory.GetService<IDatabaseService>();
                var connStringBuilder = databaseService.NewConnectionString(null);
                connStringBuilder[CoreResourceStrings.ModelConnectionKey_DataSource] = emptyDatabaseLocation;

                // Create a new workspace pointing to the created database and create a default domain model.
                ProductionWorkspace newWorkspace = new ProductionWorkspace(connStringBuilder.ConnectionString);
                ProductionWorkspace.ReplacePreviousWorkspace(newWorkspace);
                // With a path, the root is named after the file name without its extension, so
                // "Field A.ext" gives "Field A".
                newWorkspace.CreateWorkspaceRoot(fullFilePath == null ? CoreResourceStrings.NewWorkspace : Path.GetFileNameWithoutExtension(fullFilePath), type);
                // The returned root is whatever CreateWorkspaceRoot left as the new workspace's
                // DefaultWorkspaceRoot.
                return newWorkspace.DefaultWorkspaceRoot;
            }
        }

        /// <summary>
        /// Is file able to be opened.
        /// </summary>
        public static bool CanOpen(string referenceModelPath)
        {
            // A missing file, or a null or empty path, yields false because File.Exists returns
            // false for them.
            if (!File.Exists(referenceModelPath)) return false;
            var ext = new FileInfo(referenceModelPath).Extension;

            // The extension, including its leading dot, is matched case-insensitively with
            // EndsWith against the three project extensions, so an upper-case variant of a
            // supported extension is accepted.
            return ext.EndsWith(ProjectFileSpec.Extension_PMW, StringComparison.InvariantCultureIgnoreCase)
                   || ext.EndsWith(ProjectFileSpec.Extension_WPF, StringComparison.InvariantCultureIgnoreCase)
                   || ext.EndsWith(ProjectFileSpec.Extension_PWT, StringComparison.InvariantCultureIgnoreCase);
        }

        public static WorkspaceDataRoot Open(string referenceModelPath, 
                                             WorkspaceType type, 
                                             IDelfiServerService delfiService, 
                                             Action<string> progressHandler, 
                                             IStatus status, 
                                             List<Action> upgradeActions = null)
        {
            // Open only passes through; a null upgradeActions list is replaced inside
            // OpenWorkspaceCore.
            return OpenWorkspaceCore(referenceModelPath, type, delfiService, progressHandler, status, upgradeActions);
        }

        /// <summary>
        /// Opening runs in a fixed order: check the extension, open the primary file, convert the
        /// database if needed, build a workspace, check and run any upgrade, replace the previous
        /// workspace, load the single root, prepare secondary files, upgrade results, store the
        /// requested type, restore state, then apply fixes and notify the sequencer. A null return
        /// means a required upgrade produced no version; unsupported files throw
        /// NotSupportedException.
        /// </summary>
        public static WorkspaceDataRoot OpenWorkspaceCore(string referenceModelPath, 
                                                          WorkspaceType type, 
                                                          IDelfiServerService delfiService, 
                                                          Action<string> progressHandler, 
                                                          IStatus status, 
                                                          List<Action> upgradeActions)
        {
            // Makes sure the upgrade service always receives a non-null list.
            if (upgradeActions == null)
            {
                upgradeActions = new List<Action>();
            }

            // Checked before the status or trace scope is set up, so an unsupported path throws
            // without touching PerformanceTraceLogger.
            if (!CanOpen(referenceModelPath))
            {
                string message = CoreStrings.NotSupportedFileType;
                throw new NotSupportedException(message);
            }

            // Trace output goes to the caller's status object; the outer scope is disposed in the
            // finally block, so it closes on normal return, on the early null return and on
            // exceptions.
            PerformanceTraceLogger.Status = status;
            IDisposable workspaceScope = PerformanceTraceLogger.StartScope(@"Workspace preparation - " + referenceModelPath);

            try
            {
                WorkspaceDataRoot root;
                using (PerformanceLogger.StartScope(StringResources.PerformanceScopeRegion_OpenExistingWorkspace))
                {
                    progressHandler(string.Format(CoreResourceStrings.ProgressMessage_OpeningWorkspace, referenceModelPath));

                    string fullFilePath;
                    IArchiveService archiveService = ServiceDirectory.GetService<IArchiveService>();
                    using(PerformanceTraceLogger.StartScope("OpenPrimaryFile"))
                    {
                        // The connection string and the database conversion use the path the
                        // archive service returns here, while referenceModelPath is kept for
                        // naming, logging and ProjectFullPath.
                        fullFilePath = archiveService.OpenPrimaryFile(referenceModelPath, delfiService);
                    }

                    IDatabaseService databaseService = ServiceDirectory.GetService<IDatabaseService>();

                    NuLogger.Info("Opened " + referenceModelPath + " as remote ");


                    System.Data.Common.DbConnectionStringBuilder connStringBuilder = databaseService.NewConnectionString(null);
                    connStringBuilder[CoreResourceStrings.ModelConnectionKey_DataSource] = fullFilePath;

                    IDatabaseConverter dbConverter = ServiceDirectory.GetService<IDatabaseConverter>();
                    // Conversion runs before the workspace is built on the file, so the workspace
                    // opens the converted database.
                    dbConverter.ConvertDatabaseIfNeeded(fullFilePath, string.Empty, true);

                    ProductionWorkspace newWorkspace;
                    using (PerformanceTraceLogger.StartScope("NewWorkspace"))
                    {
                        newWorkspace = new ProductionWorkspace(connStringBuilder.ConnectionString);
                    }

                    Version version = null;

                    IWorkspaceUpgradeService upgradeService = ServiceDirectory.GetService<IWorkspaceUpgradeService>();

                    Version latestVersion;
                    UpgradeStatus upgradeStatus;
                    using (PerformanceTraceLogger.StartScope("UpgradeStatus"))
                    {
                        // latestVersion is filled here and used twice later: as the latest known
                        // version when no upgrade is possible, and as the input to
                        // FixPumpBoundaryConditions.
                        upgradeStatus = upgradeService.GetUpgradeStatus(newWorkspace.DefaultSource, out latestVersion);
                    }

                    IVersionHandlingService versionHandlingService = VersionHandlingService.GetService();
                    // NotPossible does not stop the open. It is treated as NotRequired, the
                    // reported version becomes the latest known version, and a warning naming the
                    // application version is logged and sent to the message accumulator with show
                    // set to true.
                    if (upgradeStatus == UpgradeStatus.NotPossible)
                    {
                        upgradeStatus = UpgradeStatus.NotRequired;
                        versionHandlingService.SetLatestVersion(latestVersion);

                        Version versionFromAssembly = upgradeService.GetAppVersion(newWorkspace.DefaultSource);
                        string warningMessageText = string.Format(CoreStrings.UpgradeNotPossibleMessage, versionFromAssembly);
                        LogMessageWithProjectService(warningMessageText, CoreStrings.OpenProjectWarningCaption, JournalEntrySeverity.Warning, true);
                    }
                    else
                    {
                        // Otherwise the latest known version is the one held by the upgrade action
                        // factory.
                        versionHandlingService.SetLatestVersion(UpgradeActionFactory.LatestVersion);
                    }

                    // Only Required runs an upgrade; NotRequired goes straight to replacing the
                    // previous workspace and leaves version null.
                    if (upgradeStatus == (UpgradeStatus.Required))
                    {
                        progressHandler(CoreResourceStrings.ProgressMessage_UpgradingWorkspace);
                        using (PerformanceTraceLogger.StartScope("UpgradeWorkspace"))
                        {
                            version = upgradeService.Upgrade(newWorkspace.DefaultSource, upgradeActions, status);
                        }
                        
                        // A null version ends the open before the new workspace replaces the
                        // previous one, so the previously open workspace stays in place; the
                        // finally block still disposes the trace scope.
                        if (version == null)
                        {
                            return null;
                        }
                    }

                    ProductionWorkspace.ReplacePreviousWorkspace(newWorkspace);

                    // Get the WorkspaceRoot.
                    WorkspaceDataRoot rs;
                    using(PerformanceTraceLogger.StartScope("GetSingleWork"))
                    {
                        // Single throws if the database holds no root or more than one, so an
                        // openable project has exactly one WorkspaceDataRoot.
                        rs = Infrastructure.Toolkit.Common.FacadeAccessor.GetAll<WorkspaceDataRoot>(newWorkspace.DefaultSource).Single();
                    }

                    // Map DurableId to Study names.
                    var dict = rs.Studies.ToDictionary(x => x.DurableId, x => x.Name);

                    // Prepare all the databases for this workspace.
                    using (PerformanceTraceLogger.StartScope("PrepareSecondaryFiles"))
                    {
                        // The map from study DurableId to study name drives secondary file
                        // preparation, and its keys select which study results are upgraded;
                        // ToDictionary throws if two studies share a DurableId.
                        archiveService.PrepareSecondaryFiles(dict);
                    }

                    using (PerformanceTraceLogger.StartScope("UpgradeResults"))
                    {
                        try
                        {
                            // version is non-null only after the upgrade above has run, so results
                            // are upgraded only for upgraded projects.
                            if (version != null)
                            {
                                progressHandler(CoreResourceStrings.ProgressMessage_UpgradingResults);
                                ServiceDirectory.GetService<IResultService>().Upgrade(version, dict.Keys);
                            }
                        }
                        catch (Exception e)
                        {
                            // Result upgrade failures are reported to status as both an error and
                            // an exception but do not stop the open; with a null status nothing is
                            // reported.
                            if (status != null)
                                status.SignalError(string.Format(CoreResourceStrings.ResultUpgradeErrorMessage, e));
                            if (status != null)
                                status.SignalException(e);
                        }
                    }

                    // The stored type is rewritten only when it differs from the requested one,
                    // inside a transaction that locks the root against the new workspace before
                    // the write and commits after.
                    if (rs.WorkspaceType != type)
                    {
                        // Store the requested workspace type.
                        using (var transaction = NuDataManager.NewTransaction())
                        {
                            transaction.Lock(rs, newWorkspace);
                            rs.WorkspaceType = type;
                            transaction.Commit();
                        }
                    }

                    progressHandler(CoreResourceStrings.ProgressMessage_RestoringWorkspaceState);
                    using (PerformanceTraceLogger.StartScope("OpenWorkspaceRoot"))
                    {
                        // The root is named after the project file name without its extension.
                        newWorkspace.OpenWorkspaceRoot(rs, Path.GetFileNameWithoutExtension(referenceModelPath));
                    }

                    root = newWorkspace.DefaultWorkspaceRoot;
                    // Stays null when no upgrade ran.
                    root.UpgradedFromVersion = version;

                    // ProjectFullPath records the path the caller passed, not the path from the
                    // archive service.
                    root.Model.ProjectFullPath = referenceModelPath;

                    // The fixer service is optional and runs only when registered.
                    IWepApiProjectFixer fixer = ServiceDirectory.GetService<IWepApiProjectFixer>();
                    if (fixer != null)
                    {
                        using (PerformanceTraceLogger.StartScope("WorkspaceFillFixer"))
                        {
                            fixer.Fix();
                        }
                    }          

                    using (PerformanceTraceLogger.StartScope("FixPumpBoundaryConditions"))
                    {
                        // Reads the model through DataHelper.GetCurrentWorkspaceModel rather than
                        // from root, and takes the version reported by the upgrade status check
                        // above.
                        FixPumpBoundaryConditions(latestVersion, status);
                    }
                        
                    
                    UpgradeBlackOilFluidAPIAndDeadOilDensity.Upgrade();
                }

                // The sequencer is told the workspace is ready only after the inner scope has
                // finished loading and fixing; it receives ProductionWorkspace.CurrentWorkspace
                // rather than newWorkspace.
                IWorkspaceEventSequencer sequencer = ServiceDirectory.GetService<IWorkspaceEventSequencer>();
                if (sequencer != null)
                {
                    using (PerformanceTraceLogger.StartScope("Sequencer.Start"))
                    {
                        sequencer.WorkspaceReady(ProductionWorkspace.CurrentWorkspace);
                    }
                }

                using (PerformanceTraceLogger.StartScope("LogProjectVersionInfo"))
                {
                    LogVersionInfo(status);
                }

                // Optimizer categories are initialized on Current, the static root set through
                // SetCurrent, which this method never assigns; the step is skipped if Current is
                // null or has no model.
                if(Current != null && Current.Model != null)
                {
                    using (PerformanceTraceLogger.StartScope("InitializeOptimizerCategories"))
                    {
                        Current.Model.InitializeOptimizerCategories();
                    }
                }
                return root;
            }
            finally
            {
                // Disposing the outer trace scope here covers every exit path of the method.
                if (workspaceScope != null)
                {
                    workspaceScope.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Example: Major 204 returns at once; Major 150 only fixes system-performance boundary
        /// condition names; Major 111 or lower also removes invalid boundary conditions from
        /// single-branch operations.
        /// </summary>
        private static void FixPumpBoundaryConditions(Version latestVersion, IStatus status)
        {
            // A null version is logged and signalled, and the method returns without changing
            // anything.
            if (latestVersion == null)
            {
                ContextCoreLogger.Error(@"Latest version was null during operation fix.", nameof(FixPumpBoundaryConditions), LogCategories.User);
                if (status != null)
                {
                    status.SignalError(@"Latest version was null during operation fix.");
                }

                return;
            }

            // V203 is the last version where a missing name generated a non-user friendly default name (e.g. "Pressure 9" not "Pressure 1")
            // V111 is the last version where the Pump system pressure boundary condition is unnecessary
            if (latestVersion.Major > 203)
            {
                return;
            }

            // Example: Major 150 gives false, so only the name fix below runs; Major 111 gives
            // true and both fixes run.
            bool deletePumpSystemPressureBoundaryCondition = latestVersion.Major <= 111;

            Model workspaceModel = DataHelper.GetCurrentWorkspaceModel();

            if(workspaceModel == null)
            {
                return;
            }
            
            // The priming scope wraps the query and both fixes, and is disposed on the early
            // return as well.
            using (Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
            {
                try
                {
                    // Only operations belonging to the current workspace model are fetched.
                    IList<Operation> operations = Infrastructure.Toolkit.Common.FacadeAccessor.Query<Operation>(workspaceModel.DataSource, new OperationAccessor.QueryCriteria
                    {
                        Model = workspaceModel
                    });

                    if (operations.Count <= 0)
                    {
                        return;
                    }

                    // Boundary conditions for all fetched operations are primed in one call before
                    // either loop reads them.
                    OperationAccessor.PrimeBoundaryConditions(operations, null);
                    
                    if (deletePumpSystemPressureBoundaryCondition)
                    {
                        foreach (SingleBranchOperation singleBranchOperation in operations.OfType<SingleBranchOperation>())
                        {
                            FixIrrelevantProperty(singleBranchOperation, status);
                        }
                    }

                    // The name fix runs for every SystemPerformanceOperation, whether or not
                    // invalid boundary conditions were removed.
                    foreach (SystemPerformanceOperation systemPerformanceOperation in operations.OfType<SystemPerformanceOperation>())
                    {
                        systemPerformanceOperation.FixBoundaryConditionName();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the query or the fixes is reported to status as an error
                    // and an exception, and the method still returns normally.
                    if (status != null)
                    {
                        status.SignalError(@"Failed to Fix boundary conditions. Error: " + ex.Message);
                    }

                    if (status != null)
                    {
                        status.SignalException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Operations of the three listed types lose all their boundary conditions; others lose
        /// only those IsBoundaryConditionValid rejects. The check compares exact runtime types with
        /// GetType, so subclasses of the listed types go through the validity filter instead.
        /// </summary>
        private static void FixIrrelevantProperty(SingleBranchOperation singleBranchOperation, IStatus status)
        {
            try
            {
                List<Type> removeInvalidBoundaryConditionExceptions = new List<Type> { typeof(PressureTempProfileOperation), typeof(SystemAnalysisOperation), typeof(VFPTablesOperation) };

                if (removeInvalidBoundaryConditionExceptions.Contains(singleBranchOperation.GetType()))
                {
                    TransactionHelper.DeleteAll(singleBranchOperation.BoundaryConditions);
                    return;
                }

                // Boundary conditions of these types are invalid and will fail to open
                List<BoundaryPair> badBoundaryConditions = singleBranchOperation.BoundaryConditions.Where(boundaryCondition => !singleBranchOperation.IsBoundaryConditionValid(boundaryCondition, status)).ToList();
                // The invalid pairs are collected into a list first and then deleted in one
                // DeleteAll call, so BoundaryConditions is not changed while it is being filtered.
                TransactionHelper.DeleteAll(badBoundaryConditions);
            }
            catch (Exception e)
            {
                // Failures are signalled as an error when status is given and written to the
                // console; they do not reach FixPumpBoundaryConditions.
                status?.SignalError("Failed to Fix irrelevant property. Error: " + e.Message);
                Console.WriteLine(e);
            }
        }


        /// <summary>
        /// Logs only when a current model exists and both project version options are non-empty;
        /// the empty-string defaults make a missing option count as absent.
        /// </summary>
        public static void LogVersionInfo(IStatus status)
        {
            Model workspaceModel = DataHelper.GetCurrentWorkspaceModel();

            if (workspaceModel == null)
            {
                return;
            }

            string projectVersionFormat = workspaceModel.GetStringOption(CoreResourceStrings.ModelOptions_ProjectVersionFormat, string.Empty);
            string projectDisplayVersion = workspaceModel.GetStringOption(CoreResourceStrings.ModelOptions_ProjectDisplayVersion, string.Empty);

            if (string.IsNullOrEmpty(projectVersionFormat) || string.IsNullOrEmpty(projectDisplayVersion))
            {
                return;
            }

            string tableText =
                "Project version format:\t" + projectVersionFormat + "\n" +
                "Project display version:\t" + projectDisplayVersion + "\n";

            NuLogger.Info(tableText);
        }

        /// <summary>
        /// Logs at the NuLogger level that matches the severity, then forwards the message to the
        /// accumulator service if one is registered. An unknown severity throws
        /// ArgumentOutOfRangeException before anything is accumulated.
        /// </summary>
        private static void LogMessageWithProjectService(string data, string caption, JournalEntrySeverity severity, bool show)
        {
            switch (severity)
            {
                case JournalEntrySeverity.Debug:
                    NuLogger.Debug(data);
                    break;
                case JournalEntrySeverity.Information:
                    NuLogger.Info(data);
                    break;
                case JournalEntrySeverity.Warning:
                    NuLogger.Warn(data);
                    break;
                case JournalEntrySeverity.Error:
                    NuLogger.Error(data);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(@"Severity", severity, null);
            }

            IMessageAccumulatorService service = ServiceDirectory.GetService<Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces.IMessageAccumulatorService>();
            if (service == null)
            {
                return;
            }

            service.AddMessage(data, caption, severity, show);
        }

        /// <summary>
        /// The base receives a null accessor here; the other constructor supplies one.
        /// </summary>
        internal WorkspaceDataRoot(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal WorkspaceDataRoot(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Every forwarded property goes through this cast, so an implementation that is not
        /// IImplWorkspaceDataRoot makes them throw InvalidCastException.
        /// </summary>
        private IImplWorkspaceDataRoot WorkspaceImpl
        {
            get { return (IImplWorkspaceDataRoot)base.Implementation; }
        }

        /// <summary>
        /// These explicit interface members expose the base accessor and implementation through
        /// IDomainObject without adding public members.
        /// </summary>
        IFacadeAccessor IDomainObject.FacadeAccessor
        {
            get { return base.FacadeAccessor; }
        }

        IDomainObjectImpl IDomainObject.Implementation
        {
            get { return base.Implementation; }
            set { base.Implementation = value; }
        }

        /// <summary>
        /// Reports the implementation interface type that backs this facade.
        /// </summary>
        public static Type InterfaceType
        {
            get { return typeof(IImplWorkspaceDataRoot); }
        }

        [Description("Coordinate System")]
        public string CoordSystem
        {
            get { return WorkspaceImpl.CoordSystem; }
            set
            {
                // Each forwarding setter in this class calls Util.WriteAccess(this) before it
                // changes the implementation.
                Util.WriteAccess(this);
                WorkspaceImpl.CoordSystem = value;
            }
        }

        [UnitMeasurement("No_Unit")]
        [Description("Unique identifier for this entity.")]
        public int Id
        {
            get { return WorkspaceImpl.Id; }
            set
            {
                Util.WriteAccess(this);
                WorkspaceImpl.Id = value;
            }
        }

        [UnitMeasurement("NA")]
        [Description("Date the entity was created in the repository")]
        public DateTime InsertDate
        {
            get { return WorkspaceImpl.InsertDate; }
            set
            {
                Util.WriteAccess(this);
                WorkspaceImpl.InsertDate = value;
            }
        }

        [UnitMeasurement("NA")]
        [Description("The name of the user responsible for the creation of this entity in the repository.")]
        public string InsertUser
        {
            get { return WorkspaceImpl.InsertUser; }
            set
            {
                Util.WriteAccess(this);
                WorkspaceImpl.InsertUser = value;
            }
        }

        [Description("")]
        public Model Model
        {
            // The getter wraps the implementation's model in a facade through the host admin; the
            // setter converts the facade back with ToImpl and casts it to IImplModel.
            get { return base.FacadeAccessor.Host.Admin.ToFacade<Model>(WorkspaceImpl.Model); }
            set
            {
                Util.WriteAccess(this);
                WorkspaceImpl.Model = (IImplModel)base.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("Name")]
        public string Name
        {
            get { return WorkspaceImpl.Name; }
            set
            {
                Util.WriteAccess(this);
                WorkspaceImpl.Name = value;
            }
        }

        public virtual WorkspaceDataRoot NullObject
        {
            // Asks the host admin for the facade that stands for a null implementation.
            get { return base.FacadeAccessor.Host.Admin.ToFacade<WorkspaceDataRoot>(null); }
        }

        [Description("")]
        public Study OpenStudy
        {
            get { return base.FacadeAccessor.Host.Admin.ToFacade<Study>(WorkspaceImpl.OpenStudy); }
            set
            {
                Util.WriteAccess(this);
                // Like Model, the study facade is converted back to its implementation before it
                // is stored.
                WorkspaceImpl.OpenStudy = (IImplStudy)base.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [UnitMeasurement("NA")]
        [Description("Date of the most-recent modification to the entity.")]
        public DateTime UpdateDate
        {
            get { return WorkspaceImpl.UpdateDate; }
            set
            {
                Util.WriteAccess(this);
                WorkspaceImpl.UpdateDate = value;
            }
        }

        [UnitMeasurement("NA")]
        [Description("The name of the user responsible for the last modification to this entity.")]
        public string UpdateUser
        {
            get { return WorkspaceImpl.UpdateUser; }
            set
            {
                Util.WriteAccess(this);
                WorkspaceImpl.UpdateUser = value;
            }
        }

        [Description("")]
        public string WorkspaceGuid
        {
            get { return WorkspaceImpl.WorkspaceGuid; }
            set
            {
                Util.WriteAccess(this);
                WorkspaceImpl.WorkspaceGuid = value;
            }
        }

        [Description("")]
        public Stream WorkspaceStateData
        {
            // Read-only: it has an entry in GetAttributeValue but none in SetAttributeValue.
            get { return WorkspaceImpl.WorkspaceStateData; }
        }

        [Description("")]
        public WorkspaceType WorkspaceType
        {
            get { return WorkspaceImpl.WorkspaceType; }
            set
            {
                Util.WriteAccess(this);
                WorkspaceImpl.WorkspaceType = value;
            }
        }

        public static bool operator !=(WorkspaceDataRoot workspaceDataRoot1, WorkspaceDataRoot workspaceDataRoot2)
        {
            // Defined through == so the two operators always agree.
            return !(workspaceDataRoot1 == workspaceDataRoot2);
        }

        public static bool operator ==(WorkspaceDataRoot workspaceDataRoot1, WorkspaceDataRoot workspaceDataRoot2)
        {
            // Equality is decided by the OdtDomainObjectBase helper, which Equals also reaches
            // through this operator.
            return OdtDomainObjectBase.OperatorEqualEqualHelper<WorkspaceDataRoot>(workspaceDataRoot1, workspaceDataRoot2);
        }

        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            // Each getter casts the object back to WorkspaceDataRoot and reads the public
            // property, so named reads go through the same forwarding as direct access.
            dict.Add(nameof(Id), me => (me as WorkspaceDataRoot).Id);
            dict.Add(nameof(InsertUser), me => (me as WorkspaceDataRoot).InsertUser);
            dict.Add(nameof(InsertDate), me => (me as WorkspaceDataRoot).InsertDate);
            dict.Add(nameof(UpdateUser), me => (me as WorkspaceDataRoot).UpdateUser);
            dict.Add(nameof(UpdateDate), me => (me as WorkspaceDataRoot).UpdateDate);
            dict.Add(nameof(Name), me => (me as WorkspaceDataRoot).Name);
            dict.Add(nameof(WorkspaceGuid), me => (me as WorkspaceDataRoot).WorkspaceGuid);
            dict.Add(nameof(WorkspaceStateData), me => (me as WorkspaceDataRoot).WorkspaceStateData);
            dict.Add(nameof(CoordSystem), me => (me as WorkspaceDataRoot).CoordSystem);
            dict.Add(nameof(WorkspaceType), me => (me as WorkspaceDataRoot).WorkspaceType);
            dict.Add(nameof(OpenStudy), me => (me as WorkspaceDataRoot).OpenStudy);
            dict.Add(nameof(Model), me => (me as WorkspaceDataRoot).Model);
            // Add throws on an existing key, so DurableId is registered only when a base class has
            // not already added it.
            if (!dict.ContainsKey(nameof(DurableId)))
            {
                dict.Add(nameof(DurableId), me => (me as WorkspaceDataRoot).DurableId);
            }
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            // Drops the cached studies after the base cache reset.
            m_studies = null;
        }

        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // Indexer assignment overwrites any existing entry with the same name; each lambda
            // casts the value directly and throws InvalidCastException when its type does not
            // match.
            dict[nameof(Id)] = (me, value) => { (me as WorkspaceDataRoot).Id = (int)value; };
            dict[nameof(InsertUser)] = (me, value) => { (me as WorkspaceDataRoot).InsertUser = (string)value; };
            dict[nameof(InsertDate)] = (me, value) => { (me as WorkspaceDataRoot).InsertDate = (DateTime)value; };
            dict[nameof(UpdateUser)] = (me, value) => { (me as WorkspaceDataRoot).UpdateUser = (string)value; };
            dict[nameof(UpdateDate)] = (me, value) => { (me as WorkspaceDataRoot).UpdateDate = (DateTime)value; };
            dict[nameof(Name)] = (me, value) => { (me as WorkspaceDataRoot).Name = (string)value; };
            dict[nameof(WorkspaceGuid)] = (me, value) => { (me as WorkspaceDataRoot).WorkspaceGuid = (string)value; };
            dict[nameof(CoordSystem)] = (me, value) => { (me as WorkspaceDataRoot).CoordSystem = (string)value; };
            dict[nameof(WorkspaceType)] = (me, value) => { (me as WorkspaceDataRoot).WorkspaceType = (WorkspaceType)value; };
            dict[nameof(OpenStudy)] = (me, value) => { (me as WorkspaceDataRoot).OpenStudy = (Study)value; };
            dict[nameof(Model)] = (me, value) => { (me as WorkspaceDataRoot).Model = (Model)value; };
        }

        public override bool Equals(object o)
        {
            WorkspaceDataRoot other = o as WorkspaceDataRoot;
            // A non-null argument of another type returns false; null or a WorkspaceDataRoot goes
            // to the == operator.
            if (o != null && (object)other == null)
            {
                return false;
            }
            return this == other;
        }

        public override int GetHashCode()
        {
            // The hash depends only on DurableId.
            return DurableId.GetHashCode();
        }

        private IDomainObjectCollection<IImplStudy> GetImplStudies()
        {
            // Returns the implementation-level study collection, not facades.
            return WorkspaceImpl.Studies;
        }

        /// <summary>
        /// Create arguments that carry only a name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class WorkspaceDataRootCreateArgs : ICreateArgs
        {
            public string name { get; set; }

            public WorkspaceDataRootCreateArgs()
            {
            }
        }
    }
}
