// Written for the build: the native licence manager of this mixed-mode assembly (its C++ half,
// absent), over the licence engine's wrapper (028). It starts the engine, holds the process's
// licence set and registers the engine callback. The engine's own answers decide every checkout.
using System;
using System.Runtime.InteropServices;

namespace Velroren.License
{
    internal class DEVOLicenseManager
    {
        private readonly LicenseSet m_LicenseSet;

        /// <summary>Native copy of the start-up error; zero while the engine is up.</summary>
        private readonly IntPtr m_LastError;

        internal DEVOLicenseManager(ICallback callback)
        {
            // The engine is started once per process; a second manager finds it started.
            int result = Manager.init(typeof(DEVOLicenseManager).Assembly.GetName().Version.ToString());
            if (result == VelrorenLicenseC.OK || result == VelrorenLicenseC.REINIT_ATTEMPT)
            {
                m_LicenseSet = Manager.createLicenseSet();
                result = m_LicenseSet == null ? VelrorenLicenseC.NO_LICENSE_SETS_CREATED : VelrorenLicenseC.OK;
            }

            if (result == VelrorenLicenseC.OK)
                Manager.setLostLicenseCallback(callback);
            else
                m_LastError = Marshal.StringToHGlobalAnsi(Manager.getResultCodeMessage(result));
        }

        internal IntPtr GetLastError()
        {
            return m_LastError;
        }

        internal bool Checkout(string feature)
        {
            return m_LicenseSet != null && m_LicenseSet.checkOut(feature) == VelrorenLicenseC.OK;
        }

        internal void Checkin(string feature)
        {
            if (m_LicenseSet != null)
                m_LicenseSet.checkIn(feature);
        }

        internal bool LicenseIsValid(string feature)
        {
            return m_LicenseSet != null && (m_LicenseSet.getNumCheckedOut(feature) > 0 || Checkout(feature));
        }

        internal void CleanUp()
        {
            if (m_LicenseSet != null)
            {
                m_LicenseSet.checkInAll();
                Manager.deleteLicenseSet(m_LicenseSet);
            }
            Manager.cleanUp();
        }
    }

    /// <summary>
    /// The native half's licence host (session notifications); the manager's pointer to it stays
    /// null, as its static constructor sets it.
    /// </summary>
    internal struct LicenseHost
    {
    }
}
