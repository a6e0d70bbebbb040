/*
 * Wraps a process's standard output and error streams in two StreamToObservableAdapter instances
 * that publish lines as observables. InitializeRedirectStreams starts both adapters and Dispose
 * stops them. Observers attach through the RegisterFilter overloads. They pass either their own
 * cancellation token or receive a disposable that cancels an internal one.
 */
namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    using System;
    using System.Threading;

    // redirected process is an abstraction for redirected process standard output and error
    // provides IObservable instances for them
    internal class RedirectedProcessAdapter : IRedirectedProcess
    {
        public readonly StreamToObservableAdapter StdoutStreamToObservableAdapter;

        public readonly StreamToObservableAdapter StderrStreamToObservableAdapter;

        public IObservable<string> StandardOutput => StdoutStreamToObservableAdapter;

        public IObservable<string> StandardError => StderrStreamToObservableAdapter;

        public IObservable<ProcessState> ProcessStateChanged { get; private set; }

        public RedirectedProcessAdapter(IProcess process, CancellationToken cancellationToken)
        {
            // Both adapters share the given token; in SPANProcessActor that token is cancelled
            // when the process exits.
            StdoutStreamToObservableAdapter = new StreamToObservableAdapter(process.StandardOutput, cancellationToken);
            StderrStreamToObservableAdapter = new StreamToObservableAdapter(process.StandardError, cancellationToken);
        }

        public void InitializeRedirectStreams()
        {
            StdoutStreamToObservableAdapter.Start();
            StderrStreamToObservableAdapter.Start();
        }

        public IDisposable RegisterFilterOnStdout(IObserver<string> observer)
        {
            // The new token source belongs only to this registration. Disposing the returned
            // DisposableAction cancels it, which ends this one subscription while the streams and
            // other observers keep running.
            var cancellationTokenSource = new CancellationTokenSource();
            var disposableMemento = new DisposableAction(cancellationTokenSource.Cancel);
            RegisterFilterOnStdout(observer, cancellationTokenSource.Token);
            return disposableMemento;
        }

        public void RegisterFilterOnStdout(IObserver<string> observer, CancellationToken ct)
        {
            RegisterFilter(StdoutStreamToObservableAdapter, observer, ct);
        }

        public IDisposable RegisterFilterOnStderr(IObserver<string> observer)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            var disposableMemento = new DisposableAction(cancellationTokenSource.Cancel);
            RegisterFilterOnStderr(observer, cancellationTokenSource.Token);
            return disposableMemento;
        }

        public void RegisterFilterOnStderr(IObserver<string> observer, CancellationToken ct)
        {
            RegisterFilter(StderrStreamToObservableAdapter, observer, ct);
        }

        private static void RegisterFilter(IObservable<string> observable, IObserver<string> observer, CancellationToken ct)
        {
            // The Subscribe overload that takes a CancellationToken keeps the subscription alive
            // until the token is cancelled, so no subscription handle is returned.
            observable.Subscribe(observer, ct);
        }

        public void Dispose()
        {
            StderrStreamToObservableAdapter.Stop();
            StdoutStreamToObservableAdapter.Stop();
        }
    }
}
