/*
 * Opens a workspace named by a command parameter, which is either a WorkspaceConnectionInfo or a
 * file path string. Execute calls OpenWorkspace. If a different workspace is already open,
 * OpenWorkspace first offers to save or publish it when it is dirty, then closes it. It then hands
 * the connection info to OpenNewWorkspace, which checks licenses, creates or opens the data root,
 * applies upgrades, updates the recent list and marks the workspace ready. State is shared through
 * the static WorkspaceRuntimeInfo flags and ProductionWorkspace.CurrentWorkspace, and any
 * exception while opening ends in PopulateWorkspaceErrorMessage, which exits the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Utility;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Desktop.Properties;
using Velroren.Production.Engineering.Desktop.Upgrade;
using Velroren.Production.Engineering.Desktop.Utility;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.FeatureCompatible;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Ribbon;
using Velroren.Production.Engineering.Views.Well;

using Velroren.Ocean.Core;

namespace Velroren.Production.Engineering.Desktop.Commands
{
    /// <summary>
    /// A WPF ICommand whose CanExecute and Execute both parse the parameter through
    /// TryGetConnectionInfo, so they accept the same parameter shapes.
    /// </summary>
    public class OpenWorkspaceCommand : ICommand
    {
        /// <summary>
        /// Cached model status service, filled on first use by PipsModelStatusService.
        /// </summary>
        private Model.Cloud.ModelManagement.IPipsModelStatusService _pipsModelStatusService;

        public OpenWorkspaceCommand()
        {
        }

        /// <summary>
        /// Looked up from ServiceDirectory on first access and kept afterwards; if the lookup
        /// returns null the field stays null, so the next access looks it up again.
        /// </summary>
        protected Model.Cloud.ModelManagement.IPipsModelStatusService PipsModelStatusService => _pipsModelStatusService ?? (_pipsModelStatusService = ServiceDirectory.GetService<Model.Cloud.ModelManagement.IPipsModelStatusService>());

        public static FileInfo NewWorkspaceSource
        {
            // A new FileInfo is built on each read; OpenNewWorkspace compares its FullName with
            // the requested source to tell a request for a new workspace from an open request.
            get { return new FileInfo(EmptyDatabaseManager.EmptyDatabaseFullPath); }
        }

        /// <summary>
        /// A WorkspaceConnectionInfo parameter is accepted here only if its IsValid is true,
        /// because TryGetConnectionInfo returns true for that shape without checking validity.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (!TryGetConnectionInfo(parameter, out var info))
                return false;

            return info.IsValid;
        }

        public event EventHandler CanExecuteChanged
        {
            // WPF raises RequerySuggested on input and focus changes, so the command never raises
            // CanExecuteChanged itself.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Returns a message format and a dialog caption; the message gets the workspace name
        /// through string.Format in OpenWorkspace. Workflow models and any other type keep the
        /// default Save caption, and both snapshot and archived models change it to Publish.
        /// </summary>
        public static (string, string) GetSaveMessageAndTitle(IPipsModelStatusService modelStatusService)
        {
            string title = CoreStrings.MsgUnsavedChanges;
            string caption = CoreStrings.Save;

            switch (modelStatusService.PipsModelType)
            {
                case PipsModelTypeEnum.SnapshotModel:
                    title = CoreStrings.MsgUnsavedChanges;
                    caption = CoreStrings.Publish;
                    break;

                case PipsModelTypeEnum.ModelManagementArchivedModel:
                    title = CoreStrings.MsgUnsavedChangesPublishModelManagement;
                    caption = CoreStrings.Publish;
                    break;
            }

            return (title, caption);
        }

        /// <summary>
        /// Delegates to OpenWorkspace, which swallows and logs its own exceptions.
        /// </summary>
        public void Execute(object parameter)
        {
            OpenWorkspace(parameter);
        }

        public void OpenWorkspace(object parameter)
        {
            try
            {
                // When still true at the end, OpenNewWorkspace runs below; it is cleared when
                // there is nothing to open or when the save branch has already opened the new
                // workspace.
                bool closeProgressWindow = true;

                // Busy cursor; the finally block resets it on every exit, including the early
                // returns.
                UI.Utilities.SetCursor(true);

                var ribbonService = ServiceDirectory.GetService<IRibbonService>();
                // Without a ribbon service nothing is closed or opened.
                if (ribbonService == null)
                {
                    closeProgressWindow = false;
                    return;
                }

                if (!TryGetConnectionInfo(parameter, out var info))
                {
                    closeProgressWindow = false;
                    return;
                }

                WorkspaceConnectionInfo currentInfo = null;
                ProductionWorkspace currentWorkspace = null;
                NuLogger.Debug($"Attempting to connect to {info.TemplateType} workspace");
                // With no workspace open, control goes straight to opening the requested one.
                if (ProductionWorkspace.CurrentWorkspace != null)
                {
                    NuLogger.Debug("Current workspace is not null");
                    currentWorkspace = ProductionWorkspace.CurrentWorkspace;
                    // A connection info for the open workspace is built only so that it can be
                    // compared with the request.
                    currentInfo = new WorkspaceConnectionInfo(currentWorkspace, currentWorkspace.DefaultWorkspaceRoot.WorkspaceType);
                    // When the request equals the open workspace, nothing is closed or prompted,
                    // and OpenNewWorkspace still runs below with the same info.
                    if (!info.Equals(currentInfo))
                    {
                        // True means the current workspace still has to be closed by the step
                        // after the prompt; the save branch clears it because it closes the
                        // workspace itself.
                        bool currentWorkspaceClosed = true;
                        if (IsWorkspaceDirty())
                        {
                            // Normal cursor while the modal question is shown.
                            UI.Utilities.SetCursor(false);
                            IViewService viewService = ServiceDirectory.GetService<IViewService>();
                            if (viewService == null) throw new NullReferenceException("Missing ViewService");

                            string workspaceName = currentWorkspace.Name;

                            var (title, caption) = GetSaveMessageAndTitle(PipsModelStatusService);

                            // Confirm returns a three-way answer: null cancels, true saves or
                            // publishes first, and false discards the changes.
                            bool? response = viewService.Confirm(caption, string.Format(title, workspaceName), true);
                            if (!response.HasValue)
                            {
                                // Returning here keeps the current workspace open, and
                                // closeProgressWindow no longer matters because the method exits.
                                UI.Utilities.SetCursor(false);
                                return; // Nack = Cancel opening new workspace. Keep old workspace open.
                            }

                            UI.Utilities.SetCursor(true);
                            // Saving, closing and opening all happen in this branch, so both flags
                            // are cleared to stop the later close and the second open.
                            if (response.Value) // Ack to save the dirty changes
                            {
                                try
                                {
                                    // The save action depends on the model type: workflow models
                                    // are saved, snapshots are published, and archived models are
                                    // published to model management. Any other type is closed
                                    // without saving.
                                    switch (PipsModelStatusService.PipsModelType)
                                    {
                                        case PipsModelTypeEnum.WorkflowModel:
                                            WorkspaceCommands.SaveWorkspace.Execute(PlacementMode.OriginalLocation);
                                            break;

                                        case PipsModelTypeEnum.SnapshotModel:
                                            WorkspaceCommands.PublishWorkspace.Execute(PlacementMode.OriginalLocation);
                                            break;

                                        case PipsModelTypeEnum.ModelManagementArchivedModel:
                                            WorkspaceCommands.PublishWorkspaceModelManagement.Execute(PlacementMode.OriginalLocation);
                                            break;

                                        default:
                                            break;
                                    }
                                    // Close Current Workspace
                                    CloseCurrentWorkspace();
                                    OpenNewWorkspace(info);
                                    currentWorkspaceClosed = false;
                                    closeProgressWindow = false;
                                }
                                catch (Exception exception)
                                {
                                    // On failure the exception is only logged at Info level, and
                                    // both flags are cleared so that nothing more is closed or
                                    // opened in this call.
                                    NuLogger.Info(exception.Message);
                                    currentWorkspaceClosed = false;
                                    closeProgressWindow = false;
                                }
                            }
                        }

                        // close current workspace for the save dirty workspace false case and the workspace not dirty case. 
                        if (currentWorkspaceClosed)
                        {
                            // Reached when the user chose not to save or when the workspace was
                            // not dirty.
                            CloseCurrentWorkspace();
                        }
                    }
                }

                if (closeProgressWindow)
                {
                    OpenNewWorkspace(info);
                }
            }
            catch (Exception exception)
            {
                // OpenNewWorkspace is async void, so its errors after the first await do not reach
                // this handler, and the cursor is reset here while the opening continues.
                NuLogger.Error("Error caught while attempting to open a workspace.", exception);
            }
            finally
            {
                UI.Utilities.SetCursor(false);
            }
        }

        /// <summary>
        /// The caller does not wait for this async void method. It reports each failure itself,
        /// either through the error dialogs and early returns or through
        /// PopulateWorkspaceErrorMessage.
        /// </summary>
        private async void OpenNewWorkspace(WorkspaceConnectionInfo info)
        {
            // Set before any check, so the flag already holds the requested value when a license
            // check fails.
            WorkspaceRuntimeInfo.IsServerWorkspace = info.IsServerWorkspace;

            IViewService viewService = ServiceDirectory.GetService<IViewService>();
            var settingsService = ServiceDirectory.GetService<ISettingsService>();
            var stateService = ServiceDirectory.GetService<IStateService>();
            stateService.SynchronousProgress.IsIndeterminate = true;
            stateService.SynchronousProgress.Message = CoreStrings.OpenWorkspace_ProgressMessage;
            // Announces the start of opening with the template type, with this command as the
            // source.
            stateService.FireStateChangedEvent(new ActionEventArgs<string, object, object>("OpeningWorkspace", info.TemplateType, this));

            var messageService = ServiceDirectory.GetService<IMessageAccumulatorService>();
            // Drops messages gathered for a previous workspace, if the service is registered.
            messageService?.Clear();

            WorkspaceDataRoot result = null;
            WorkspaceType workspaceType = info.TemplateType;

            var conversionMessages = new List<string>();
            // Only reassigned after a successful open, so the finally block reports NetworkModel
            // after early returns.
            string pipsModelType = UpdateGISDataAnalytics.NetworkModel;

            try
            {
                stateService.SynchronousProgress.Message = CoreStrings.ProgressMessage_ValidatingLicense;
                // The license checkout runs on a pool thread, and the await resumes on the calling
                // context before any dialogs are shown.
                WorkspaceRuntimeInfo.IsLicenseValid = await Task.Factory.StartNew(() => App.Licensing.CheckOutFeature(Common.LicenseHelper.PipesimSingleBranchModelingLicenseFeature));
                if (!WorkspaceRuntimeInfo.IsLicenseValid)
                {
                    viewService.Error(CoreStrings.OpenWorkspace, CoreStrings.CouldNotCheckoutLicense, null);
                    stateService.SynchronousProgress.Message = CoreStrings.LicensedFeatureStatus_NotAvailable;
                    return;
                }

                // Set so that the Creation/Opening process can also be reported, not just what occurs after the Workspace is opened.
                WorkspaceRuntimeInfo.OriginatingWorkspaceLocation = null;

                // Create or Open the (server or local) model
                WorkspaceDataRoot WorkspaceDataRootCreator()
                {
                    // Lets the create step write its progress text into the shared progress
                    // message.
                    void ProgressMessageCallback(string i)
                    {
                        stateService.SynchronousProgress.Message = i;
                    }
                    return WorkspaceDataRoot.Create(info.TemplateType, ProgressMessageCallback);
                }

                result = null;
                // An exact string match with the empty database path means a new workspace is
                // created from the template instead of opening a file.
                if (info.WorkspaceSource == NewWorkspaceSource.FullName)
                {
                    // This branch does not assign result, so the GIS upgrade, the extra license
                    // checks and the recent list update do not run for new workspaces.
                    await Task.Factory.StartNew(WorkspaceDataRootCreator);
                }
                else if (WorkspaceDataRoot.CanOpen(info.WorkspaceSource))
                {
                    // Open fills upgradeActions, and they are run only after the license checks,
                    // the recent list update and the GIS upgrade.
                    var status = new Status.TestingImplementation();
                    var upgradeActions = new List<Action>();
                    WorkspaceDataRoot WorkspaceDataRootOpener()
                    {
                        // The assignment inside the local function makes the opened root visible
                        // through result after the await.
                        return result = WorkspaceDataRoot.Open(info.WorkspaceSource, info.TemplateType, info.DelfiService,
                            i => { stateService.SynchronousProgress.Message = i; },
                            status,
                            upgradeActions);
                    }
                    await Task.Factory.StartNew(WorkspaceDataRootOpener);

                    try
                    {
                        var featureCompatible = FeatureCompatibleManager.CanOpen();
                        // Opening stops only when the check fails and also gives a message; a
                        // failure with an empty message lets opening continue, and an exception
                        // from the check is logged and ignored.
                        if (featureCompatible.Item1 == false && !string.IsNullOrEmpty(featureCompatible.Item2))
                        {
                            viewService.Error(CoreStrings.OpenProjectWarningCaption, featureCompatible.Item2, null);
                            // Clearing the flag stops a later workspace switch from asking to save
                            // this blocked workspace.
                            WorkspaceRuntimeInfo.IsWorkspaceDirty = false;
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        NuLogger.Error("Error caught while trying to get featureCompatible.:", ex);
                    }


                    // Network models need the network feature and models with advanced wells need
                    // their own license. A failure on either closes the workspace that was just
                    // opened, through SetNotAvailableStatus.
                    if (result.Model.DefaultNetwork.IsActualNetwork)
                    {
                        WorkspaceRuntimeInfo.IsLicenseValid = await Task.Factory.StartNew(() => App.Licensing.CheckOutFeature(Common.LicenseHelper.PipesimNetworkModelingLicenseFeature));
                        if (!WorkspaceRuntimeInfo.IsLicenseValid)
                        {
                            this.SetNotAvailableStatus(viewService, stateService);
                            return;
                        }
                    }

                    if (result.Model.DefaultNetwork.HasAdvancedWells)
                    {
                        WorkspaceRuntimeInfo.IsLicenseValid = await Task.Factory.StartNew(AdvancedWellLicenseChecker.IsValid);
                        if (!WorkspaceRuntimeInfo.IsLicenseValid)
                        {
                            this.SetNotAvailableStatus(viewService, stateService);
                            return;
                        }
                    }

                    // Reads the recent list, moves this entry to the front and writes the list
                    // back.
                    var settingsMRU = settingsService.GetValueOrDefault(CoreStrings.SettingsName_MostRecentlyUsed, (RecentWorkspaceList)null);
                    settingsMRU.AddOrMoveToFront(info);
                    settingsService.SetValue(CoreStrings.SettingsName_MostRecentlyUsed, settingsMRU);

                    UpgradeGISElevationSettings(result, conversionMessages, true);
                    WorkspaceRuntimeInfo.OriginatingWorkspaceLocation = info.WorkspaceSource;
                    WorkspaceRuntimeInfo.IsServerWorkspace = info.IsServerWorkspace;

                    // Upgrade actions run in the order Open added them.
                    foreach (var upgradeAction in upgradeActions)
                    {
                        upgradeAction();
                    }

                    // Only server workspaces refresh their production data through the service in
                    // the connection info.
                    if (WorkspaceRuntimeInfo.IsServerWorkspace)
                    {
                        info.DelfiService.UpdateProductionData();
                    }
                }
                else
                {
                    // A source that is neither the template path nor openable shows an error, and
                    // nothing is opened.
                    viewService.Error(CoreStrings.OpenWorkspace, CoreStrings.ErrorMessage_UnableToOpenWorkspace, null);
                    return;
                }

                // Because this is called after any conversions, do it after all other creating/opening/conversion activities.
                ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot.IsServerWorkspace = WorkspaceRuntimeInfo.IsServerWorkspace;
                ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot.IsModelManagementWorkspace = info.IsModelManagementWorkspace;
                // Reached for both new and opened workspaces, after their conversions, so
                // listeners see the final server and model management flags.
                stateService.WorkspaceReady(ProductionWorkspace.CurrentWorkspace);

                MagicRabbit.Check(true);

                // Any collected conversion messages go to the log only, after the workspace is
                // ready.
                foreach (var conversionMessage in conversionMessages)
                {
                    NuLogger.Warn(conversionMessage);
                }

                // A new Nodal Analysis workspace goes straight into creating a well, through the
                // ribbon's contextual tab command.
                if (workspaceType == WorkspaceType.NodalAnalysis && info.WorkspaceSource == NewWorkspaceSource.FullName)
                {
                    new ContextualTabRelayCommand(ServiceDirectory.GetService<IRibbonService>(), WellCommands.CreateNewWithoutTemplateAndLaunch.Execute).Execute(null);
                }

                pipsModelType = ModelTypeHelper.IsNetworkModel(Model.StandardDomain.Model.GetCurrentModel()) ? UpdateGISDataAnalytics.NetworkModel : UpdateGISDataAnalytics.NodalAnalysis;
            }
            catch (ProductionDataException ex)
            {
                // Each catch ends the process through PopulateWorkspaceErrorMessage. A
                // ProductionDataException shows its own message, a SQLite conversion failure shows
                // a fixed message and skips logging, and any other exception is logged with the
                // same fixed message.
                OpenWorkspaceCommand.PopulateWorkspaceErrorMessage(
                    info,
                    ex,
                    viewService,
                    ex.Message,
                    settingsService);
            }
            catch (DatabaseConvertToSqLiteException databaseConvertToSqliteException)
            {
                OpenWorkspaceCommand.PopulateWorkspaceErrorMessage(
                    info,
                    databaseConvertToSqliteException,
                    viewService,
                    DatabaseConvertToSqLiteException.CannotOpenWorkspaceMessage,
                    settingsService,
                    false);
            }
            catch (Exception exception)
            {
                OpenWorkspaceCommand.PopulateWorkspaceErrorMessage(
                    info,
                    exception,
                    viewService,
                    DatabaseConvertToSqLiteException.CannotOpenWorkspaceMessage,
                    settingsService);
            }
            finally
            {
                // Runs after the normal path and after early returns. Environment.Exit in the
                // catch handlers stops it from running after those.
                stateService.SynchronousProgress.IsIndeterminate = false;
                if (info != null)
                {
                    // Tells the model status service which source opened, with its model type and
                    // the analytics model type chosen above.
                    PipsModelStatusService?.OnModelOpened(info.WorkspaceSource, info.PipsModelTypeEnum, pipsModelType);

                    if (info.PipsModelTypeEnum == PipsModelTypeEnum.ModelManagementArchivedModel)
                    {
                        var studyService = ServiceDirectory.GetService<IStudyService>();
                        // Only archived model management workspaces refresh the study list.
                        studyService?.RefreshStudies();    // refreshes study pane to show data analytics since a new workspace was opened
                    }
                }
            }
        }

        /// <summary>
        /// Shows the license error and closes the workspace that was opened just before the failed
        /// check, so no unlicensed model stays loaded.
        /// </summary>
        private void SetNotAvailableStatus(IViewService viewService, IStateService stateService)
        {
            viewService.Error(CoreStrings.OpenWorkspace, CoreStrings.CouldNotCheckoutLicense, null);
            CloseCurrentWorkspace();
            stateService.SynchronousProgress.Message = CoreStrings.LicensedFeatureStatus_NotAvailable;
        }

        /// <summary>
        /// Optionally logs the failure and shows the message. It then removes the entry from the
        /// recent list so the failing source is not offered again, clears the dirty flag and ends
        /// the process with exit code -1.
        /// </summary>
        private static void PopulateWorkspaceErrorMessage(WorkspaceConnectionInfo workspaceConnectionInfo, Exception exception, IViewService viewService, string exceptionMessage, ISettingsService settingsService, bool logError = true)
        {
            if (logError)
            {
                NuLogger.Error(CoreStrings.CannotOpenWorkspace + workspaceConnectionInfo.WorkspaceName + CoreStrings.CannotBeOpened, LogCategories.Client, exception);
            }

            viewService.Error(Model.StandardDomain.Properties.CoreStrings.CannotOpenWorkspace, exceptionMessage, null);

            var mru = settingsService.GetValueOrDefault(CoreStrings.SettingsName_MostRecentlyUsed, (RecentWorkspaceList)null);
            mru.Remove(workspaceConnectionInfo);
            settingsService.SetValue(CoreStrings.SettingsName_MostRecentlyUsed, mru);
            WorkspaceRuntimeInfo.IsWorkspaceDirty = false;
            Environment.Exit(-1);
        }

        private static void UpgradeGISElevationSettings(WorkspaceDataRoot workspaceDataRoot, List<string> upgradeMessages, bool forceUpdate)
        {
            // Only the default network of a non-null root is upgraded.
            if (workspaceDataRoot != null)
            {
                GisElevationSettingsUpgrade.UpgradeGISElevationSettings(workspaceDataRoot.Model.DefaultNetwork);
            }
        }

        private bool IsWorkspaceDirty()
        {
            // Reads the global dirty flag that OpenWorkspace uses to decide whether to prompt.
            return WorkspaceRuntimeInfo.IsWorkspaceDirty;
        }

        private void CloseCurrentWorkspace()
        {
            // Closes through the shared workspace command and then posts a status message about
            // the close.
            WorkspaceCommands.CloseCurrentWorkspace.Execute(null);
            StateMessageDisplayHelper.DisplayStateMessage(Model.StandardDomain.Properties.CoreStrings.CloseCurrentWorkspace);
        }

        /// <summary>
        /// A null parameter or an unsupported type returns false. A path string becomes an Unknown
        /// type info with forced type detection and returns its IsValid. A WorkspaceConnectionInfo
        /// gets its type defined and returns true whatever its validity.
        /// </summary>
        private bool TryGetConnectionInfo(object parameter, out WorkspaceConnectionInfo info)
        {
            info = null;

            if (parameter == null)
                return false;

            if (!(parameter is WorkspaceConnectionInfo))
            {
                if (parameter is string)
                {
                    var fileInfo = new FileInfo(parameter.ToString());
                    info = new WorkspaceConnectionInfo(fileInfo, WorkspaceType.Unknown) { ForceIdentifyWorkspaceType = true };
                }

                if (info == null)
                    return false;

                // DefineWorkspaceType works out the real type here because the info was created as
                // Unknown with ForceIdentifyWorkspaceType set.
                info.DefineWorkspaceType();
                return info.IsValid;
            }

            info = parameter as WorkspaceConnectionInfo;
            info.DefineWorkspaceType();

            return true;
        }
    }
}
