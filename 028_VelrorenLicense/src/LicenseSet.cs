/*
 * Represents a native set of checked-out licenses and forwards every operation to the interop
 * layer with the stored pointer. The factories shown in Manager and nextSet wrap the pointer
 * without ownership, so Dispose only zeroes the handle, and native release goes through
 * Manager.deleteLicenseSet. Methods taking strings or out-vectors rethrow a pending native
 * exception after the call, and most return the native int result unchanged. The dupe setters and
 * getters write and read state held in the native set.
 */
namespace Velroren.License {

using System;
using System.Runtime.InteropServices;

public class LicenseSet : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal LicenseSet(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LicenseSet obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Non-owning wrappers take the second branch: the handle is zeroed and nothing native is freed;
  /// with the flag set, the flag is cleared and MethodAccessException is thrown instead.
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
  /// The status for one feature on one server comes straight from native code; the int is returned
  /// only if no native exception was recorded.
  /// </summary>
  public int getStatus(string featureName, string server) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_getStatus(swigCPtr, featureName, server);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getLastError(string server) {
    string ret = VelrorenLicenseCPINVOKE.LicenseSet_getLastError(swigCPtr, server);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes no string, so no pending-exception check follows; the switch lives in the native set.
  /// </summary>
  public void doNotChainServers() {
    VelrorenLicenseCPINVOKE.LicenseSet_doNotChainServers(swigCPtr);
  }

  public int addGroupExemption(string featureName) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_addGroupExemption(swigCPtr, featureName);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void noRegistrationChecks() {
    VelrorenLicenseCPINVOKE.LicenseSet_noRegistrationChecks(swigCPtr);
  }

  /// <summary>
  /// The checkOut overloads differ only in how many trailing arguments they pass; each arity calls
  /// its own native entry point, so any values used for the omitted totalNum, bypassFeatureVersion
  /// and optionFlag are chosen in native code.
  /// </summary>
  public int checkOut(string featureName, int totalNum, bool bypassFeatureVersion, int optionFlag) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_checkOut__SWIG_0(swigCPtr, featureName, totalNum, bypassFeatureVersion, optionFlag);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int checkOut(string featureName, int totalNum, bool bypassFeatureVersion) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_checkOut__SWIG_1(swigCPtr, featureName, totalNum, bypassFeatureVersion);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int checkOut(string featureName, int totalNum) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_checkOut__SWIG_2(swigCPtr, featureName, totalNum);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int checkOut(string featureName) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_checkOut__SWIG_3(swigCPtr, featureName);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// incrementCheckOut mirrors the checkOut overloads with byNum in place of totalNum, each arity
  /// mapping to a separate native entry point.
  /// </summary>
  public int incrementCheckOut(string featureName, int byNum, bool bypassFeatureVersion, int optionFlag) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_incrementCheckOut__SWIG_0(swigCPtr, featureName, byNum, bypassFeatureVersion, optionFlag);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int incrementCheckOut(string featureName, int byNum, bool bypassFeatureVersion) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_incrementCheckOut__SWIG_1(swigCPtr, featureName, byNum, bypassFeatureVersion);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int incrementCheckOut(string featureName, int byNum) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_incrementCheckOut__SWIG_2(swigCPtr, featureName, byNum);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int incrementCheckOut(string featureName) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_incrementCheckOut__SWIG_3(swigCPtr, featureName);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setNumberOfRetryCheckouts(int setRetry) {
    VelrorenLicenseCPINVOKE.LicenseSet_setNumberOfRetryCheckouts(swigCPtr, setRetry);
  }

  /// <summary>
  /// checkIn passes one feature name and checks for a pending exception, whereas checkInAll takes
  /// no string and returns the native result directly.
  /// </summary>
  public int checkIn(string featureName) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_checkIn(swigCPtr, featureName);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int checkInAll() {
    return VelrorenLicenseCPINVOKE.LicenseSet_checkInAll(swigCPtr);
  }

  public int checkInBorrowed(string featureName) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_checkInBorrowed(swigCPtr, featureName);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int getNumCheckedOut(string featureName) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_getNumCheckedOut(swigCPtr, featureName);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The caller's StringIntMap is filled in native code through its pointer, so it must stay alive
  /// and undisposed across the call; a null map becomes a zero pointer.
  /// </summary>
  public int getFeatureList(StringIntMap features) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_getFeatureList(swigCPtr, StringIntMap.getCPtr(features));
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int getCheckOutServerName(string featureName, StringVector servers) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_getCheckOutServerName(swigCPtr, featureName, StringVector.getCPtr(servers));
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer from native code yields null and ends a walk; otherwise a non-owning wrapper is
  /// returned. Walk as set = Manager.LicenseSets(), then set = set.nextSet() until null.
  /// </summary>
  public LicenseSet nextSet() {
    IntPtr cPtr = VelrorenLicenseCPINVOKE.LicenseSet_nextSet(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new LicenseSet(cPtr, false);
  }

  /// <summary>
  /// Passes the process id and three strings to native code in one call and returns its int result
  /// after the pending-exception check.
  /// </summary>
  public int registerProcess(uint processId, string dupeId, string featureToEnable, string featureToDupe) {
    int ret = VelrorenLicenseCPINVOKE.LicenseSet_registerProcess(swigCPtr, processId, dupeId, featureToEnable, featureToDupe);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native result is wrapped with ownership set before the pending-exception check, so when an
  /// exception is rethrown the new wrapper is simply dropped.
  /// </summary>
  public DupeInfo getDupeInfo(uint processId, string feature) {
    DupeInfo ret = new DupeInfo(VelrorenLicenseCPINVOKE.LicenseSet_getDupeInfo(swigCPtr, processId, feature), true);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each of the four setDupe switches takes a bool, while the matching getDupe methods return an
  /// int read back from native state.
  /// </summary>
  public void setDupeUser(bool isEnable) {
    VelrorenLicenseCPINVOKE.LicenseSet_setDupeUser(swigCPtr, isEnable);
  }

  public void setDupeHost(bool isEnable) {
    VelrorenLicenseCPINVOKE.LicenseSet_setDupeHost(swigCPtr, isEnable);
  }

  public void setDupeVendor(bool isEnable) {
    VelrorenLicenseCPINVOKE.LicenseSet_setDupeVendor(swigCPtr, isEnable);
  }

  public void setDupeDisplay(bool isEnable) {
    VelrorenLicenseCPINVOKE.LicenseSet_setDupeDisplay(swigCPtr, isEnable);
  }

  public int getDupeUser() {
    return VelrorenLicenseCPINVOKE.LicenseSet_getDupeUser(swigCPtr);
  }

  public int getDupeHost() {
    return VelrorenLicenseCPINVOKE.LicenseSet_getDupeHost(swigCPtr);
  }

  public int getDupeVendor() {
    return VelrorenLicenseCPINVOKE.LicenseSet_getDupeVendor(swigCPtr);
  }

  public int getDupeDisplay() {
    return VelrorenLicenseCPINVOKE.LicenseSet_getDupeDisplay(swigCPtr);
  }

  /// <summary>
  /// Passes the override string to native code and rethrows any recorded exception;
  /// getDisplayOverride reads the stored value back.
  /// </summary>
  public void setDisplayOverride(string new_display_override) {
    VelrorenLicenseCPINVOKE.LicenseSet_setDisplayOverride(swigCPtr, new_display_override);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getDisplayOverride() {
    return VelrorenLicenseCPINVOKE.LicenseSet_getDisplayOverride(swigCPtr);
  }

  public int dupePermissions() {
    return VelrorenLicenseCPINVOKE.LicenseSet_dupePermissions(swigCPtr);
  }
}

}
