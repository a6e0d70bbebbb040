// Written for this build: DbIOBase derives from this class, which the first commit does not hold.
using System;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// Base of the classes whose database work takes part in a transaction; it holds the dispose
    /// pattern that they override.
    /// </summary>
    public abstract class TransactionBase : IDisposable
    {
        public virtual void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
