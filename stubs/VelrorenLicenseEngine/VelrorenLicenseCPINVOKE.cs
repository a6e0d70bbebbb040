// Stand-in for the native licence engine behind 028 (the SWIG P/Invoke class VelrorenLicenseCPINVOKE
// and the native library it calls), which can't be had. It ALWAYS REFUSES: no licence is ever
// granted, whatever the input. Every checkout, status or validation answers REFUSED, no feature is
// known, and nothing ever calls back (no licence is held, so none can be lost). Start-up, licence
// sets and the records a caller builds are kept, so that the wrapper's own code runs. Only the
// entry points the wrapper calls. Compiled into 028's assembly.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace Velroren.License
{
    internal static class VelrorenLicenseCPINVOKE
    {
        /// <summary>The stand-in's answer to every licence request.</summary>
        internal const int REFUSED = -1;

        private const string RefusalMessage =
            "No licence is granted: the native licence engine is not part of this build (stand-in).";

        private static readonly object sync = new object();
        private static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
        private static readonly List<IntPtr> sets = new List<IntPtr>();
        private static int lastHandle;
        private static bool initialized;

        /// <summary>The stand-in raises no native errors.</summary>
        internal static class SWIGPendingException
        {
            public static bool Pending => false;

            public static Exception Retrieve() => null;
        }

        private sealed class SetRecord
        {
            internal bool dupeUser, dupeHost, dupeVendor, dupeDisplay;
            internal string displayOverride = string.Empty;
        }

        private sealed class FeatureRecord
        {
            internal string name, server, version, expiry, daemon, userInfo, vendorInfo, vendorString, signature;
            internal uint total;
        }

        private sealed class DupeRecord
        {
            internal int result;
            internal string dupeId, feature;
        }

        private static IntPtr Add(object record)
        {
            IntPtr handle = new IntPtr(Interlocked.Increment(ref lastHandle));
            lock (sync) objects[handle] = record;
            return handle;
        }

        private static T Get<T>(HandleRef handle) where T : class
        {
            lock (sync) return objects.TryGetValue(handle.Handle, out object record) ? record as T : null;
        }

        private static void Remove(HandleRef handle)
        {
            lock (sync) objects.Remove(handle.Handle);
        }

        // Manager

        public static string Manager_getResultCodeString(int code)
        {
            switch (code)
            {
                case VelrorenLicenseC.OK: return "OK";
                case REFUSED: return "REFUSED";
                case VelrorenLicenseC.REINIT_ATTEMPT: return "REINIT_ATTEMPT";
                case VelrorenLicenseC.NO_LICENSE_SETS_CREATED: return "NO_LICENSE_SETS_CREATED";
                case VelrorenLicenseC.NOT_INITIALIZED: return "NOT_INITIALIZED";
                case VelrorenLicenseC.FAILED_UNIQUE_ID_GEN: return "FAILED_UNIQUE_ID_GEN";
                case VelrorenLicenseC.CANNOT_DELETE_LICENSESET: return "CANNOT_DELETE_LICENSESET";
                default: return code.ToString();
            }
        }

        public static string Manager_getResultCodeMessage(int code) =>
            code == REFUSED ? RefusalMessage : "Licence engine result " + Manager_getResultCodeString(code) + " (" + code + ").";

        public static void Manager_setLicensePath(string path) { }

        public static int Manager_init__SWIG_0(string applicationVersion)
        {
            lock (sync)
            {
                if (initialized) return VelrorenLicenseC.REINIT_ATTEMPT;
                initialized = true;
                return VelrorenLicenseC.OK;
            }
        }

        public static int Manager_init__SWIG_1(string applicationVersion, string shareId, HandleRef exemptions) =>
            Manager_init__SWIG_0(applicationVersion);

        public static void Manager_disableHardwareBreakpointDetection() { }

        public static int Manager_getFeatureNames(HandleRef features) => REFUSED;

        public static int Manager_getValidatedFeatureNames(HandleRef features, HandleRef validFeatures) => REFUSED;

        public static int Manager_getFeatureInfo(string feature, HandleRef info) => REFUSED;

        public static int Manager_getFeaturesInfo__SWIG_0(HandleRef prefix, HandleRef features) => REFUSED;

        public static int Manager_getFeaturesInfo__SWIG_1(HandleRef features) => REFUSED;

        public static int Manager_checkLegacyFeature(uint pid, string feature) => REFUSED;

        /// <summary>A set is made only after init, as with the engine; else a zero pointer.</summary>
        public static IntPtr Manager_createLicenseSet__SWIG_0()
        {
            lock (sync)
            {
                if (!initialized) return IntPtr.Zero;
                IntPtr handle = Add(new SetRecord());
                sets.Add(handle);
                return handle;
            }
        }

        public static IntPtr Manager_createLicenseSet__SWIG_1(string implicitVersion) => Manager_createLicenseSet__SWIG_0();

        public static IntPtr Manager_createLicenseSet__SWIG_2(string implicitVersion, string userOverride, string hostOverride) =>
            Manager_createLicenseSet__SWIG_0();

        public static IntPtr Manager_createSharedLicenseSet(string implicitVersion, string groupShareId) => Manager_createLicenseSet__SWIG_0();

        public static int Manager_deleteLicenseSet(HandleRef licenseSet)
        {
            lock (sync)
            {
                if (!sets.Remove(licenseSet.Handle)) return VelrorenLicenseC.CANNOT_DELETE_LICENSESET;
                objects.Remove(licenseSet.Handle);
                return VelrorenLicenseC.OK;
            }
        }

        public static IntPtr Manager_LicenseSets()
        {
            lock (sync) return sets.Count == 0 ? IntPtr.Zero : sets[0];
        }

        /// <summary>No licence server is known.</summary>
        public static IntPtr Manager_getServerList() => Add(new List<string>());

        public static void Manager_setHeartBeat(int numRetries, int retryInterval, int checkInterval) { }

        public static void Manager_setHostIDChecking(int dongleCheckInterval, int licenseCheckInterval) { }

        public static void Manager_writeToLog(string message) { }

        public static void Manager_cleanUp()
        {
            lock (sync)
            {
                foreach (IntPtr set in sets) objects.Remove(set);
                sets.Clear();
                initialized = false;
            }
        }

        public static void Manager_setLostLicenseCallback(HandleRef callback) { }

        public static void Manager_enable_dongle_check() { }

        public static void Manager_disableRetryCheckout() { }

        public static int Manager_getUnsupportedLicenseServers(HandleRef servers) => REFUSED;

        // LicenseSet

        public static int LicenseSet_getStatus(HandleRef set, string featureName, string server) => REFUSED;

        public static string LicenseSet_getLastError(HandleRef set, string server) => RefusalMessage;

        public static void LicenseSet_doNotChainServers(HandleRef set) { }

        public static int LicenseSet_addGroupExemption(HandleRef set, string featureName) => VelrorenLicenseC.OK;

        public static void LicenseSet_noRegistrationChecks(HandleRef set) { }

        public static int LicenseSet_checkOut__SWIG_0(HandleRef set, string featureName, int totalNum, bool bypassFeatureVersion, int optionFlag) => REFUSED;

        public static int LicenseSet_checkOut__SWIG_1(HandleRef set, string featureName, int totalNum, bool bypassFeatureVersion) => REFUSED;

        public static int LicenseSet_checkOut__SWIG_2(HandleRef set, string featureName, int totalNum) => REFUSED;

        public static int LicenseSet_checkOut__SWIG_3(HandleRef set, string featureName) => REFUSED;

        public static int LicenseSet_incrementCheckOut__SWIG_0(HandleRef set, string featureName, int byNum, bool bypassFeatureVersion, int optionFlag) => REFUSED;

        public static int LicenseSet_incrementCheckOut__SWIG_1(HandleRef set, string featureName, int byNum, bool bypassFeatureVersion) => REFUSED;

        public static int LicenseSet_incrementCheckOut__SWIG_2(HandleRef set, string featureName, int byNum) => REFUSED;

        public static int LicenseSet_incrementCheckOut__SWIG_3(HandleRef set, string featureName) => REFUSED;

        public static void LicenseSet_setNumberOfRetryCheckouts(HandleRef set, int retries) { }

        /// <summary>Nothing is ever held, so a named check-in finds nothing; checking in all is done.</summary>
        public static int LicenseSet_checkIn(HandleRef set, string featureName) => REFUSED;

        public static int LicenseSet_checkInAll(HandleRef set) => VelrorenLicenseC.OK;

        public static int LicenseSet_checkInBorrowed(HandleRef set, string featureName) => REFUSED;

        public static int LicenseSet_getNumCheckedOut(HandleRef set, string featureName) => 0;

        public static int LicenseSet_getFeatureList(HandleRef set, HandleRef features) => REFUSED;

        public static int LicenseSet_getCheckOutServerName(HandleRef set, string featureName, HandleRef servers) => REFUSED;

        public static IntPtr LicenseSet_nextSet(HandleRef set)
        {
            lock (sync)
            {
                int index = sets.IndexOf(set.Handle);
                return index < 0 || index + 1 >= sets.Count ? IntPtr.Zero : sets[index + 1];
            }
        }

        public static int LicenseSet_registerProcess(HandleRef set, uint processId, string dupeId, string featureToEnable, string featureToDupe) => REFUSED;

        public static IntPtr LicenseSet_getDupeInfo(HandleRef set, uint processId, string feature) =>
            Add(new DupeRecord { result = REFUSED, dupeId = string.Empty, feature = feature });

        public static void LicenseSet_setDupeUser(HandleRef set, bool enable) { Get<SetRecord>(set).dupeUser = enable; }

        public static void LicenseSet_setDupeHost(HandleRef set, bool enable) { Get<SetRecord>(set).dupeHost = enable; }

        public static void LicenseSet_setDupeVendor(HandleRef set, bool enable) { Get<SetRecord>(set).dupeVendor = enable; }

        public static void LicenseSet_setDupeDisplay(HandleRef set, bool enable) { Get<SetRecord>(set).dupeDisplay = enable; }

        public static int LicenseSet_getDupeUser(HandleRef set) => Get<SetRecord>(set).dupeUser ? 1 : 0;

        public static int LicenseSet_getDupeHost(HandleRef set) => Get<SetRecord>(set).dupeHost ? 1 : 0;

        public static int LicenseSet_getDupeVendor(HandleRef set) => Get<SetRecord>(set).dupeVendor ? 1 : 0;

        public static int LicenseSet_getDupeDisplay(HandleRef set) => Get<SetRecord>(set).dupeDisplay ? 1 : 0;

        public static void LicenseSet_setDisplayOverride(HandleRef set, string displayOverride) { Get<SetRecord>(set).displayOverride = displayOverride; }

        public static string LicenseSet_getDisplayOverride(HandleRef set) => Get<SetRecord>(set).displayOverride;

        public static int LicenseSet_dupePermissions(HandleRef set) => 0;

        // DupeInfo

        public static IntPtr new_DupeInfo__SWIG_0(int resultCode, string dupeId, string featureToDupe) =>
            Add(new DupeRecord { result = resultCode, dupeId = dupeId, feature = featureToDupe });

        public static IntPtr new_DupeInfo__SWIG_1(int resultCode) => new_DupeInfo__SWIG_0(resultCode, string.Empty, string.Empty);

        public static int DupeInfo_getResultCode(HandleRef info) => Get<DupeRecord>(info).result;

        public static string DupeInfo_getDupeId(HandleRef info) => Get<DupeRecord>(info).dupeId;

        public static string DupeInfo_getFeatureToDupe(HandleRef info) => Get<DupeRecord>(info).feature;

        // FeatureInfo

        public static IntPtr new_FeatureInfo__SWIG_0() => Add(new FeatureRecord());

        public static IntPtr new_FeatureInfo__SWIG_1(string featureName, string server, string featureVersion, uint numLicenses, string expiryDate, string daemon, string userInfo, string vendorInfo, string vendorString, string signature) =>
            Add(new FeatureRecord
            {
                name = featureName, server = server, version = featureVersion, total = numLicenses, expiry = expiryDate,
                daemon = daemon, userInfo = userInfo, vendorInfo = vendorInfo, vendorString = vendorString, signature = signature,
            });

        public static void delete_FeatureInfo(HandleRef info) => Remove(info);

        /// <summary>The engine's feature properties are not known here.</summary>
        public static string FeatureInfo_getPropertyValue(HandleRef info, string property) => string.Empty;

        public static string FeatureInfo_getFeatureName(HandleRef info) => Get<FeatureRecord>(info).name;

        public static string FeatureInfo_getServerName(HandleRef info) => Get<FeatureRecord>(info).server;

        public static string FeatureInfo_getFeatureVersion(HandleRef info) => Get<FeatureRecord>(info).version;

        public static string FeatureInfo_getDaemonName(HandleRef info) => Get<FeatureRecord>(info).daemon;

        public static string FeatureInfo_getExpiryDate(HandleRef info) => Get<FeatureRecord>(info).expiry;

        public static int FeatureInfo_getTotalLicenses(HandleRef info) => (int)Get<FeatureRecord>(info).total;

        /// <summary>No licence is ever checked out.</summary>
        public static int FeatureInfo_getLicensesInUse(HandleRef info) => 0;

        public static int FeatureInfo_getDaysToExpire(HandleRef info) =>
            DateTime.TryParse(Get<FeatureRecord>(info).expiry, out DateTime expiry) ? (expiry.Date - DateTime.Today).Days : 0;

        public static int FeatureInfo_getUsers(HandleRef info, HandleRef userNames) => 0;

        public static int FeatureInfo_getLicensesInUseByUser(HandleRef info, string user) => 0;

        public static string FeatureInfo_getUserInfo(HandleRef info) => Get<FeatureRecord>(info).userInfo;

        public static string FeatureInfo_getVendorInfo(HandleRef info) => Get<FeatureRecord>(info).vendorInfo;

        public static string FeatureInfo_getVendorString(HandleRef info) => Get<FeatureRecord>(info).vendorString;

        public static string FeatureInfo_getSignature(HandleRef info) => Get<FeatureRecord>(info).signature;

        // ICallback: the native base handlers do nothing, and the engine never calls back.

        public static IntPtr new_ICallback() => Add(new object());

        public static void delete_ICallback(HandleRef callback) => Remove(callback);

        public static void ICallback_licenseLost(HandleRef callback, string feature) { }

        public static void ICallback_connectionLost(HandleRef callback, string feature, int num, int total, int interval) { }

        public static void ICallback_connectionReestablished(HandleRef callback, string feature, int num) { }

        public static void ICallback_setForceShutDown(HandleRef callback, bool forceShutDown) { }

        public static void ICallback_director_connect(HandleRef callback, ICallback.SwigDelegateICallback_0 licenseLost,
            ICallback.SwigDelegateICallback_1 connectionLost, ICallback.SwigDelegateICallback_2 connectionReestablished) { }

        // StringVector

        public static void delete_StringVector(HandleRef vector) => Remove(vector);
    }
}
