using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Velroren.Production.Engineering.EngineService.Client_CLR
{
  public unsafe partial class EngineServiceFactory : IDisposable
  {
    private Velroren_NS.EngineService_NS.Client_NS.EngineServiceFactory* _native;

    /// <summary>
    /// Runs only when Dispose() was never called, and frees _native through the same release().
    /// </summary>
    ~EngineServiceFactory()    
    {
      release();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool dispose)
    {
      if (dispose)
      {
        this.release();
      }
      else
      {
        this.release();
      }
    } //Dispose() method
    
    public void Dispose()
    {
      this.Dispose(true);
      // Keeps the finalizer from calling release() again once the object has been disposed
      // explicitly.
      GC.SuppressFinalize(this);
    }


  }//class EngineServiceFactory

}//namespace Velroren.Production.Engineering.EngineService.Client_CLR
