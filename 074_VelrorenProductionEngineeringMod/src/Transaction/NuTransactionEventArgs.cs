/*
 * Event data that carries one transaction to event handlers; the constructor stores the reference
 * and Transaction returns it unchanged, with no null check.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Transaction
{
    public sealed class NuTransactionEventArgs : EventArgs
    {
        private readonly INuTransaction transaction;

        public NuTransactionEventArgs(INuTransaction transaction)
        {
            this.transaction = transaction;
        }

        public INuTransaction Transaction
        {
            get
            {
                return transaction;
            }
        }
    }
}
