using System;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Class containing the arguments passed to the transaction completion/abandon events.
    /// </summary>
    public sealed class TransactionEventArgs:  EventArgs
    {
        /// <summary>
        /// Null is accepted; no check is made.
        /// </summary>
        readonly ITransaction transaction;

        /// <summary>
        /// Construct the event instance.
        /// </summary>
        /// <param name="transaction">Associated transaction.</param>
        public TransactionEventArgs(ITransaction transaction)
        {
            this.transaction = transaction;
        }

        /// <summary>
        /// The associated transaction.
        /// </summary>
        public ITransaction Transaction 
        { 
            get { return transaction; }
        }
    }
}
