using System;
using System.Diagnostics;
using System.Globalization;

namespace Velroren.Ocean.Core
{
	/// <summary>
	/// A transaction that has been nested within another transaction.
	/// </summary>
	public class NestedTransaction : ITransaction, IDisposable
	{
		/// <summary>
		/// Becomes true on the first Commit or Abandon, through either overload, and is never
		/// reset.
		/// </summary>
		private bool closed;

		private readonly StackTrace debugTrace;

		private bool disposed;

		private readonly ITransaction inner;

		/// <summary>
		/// Initializes a new instance of the <see cref="NestedTransaction"/> class
		/// inside a container that is managed by a top-level transaction.
		/// </summary>
		/// <param name="inner">The enclosing transaction.</param>
		public NestedTransaction(ITransaction inner)
		{
			this.inner = inner;
			// Captured on every construction, with source file information, so the warning in
			// Dispose can show where an unclosed transaction was started.
			debugTrace = new StackTrace(true);
		}

		/// <summary>
		/// Gets the (optional) context object that describes the transaction. This can
		/// be any object including <c>NULL</c>.
		/// </summary>
		public object Context
		{
			get
			{
				return inner.Context;
			}
		}
       
		/// <summary>
		/// Gets the transaction manager.
		/// </summary>
		public ITransactionManager Manager
		{
			get
			{
				return inner.Manager;
			}
		}

		/// <summary>
		/// Occurs when an object has been locked.
		/// </summary>
		public event EventHandler<TransactionObjectEventArgs> ObjectLocked
		{
			add
			{
				AssertCallable();
				inner.ObjectLocked += value;
			}

			// No AssertCallable here, so handlers can still be detached after the transaction is
			// closed.
			remove
			{
				inner.ObjectLocked -= value;
			}
		}

		/// <summary>
		/// Occurs when the transaction is in an indeterminate state and is about to be abandoned.
		/// </summary>
		public event EventHandler<TransactionEventArgs> TransactionAbandoning
		{
			add
			{
				AssertCallable();
				inner.TransactionAbandoning += value;
			}

			remove
			{
				inner.TransactionAbandoning -= value;
			}
		}

		/// <summary>
		/// Occurs when the transaction is about to be committed.
		/// </summary>
		public event EventHandler<TransactionEventArgs> TransactionCommitting
		{
			add
			{
				AssertCallable();
				inner.TransactionCommitting += value;
			}

			remove
			{
				inner.TransactionCommitting -= value;
			}
		}

		/// <summary>
		/// Occurs when the transaction has been abandoned.
		/// </summary>
		public event EventHandler<TransactionEventArgs> TransactionAbandoned
		{
			add
			{
				AssertCallable();
				inner.TransactionAbandoned += value;
			}

			remove
			{
				inner.TransactionAbandoned -= value;
			}
		}

		/// <summary>
		/// Occurs when the transaction has been committed.
		/// </summary>
		public event EventHandler<TransactionEventArgs> TransactionCommitted
		{
			add
			{
				AssertCallable();
				inner.TransactionCommitted += value;
			}

			remove
			{
				inner.TransactionCommitted -= value;
			}
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="NestedTransaction"/> class.
		/// </summary>
		~NestedTransaction()
		{
			this.Dispose(false);
		}
        
		/// <summary>
		/// Trys to lock multiple objects at the same time. Either all succeed,
		/// or none.
		/// </summary>
		/// <param name="objects">Can be a mix of single objects and lists of objects.
		/// </param>
		/// <returns>
		/// TRUE if all succeed, otherwise FALSE.
		/// </returns>
		public bool TryLock(params object[] objects)
		{
			AssertCallable();
			return inner.TryLock(objects);
		}

		/// <summary>
		/// Trys to locks all objects in a collection.
		/// </summary>
		/// <param name="objectCollection">A collection of objects.</param>
		/// <returns>TRUE if all succeed, otherwise FALSE.</returns>
		public bool TryLockCollection(System.Collections.IEnumerable objectCollection)
		{
			AssertCallable();
			return inner.TryLockCollection(objectCollection);
		}

		/// <summary>
		/// Abandons any changes which have been made to the objects locked within
		/// this transaction. Locks are released.
		/// </summary>
		public void Abandon()
		{
			AssertCallable();
			// closed is set before forwarding, so even if the enclosing Abandon throws, this
			// wrapper stays closed and later calls raise InvalidOperationException.
			closed = true;
			inner.Abandon();
		}

		/// <summary>
		/// Every member that starts work or adds a handler calls this first; removing handlers and
		/// reading Context or Manager stay allowed after Commit or Abandon.
		/// </summary>
		private void AssertCallable()
		{
			if (closed)
			{
				throw new InvalidOperationException(Resources.ExceptionCannotUseClosedTransaction);
			}
		}

		/// <summary>
		/// Commits any changes which have been made to the objects locked within
		/// this transaction. Locks are released.
		/// </summary>
		public void Commit()
		{
			AssertCallable();
			// Same order as Abandon: a failing enclosing Commit still leaves this wrapper closed,
			// and a second Commit throws instead of committing twice.
			closed = true;
			inner.Commit();
		}

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		/// <see cref="NestedTransaction"/> is reclaimed by garbage collection if it has not been closed already.
		/// </summary>
		/// <param name="disposing"><c>TRUE</c> if this method is called from <c>Dispose()</c>; otherwise, <c>FALSE</c> if this method is being called from a 
		/// finalizer.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (!this.closed)
				{
					// Only the explicit Dispose path logs; from the finalizer the transaction is
					// abandoned without a warning.
					if (disposing)
					{
						CoreLogger.Warn(string.Format(
							CultureInfo.InvariantCulture, 
							Resources.ErrorAutomaticallyAbandonedTransactionStartedBy, 
							this.debugTrace));
					}

					// closed is still false here, so Abandon's AssertCallable passes and the
					// enclosing transaction is abandoned.
					this.Abandon();
				}

				// Set after the abandon. If Abandon throws, disposed stays false, but closed is
				// already true, so a repeated Dispose skips the abandon and only marks this
				// disposed.
				this.disposed = true;

				if (disposing)
				{
					// After an explicit Dispose the finalizer no longer runs.
					GC.SuppressFinalize(this);
				}
			}
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting
		/// unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Locks multiple objects. All are locked together, or any exception is thrown.
		/// </summary>
		/// <param name="objects">Can be a mix of single objects and lists of objects.
		/// </param>
		public void Lock(params object[] objects)
		{
			AssertCallable();
			inner.Lock(objects);
		}

		/// <summary>
		/// Locks all the items in a collection.
		/// </summary>
		/// <param name="objectCollection">A collection of objects.</param>
		public void LockCollection(System.Collections.IEnumerable objectCollection)
		{
			AssertCallable();
			inner.LockCollection(objectCollection);
		}

		/// <summary>
		/// Abandons any changes which are made to the transaction objects within this
		/// transaction.
		/// </summary>
		/// <param name="exceptions">
		/// If exceptions occurred they are reported here.</param>
		public void Abandon(out System.Collections.ObjectModel.Collection<Exception> exceptions)
		{
			AssertCallable();
			closed = true;
			inner.Abandon(out exceptions);
		}

		/// <summary>
		/// Commits any changes which are made to the transaction objects within this
		/// transaction.
		/// </summary>
		/// <param name="exceptions">
		/// If exceptions occurred they are reported here.</param>
		public void Commit(out System.Collections.ObjectModel.Collection<Exception> exceptions)
		{
			AssertCallable();
			closed = true;
			inner.Commit(out exceptions);
		}

	}
}
