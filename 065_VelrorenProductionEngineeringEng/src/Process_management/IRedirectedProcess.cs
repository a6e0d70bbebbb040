using System;
using System.Threading;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    /// <summary>
    /// The lines a process writes to its standard output and error, for filters to watch.
    /// </summary>
    internal interface IRedirectedProcess : IDisposable
    {
        IObservable<string> StandardOutput { get; }
        IObservable<string> StandardError { get; }
        IObservable<ProcessState> ProcessStateChanged { get; }
        void InitializeRedirectStreams();
        IDisposable RegisterFilterOnStdout(IObserver<string> observer);
        void RegisterFilterOnStdout(IObserver<string> observer, CancellationToken ct);
        IDisposable RegisterFilterOnStderr(IObserver<string> observer);
        void RegisterFilterOnStderr(IObserver<string> observer, CancellationToken ct);
    }

    internal enum ProcessState
    {
    }
}
