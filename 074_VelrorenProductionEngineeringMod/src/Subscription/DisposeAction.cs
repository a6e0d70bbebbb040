/*
 * Runs a given action when disposed, or from its finalizer if Dispose was never called; Suspend
 * uses it to return Resume.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public class DisposeAction : IDisposable
    {
        public DisposeAction(Action action)
        {
            this.action = action;
        }


        ~DisposeAction()
        {
            this.action();
        }

        public void Dispose()
        {
            this.action();
            // Stops the finalizer, so the action runs only once.
            GC.SuppressFinalize(this);
        }

        #region Fields (1) 

        private Action action;

        #endregion Fields 
    }
}
