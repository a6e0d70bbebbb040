/*
 * Lets the user log in to or out of the cloud, and opens the model management dialog for
 * publishing once the user is logged in. SharingAccessCommand keeps the last status reported by
 * the auth manager in static state and asks for the opposite state each time it is executed.
 * CloudPublishCommandBase subscribes to the same status callbacks and only re-queries whether it
 * can run; the check itself asks the auth manager directly. Executing it shows a modal
 * ModelManagementView for the subclass's message type. For PublishNewVersion it then renames the
 * current workspace after the project title and fires a WorkspaceChanged state event.
 * CloudPublishCommand fixes the message type to UploadInitialCase.
 */
#pragma warning disable SA1649 

namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.CommonInterfaces.Enums;
    using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
    using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement;

    using HttpStatusCode = System.Net.HttpStatusCode;
    using UiUtilities = Velroren.Production.Engineering.UI.Utilities;

    [ExcludeFromCodeCoverage]
    internal class SharingAccessCommand : RelayCommand, ITokenStatusChanged
    {
        /// <summary>
        /// Static cache shared by every SharingAccessCommand instance, filled on first access
        /// through _authService.
        /// </summary>
        private static IAuthManager authManager;

        /// <summary>
        /// If the service directory returns null, the cache stays null and the lookup is tried
        /// again on the next access.
        /// </summary>
        private static IAuthManager _authService =>
            authManager ?? (authManager = Velroren.Production.Engineering.Model.Infrastructure.Basics.ServiceDirectory
                .GetService<IAuthManager>());

        /// <summary>
        /// Static, so every instance shares one flag. It starts false and changes only through
        /// OnAuthorizedStatusChanged, so the first execution passes true to LogInOrOutAsync.
        /// </summary>
        private static bool IsAuthorized { get; set; }

        public SharingAccessCommand()
            : base(
                execute: p =>
                {
                    // Passes the inverse of the last reported status, so each press requests the
                    // opposite state. The call is not awaited, so execute returns before the
                    // request finishes.
                    _authService?.LogInOrOutAsync(!IsAuthorized);
                },
                canExecute: p => true)
        {
            // If no auth manager is available when the command is constructed, this instance is
            // never subscribed and IsAuthorized never leaves false.
            _authService?.SubscribeToStatusChange(this);
        }

        #region Implementation of ITokenStatusChanged

        /// <summary>
        /// Called when the authorized status has changed.
        /// </summary>
        /// <param name="canExecute">Indicats whether the client can execute protected methods.</param>
        public void OnAuthorizedStatusChanged(bool canExecute)
        {
            // Only stores the status; this command always reports that it can execute, so there is
            // nothing to re-query.
            IsAuthorized = canExecute;
        }

        /// <summary>
        /// Called when a new authorization starts.
        /// </summary>
        public void OnNewAuthorizationStarted()
        {
        }

        /// <summary>
        /// Called when a new authorization completed.
        /// </summary>
        /// <param name="newTokenInfo">The new token informaiton.</param>
        public void OnNewAuthorizationCompleted(ITokenInfo newTokenInfo)
        {
        }

        #endregion
    }

    [ExcludeFromCodeCoverage]
    internal abstract class CloudPublishCommandBase : RelayCommand, ITokenStatusChanged, IExecuteCommand
    {
        private IAuthManager _authService;
        private IPipsModelStatusService _pipsModelStatusService;
        /// <summary>
        /// Sets both the mode given to ModelManagementViewModel and whether OnExecute renames the
        /// workspace afterwards.
        /// </summary>
        protected abstract MsgType MessageType { get; }

        private IAuthManager AuthService =>
            this._authService ?? (this._authService = ServiceDirectory
                .GetService<IAuthManager>());

        /// <summary>
        /// Lazily resolved and cached per instance; OnExecute resolves the same service again
        /// directly instead of using this property.
        /// </summary>
        protected IPipsModelStatusService CloudOpenPublishService => this._pipsModelStatusService ??
                                                                     (this._pipsModelStatusService = ServiceDirectory
                                                                         .GetService<
                                                                             IPipsModelStatusService>());

        protected CloudPublishCommandBase()
        {
            // The delegates are assigned here because instance methods cannot be referenced in a
            // base constructor call.
            this._execute = this.OnExecute;
            this._canExecute = this.CheckCanExecute;

            // Subscribing makes auth status changes call RaiseCanExecuteChanged on this instance.
            this.AuthService?.SubscribeToStatusChange(this);
        }

        private void OnExecute(object parameter)
        {
            // The dialog result is discarded, so the rename below depends only on MessageType, not
            // on whether publishing succeeded.
            this.ExecuteCommand(parameter);

            if (this.MessageType == MsgType.PublishNewVersion)
            {
                var stateService = ServiceDirectory.GetService<IStateService>();
                var pipsModelStatusService = ServiceDirectory.GetService<IPipsModelStatusService>();

                // Both services and a non-empty project title are required; otherwise the
                // workspace name is left unchanged and no event fires.
                if (stateService != null && pipsModelStatusService != null && !string.IsNullOrEmpty(pipsModelStatusService.CurrentProjectTitle))
                {                    
                    ProductionWorkspace.CurrentWorkspace.Name = pipsModelStatusService.CurrentProjectTitle;

                    // Broadcasts WorkspaceChanged so that subscribers, such as TaskLaunchCommand,
                    // re-evaluate their state after the rename.
                    stateService.FireStateChangedEvent(
                         new ActionEventArgs<string, object, object>(WorkspaceActions.WorkspaceChanged, false, null));
                }
            }
        }

        /// <summary>
        /// Determines whether the command can be executed.
        /// </summary>
        protected virtual bool CheckCanExecute(object parameter)
        {
            // Reads the live auth state instead of the canExecute value passed to the callbacks.
            return this.AuthService != null && this.AuthService.IsAuthorized;
        }

        /// <summary>
        /// Subclasses can override this to veto execution; ExecuteCommand then returns false
        /// without showing the dialog.
        /// </summary>
        protected virtual bool CanPublish => true;
        #region Implementation of ITokenStatusChanged

        /// <summary>
        /// Called when the authorized status has changed.
        /// </summary>
        /// <param name="canExecute">Indicats whether the client can execute protected methods.</param>
        public void OnAuthorizedStatusChanged(bool canExecute)
        {
            // The canExecute argument is ignored; raising the event makes command sources call
            // CheckCanExecute again.
            this.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Called when a new authorization starts.
        /// </summary>
        public void OnNewAuthorizationStarted()
        {
        }

        /// <summary>
        /// Called when a new authorization completed.
        /// </summary>
        /// <param name="newTokenInfo">The new token informaiton.</param>
        public void OnNewAuthorizationCompleted(ITokenInfo newTokenInfo)
        {
        }

        #endregion

        #region Implementation of IExecuteCommand

        /// <summary>
        /// Entry point for code that holds the command as IExecuteCommand and needs the dialog's
        /// outcome; the parameter is not used.
        /// </summary>
        public bool ExecuteCommand(object parameter)
        {
            return this.ExecuteCommand();
        }
        #endregion

        /// <summary>
        /// Shows the model management dialog.
        /// </summary>
        /// <returns>is publish successed.</returns>
        private bool ExecuteCommand()
        {
            if (!this.CanPublish)
            {
                return false;
            }

            // The wait cursor covers the service lookup and the modal dialog, and is restored when
            // the scope is disposed on return.
            using (UiUtilities.NewWaitCursorScope())
            {
                var viewService = ServiceDirectory.GetService<IViewService>();
                return viewService.ShowDialog<ModelManagementView>(
                    new ModelManagementViewModel(this.MessageType),
                    DialogMode.Modal);
            }
        }
    }

    [ExcludeFromCodeCoverage]
    internal class CloudPublishCommand : CloudPublishCommandBase
    {
        /// <summary>
        /// Because this is not PublishNewVersion, executing it never renames the workspace.
        /// </summary>
        protected override MsgType MessageType => MsgType.UploadInitialCase;
    }
}
#pragma warning restore SA1649 
