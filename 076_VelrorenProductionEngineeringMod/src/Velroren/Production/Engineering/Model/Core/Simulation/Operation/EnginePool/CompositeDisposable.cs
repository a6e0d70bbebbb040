/*
 * Collects actions to run at disposal time. Each Add wraps an action in a DisposableCommand, and
 * Dispose passes the whole list to DisposeAll and then empties it, so a later Dispose finds
 * nothing left to run. DisposableCommand invokes its action every time it is disposed.
 */
namespace Velroren.Production.Engineering.Model.Core.Simulation.Operation.EnginePool
{
    using System;
    using System.Collections.Generic;

    using Model.Infrastructure;

    public class CompositeDisposable : IDisposable
    {
        private readonly List<IDisposable> disposables = new List<IDisposable>();

        public void Add(Action actionOnDispose)
        {
            disposables.Add(new DisposableCommand(actionOnDispose));
        }

        #region IDisposable Members

        public void Dispose()
        {
            disposables.DisposeAll();
            disposables.Clear();
        }

        #endregion IDisposable Members
    }

    public class DisposableCommand : IDisposable
    {
        private readonly Action actionOnDispose;

        public DisposableCommand(Action actionOnDispose)
        {
            this.actionOnDispose = actionOnDispose;
        }

        #region IDisposable Members

        public void Dispose()
        {
            actionOnDispose();
        }

        #endregion IDisposable Members
    }
}
