/*
 * Asks the user about unsaved changes and then closes the current workspace. When the helper
 * reports the workspace dirty, one of three confirmation dialogs is chosen by PipsModelType: save
 * for ordinary models, publish for AT models and model-management publish for published models.
 * Cancelling the dialog stops the close, while yes runs the matching save or publish and no skips
 * it. Both answers stop the result service and go on to server cleanup, the close-workspace
 * command and a reset of the dirty flag.
 */
using System;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Views.Well;

namespace Velroren.Production.Engineering.Desktop.Commands
{
    /// <summary>
    /// Command, which handles closing of current workspace
    /// </summary>
    class SaveWorkspacePromptCommand : ICommand
    {
        private IPipsModelStatusService _pipsModelStatusService;

        private IPipsModelStatusService PipsModelStatusService
        {
            // Resolved lazily and cached; a null lookup is not cached, so it is retried on the
            // next access.
            get { return _pipsModelStatusService ?? (_pipsModelStatusService = ServiceDirectory.GetService<IPipsModelStatusService>()); }
        }

        #region ICommand Members

        /// <summary>
        /// Determines whether this command can be executed
        /// </summary>
        public bool CanExecute(object parameter)
        {
            // Unlike the plain close command, this also requires the system to be running.
            return NuSystem.State == NuSystemState.Running && ProductionWorkspace.CurrentWorkspace != null;
        }

        /// <summary>
        /// Subscribers are discarded, so CanExecuteChanged is never raised.
        /// </summary>
        event EventHandler ICommand.CanExecuteChanged
        {
            add { }
            remove { }
        }

        private bool IsWorkspaceDirty()
        {
            // For server workspaces the helper also requires a compatible server version, so an
            // incompatible server counts as not dirty and no prompt is shown.
            return CommandProjectStatusHelper.IsWorkspaceDirty();
        }

        /// <summary>
        /// Executes this command
        /// </summary>
        public void Execute(object parameter)
        {
            IViewService viewService = ServiceDirectory.GetService<IViewService>();
            ProductionWorkspace currentWorkspace = ProductionWorkspace.CurrentWorkspace;
            if (currentWorkspace != null)
            {
                string modelName = ProductionWorkspace.CurrentWorkspace == null ? string.Empty : ProductionWorkspace.CurrentWorkspace.Name;

                // A missing view service throws only when a workspace is open, before any dialog
                // is shown.
                if (viewService == null)
                {
                    throw new NullReferenceException("ViewService is not defined in service directory.");
                }

                if (IsWorkspaceDirty())
                {
                    // Plain save is the default; the switch replaces it for the two
                    // publish-related model types, and any other value keeps it.
                    Func<IViewService, string, bool> confirmCloseUnsavedChanges = ConfirmCloseUnsavedChanges;

                    switch (PipsModelStatusService.PipsModelType)
                    {
                        case PipsModelTypeEnum.PublishedModel:
                            confirmCloseUnsavedChanges = ConfirmCloseUnsavedChangesForATChild;
                            break;
                        case PipsModelTypeEnum.ATModel:
                            confirmCloseUnsavedChanges = ConfirmCloseUnsavedChangesForATParent;
                            break;
                    }

                    // A true result means the user cancelled: the workspace stays open and the
                    // dirty flag is left unchanged.
                    if (confirmCloseUnsavedChanges(viewService, modelName))
                    {
                        return;
                    }
                }

                DelfiServerService.Cleanup();
                WorkspaceCommands.CloseCurrentWorkspace.Execute(null);
                // Cleared after the close command returns; if that command throws because the
                // workspace cannot be closed, this line is never reached and the flag stays set.
                WorkspaceRuntimeInfo.IsWorkspaceDirty = false;
            }
        }

        private static bool ConfirmCloseUnsavedChanges(IViewService viewService, string modelName)
        {
            var dialogResult = viewService.Confirm(
                CoreStrings.Save,
                string.Format(CoreStrings.MsgUnsavedChanges, modelName),
                true
            );

            // The dialog result is a nullable bool: no value means cancel, true means yes and
            // false means no.
            if (!dialogResult.HasValue)
            {
                return true;
            }

            // The result service is stopped for yes and no, but not for cancel.
            ServiceDirectory.GetService<IResultService>().Stop();

            if (dialogResult.Value)
            {
                // The save runs before this method returns false, so on yes the close proceeds
                // only after the save call has returned.
                WorkspaceCommands.SaveWorkspace.Execute(PlacementMode.OriginalLocation);
            }

            return false;
        }

        private static bool ConfirmCloseUnsavedChangesForATParent(IViewService viewService, string modelName)
        {
            // The suspension scope covers both the dialog and the publish call and is disposed on
            // every return path, including cancel.
            using (PublishWorkspaceCommand.SuspendVerifyDialog())
            {
                var dialogResult = viewService.Confirm(
                    CoreStrings.Publish,
                    string.Format(CoreStrings.MsgUnsavedChangesPublish, modelName),
                    true
                );

                if (!dialogResult.HasValue)
                {
                    return true;
                }

                ServiceDirectory.GetService<IResultService>().Stop();

                if (dialogResult.Value)
                {
                    WorkspaceCommands.PublishWorkspace.Execute(PlacementMode.OriginalLocation);
                }

                return false;
            }
        }

        private static bool ConfirmCloseUnsavedChangesForATChild(IViewService viewService, string modelName)
        {
            // Same cancel, yes and no handling as the plain save prompt, but it uses the
            // model-management publish message and command and does not suspend the verify dialog.
            var dialogResult = viewService.Confirm(
                CoreStrings.Publish,
                string.Format(CoreStrings.MsgUnsavedChangesPublishModelManagement, modelName),
                true
            );

            if (!dialogResult.HasValue)
            {
                return true;
            }

            ServiceDirectory.GetService<IResultService>().Stop();

            if (dialogResult.Value)
            {
                WorkspaceCommands.PublishWorkspaceModelManagement.Execute(PlacementMode.OriginalLocation);
            }

            return false;
        }

        #endregion
    }
}
