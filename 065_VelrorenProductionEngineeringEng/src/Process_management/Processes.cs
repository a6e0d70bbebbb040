/*
 * Wraps System.Diagnostics processes. ProcessExitEvent attaches a callback to a Process's Exited
 * event and detaches it on dispose. ProcessImpl uses it to forward exits to an Rx subject that
 * callers subscribe to, and exposes the process's output streams. ProcessHealthSupervision
 * attaches a filter to a redirected process's stderr until it is disposed or the caller's token
 * cancels.
 */
using System;
using System.Diagnostics;
using System.Reactive.Subjects;
using System.Threading;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    internal class ProcessExitEvent : IDisposable
    {
        private readonly Action<object, EventArgs> _processOnExited;
        private readonly DisposableAction _disposableAction;

        public ProcessExitEvent(Process process, Action<object, EventArgs> processOnExited)
        {
            _processOnExited = processOnExited;
            process.Exited += ProcessOnExited;
            // The unsubscribe is captured now, so Dispose removes exactly the handler added here.
            _disposableAction = new DisposableAction(() => { process.Exited -= ProcessOnExited; });
        }

        private void ProcessOnExited(object sender, EventArgs eventArgs)
        {
            _processOnExited(sender, eventArgs);
        }

        public void Dispose()
        {
            _disposableAction.Dispose();
        }
    }

    internal class ProcessHealthSupervision : IDisposable
    {
        private readonly CancellationTokenSource _cts;

        public ProcessHealthSupervision(IRedirectedProcess redirectedRedirectedProcess, IObserver<string> filter, CancellationToken cancellationToken)
        {
            _cts = new CancellationTokenSource();

            // Linking lets either Dispose or the caller's token stop the stderr filter.
            var ctsAll = CancellationTokenSource.CreateLinkedTokenSource(_cts.Token, cancellationToken);

            redirectedRedirectedProcess.RegisterFilterOnStderr(filter, ctsAll.Token);
        }

        public void Dispose()
        {
            _cts.Cancel();
        }
    }

    internal class ProcessImpl : IProcess
    {
        private readonly Process _process;
        private readonly Subject<object> _onExitSubject = new Subject<object>();
        private readonly ProcessExitEvent _processExitEvent;

        public ProcessImpl(Process process)
        {
            _process = process;
            // Exits reach _onExitSubject through ProcessOnExited, and the sender passed with the
            // event is the value emitted.
            _processExitEvent = new ProcessExitEvent(process, ProcessOnExited);
        }

        private void ProcessOnExited(object sender, EventArgs eventArgs)
        {
            _onExitSubject.OnNext(sender);
        }

        public System.IO.StreamReader StandardOutput
        {
            get { return _process.StandardOutput; }
        }

        public System.IO.StreamReader StandardError
        {
            get { return _process.StandardError; }
        }

        public IDisposable SubscribeToProcessExit(IObserver<object> observer)
        {
            return _onExitSubject.Subscribe(observer);
        }

        public bool HasExited
        {
            get { return _process.HasExited; }
        }

        public void Kill()
        {
            // The exit handler is detached first, so exit subscribers are not notified of a kill
            // made here.
            _processExitEvent.Dispose();

            if (!_process.HasExited)
            {
                _process.Kill();
            }
        }
    }
}
