using System;
using System.Linq;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// Preferences monitor is implementing IAppInfo.SettingChanged event subscribe so that
    /// whenever it changes, the SettingChanged event of the preferences monitor will be fired.
    /// This will normally be used indirectly to propagate setting change messges to some container.
    /// </summary>
    public class AppSettingMonitor : IDisposable
    {
        #region Constructor(s) & Destructor
        // *************************************************************
        /// <summary>
        /// Constructor: Mini
        /// </summary>
        public AppSettingMonitor()
        {
            // The static event holds a reference to this monitor, so it stays reachable and keeps
            // forwarding until Dispose is called. Forwarded events carry this monitor as sender,
            // with the original arguments.
            IAppInfo.SettingChanged += new IAppInfo.SettingChangedEventHandler(this.AppSettingChanged);
        }
        public void Dispose()
        {
            Dispose(true);
            // Stops any finalizer a derived class adds from running once disposal has already
            // unsubscribed.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Unsubscribing happens only on the disposing path; a second Dispose removes a handler
            // no longer attached, which has no effect.
            if (disposing)
            {
                //  Unsubscribe from the SettingChanged event of the application
                IAppInfo.SettingChanged -= new IAppInfo.SettingChangedEventHandler(this.AppSettingChanged);
            }
        }
        #endregion

        // *************************************************************
        //  SettingChanged Event of the preferences monitor
        //  ===============================================
        public event IAppInfo.SettingChangedEventHandler SettingChanged;

        // *************************************************************
        private void AppSettingChanged(object sender, IAppInfo.SettingChangedEventArgs eventArgs)
        {
            //  Event handler for the application's SettingChanged event
            //  --------------------------------------------------------
            //  Just fire our SettingChanged event
            //  ----------------------------------
            if (this.SettingChanged != null)
                this.SettingChanged(this, eventArgs);
        }
    }
}
