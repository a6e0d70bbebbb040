/*
 * Gates application features on licenses and reacts to license-server events. The constructor
 * starts two background tasks: one builds the LicenseManager with eight event handlers, and the
 * other yields the list of feature descriptors. Every check, checkout and checkin goes through
 * LicenseManagerTask and blocks on its Result until the manager exists. Each server event is
 * routed either to an info notice or to an error path. The error path logs, may ask the user to
 * save or publish the workspace, and shuts the application down, killing the process if that
 * sequence throws. UI work is marshalled onto the application dispatcher when a call arrives from
 * another thread.
 */
namespace Velroren.Production.Engineering.Desktop
{
    using Velroren.Ocean.Avocet.Licensing;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Desktop.Commands;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Logger;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading.Tasks;
    using System.Windows;

    /// <summary>
    /// License controller class.
    /// </summary>
    class LicenseController
    {
        #region Private Members

        /// <summary>
        /// Host application; its MainWindow owns the fallback message boxes and its Shutdown ends
        /// the session.
        /// </summary>
        private readonly Application applicaton;
        /// <summary>
        /// Reading Result blocks until the manager is built and rethrows a construction failure
        /// wrapped in an AggregateException.
        /// </summary>
        private readonly Task<LicenseManager> licenseManagerTask;
        /// <summary>
        /// Completes almost at once, because its result is an unevaluated iterator; see
        /// GetLicensedFeatures.
        /// </summary>
        private readonly Task<IEnumerable<LicensedFeature>> licensedFeaturesTask;
        /// <summary>
        /// Resolved once at construction. If it is null, save and publish are skipped, but shutdown
        /// still happens.
        /// </summary>
        private readonly IPipesimCommandsService pipesimCommandsService;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseController"/> class.
        /// </summary>
        /// <param name="application">The application.</param>
        public LicenseController(Application application)
        {
            this.applicaton = application;
            this.pipesimCommandsService = ServiceDirectory.GetService<IPipesimCommandsService>();

            // LongRunning hints the scheduler to give construction its own thread rather than a
            // pool thread. The constructor does not wait for either task.
            this.licenseManagerTask = Task.Factory.StartNew<LicenseManager>(() => this.CreateLicenseManager(), System.Threading.Tasks.TaskCreationOptions.LongRunning);
            this.licensedFeaturesTask = Task.Factory.StartNew<IEnumerable<LicensedFeature>>(() => this.GetLicensedFeatures());
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the license manager task.
        /// </summary>
        /// <value>
        /// The license manager task.
        /// </value>
        internal Task<LicenseManager> LicenseManagerTask 
        { 
            get { return this.licenseManagerTask; } 
        }

        /// <summary>
        /// Gets the licensed features task.
        /// </summary>
        /// <value>
        /// The licensed features task.
        /// </value>
        internal Task<IEnumerable<LicensedFeature>> LicensedFeaturesTask 
        {
            get { return this.licensedFeaturesTask; }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Determines whether the license of the specified feature is valid.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns><c>true</c> if the license of the specified feature is valid.</returns>
        internal bool IsLicenseValid(string feature)
        {
            // The asphaltene, hydrate and wax features count as valid only when the base feature
            // is also valid. For example, wax valid and base invalid gives false. Matching is
            // ordinal and ignores case, so a lower-cased name still takes this path.
            if (string.Compare(feature, LicenseHelper.MultiflashAsphalteneLicenseFeature, StringComparison.OrdinalIgnoreCase) == 0
                || string.Compare(feature, LicenseHelper.MultiflashHydratesLicenseFeature, StringComparison.OrdinalIgnoreCase) == 0
                || string.Compare(feature, LicenseHelper.MultiflashWaxLicenseFeature, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // The && short-circuits, so the base feature is queried only when the requested
                // feature passed.
                return this.LicenseManagerTask.Result.LicenseIsValid(feature) 
                    && this.LicenseManagerTask.Result.LicenseIsValid(LicenseHelper.MultiflashBaseLicenseFeature);
            }

            // Every other feature, including the base feature itself, is checked on its own.
            return this.LicenseManagerTask.Result.LicenseIsValid(feature);
        }

        /// <summary>
        /// Checkout the specified feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns><c>true</c> if the specified feature is checkouted.</returns>
        internal bool CheckOutFeature(string feature)
        {
            // This class keeps no record of checkouts, so callers must pair a successful checkout
            // with Checkin on the same name.
            return this.LicenseManagerTask.Result.Checkout(feature);
        }

        /// <summary>
        /// Checkin the specified feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        internal void Checkin(string feature)
        {
            this.LicenseManagerTask.Result.Checkin(feature);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the license manager.
        /// </summary>
        /// <returns>The instance of license manager.</returns>
        private LicenseManager CreateLicenseManager()
        {
            // The handlers are passed by position and all share the same no-argument shape, so
            // their order must stay aligned with the manager constructor's parameters.
            return new LicenseManager(
                this.OnLicenseHardCapReached,
                this.OnLicenseReconnecting,
                this.OnLicenseReconnectingSuccess,
                this.OnNotifyConnectionLost,
                this.OnNotifyConnectionReestablished,
                this.OnSubscriptionChange,
                this.OnDelfiSessionExpired,
                this.OnDelfiSessionRestored);
        }

        /// <summary>
        /// Gets the licensed features.
        /// </summary>
        /// <returns>Licensed features collection.</returns>
        private IEnumerable<LicensedFeature> GetLicensedFeatures()
        {
            // As a yield iterator, nothing runs until the result is enumerated. Each enumeration
            // then builds thirteen new LicensedFeature objects in this order, pairing a feature
            // name with its display string.
            yield return new LicensedFeature(LicenseHelper.PipesimSingleBranchModelingLicenseFeature, CoreStrings.LicenseFeature_PipesimSingleBranchModeling);
            yield return new LicensedFeature(LicenseHelper.PipesimNetworkModelingLicenseFeature, CoreStrings.LicenseFeature_PipesimNetworkModeling);
            yield return new LicensedFeature(LicenseHelper.PipesimAdvancedWellFeature, CoreStrings.LicenseFeature_PipesimAdvancedWell);
            yield return new LicensedFeature(LicenseHelper.SymmetryPVTFeature, CoreStrings.LicenseFeature_SymmetryPVT);
            yield return new LicensedFeature(LicenseHelper.PVTToolboxBaseLicenseFeature, CoreStrings.LicenseFeature_PVTToolboxBase);
            yield return new LicensedFeature(LicenseHelper.MultiflashBaseLicenseFeature, CoreStrings.LicenseFeature_MultiflashBase);
            yield return new LicensedFeature(LicenseHelper.MultiflashHydratesLicenseFeature, CoreStrings.LicenseFeature_MultiflashHydrates);
            yield return new LicensedFeature(LicenseHelper.MultiflashAsphalteneLicenseFeature, CoreStrings.LicenseFeature_MultiflashAsphaltine);
            yield return new LicensedFeature(LicenseHelper.MultiflashWaxLicenseFeature, CoreStrings.LicenseFeature_MultiflashWax);
            yield return new LicensedFeature(LicenseHelper.Olga3PhaseLicenseFeature, CoreStrings.LicenseFeature_Olga3Phase);
            yield return new LicensedFeature(LicenseHelper.LedaFlow3PhaseLicenseFeature, CoreStrings.LicenseFeature_LedaFlow);
            yield return new LicensedFeature(LicenseHelper.PythonToolkitLicenseFeature, CoreStrings.LicenseFeature_PythonToolkit);
            yield return new LicensedFeature(LicenseHelper.TPAFeature, CoreStrings.LicenseFeature_TPA);
        }

        /// <summary>
        /// Called when [license lost].
        /// </summary>
        private void OnLicenseHardCapReached()
        {
            // Takes the one-argument path: the error is shown, and the save prompt has no Cancel
            // outcome, so this ends in shutdown unless something throws.
            this.LogErrorAndShutdown(CoreStrings.LicenseLost);
        }

        /// <summary>
        /// Called when [license reconnecting].
        /// </summary>
        private void OnLicenseReconnecting()
        {
            // Reconnect attempts only write to the log; no dialog is shown and the application
            // keeps running.
            NuLogger.Warn(CoreStrings.LicenseReconnecting);
        }

        /// <summary>
        /// Called when [license reconnecting success].
        /// </summary>
        private void OnLicenseReconnectingSuccess()
        {
            NuLogger.Info(CoreStrings.LicenseRestored);
        }

        /// <summary>
        /// Called when [notify connection lost].
        /// </summary>
        private void OnNotifyConnectionLost()
        {
            // With messageOnly true, the error text is folded into the save prompt, and that
            // prompt can be cancelled to keep the application open.
            this.LogErrorAndShutdown(CoreStrings.NotifyConnectionLost, messageOnly: true);
        }

        /// <summary>
        /// Called when [notify connection reestablished].
        /// </summary>
        private void OnNotifyConnectionReestablished()
        {
            // Logs, then shows an informational dialog; no shutdown follows.
            this.LogInfo(CoreStrings.NotifyConnectionReestablished);
        }

        /// <summary>
        /// Called when [subscription change].
        /// </summary>
        private void OnSubscriptionChange()
        {
            this.LogErrorAndShutdown(CoreStrings.NotifySubscriptionChange, messageOnly: true);
        }

        /// <summary>
        /// Called when [session aborted].
        /// </summary>
        private void OnDelfiSessionExpired()
        {
            // With messageOnly false, the message is not placed in the prompt. It appears only in
            // the log, or in a message box when no view service exists.
            this.LogErrorAndShutdown(CoreStrings.NotifyDelfiSessionExpired, messageOnly: false);
        }

        /// <summary>
        /// Called when [session restored].
        /// </summary>
        private void OnDelfiSessionRestored()
        {
            this.LogInfo(CoreStrings.NotifyDelfiSessionRestored);
        }

        /// <summary>
        /// Logging comes first, so the error is recorded even if the UI step throws. Invoke is
        /// synchronous, so the calling thread waits until the dialog and any save finish. When
        /// Application.Current is null, Log runs on the calling thread.
        /// </summary>
        private void LogErrorAndShutdown(string message)
        {
            NuLogger.Error(message);

            // Do not interupt the main UI thread. Loop with other processes
            if (Application.Current != null && !Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.Invoke(() => Log(message));
            }
            else
            {
                Log(message);
            }
        }

        /// <summary>
        /// Same dispatch as the one-argument overload, forwarding messageOnly to the matching Log.
        /// </summary>
        private void LogErrorAndShutdown(string message, bool messageOnly)
        {
            NuLogger.Error(message);

            // Do not interupt the main UI thread. Loop with other processes
            if (Application.Current != null && !Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.Invoke(() => Log(message, messageOnly));
            }
            else
            {
                Log(message, messageOnly);
            }
        }

        /// <summary>
        /// Logs the error message.
        /// </summary>
        /// <param name="message">The message.</param>
        private void Log(string message)
        {
            // Looked up on every call rather than cached.
            IViewService viewService = ServiceDirectory.GetService<IViewService>();

            // Without a view service, the message goes to a plain message box if a main window
            // exists. The exception is then thrown outside the try block, so it reaches the caller
            // instead of killing the process, and no shutdown happens here.
            if (viewService == null)
            {
                if (this.applicaton.MainWindow != null)
                {
                    MessageBox.Show(this.applicaton.MainWindow, message, CoreStrings.Pipesim);
                }

                throw new NullReferenceException("Service is null.");
            }

            // Shown before any save prompt, so the user sees why the application is closing.
            viewService.Error(CoreStrings.Pipesim, message);

            try
            {
                // Prompting user to save the workspace (#190397)
                if (WorkspaceRuntimeInfo.IsWorkspaceDirty)
                {
                    string workspaceName = DataHelperExtension.GetCurrentWorkspaceName();
                    string caption = WorkspaceRuntimeInfo.IsServerWorkspace ? CoreStrings.Publish : CoreStrings.Save;
                    string messageFormat = WorkspaceRuntimeInfo.IsServerWorkspace ? CoreStrings.MsgUnsavedChangesPublish : CoreStrings.MsgUnsavedChanges;
                    // A null answer from Confirm counts as false, so dismissing the prompt shuts
                    // down without saving.
                    bool needsSave = viewService.Confirm(caption, string.Format(messageFormat, workspaceName)).GetValueOrDefault(false);
                    if (needsSave)
                    {
                        // Server workspaces are published and local ones saved. The
                        // null-conditional skips the command when the service is missing.
                        if (WorkspaceRuntimeInfo.IsServerWorkspace)
                        {
                            this.pipesimCommandsService?.PublishWorkspace.Execute(PlacementMode.NewLocation);
                        }
                        else
                        {
                            this.pipesimCommandsService?.SaveWorkspace.Execute(PlacementMode.NewLocation);
                        }
                    }
                }

                // Reached whether or not the user saved.
                applicaton.Shutdown();
            }
            catch
            {
                // Any exception from the prompt, the save or Shutdown ends the process at once,
                // with no further save attempt.
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Logs the error message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="messageOnly">Does the caller only want to message, no details</param>
        private void Log(string message, bool messageOnly)
        {
            IViewService viewService = ServiceDirectory.GetService<IViewService>();

            if (viewService == null)
            {
                if (this.applicaton.MainWindow != null)
                {
                    MessageBox.Show(this.applicaton.MainWindow, message, CoreStrings.Pipesim);
                }

                throw new NullReferenceException("Service is null.");
            }

            // Unlike the one-argument overload, this shows no separate error dialog, and it
            // prompts even when the workspace is not dirty.
            try
            {
                // Prompting user to save the workspace (#190397)
                string workspaceName = DataHelperExtension.GetCurrentWorkspaceName();
                string caption = WorkspaceRuntimeInfo.IsServerWorkspace ? CoreStrings.Publish : CoreStrings.Save;
                string messageFormat = WorkspaceRuntimeInfo.IsServerWorkspace ? CoreStrings.MsgUnsavedChangesPublish : CoreStrings.MsgUnsavedChanges;

                if (messageOnly && !string.IsNullOrWhiteSpace(message))
                {
                    // Example: the message "Lost" becomes "Lost", a blank line, the standard
                    // unsaved-changes format, a blank line, then three instruction lines naming
                    // the caption. The combined text still goes through string.Format, so the
                    // workspace name fills the standard format's placeholder. A blank message
                    // skips this and uses the plain format.
                    messageFormat = message + Environment.NewLine + Environment.NewLine
                                  + messageFormat + Environment.NewLine + Environment.NewLine
                                  + "Select '" + caption + "' to save your work." + Environment.NewLine
                                  + "Select 'No' to exit Production Engineering." + Environment.NewLine
                                  + "Select 'Cancel' to keep the application open." + Environment.NewLine;
                }

                // messageOnly is passed through to Confirm, which decides its effect on the
                // dialog.
                bool? needsSave = viewService.Confirm(caption, string.Format(messageFormat, workspaceName), messageOnly);

                // Null is treated as Cancel: it returns without saving or shutting down, leaving
                // the application open.
                if (!needsSave.HasValue)
                {
                    return;
                }
                else if (needsSave.GetValueOrDefault(false))
                {
                    // True saves or publishes first; false falls straight through to shutdown
                    // without saving.
                    if (WorkspaceRuntimeInfo.IsServerWorkspace)
                    {
                        this.pipesimCommandsService?.PublishWorkspace.Execute(PlacementMode.NewLocation);
                    }
                    else
                    {
                        this.pipesimCommandsService?.SaveWorkspace.Execute(PlacementMode.NewLocation);
                    }
                }

                // Runs after a save or a "No" answer; it is skipped only for Cancel.
                applicaton.Shutdown();
            }
            catch
            {
                // As in the other overload, a failure anywhere in the prompt, save or shutdown
                // kills the process.
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Mirrors the error dispatch but never shuts down.
        /// </summary>
        private void LogInfo(string message)
        {
            NuLogger.Info(message);

            // Do not interupt the main UI thread. Loop with other processes
            if (Application.Current != null && !Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.Invoke(() => Log2(message));
            }
            else
            {
                Log2(message);
            }
        }

        /// <summary>
        /// Logs the information message.
        /// </summary>
        /// <param name="message">The information message.</param>
        private void Log2(string message)
        {
            IViewService viewService = ServiceDirectory.GetService<IViewService>();

            if (viewService == null)
            {
                if (this.applicaton.MainWindow != null)
                {
                    MessageBox.Show(this.applicaton.MainWindow, message, CoreStrings.Pipesim);
                }

                // Thrown even after the message box has been shown, so the caller of LogInfo
                // receives the exception.
                throw new NullReferenceException("Service is null.");
            }

            // Informational dialog only; nothing follows it.
            viewService.Info(CoreStrings.Pipesim, message);
        }

        #endregion
    }
}
