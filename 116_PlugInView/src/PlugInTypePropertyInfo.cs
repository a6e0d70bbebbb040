/*
 * Wraps one plug-in type property whose state sits in native memory behind _pProperty. Subclasses
 * read values from the target object and write them back. The base class writes back only when the
 * native dirty flag is set and the property is enabled.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Linguacode;

using System;

using static System.Convert;
using static OFMCalcEngine.CPluginManager;
using static Velroren.Production.Common.Diagnostics.StatusExtensions;

public abstract partial class PlugInTypePropertyInfo : IDisposable
{
  /// <summary>
  /// Must be set before UpdateTargetObjectIfNeeded runs, because that method dereferences it
  /// directly.
  /// </summary>
  internal unsafe COfmProperty* _pProperty = null;
  protected string _name = null;
  protected DelegateRouter<MayBeEnabledDelegate> enabledRouter;
  protected OfmTypeProperty _typeProperty;
  protected IOfmTypeSource _typeSource;
  protected PlugInAnalysisPropDisplay _typeSourceProperty = null;

  public string Name { get { return _name; } }

  public IOfmTypeSource TypeSource { get { return _typeSource; } }

  public abstract void GetDataFromTargetObject();

  public virtual unsafe void UpdateTargetObjectIfNeeded()
  {
    if (_pProperty->IsDirty())
    {
      if (IsEnabled)
      {
        UpdateTargetObject();
      }
      // The flag is cleared even when the property is disabled, so a pending change is dropped
      // rather than written on a later call.
      _pProperty->SetDirtyFlag(false);
    }
  }

  public abstract void UpdateTargetObject();

  public unsafe bool IsEnabled
  {
    get
    {
      // No enabling delegate means enabled; a null result from the router also counts as enabled.
      if (null == _typeProperty.MayBeEnabled)
      {
        return true;
      }

      try
      {
        object isEnabled = enabledRouter.Raise(_typeSource, null);
        if (null == isEnabled)
        {
          return true;
        }
        else
        {
          return Convert.ToBoolean(isEnabled);
        }
      }
      catch (Exception e)
      {
        // Any exception from the delegate or the conversion is reported to the message center
        // under a fixed code with the type source's text. The inner exception's message is used
        // when there is one. The property then counts as disabled.
        var status = OFMCalcEngine.CPluginManager.Instance().GetMessageCenterStatus();
        status.SignalException(e);
        status.SignalError(new String(new char[] { 'P', 'l', 'u', 'g', 'i', 'n', 'V', 'i', 'e', 'w', '-', '1' }), _typeSource.ToString(),
          ((e.InnerException != null) ? e.InnerException.Message : e.Message));
        return false;
      }
    }
  }

  #region IDisposable

  protected virtual void Dispose(bool disposing)
  {
    if (disposing)
    {
      DisposeManaged();
    }
  }

  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }


  #endregion
}
