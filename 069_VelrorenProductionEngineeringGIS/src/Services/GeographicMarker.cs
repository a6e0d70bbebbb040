/*
 * Wraps a transaction in an immutable marker with a merge counter that starts at 1. Merging never
 * changes a marker; it returns a new one with the same transaction and a counter one higher, so
 * merging a fresh marker twice yields 3. The static helpers turn transactions into markers lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public class GeographicMarker : IGeographicMarker
    {
        private readonly int counter;
        private readonly INuTransaction transaction;

        public GeographicMarker(INuTransaction transaction) : this(transaction, 1)
        {
        }

        private GeographicMarker(INuTransaction transaction, int counter)
        {
            this.transaction = transaction;
            this.counter = counter;
        }

        public int Counter
        {
            get { return counter; }
        }

        public INuTransaction Transaction
        {
            get
            {
                return transaction;
            }
        }

        public IGeographicMarker MergeWith(IGeographicMarker sourceEntity)
        {
            // The argument is not read; only this marker's transaction and counter shape the
            // result.
            return new GeographicMarker(transaction, counter+1);
        }

        public static IEnumerable<IGeographicMarker> FromTransactions(IEnumerable<INuTransaction> transactions)
        {
           // Select is deferred, so each enumeration builds new marker instances.
           return transactions.Select(x => new GeographicMarker(x));
        }

        public static IEnumerable<IGeographicMarker> FromTransaction(INuTransaction transaction)
        {
            return FromTransactions(transaction.RepeatOnce());
        }
    }
}
