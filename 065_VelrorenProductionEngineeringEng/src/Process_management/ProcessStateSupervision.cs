/*
 * Turns a process exit into cancellation of a token that other objects use to stop work tied to
 * that process. The constructor cancels at once if the process has already exited. Otherwise it
 * subscribes itself to the exit notification, and any OnNext cancels the token.
 */
namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    using System;
    using System.Threading;

    /// <summary>
    /// Manages notification for the exit of a process,
    /// executing actions on the receipt of said event.
    /// </summary>
    internal class ProcessStateSupervision : IDisposable, IObserver<object>
    {
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly IDisposable _disposable;

        public CancellationToken CancellationToken => _cancellationTokenSource.Token;

        public ProcessStateSupervision(IProcess process)
        {
            _cancellationTokenSource = new CancellationTokenSource();
            if (process.HasExited)
            {
                _cancellationTokenSource.Cancel();
                return;
            }

            _disposable = process.SubscribeToProcessExit(this);
            // The second check after subscribing ensures that an exit between the first check and
            // the subscription still cancels the token.
            if (process.HasExited)
            {
                _cancellationTokenSource.Cancel();
            }
        }

        public void Dispose()
        {
            // _disposable stays null when the process had exited before any subscription was made,
            // so there is nothing to release.
            if (_disposable == null)
            {
                return;
            }

            _disposable.Dispose();
        }

        public void OnNext(object value)
        {
            _cancellationTokenSource.Cancel();
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }
    }
}
