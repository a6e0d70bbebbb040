/*
 * Wraps a native dupe-information object behind a HandleRef and forwards each getter to an interop
 * call with the stored pointer; its public constructors create an owning wrapper, and
 * LicenseSet.getDupeInfo also returns one marked as owning.
 */
namespace Velroren.License {

using System;
using System.Runtime.InteropServices;

public class DupeInfo : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn records whether this wrapper answers for the native object; HandleRef pairs the
  /// pointer with this instance so the wrapper stays reachable during a native call.
  /// </summary>
  internal DupeInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DupeInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// On an owning wrapper Dispose clears the flag and throws MethodAccessException before zeroing
  /// the handle, so a second call finds the flag false and only zeroes the handle.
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

  public DupeInfo(int result_code, string dupe_id, string feature_to_dupe) : this(VelrorenLicenseCPINVOKE.new_DupeInfo__SWIG_0(result_code, dupe_id, feature_to_dupe), true) {
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
  }

  public DupeInfo(int result_code) : this(VelrorenLicenseCPINVOKE.new_DupeInfo__SWIG_1(result_code), true) {
  }

  public int getResultCode() {
    return VelrorenLicenseCPINVOKE.DupeInfo_getResultCode(swigCPtr);
  }

  public string getDupeId() {
    return VelrorenLicenseCPINVOKE.DupeInfo_getDupeId(swigCPtr);
  }

  public string getFeatureToDupe() {
    return VelrorenLicenseCPINVOKE.DupeInfo_getFeatureToDupe(swigCPtr);
  }
}

}
