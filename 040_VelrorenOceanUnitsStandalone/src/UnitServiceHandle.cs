using System;
using System.ComponentModel;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;

namespace Velroren.Ocean.Units.Standalone
{
  public abstract class UnitServiceHandle : IDisposable
  {
    #region Public properties

    public abstract IUnitService UnitService { get; }

    public abstract IExtensibleUnitService ExtensibleUnitService { get; }

    #endregion

    #region Methods to implement

    /// <summary>
    /// disposing is false when called from the finalizer; other managed objects must not be touched
    /// then.
    /// </summary>
    protected abstract void Dispose(bool disposing);

    #endregion

    /// <summary>
    /// Internal, so only this assembly can derive handles.
    /// </summary>
    internal UnitServiceHandle()
    {
    }

    #region Destructor-less Dispose() pattern implementation

    /// <summary>
    /// This finalizer is optional, and is here only for safety.
    /// It's ok to completely discard it (the destructor) from your private code,
    /// but think twice before discarding it in the generated code. Normally, from
    /// the Dispose() point of view, no code should call it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    ~UnitServiceHandle()
    {
      Dispose(false);
    }

    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      // Suppressed only after Dispose(true) returns, so if it throws, the finalizer still runs
      // Dispose(false) later.
      GC.SuppressFinalize(this);
    }

    #endregion

    #endregion
  }
}
