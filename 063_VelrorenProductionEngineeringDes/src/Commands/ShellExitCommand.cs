/*
 * Closes the application from the shell. It can run only when given a ShellViewModel that has not
 * been disposed. If the workspace has unsaved changes, the user is asked to save first. Cancelling
 * aborts the exit. Choosing yes saves in the way that matches the current model type, and a failed
 * save also aborts. Choosing no skips saving. When the exit goes ahead, the Delfi server service
 * is cleaned up, engine licenses and services are released if the system state allows, and the WPF
 * application is shut down.
 */
#pragma warning disable SA1649 

namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.CommonInterfaces.Enums;
    using Velroren.Production.Engineering.Desktop.Views.Shell;
    using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
    using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi;

    internal class ShellExitCommand : ICommand
    {
        #region Fields

        /// <summary>
        /// Backing field for the lazily resolved PipsModelStatusService property.
        /// </summary>
        private IPipsModelStatusService pipsModelStatusService;

        #endregion

        #region Properties

        protected IPipsModelStatusService PipsModelStatusService
        {
            // A null lookup is not cached, so the service is looked up again on the next access.
            get { return this.pipsModelStatusService ?? (this.pipsModelStatusService = ServiceDirectory.GetService<IPipsModelStatusService>()); }
        }

        #endregion

        #region Commands

        #region Implementation of CanExecute

        /// <summary>
        /// A <see cref="T:System.Windows.Input.ICommand"/> instance has caught the event.<br />
        /// This operation is only valided id the ShellView is not Disposed.
        /// </summary>
        /// <param name="parameter">The payload of the invoked command.<br />
        /// This <code>parameter</code> is expected to be of type <see cref="ShellViewModel"/></param>.
        /// <returns>
        /// Returns <code>true</code> to enable the command.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            var shell = parameter as ShellViewModel;
            if (shell != null)
            {
                // A disposed shell disables the command; any parameter that is not a
                // ShellViewModel also disables it, through the false below.
                return !shell.Disposed;
            }

            return false;
        }

        #endregion

        #region Implementation of ICommand

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.  In this context,
        /// the method mean: under unSaved workspace situation, prompt user save or not.
        /// </summary>
        /// <param name="parameter">
        /// The payload of the invoked command. Parameter is the current shell ViewModel.
        /// </param>
        public void Execute(object parameter)
        {
            if (!(parameter is ShellViewModel))
            {
                return;
            }

            var shellViewModel = (ShellViewModel)parameter;
            // A disposed shell or a clean workspace skips the prompt and goes straight to cleanup
            // and closing.
            if (!shellViewModel.Disposed && CommandProjectStatusHelper.IsWorkspaceDirty())
            {
                var viewService = ServiceDirectory.GetService<IViewService>();
                if (viewService == null)
                {
                    // A missing view service throws here, so the application is not closed.
                    throw new ArgumentNullException("viewService");
                }

                var workspaceName = DataHelperExtension.GetCurrentWorkspaceName();
                // The message and title depend on the model status service; the format string
                // receives the workspace name as its first argument.
                var (mssageFormat, messageTitle) = OpenWorkspaceCommand.GetSaveMessageAndTitle(this.PipsModelStatusService);

                var result = viewService.Confirm(
                    messageTitle,
                    string.Format(mssageFormat, workspaceName),
                     true);

                // A null result is the cancel choice and leaves the application running; false
                // falls through to closing without saving.
                if (result == null)
                {
                    return;
                }

                if (result == true)
                {
                    // Any model type not listed here closes without saving, even though the user
                    // chose yes.
                    switch (this.PipsModelStatusService.PipsModelType)
                    {
                        case PipsModelTypeEnum.ModelManagement:
                            // The save is written back to the original location; if it fails, the
                            // exit is abandoned.
                            if (!SaveWorkspaceCommand.Save(PlacementMode.OriginalLocation))
                            {
                                return;
                            }

                            break;
                        case PipsModelTypeEnum.FirstPartyCloudConnection:
                            if (!PublishWorkspaceCommand.Publish())
                            {
                                return;
                            }

                            break;
                        case PipsModelTypeEnum.Offline:
                            // If the command is not an IExecuteCommand, the exit goes ahead
                            // without saving; only an explicit false result from it aborts.
                            var command = WorkspaceCommands.PublishWorkspaceModelManagement as IExecuteCommand;
                            if (command != null && !command.ExecuteCommand(PlacementMode.OriginalLocation))
                            {
                                return;
                            }

                            break;
                    }
                }
            }

            // Runs whenever the exit goes ahead, whether or not the workspace was saved.
            DelfiServerService.Cleanup();
            this.CloseWorkspaceProject(shellViewModel);
        }
        #endregion

        #endregion

        #region privateMethods

        private void CloseWorkspaceProject(ShellViewModel vm)
        {
            try
            {
                // The engine teardown runs only when NuSystem is neither Running nor
                // Disintegrating; Application.Shutdown below is called in either case.
                if (NuSystem.State != NuSystemState.Running && NuSystem.State != NuSystemState.Disintegrating)
                {
                    LicenseHelper.ReleaseEngineLicenses();
                    var resultService = ServiceDirectory.GetService<IResultService>();
                    if (resultService != null)
                    {
                        // Passes exit code 0 to the result service before the view model is
                        // disposed.
                        resultService.Exit(0);
                    }

                    // Order: the view model is disposed first, then the UI modules are shut down,
                    // and NuSystem is torn down last.
                    vm.Dispose();
                    UiModuleInitializer.Instance.ShutDown();
                    NuSystem.Teardown();
                }

                System.Windows.Application.Current.Shutdown();
            }
            catch (Exception ex)
            {
                // Any exception is only logged; if it happens before Shutdown, the application
                // keeps running.
                NuLogger.Error("Failed to close the workspace.", ex);
            }
        }

        #endregion
    }
}
#pragma warning restore SA1649 
