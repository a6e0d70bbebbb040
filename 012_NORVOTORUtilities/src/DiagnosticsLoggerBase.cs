/*
 * Base for loggers that hook the registered app info's DiagnosticsEmitted event on construction
 * and pass each event's args to a subclass handler. Disposing, or finalizing, sets AppInfo to
 * null, which unhooks that handler; subclasses also supply Flush.
 */
using System;

namespace NORVOTOR.Utilities
{
    public abstract class DiagnosticsLoggerBase: IDiagnosticsLogger, IDisposable
    {
        IAppInfo _appInfo;

        public DiagnosticLevel Level { get; set; }

        public DiagnosticsLoggerBase()
        {
            AppInfo = IAppInfo.RegisteredAppInfo;
            Level = IAppInfo.DiagnosticLevel;
        }
        /// <summary>
        /// Finalization runs the same unhooking as Dispose.
        /// </summary>
        ~DiagnosticsLoggerBase() { Dispose(false); }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// An override that skips the base call leaves the handler attached.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            AppInfo = null;
        }

        /// <summary>
        /// The setter detaches from the old instance before attaching to the new one, so
        /// reassigning never stacks duplicate handlers.
        /// </summary>
        IAppInfo AppInfo
        {
            get { return _appInfo; }
            set
            {
                if (_appInfo != null)
                {
                    _appInfo.DiagnosticsEmitted -= OnDiagnosticsEmitted;
                }
                _appInfo = value;
                if (_appInfo != null)
                {
                    _appInfo.DiagnosticsEmitted += OnDiagnosticsEmitted;
                }
            }
        }

        /// <summary>
        /// Drops the sender before forwarding.
        /// </summary>
        void OnDiagnosticsEmitted(object sender, DiagnosticsEventArgs eventArgs) => OnDiagnosticsEmitted(eventArgs);
        protected abstract void OnDiagnosticsEmitted(DiagnosticsEventArgs eventArgs);

        /// <summary>
        /// Flush any cache items to underlying output.
        /// </summary>
        public abstract void Flush();
    }
}
