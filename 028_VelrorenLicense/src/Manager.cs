/*
 * Exposes process-wide license management as static methods that call native functions directly.
 * They cover configuration, initialization, feature queries, license-set creation, heartbeat and
 * host checks, and logging; methods taking strings or vectors rethrow a pending native exception
 * after the call. The only managed state the static methods touch is a static field that keeps a
 * registered ICallback reachable while native code may invoke it. LicenseSet results are wrapped
 * without ownership, while getServerList returns an owning StringVector.
 */
namespace Velroren.License {

using System;
using System.Runtime.InteropServices;

public class Manager : IDisposable {
  /// <summary>
  /// Holds the callback from the latest setLostLicenseCallback call; a new call replaces it and
  /// drops the reference to the previous one.
  /// </summary>
  private static ICallback icallbackReference = null;
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Manager(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Manager obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Manager wrappers come only from the internal constructor; with ownership set Dispose clears
  /// the flag and throws MethodAccessException, otherwise it just zeroes the handle.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Stores the callback before taking its pointer so the managed object, and the delegates it
  /// holds, stay reachable after the call returns; passing null stores null and yields a zero
  /// pointer.
  /// </summary>
  private static HandleRef getCPtrAndAddReference(ICallback callback) {
    icallbackReference = callback;
    return ICallback.getCPtr(callback);
  }

  /// <summary>
  /// getResultCodeString and getResultCodeMessage each turn an int result code into text from
  /// native code, matching the int results returned throughout LicenseSet and Manager.
  /// </summary>
  public static string getResultCodeString(int code) {
    return VelrorenLicenseCPINVOKE.Manager_getResultCodeString(code);
  }

  public static string getResultCodeMessage(int code) {
    return VelrorenLicenseCPINVOKE.Manager_getResultCodeMessage(code);
  }

  public static void setLicensePath(string path) {
    VelrorenLicenseCPINVOKE.Manager_setLicensePath(path);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This overload passes only the version; the one below also passes a share id and a StringVector
  /// of exemptions by pointer.
  /// </summary>
  public static int init(string application_version) {
    int ret = VelrorenLicenseCPINVOKE.Manager_init__SWIG_0(application_version);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static int init(string application_version, string shareID, StringVector exemptions) {
    int ret = VelrorenLicenseCPINVOKE.Manager_init__SWIG_1(application_version, shareID, StringVector.getCPtr(exemptions));
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static void disableHardwareBreakpointDetection() {
    VelrorenLicenseCPINVOKE.Manager_disableHardwareBreakpointDetection();
  }

  public static int getFeatureNames(StringVector features) {
    int ret = VelrorenLicenseCPINVOKE.Manager_getFeatureNames(StringVector.getCPtr(features));
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both vectors are passed by pointer, so native code can read or fill either; a null vector
  /// becomes a zero pointer.
  /// </summary>
  public static int getValidatedFeatureNames(StringVector features, StringVector validfeatures) {
    int ret = VelrorenLicenseCPINVOKE.Manager_getValidatedFeatureNames(StringVector.getCPtr(features), StringVector.getCPtr(validfeatures));
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Results are written into the caller's FeatureInfoVector through its pointer, and the native
  /// int result is returned after the pending-exception check.
  /// </summary>
  public static int getFeatureInfo(string feature, FeatureInfoVector info) {
    int ret = VelrorenLicenseCPINVOKE.Manager_getFeatureInfo(feature, FeatureInfoVector.getCPtr(info));
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static int getFeaturesInfo(StringVector prefix, FeatureInfoVector features) {
    int ret = VelrorenLicenseCPINVOKE.Manager_getFeaturesInfo__SWIG_0(StringVector.getCPtr(prefix), FeatureInfoVector.getCPtr(features));
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static int getFeaturesInfo(FeatureInfoVector features) {
    int ret = VelrorenLicenseCPINVOKE.Manager_getFeaturesInfo__SWIG_1(FeatureInfoVector.getCPtr(features));
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static int checkLegacyFeature(uint pid, string feature) {
    int ret = VelrorenLicenseCPINVOKE.Manager_checkLegacyFeature(pid, feature);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer yields null rather than an empty wrapper; the wrapper does not own the set.
  /// This overload has no string argument and skips the pending-exception check.
  /// </summary>
  public static LicenseSet createLicenseSet() {
    IntPtr cPtr = VelrorenLicenseCPINVOKE.Manager_createLicenseSet__SWIG_0();
    return (cPtr == IntPtr.Zero) ? null : new LicenseSet(cPtr, false);
  }

  public static LicenseSet createLicenseSet(string implicitVersion) {
    IntPtr cPtr = VelrorenLicenseCPINVOKE.Manager_createLicenseSet__SWIG_1(implicitVersion);
    // The wrapper is built before the pending-exception check, so a recorded exception is thrown
    // even when a set pointer came back.
    LicenseSet ret = (cPtr == IntPtr.Zero) ? null : new LicenseSet(cPtr, false);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static LicenseSet createLicenseSet(string implicitVersion, string userOverride, string hostOverride) {
    IntPtr cPtr = VelrorenLicenseCPINVOKE.Manager_createLicenseSet__SWIG_2(implicitVersion, userOverride, hostOverride);
    LicenseSet ret = (cPtr == IntPtr.Zero) ? null : new LicenseSet(cPtr, false);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static LicenseSet createSharedLicenseSet(string implicitVersion, string groupShareId) {
    IntPtr cPtr = VelrorenLicenseCPINVOKE.Manager_createSharedLicenseSet(implicitVersion, groupShareId);
    LicenseSet ret = (cPtr == IntPtr.Zero) ? null : new LicenseSet(cPtr, false);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null set becomes a zero pointer; this call leaves the wrapper's own handle unchanged.
  /// </summary>
  public static int deleteLicenseSet(LicenseSet licenseSet) {
    return VelrorenLicenseCPINVOKE.Manager_deleteLicenseSet(LicenseSet.getCPtr(licenseSet));
  }

  /// <summary>
  /// Returns a non-owning wrapper that can start a walk through nextSet, or null when native code
  /// returns a zero pointer.
  /// </summary>
  public static LicenseSet LicenseSets() {
    IntPtr cPtr = VelrorenLicenseCPINVOKE.Manager_LicenseSets();
    return (cPtr == IntPtr.Zero) ? null : new LicenseSet(cPtr, false);
  }

  /// <summary>
  /// The returned StringVector owns its native vector, unlike the LicenseSet results above.
  /// </summary>
  public static StringVector getServerList() {
    return new StringVector(VelrorenLicenseCPINVOKE.Manager_getServerList(), true);
  }

  /// <summary>
  /// The retry count and both intervals go to native code unchanged; their units are settled there.
  /// </summary>
  public static void setHeartBeat(int numRetries, int retryInterval, int checkInterval) {
    VelrorenLicenseCPINVOKE.Manager_setHeartBeat(numRetries, retryInterval, checkInterval);
  }

  public static void setHostIDChecking(int dongleCheckInterval, int licenseCheckInterval) {
    VelrorenLicenseCPINVOKE.Manager_setHostIDChecking(dongleCheckInterval, licenseCheckInterval);
  }

  public static void writeToLog(string log_message) {
    VelrorenLicenseCPINVOKE.Manager_writeToLog(log_message);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void cleanUp() {
    VelrorenLicenseCPINVOKE.Manager_cleanUp();
  }

  /// <summary>
  /// Routing through getCPtrAndAddReference keeps the callback referenced from a static field until
  /// another callback is registered.
  /// </summary>
  public static void setLostLicenseCallback(ICallback callback) {
    VelrorenLicenseCPINVOKE.Manager_setLostLicenseCallback(getCPtrAndAddReference(callback));
  }

  public static void enable_dongle_check() {
    VelrorenLicenseCPINVOKE.Manager_enable_dongle_check();
  }

  public static void disableRetryCheckout() {
    VelrorenLicenseCPINVOKE.Manager_disableRetryCheckout();
  }

  /// <summary>
  /// The caller's vector is filled through its pointer in native code, and the native int result is
  /// returned after the pending-exception check.
  /// </summary>
  public static int getUnsupportedLicenseServers(StringVector unsupported_servers) {
    int ret = VelrorenLicenseCPINVOKE.Manager_getUnsupportedLicenseServers(StringVector.getCPtr(unsupported_servers));
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
