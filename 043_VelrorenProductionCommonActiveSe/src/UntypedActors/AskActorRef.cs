namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    using System;
    using System.Threading;

    using Velroren.Production.Common.ActiveServices.Internals;

    /// <summary>
    /// Special case of an ActorRef indicating that the sender is transient and is only present for the sake of
    /// returning an the answer of a query.
    /// </summary>
    internal sealed class AskActorRef<TExpected> : TransientActorRef, IDisposable
    {
        #region Fields

        private readonly OneTimeValueAwaiter<TExpected> awaitable =
            new OneTimeValueAwaiter<TExpected>();

        private IDisposable disposable;

        #endregion

        #region Public Properties

        public IPseudoAwaitable<TExpected> Awaitable
        {
            get
            {
                return this.awaitable;
            }
        }

        /// <summary>
        /// An extra resource released when the first reply arrives or when this reference is
        /// disposed.
        /// </summary>
        public IDisposable DisposeOnTell
        {
            get
            {
                return this.disposable;
            }

            set
            {
                this.disposable = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        public void Dispose()
        {
            this.awaitable.Dispose();

            if (this.disposable != null)
            {
                this.disposable.Dispose();
            }
        }

        /// <summary>
        /// Only the first reply counts; later ones, or replies after a timeout, are dropped.
        /// </summary>
        public override void TellMe(object message, IActorRef sender)
        {
            if (this.awaitable.IsCompleted)
            {
                // Don't bother setting anything or trying any dispose-on-completion -- the TellMe was delayed for
                // some reason and the task is already completed (eg, timed out).
                return;
            }

            // Disposals may be set up to occur after a TellMe (used when a custom message is set).
            var localDisposable = Interlocked.Exchange(ref this.disposable, null);
            if (localDisposable != null)
            {
                localDisposable.Dispose();
            }

            var boobyTrapped = message as BoobyTrappedMessage;

            if (boobyTrapped != null)
            {
                // This is a booby-trapped exception that is being caught by the awaitable.
                var exception = boobyTrapped.GetException();

                // NOTE:  This represents an exception that was NOT thrown, but is being caught.
                // If this is just a hard throw, this doesn't work, but there is normally a custom
                // response that also works.
                if (exception != null)
                {
                    this.awaitable.SetException(exception);
                }
            }
            else if (message is TExpected)
            {
                this.awaitable.SetResult((TExpected)message);
            }
            else
            {
                // A reply of the wrong type faults the Ask instead of being cast.
                this.awaitable.SetException(new InvalidCastException("Cannot convert actual message to requested type"));
            }
        }

        #endregion
    }
}
