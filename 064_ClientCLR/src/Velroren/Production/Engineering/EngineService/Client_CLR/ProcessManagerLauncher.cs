/*
 * Holds a pointer to a native launcher object and passes it to unmanaged.deref and unmanaged.free,
 * reached from Dispose or the finalizer.
 */
using System;
using Velroren_NS;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Avro.File;
using Velroren.Production.Engineering.EngineService.Client_CLR;
using Avro.Specific;
using Avro.Generic;
using Avro.IO;

namespace Velroren.Production.Engineering.EngineService.Client_CLR
{
public partial class ProcessManagerLauncher : IDisposable
{
private unsafe Velroren_NS.EngineService_NS.Client_NS.ProcessManagerLauncher* _native;

private void Destroy() { release(); }

~ProcessManagerLauncher() { release(); }

private unsafe void release()
{
 Velroren_NS.EngineService_NS.Client_NS.ProcessManagerLauncher* p = _native;
 if (p!=null)
 { unmanaged.deref(p); unmanaged.free((void*)p, 8); }
 // Clearing the pointer makes any later release skip the unmanaged calls.
 _native=null;
 GC.KeepAlive(this);
}

[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
{
 if (disposing)
 { release(); }
 else 
 {
  release();
 }
}

public void Dispose()
{
 Dispose(true);
 // After an explicit dispose the finalizer has nothing left to release.
 GC.SuppressFinalize(this);
}

}
}
