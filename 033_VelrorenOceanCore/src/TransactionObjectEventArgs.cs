using System;
using System.Collections.Generic;
using System.Collections;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Event args passed to events objects locking.
    /// </summary>
    public sealed class TransactionObjectEventArgs: EventArgs
    {
        /// <summary>
        /// Both values are stored as given without checks; data is not copied.
        /// </summary>
        readonly IEnumerable data;
        readonly ITransaction transaction;

        /// <summary>
        /// Construct a new instance.
        /// </summary>
        /// <param name="data">Collection of objects locked.</param>
        /// <param name="transaction">Reference to the associated transaction.</param>
        public TransactionObjectEventArgs(IEnumerable data, ITransaction transaction)
        {
            this.data = data;
            this.transaction = transaction;
        }

        /// <summary>
        /// Entities locked.
        /// </summary>
        public IEnumerable Data { get { return data; } }

        /// <summary>
        /// The original transaction.
        /// </summary>
        public ITransaction Transaction { get { return transaction; } }
    }
}
