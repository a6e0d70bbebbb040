using System;
using System.Collections;
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System.Transactions;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	/// <summary>
	/// This static class provides direct access to NuEvolution Core components. 
	/// </summary>
	public static class HostingUtil
	{
		/// <summary>
		/// Verifies that current call operates inside a transaction  
		/// Throws a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException"/> if not.
		/// </summary>
		/// <returns>Current INuTransaction</returns>
		public static INuTransaction CheckTransaction()
		{
			// Throws LockException when there is no current transaction.
			return CheckUtil.CheckTransaction();
		}

		#region overloaded WriteAccess

		/// <summary>
		/// Verifies that current call operates inside a <see cref="INuTransaction"/> since it will obtains write access on <see cref="IDomainObject"/>.
		/// Throws a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException"/> if not and a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException2"/>
		/// if call does not have a write access on <paramref name="domainObj"/>
		/// </summary>
		/// <param name="domainObj">Object to check the lock</param>
		/// <returns>Current transaction</returns>
		public static INuTransaction WriteAccess(IDomainObject domainObj)
		{
			// Null is rejected first, then registration, then the transaction and lock, so a
			// removed facade fails with DanglingRefException even outside a transaction.
			ArgumentValidation.CheckForNullReference(domainObj, "domainObj");
            CheckUtil.CheckForRegistration(domainObj);
			return CheckUtil.WriteAccess(domainObj,true);
		}

		/// <summary>
		/// Verifies that current call operates inside a <see cref="INuTransaction"/> since it will obtains write access on <see cref="IDomainObject"/>.
		/// Throws a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException"/> if not and a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException2"/>
		/// if call does not have a write access on <paramref name="domainObj"/>
        /// </summary>
		/// <param name="domainObj">Object to check the lock</param>
		/// <returns>Current transaction</returns>
		public static INuTransaction WriteAccess(object domainObj)
		{
			// This object overload skips the registration check because the argument need not be a
			// facade.
			ArgumentValidation.CheckForNullReference(domainObj, "domainObj");
			return CheckUtil.WriteAccess(domainObj,true);
	    }
		#endregion
		#region overloaded WriteAccessNoLock
		
		/// <summary>
		/// Verifies that current call operates inside a <see cref="INuTransaction"/> since it will obtains write access on <see cref="IDomainObject"/>.
		/// Throws a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException"/> if not and a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException2"/>
		/// if call does not have a write access on <paramref name="domainObj"/>
		/// </summary>
		/// <param name="domainObj">Object to check the lock</param>
		/// <param name="requireLock">True to check that object is locked</param>
		/// <returns>Current transaction</returns>
		public static INuTransaction WriteAccess(IDomainObject domainObj, bool requireLock)
		{
			// With requireLock false, only registration and an active transaction are enforced.
			ArgumentValidation.CheckForNullReference(domainObj, "domainObj");
		    CheckUtil.CheckForRegistration(domainObj);
			return CheckUtil.WriteAccess(domainObj, requireLock);

		}

		// A facade is both a domain object and an enumerable dictionary; it is checked as the domain
		// object it is.
		public static INuTransaction WriteAccess<T>(T domainObj, bool requireLock) where T : class, IDomainObject, IEnumerable
		{
			return WriteAccess((IDomainObject)domainObj, requireLock);
		}

		/// <summary>
		/// Verifies that current call operates inside a <see cref="INuTransaction"/> since it will obtains write access on <see cref="IDomainObject"/>.
		/// Throws a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException"/> if not and a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException2"/>
		/// if call does not have a write access on <paramref name="domainObj"/>
		/// </summary>
		/// <param name="domainObj">Object to check the lock</param>
		/// <param name="requireLock">True to check that object is locked</param>
		/// <returns>Current transaction</returns>
		public static INuTransaction WriteAccess(object domainObj, bool requireLock)
		{
			ArgumentValidation.CheckForNullReference(domainObj, "domainObj");
			return CheckUtil.WriteAccess(domainObj, requireLock);

		}

		/// <summary>
		/// Verifies that current call operates inside a <see cref="INuTransaction"/> since it will obtains write access on <see cref="FacadeBase"/> derived facade.
		/// Throws a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException"/> if not and a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException2"/>
		/// if call does not have a write access on <paramref name="facadeAccessor"/>
		/// </summary>
		/// <param name="facadeAccessor">Facade to check the lock.</param>
		public static INuTransaction WriteAccess(IFacadeAccessor facadeAccessor)
		{
			ArgumentValidation.CheckForNullReference(facadeAccessor, "facadeAccessor");
			// The accessor itself is the object whose lock is looked up.
			return CheckUtil.WriteAccess(facadeAccessor, true);
		}

		/// <summary>
		/// Verifies that current call operates inside a <see cref="INuTransaction"/> since it will obtains write access on <see cref="FacadeBase"/> derived facade.
		/// Throws a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException"/> if not and a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException2"/>
		/// if call does not have a write access on <paramref name="facadeAccessor"/>
		/// </summary>
		/// <param name="facadeAccessor">Facade to check the lock.</param>
		/// <param name="requireLock">True to check that object is locked</param>
		/// <returns>Current transaction</returns>
		public static INuTransaction WriteAccess(IFacadeAccessor facadeAccessor, bool requireLock)
		{
			ArgumentValidation.CheckForNullReference(facadeAccessor, "facadeAccessor");
			return CheckUtil.WriteAccess(facadeAccessor, requireLock);
		}

		/// <summary>
		/// Verifies that current call operates inside a <see cref="INuTransaction"/> since it will obtains write access on <paramref name="domainObjects"/>
		/// Throws a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException"/> if not and a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException2"/>
		/// if call does not have a write access on <paramref name="domainObjects"/>
		/// </summary>
		/// <param name="domainObjects">A collection of domain objects to check the lock</param>
		public static INuTransaction WriteAccess(IDomainObject[] domainObjects, bool requireLock)
		{
			// All elements are checked for null and registration before any transaction or lock
			// check, so one bad element fails the whole call early.
			ArgumentValidation.CheckForNullReference(domainObjects, "domainObjects");
			foreach (IDomainObject facade in domainObjects)
			{
				if (facade == null)
					throw new ArgumentException("domainObjects cannot contain a null", "domainObjects");
                CheckUtil.CheckForRegistration(facade);
			}

			return CheckUtil.WriteAccess(requireLock, domainObjects);
		}

		/// <summary>
		/// Verifies that current call operates inside a <see cref="INuTransaction"/> since it will obtains write access on <paramref name="objects"/>
		/// Throws a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException"/> if not and a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException2"/>
		/// if call does not have a write access on <paramref name="objects"/>
		/// </summary>
		/// <param name="objects">A collection of objects to check the lock</param>
		public static INuTransaction WriteAccess(IEnumerable objects)
		{
			ArgumentValidation.CheckForNullReference(objects, "objects");
			// Non-facade elements only get the null check here; registration applies just to
			// IDomainObject items.
			foreach (object o in objects)
			{
				if (o == null)
					throw new ArgumentException("objects cannot contain a null", "objects");

				IDomainObject facade = o as IDomainObject;
				if (facade != null)
				{ 
                    CheckUtil.CheckForRegistration(facade);				
				}
			}

			// The sequence is enumerated twice, once here and once for the locks, so it must give
			// the same items each time.
			return CheckUtil.WriteAccess(objects, true);
		}

		/// <summary>
		/// Verifies that current call operates inside a <see cref="INuTransaction"/> since it will obtains write access on <paramref name="objects"/>
		/// Throws a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException"/> if not and a <see cref="Velroren.Production.Engineering.Model.Infrastructure.LockException2"/>
		/// if call does not have a write access on <paramref name="objects"/>
		/// </summary>
		/// <param name="objects">A collection of objects to check the lock</param>
		/// <param name="requireLock">True to check that object is locked</param>
		public static INuTransaction WriteAccess(IEnumerable objects, bool requireLock)
		{
			ArgumentValidation.CheckForNullReference(objects, "objects");
			// Same two-pass walk as the overload above; with requireLock false the second pass
			// only checks for a transaction.
			foreach (object o in objects)
			{
				if (o == null)
					throw new ArgumentException("objects cannot contain a null", "objects");

				IDomainObject facade = o as IDomainObject;
				if (facade != null)
				{ 
                    CheckUtil.CheckForRegistration(facade);
				}
			}

			return CheckUtil.WriteAccess(objects, requireLock);
		}		

		#endregion

		#region Access Method
		/// <summary>
		/// Checks if domainObj is accessible in current ApplicationDomain (only for removed facades)
		/// </summary>
		/// <param name="domainObj">the facade which should accessible</param>
		public static void Access(IDomainObject domainObj)
		{
			// No transaction is needed; only the registration check applies.
			ArgumentValidation.CheckForNullReference(domainObj, "domainObj");
			CheckUtil.CheckForRegistration(domainObj);
		}

		/// <summary>
		/// Checks if domainObj is accessible in current ApplicationDomain (only for removed facades)
		/// </summary>
		/// <param name="domainObjects">a list of facade which should accessible</param>
		public static void Access(IDomainObject[] domainObjects)
		{
			ArgumentValidation.CheckForNullReference(domainObjects, "domainObjects");
			foreach (IDomainObject facade in domainObjects)
			{
				if (facade == null)
					throw new ArgumentException("domainObjects cannot contain a null", "domainObjects");
				CheckUtil.CheckForRegistration(facade);
			}
		}

		/// <summary>
		/// Checks if domainObj is accessible in current ApplicationDomain (only for removed facades)
		/// </summary>
		/// <param name="objects">a list of facade which should accessible</param>
		public static void Access(IEnumerable objects)
		{
			ArgumentValidation.CheckForNullReference(objects, "objects");
			// The foreach casts each element to IDomainObject, so an element of another type
			// throws InvalidCastException rather than ArgumentException.
			foreach (IDomainObject facade in objects)
			{
				if (facade == null)
					throw new ArgumentException("objects connot contain a null", "objects");
				CheckUtil.CheckForRegistration(facade);
			}
		}

		#endregion

		#region Null Object Check
		/// <summary>
		/// Checks that <paramref name="domainObj"/> is not actually a null object 
		/// </summary>
		/// <param name="domainObj">Initial <see cref="IDomainObject"/> to check</param> 
		public static void CheckNotNullObject(IDomainObject domainObj)
		{
			ArgumentValidation.CheckForNullReference(domainObj, "domainObj");
			// The facade itself is non-null here; the check is on its implementation being a null
			// placeholder.
			if(domainObj.Implementation is INullObject)
				throw new NullValueException(ResourceStrings.NullValueExceptionText2);
		}

		/// <summary>
		/// Checks that <paramref name="domainObjImpl"/> is not actually a null object 
		/// </summary>
		/// <param name="domainObjImpl">Initial <see cref="IDomainObjectImpl"/> to check</param> 
		public static void CheckNotNullObject(IDomainObjectImpl domainObjImpl)
		{
			ArgumentValidation.CheckForNullReference(domainObjImpl, "domainObjImpl");
			if(domainObjImpl is INullObject)
				throw new NullValueException(ResourceStrings.NullValueExceptionText2);	
		}

		/// <summary>
		/// Checks that <paramref name="domainObjImpl"/> is not actually a null object 
		/// </summary>
		/// <param name="domainObjImpl">Initial <see cref="IDomainObjectImpl"/> to check</param> 
		public static void CheckWriteNotNullObject(IDomainObjectImpl domainObjImpl)
		{
			ArgumentValidation.CheckForNullReference(domainObjImpl, "domainObjImpl");
			// Same test as CheckNotNullObject but raises UpdateException, for write paths.
			if (domainObjImpl is INullObject)
				throw new UpdateException(ResourceStrings.CannotUpdateANullObject);				
		}
		#endregion
	}
}
