using System;
using System.IO;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    /// <summary>
    /// A started process: its redirected streams, its exit, and a way to end it.
    /// </summary>
    internal interface IProcess
    {
        StreamReader StandardOutput { get; }
        StreamReader StandardError { get; }
        IDisposable SubscribeToProcessExit(IObserver<object> observer);
        bool HasExited { get; }
        void Kill();
    }
}
