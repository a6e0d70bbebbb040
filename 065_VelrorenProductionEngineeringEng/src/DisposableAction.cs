using System;
using System.Threading;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    /// <summary>
    /// Runs its action on the first Dispose only.
    /// </summary>
    internal class DisposableAction : IDisposable
    {
        private Action _action;

        public DisposableAction(Action action)
        {
            _action = action;
        }

        public void Dispose()
        {
            Interlocked.Exchange(ref _action, null)?.Invoke();
        }
    }
}
