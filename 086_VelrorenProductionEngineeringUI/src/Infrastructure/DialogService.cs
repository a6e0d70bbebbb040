namespace Velroren.Production.Engineering.UI.Infrastructure
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Common.Services;
    using Model.Infrastructure.Basics;
    using CommonInterfaces;

    /// <summary> Provides operations to display model dialogs. </summary>
    [ExcludeFromCodeCoverage]
    public class DialogService : IDialogService
    {

        /// <summary>
        /// Services are resolved on first use, so this can be constructed before ServiceDirectory
        /// is filled. A null lookup is tried again on each access.
        /// </summary>
        private IViewService _viewService;

        /// <summary>
        /// One flag is shared by every method. While a dialog is queued or open, further calls are
        /// dropped instead of stacking.
        /// </summary>
        private bool _isBusy;

        private IInvokeMethodService _invokeService;

        /// <summary> Gets the view service. </summary>
        /// <value> A <see cref="IViewService">IViewService</see> object. </value>
        private IViewService ViewService
        {
            get
            {
                return _viewService ?? (_viewService = ServiceDirectory.GetService<IViewService>());
            }
        }

        private IInvokeMethodService InvokeService
        {
            get
            {
                return _invokeService ?? (_invokeService = ServiceDirectory.GetService<IInvokeMethodService>());
            }
        }

        /// <summary> Displays an information message dialog box. </summary>
        /// <param name="caption">The caption of the dialog box.</param>
        /// <param name="message">The message displayed in the dialog box.</param>
        public void Info(string caption, string message)
        {
            // The call is dropped silently while another dialog is pending.
            if (_isBusy)
            {
                return;
            }
            var invokeService = InvokeService;
            _isBusy = invokeService != null;
            // The dialog is queued at Background priority, so this returns at once. The flag stays
            // set until the dialog closes inside the callback.
            invokeService?.BeginInvoke(() =>
            {
                ViewService?.Info(caption, message);
                _isBusy = false;
            }, PipesimDispatcherPriority.Background);
        }

        /// <summary> Displays an error message dialog box (thread safe). </summary>
        /// <param name="caption">The caption of the dialog box.</param>
        /// <param name="message">The message displayed in the dialog box.</param>
        /// <param name="exception">The exception.</param>
        public void ErrorThreadSafe(string caption, string message, Exception exception = null)
        {
            if (_isBusy)
            {
                return;
            }
            var invokeService = InvokeService;
            _isBusy = invokeService != null;
            // It goes through the invoke service so that callers off the UI thread can report
            // errors.
            invokeService?.BeginInvoke(() =>
            {
                ViewService?.Error(caption, message, exception);
                _isBusy = false;
            }, PipesimDispatcherPriority.Background);
        }

        /// <summary> Displays an error message dialog box. </summary>
        /// <param name="caption">The caption of the dialog box.</param>
        /// <param name="message">The message displayed in the dialog box.</param>
        /// <param name="exception">The exception.</param>
        public void Error(string caption, string message, Exception exception = null)
        {
            // This runs on the calling thread and blocks until the dialog closes.
            if (_isBusy)
            {
                return;
            }
            _isBusy = true;
            ViewService?.Error(caption, message, exception);
            _isBusy = false;
        }

        /// <summary> Displays a warning message dialog box with OK and Cancel buttons (OK button is default button). </summary>
        /// <param name="caption">The caption of the dialog box.</param>
        /// <param name="message">The message displayed in the dialog box.</param>
        /// <returns> <c>True</c> if the dialog box is closed by clicking the OK button, otherwise <c>false</c>. </returns>
        public bool Warn(string caption, string message)
        {
            // A dropped call reports false, the same as Cancel.
            if (_isBusy)
            {
                return false;
            }
            _isBusy = true;
            // This is also false when no view service is registered.
            var result = ViewService != null && ViewService.Warn(caption, message);
            _isBusy = false;
            return result;
        }

        public void CloseDialog(bool result, Type viewModelType)
        {
            if (_isBusy)
            {
                return;
            }
            var invokeService = InvokeService;
            _isBusy = invokeService != null;
            // Closing is deferred as well, so the busy flag blocks other dialogs until the close
            // has run.
            invokeService?.BeginInvoke(() =>
            {
                ViewService?.CloseModalDialog(result, viewModelType);
                _isBusy = false;
            }, PipesimDispatcherPriority.Background);
        }
    }
}
