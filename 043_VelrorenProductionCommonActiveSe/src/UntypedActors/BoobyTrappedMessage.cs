namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    using System;
    using System.Threading;

    using JetBrains.Annotations;

    using Velroren.Production.Common.Radix;

    /// <summary>
    ///     A message that contains an explicit exception that may be conveyed to the sender, unlike a
    ///     straightly thrown exception.
    /// </summary>
    public sealed class BoobyTrappedMessage : SystemMessage
    {
        #region Fields

        private readonly Exception exception;

        /// <summary>
        /// 0 means not yet used, 1 means thrown, 2 means handed to an awaiter; only the first
        /// change from 0 wins.
        /// </summary>
        private int thrown;

        #endregion

        public BoobyTrappedMessage([NotNull] Exception exception)
        {
            Preconditions.ArgumentNotNull(exception, "exception");

            this.exception = exception;
            this.thrown = 0;
        }

        #region Methods

        /// <summary>
        /// Throws at most once; later calls, or calls after GetException, do nothing.
        /// </summary>
        internal void Throw()
        {
            // The exception must only be thrown once -- many actors have a shutdown loop set up for when there are
            // issues.
            if (Interlocked.CompareExchange(ref this.thrown, 1, 0) == 0)
            {
                throw this.exception;
            }
        }

        internal Exception GetException()
        {
            // Claims the exception so a later Throw on the same message does nothing.
            if (Interlocked.CompareExchange(ref this.thrown, 2, 0) != 0)
            {
                // Only look to retrieve the exception if it hasn't already been thrown for some reason, eg if
                // it arrives both in the default receiver and the catching receiver.
                return null;
            }

            return this.exception;
        }

        #endregion
    }
}
