using System.Globalization;
using System.Collections;

using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal
{
	/// <summary>
	/// Summary description for Check.
	/// </summary>
	static class CheckUtil
	{

		#region Overloaded WriteAccess
		/// <summary>
		/// Checks if you inside a transaction and returns a reference to the transaction
		/// throws a LockException if no transaction is present
		/// </summary>
		/// <returns>a reference to current INuTransaction</returns>
		internal static INuTransaction CheckTransaction()
		{
			// Null means the default transaction context has no current transaction.
			INuTransaction tnx = CoreFacade.CurrentTransaction;
			if (tnx == null)
				throw new LockException(ResourceStrings.NotInsideATransaction);
			return tnx;
		}

		/// <summary>
		/// The transaction check runs before any lock check, so an out-of-transaction call always
		/// reports the missing transaction first.
		/// </summary>
		internal static INuTransaction WriteAccess(object obj, bool requireLock)
		{
			INuTransaction tnx =  CheckTransaction();
			if (requireLock)
				CheckLock(obj);
			return tnx;
		}

		/// <summary>
		/// An object counts as locked when the transaction manager maps it to the current transaction.
		/// </summary>
		internal static void CheckLock(object obj)
		{
			if (CoreFacade.TransactionManager.GetTransaction(obj) != CoreFacade.CurrentTransaction)
				throw new LockException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.ObjectNotLocked, obj));
		}

		/// <summary>
		/// Every object is checked in order and the first unlocked one throws; an empty array
		/// passes once a transaction exists.
		/// </summary>
		internal static INuTransaction WriteAccess(bool requireLock, params IDomainObject[] objects)
		{

			INuTransaction tnx = CheckTransaction();
			if (requireLock)
			{

				foreach (IDomainObject obj in objects)
					CheckLock(obj);
			}//end of if requireLock

			return tnx;
		}

		internal static INuTransaction WriteAccess(IEnumerable objects, bool requireLock)
		{

			INuTransaction tnx = CheckTransaction();
			if (requireLock)
			{

				foreach(object obj in objects)
					CheckLock(obj);
			}//end of if requireLock

			return tnx;
		}
		#endregion

		/// <summary>
		/// Null-object implementations are exempt because they are never registered with the admin;
		/// a facade the admin no longer holds throws DanglingRefException.
		/// </summary>
		internal static void CheckForRegistration(IDomainObject facade)
		{
			if (facade.Implementation is INullObject) return;
			IFacadeAccessor accessor = facade.FacadeAccessor;
			if (accessor.Host.Admin.HasFacade(facade) == false)
				throw new DanglingRefException(
				                 string.Format(CultureInfo.InvariantCulture, ResourceStrings.CannotPerformOperation, facade.GetType().FullName, facade));
		}

	}
}
