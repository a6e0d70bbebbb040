/*
 * Closes the open production workspace and decides whether the current project may be saved.
 * ProjectSaveGuard.CanSaveProject allows a save only when the system is running, the workspace and
 * its default root exist and report ready and good, no registered task is still running and, if
 * asked, the workspace is dirty. CloseCurrentWorkspaceCommand first asks the workspace manager
 * whether closing is allowed. It then shuts down the server and unit-settings links, the data
 * root, validation, messages and the archive in order, unloads the workspace and checks licenses
 * back in. If any step throws, it logs the error and removes the workspace from the manager, and
 * for compositional models it releases flash licenses in every case once the try block is entered.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using System.Collections.ObjectModel;

namespace Velroren.Production.Engineering.Desktop.Commands
{
    static class ProjectSaveGuard
    {
        /// <summary>
        /// Determines whether the current project can be saved
        /// </summary>
        /// <param name="checkDirtyWorkspace"></param>
        /// <returns></returns>
        public static bool CanSaveProject(bool checkDirtyWorkspace)
        {
            // With checkDirtyWorkspace true, a workspace with no unsaved changes blocks saving;
            // passing false skips this test, so a clean workspace can still be saved.
            if (checkDirtyWorkspace && !WorkspaceRuntimeInfo.IsWorkspaceDirty)
                return false;

            if (NuSystem.State != NuSystemState.Running)
                return false;

            ProductionWorkspace ws = ProductionWorkspace.CurrentWorkspace;

            // Both the workspace and its default root are null-checked first, so the IsReady and
            // IsGood reads below never run on a null reference.
            if (ws == null || ws.DefaultWorkspaceRoot == null)
                return false;
            else if (!ws.IsReady || !ws.DefaultWorkspaceRoot.IsGood)
                return false;

            if (NuSystem.State != NuSystemState.Running)
                return true;

            // With no task service registered saving is allowed; with one, saving is refused while
            // any task is running.
            ITaskService taskService = ServiceDirectory.GetService<ITaskService>();
            if (taskService != null)
            {
                bool enableUIElement = (true && !taskService.HasRunningTasks());
                return enableUIElement;
            }
            return true;
        }
    }

    /// <summary>
    /// Command, which handles closing of current workspace
    /// </summary>
    public class CloseCurrentWorkspaceCommand : ICommand
    {
        #region ICommand Members

        /// <summary>
        /// Determines whether this command can be executed
        /// </summary>
        public bool CanExecute(object parameter)
        {
            // Only checks that a workspace is open; Execute repeats the check because the
            // workspace can be gone by the time it runs.
            return ProductionWorkspace.CurrentWorkspace != null;
        }

        /// <summary>
        /// Subscribers are discarded, so this command never raises CanExecuteChanged and bound
        /// controls are not told to re-query CanExecute.
        /// </summary>
        event EventHandler ICommand.CanExecuteChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Executes this command
        /// </summary>
        public void Execute(object parameter)
        {
            ProductionWorkspace currentWorkspace = ProductionWorkspace.CurrentWorkspace;

            if (currentWorkspace != null)
            {
                // Captured before teardown so the finally block decides on flash licenses from the
                // model as it was before closing; a missing root or model counts as not
                // compositional.
                bool isCompositional = currentWorkspace.DefaultWorkspaceRoot?.Model != null && currentWorkspace.DefaultWorkspaceRoot.Model.IsCompositional();

                var nuWorkspaceManager = ProductionWorkspace.NuWorkspaceManager;
                // Falls back to an empty name when there is no default root; the name is used only
                // in the log and error messages.
                var workspaceName = currentWorkspace.DefaultWorkspaceRoot == null ? string.Empty : currentWorkspace.DefaultWorkspaceRoot.Name;

                ReadOnlyCollection<Exception> problems;
                // Each reported problem is logged at debug level and a single exception naming the
                // workspace is thrown; this happens before the try block, so no teardown runs and
                // the finally block's license release is skipped.
                if (!nuWorkspaceManager.CanCloseWorkspace(currentWorkspace, out problems))
                {
                    foreach (var exception in problems)
                    {
                        NuLogger.Debug(string.Format("Unable to close workspace, problem: {0}", exception.Message));
                    }

                    throw new Exception(string.Format("Workspace '{0}' cannot be closed, consult logs for more details ", workspaceName));
                }

                try
                {
                    // Server-side cleanup and the purge of unit-settings weak event subscriptions
                    // run before the data root is closed and the workspace unloaded.
                    DelfiServerService.Cleanup();
                    WeakEventManagerBase<UnitServiceSettingsEventManager, Velroren.Ocean.Units.IUnitServiceSettings>.Current.Purge(ServiceDirectory.GetService<Velroren.Ocean.Units.IUnitServiceSettings>());

                    WorkspaceDataRoot.Current.Close();

                    // The validation and message services are optional; each is stopped or cleared
                    // only when registered.
                    IValidationService validationService = ServiceDirectory.GetService<IValidationService>();
                    if (validationService != null)
                    {
                        validationService.Stop();
                    }

                    ProductionWorkspace.UnloadPreviousWorkspace();
                    NuLogger.Debug($"Workspace '{workspaceName}' was closed.");

                    IMessageAccumulatorService accumulator = ServiceDirectory.GetService<IMessageAccumulatorService>();
                    if (accumulator != null)
                        accumulator.Clear();


                    ServiceDirectory.GetService<IArchiveService>().Close();

                    // Feature licenses are checked in only after the workspace has been unloaded
                    // and the archive closed; a failure earlier in the block skips these
                    // check-ins.
                    App.Licensing.Checkin(Velroren.Production.Engineering.Common.LicenseHelper.PipesimSingleBranchModelingLicenseFeature);
                    App.Licensing.Checkin(Velroren.Production.Engineering.Common.LicenseHelper.PipesimNetworkModelingLicenseFeature);
                    App.Licensing.Checkin(Velroren.Production.Engineering.Views.Well.AdvancedWellLicenseChecker.FeatureName);
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so callers see a normal return;
                    // remaining teardown steps after the failing one do not run.
                    NuLogger.Error("Closing workspace failed", ex);

                    // Removal is forced with the final true argument, and any exceptions it
                    // reports through the out parameter are ignored.
                    if (nuWorkspaceManager.Workspaces.Contains(currentWorkspace))
                    {
                        ReadOnlyCollection<Exception> exceptions;
                        nuWorkspaceManager.RemoveWorkspace(currentWorkspace, out exceptions, true);
                    }
                }
                finally
                {
                    // Runs whether the teardown succeeded or failed.
                    if (isCompositional)
                    {
                        PVTToolboxSetup.ReleaseFlashLicenses();
                    }
                }
            }
        }

        #endregion
    }
}
