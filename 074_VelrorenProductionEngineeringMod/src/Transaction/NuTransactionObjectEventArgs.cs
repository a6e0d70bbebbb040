/*
 * Event data that pairs a collection of objects with the transaction they belong to. The
 * constructor stores both references as given, and Data and Transaction expose them read-only,
 * with no copying or null checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Transaction
{
    public sealed class NuTransactionObjectEventArgs : EventArgs
    {
        private readonly IEnumerable data;
        private readonly INuTransaction transaction;

        public NuTransactionObjectEventArgs(IEnumerable data, INuTransaction transaction)
        {
            this.data = data;
            this.transaction = transaction;
        }

        public IEnumerable Data
        {
            get
            {
                return this.data;
            }
        }

        public INuTransaction Transaction
        {
            get
            {
                return this.transaction;
            }
        }
    }
}
