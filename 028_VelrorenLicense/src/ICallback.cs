/*
 * Lets managed code receive license-loss and connection events from native code by subclassing and
 * overriding the three virtual methods. The public constructor creates the native object and then
 * connects delegates, using reflection to bind only the methods a subclass overrides; the rest
 * stay null when handed over. Native code calls a delegate, the delegate calls the virtual method,
 * and so the override runs. The base virtual methods call the native implementation directly, and
 * Manager.setLostLicenseCallback registers an instance and keeps it referenced.
 */
namespace Velroren.License {

using System;
using System.Runtime.InteropServices;

public class ICallback : IDisposable {
  public delegate void SwigDelegateICallback_0(string feature);
  public delegate void SwigDelegateICallback_1(string feature, int num, int total, int interval);
  public delegate void SwigDelegateICallback_2(string feature, int num);

  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Keeping the delegates handed to native code as fields ties their lifetime to this object, so
  /// they stay reachable as long as it does.
  /// </summary>
  private SwigDelegateICallback_0 swigDelegate0;
  private SwigDelegateICallback_1 swigDelegate1;
  private SwigDelegateICallback_2 swigDelegate2;

  internal ICallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ICallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VelrorenLicenseCPINVOKE.delete_ICallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void licenseLost(string feature) {
    VelrorenLicenseCPINVOKE.ICallback_licenseLost(swigCPtr, feature);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void connectionLost(string feature, int num, int total, int interval) {
    VelrorenLicenseCPINVOKE.ICallback_connectionLost(swigCPtr, feature, num, total, interval);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void connectionReestablished(string feature, int num) {
    VelrorenLicenseCPINVOKE.ICallback_connectionReestablished(swigCPtr, feature, num);
    if (VelrorenLicenseCPINVOKE.SWIGPendingException.Pending) throw VelrorenLicenseCPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setForceShutDown(bool forceShutDown) {
    VelrorenLicenseCPINVOKE.ICallback_setForceShutDown(swigCPtr, forceShutDown);
  }

  /// <summary>
  /// SwigDirectorConnect must run after the native object exists, because it passes swigCPtr to the
  /// connect call.
  /// </summary>
  public ICallback() : this(VelrorenLicenseCPINVOKE.new_ICallback(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("licenseLost", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateICallback_0(SwigDirectorlicenseLost);
    if (SwigDerivedClassHasMethod("connectionLost", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateICallback_1(SwigDirectorconnectionLost);
    if (SwigDerivedClassHasMethod("connectionReestablished", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateICallback_2(SwigDirectorconnectionReestablished);
    VelrorenLicenseCPINVOKE.ICallback_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  /// <summary>
  /// GetMethod with exact parameter types finds the most derived declaration; if only ICallback
  /// declares it, DeclaringType is ICallback and IsSubclassOf returns false. Example: a subclass
  /// overriding only licenseLost yields true for licenseLost and false for the other two, so only
  /// swigDelegate0 is set.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(ICallback));
    return hasDerivedMethod;
  }

  private void SwigDirectorlicenseLost(string feature) {
    licenseLost(feature);
  }

  private void SwigDirectorconnectionLost(string feature, int num, int total, int interval) {
    connectionLost(feature, num, total, interval);
  }

  private void SwigDirectorconnectionReestablished(string feature, int num) {
    connectionReestablished(feature, num);
  }

  /// <summary>
  /// Parameter type lists matching each virtual method's signature, so the reflection lookup picks
  /// the right overload.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(string) };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(string), typeof(int), typeof(int), typeof(int) };
  private static Type[] swigMethodTypes2 = new Type[] { typeof(string), typeof(int) };
}

}
