namespace Velroren.License {

using System;
using System.Runtime.InteropServices;

// Written for the build: the wrappers of the engine's native containers (std::vector of strings
// and of FeatureInfo, std::map of string to int), which the other wrappers pass by handle. Only
// the members those wrappers call.

public class StringVector : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Frees the native vector when this wrapper owns it (Manager.getServerList hands one out).
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VelrorenLicenseCPINVOKE.delete_StringVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public class FeatureInfoVector {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(FeatureInfoVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class StringIntMap {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(StringIntMap obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
