/*
 * Event data listing the transaction records added to and removed from a history.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	public class TransactionHistoryChangedEventArgs : EventArgs
	{
		public TransactionHistoryChangedEventArgs(IEnumerable<TransactionRecord> recordsAdded, IEnumerable<TransactionRecord> recordsRemoved)
		{
            // A null argument becomes an empty sequence, so handlers can enumerate both lists
            // without null checks.
            RecordsAdded = recordsAdded ?? Enumerable.Empty<TransactionRecord>();
            RecordsRemoved = recordsRemoved ?? Enumerable.Empty<TransactionRecord>();
		}

        public readonly IEnumerable<TransactionRecord> RecordsAdded;
        public readonly IEnumerable<TransactionRecord> RecordsRemoved;
	}
}
