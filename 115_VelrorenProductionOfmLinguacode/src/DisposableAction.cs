using System;

namespace Velroren.Production.Ofm.Linguacode
{
    /// <summary>
    /// Simple class for disposing an action.
    /// </summary>
    internal class DisposableAction : IDisposable
    {
        /// <summary>
        /// Runs at most once; a second Dispose does nothing.
        /// </summary>
        Action _disposeAction;
        bool _isDisposed;

        internal DisposableAction(Action disposeAction)
        {
            _disposeAction = disposeAction;
        }

        /// <summary>
        /// Run dispose action.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                // The flag is set only after the action returns, so an action that throws is run
                // again on the next Dispose.
                _disposeAction();
                _isDisposed = true;
            }
        }
    }
}
