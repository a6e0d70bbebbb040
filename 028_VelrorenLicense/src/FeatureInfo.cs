/*
 * Holds one license feature's details in a native object and exposes them through getters that
 * pass the stored pointer to the interop layer. The public constructors create and own the native
 * object, and the finalizer and Dispose both release it through delete_FeatureInfo. Calls that
 * take strings or vectors check SWIGPendingException after returning and rethrow any exception the
 * native side recorded.
 */
namespace Velroren.License {

using System;
using System.Runtime.InteropServices;

public class FeatureInfo : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal FeatureInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FeatureInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer routes through Dispose, which frees the native object only while swigCMemOwn is
  /// set.
  /// </summary>
  ~FeatureInfo() {
    Dispose();
  }

  /// <summary>
  /// The lock and the flag reset before deleting make release happen once: a later Dispose or the
  /// finalizer sees a zero handle, skips the delete and only suppresses finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VelrorenLicenseCPINVOKE.delete_FeatureInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public FeatureInfo() : this(VelrorenLicenseCPINVOKE.new_FeatureInfo__SWIG_0(), true) {
  }

  /// <summary>
  /// Builds the native feature from the nine strings and the count; a pending native exception is
  /// rethrown after the native object exists, so the owning wrapper is then dropped before the
  /// caller gets it.
  /// </summary>
  public FeatureInfo(string featurename, string server, string featurever, uint numlic, string expDate, string daemon, string userInfo, string vendorInfo, string vendorString, string signature) : this(VelrorenLicenseCPINVOKE.new_FeatureInfo__SWIG_1(featurename, server, featurever, numlic, expDate, daemon, userInfo, vendorInfo, vendorString, signature), true) {
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The property is looked up by name in native code; the pending-exception check follows the call
  /// so an error recorded there is thrown here instead of returning ret.
  /// </summary>
  public string getPropertyValue(string property) {
    string ret = VelrorenLicenseCPINVOKE.FeatureInfo_getPropertyValue(swigCPtr, property);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getFeatureName() {
    return VelrorenLicenseCPINVOKE.FeatureInfo_getFeatureName(swigCPtr);
  }

  public string getServerName() {
    return VelrorenLicenseCPINVOKE.FeatureInfo_getServerName(swigCPtr);
  }

  public string getFeatureVersion() {
    return VelrorenLicenseCPINVOKE.FeatureInfo_getFeatureVersion(swigCPtr);
  }

  public string getDaemonName() {
    return VelrorenLicenseCPINVOKE.FeatureInfo_getDaemonName(swigCPtr);
  }

  public string getExpiryDate() {
    return VelrorenLicenseCPINVOKE.FeatureInfo_getExpiryDate(swigCPtr);
  }

  public int getTotalLicenses() {
    return VelrorenLicenseCPINVOKE.FeatureInfo_getTotalLicenses(swigCPtr);
  }

  public int getLicensesInUse() {
    return VelrorenLicenseCPINVOKE.FeatureInfo_getLicensesInUse(swigCPtr);
  }

  public int getDaysToExpire() {
    return VelrorenLicenseCPINVOKE.FeatureInfo_getDaysToExpire(swigCPtr);
  }

  /// <summary>
  /// The caller's StringVector is filled in native code through its pointer, so it must stay alive
  /// across the call; a null vector becomes a zero pointer, and the native int result is returned
  /// unchanged.
  /// </summary>
  public int getUsers(StringVector userNames) {
    int ret = VelrorenLicenseCPINVOKE.FeatureInfo_getUsers(swigCPtr, StringVector.getCPtr(userNames));
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int getLicensesInUseByUser(string user) {
    int ret = VelrorenLicenseCPINVOKE.FeatureInfo_getLicensesInUseByUser(swigCPtr, user);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getUserInfo() {
    return VelrorenLicenseCPINVOKE.FeatureInfo_getUserInfo(swigCPtr);
  }

  public string getVendorInfo() {
    return VelrorenLicenseCPINVOKE.FeatureInfo_getVendorInfo(swigCPtr);
  }

  public string getVendorString() {
    return VelrorenLicenseCPINVOKE.FeatureInfo_getVendorString(swigCPtr);
  }

  public string getSignature() {
    return VelrorenLicenseCPINVOKE.FeatureInfo_getSignature(swigCPtr);
  }
}

}
