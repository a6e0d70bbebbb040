using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Zeeland;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    /// <summary>
    /// Static entry points that confirm a write happens inside a transaction and, when required,
    /// that the target objects are locked.
    /// </summary>
    public class Util
    {
        /// <summary>
        /// The string id under which an attribute's value is kept in the get/set dictionaries of
        /// the facades: the metadata names each attribute by that id.
        /// </summary>
        public static string GetStringId(string attributeId)
        {
            return attributeId;
        }

        /// <summary>
        /// Verifies that the current thread is executing in the scope of an transaction and that
        /// the specified <see cref="IDomainObject"/> has been locked by it for writing.
        /// </summary>
        /// <param name="domainObj">IDomainObject</param>
        /// <returns>The transaction that has locked the domainObj.</returns>
        public static INuTransaction WriteAccess(IDomainObject domainObj)
        {
            ArgumentValidation.CheckForNullReference(domainObj, "domainObj");
            CheckUtil.CheckForRegistration(domainObj);
            return CheckUtil.WriteAccess(domainObj, true);
        }

        /// <summary>
        /// Verifies that the current thread is executing in the scope of an transaction and that
        /// the specified <see cref="IFacadeAccessor"/> has been locked by it for writing.
        /// </summary>
        /// <param name="facadeAccessor">IFacadeAccessor</param>
        /// <returns>The transaction that has locked the facadeAccessor.</returns>
        // A facade is both a domain object and an enumerable dictionary; it is checked as the domain
        // object it is.
        public static INuTransaction WriteAccess<T>(T domainObj) where T : class, IDomainObject, global::System.Collections.IEnumerable
        {
            return WriteAccess((IDomainObject)domainObj);
        }

        public static INuTransaction WriteAccess<T>(T domainObj, bool requireLock) where T : class, IDomainObject, global::System.Collections.IEnumerable
        {
            return WriteAccess((IDomainObject)domainObj, requireLock);
        }

        public static INuTransaction WriteAccess(IFacadeAccessor facadeAccessor)
        {
            ArgumentValidation.CheckForNullReference(facadeAccessor, "facadeAccessor");
            return CheckUtil.WriteAccess(facadeAccessor, true);
        }

        /// <summary>
        /// Verifies that the current thread is executing in the scope of an transaction and that
        /// all the specified <see cref="IDomainObject"/>s has been locked by it for writing.
        /// </summary>
        /// <param name="objects">System.Collections.IEnumerable</param>
        /// <returns>The transaction that has locked the objects.</returns>
        public static INuTransaction WriteAccess(global::System.Collections.IEnumerable objects)
        {
            ArgumentValidation.CheckForNullReference(objects, "objects");

            foreach (var obj in objects)
            {
                if (obj == null)
                {
                    // A null element fails the whole check before any transaction or lock is
                    // looked at.
                    throw new ArgumentException("objects");
                }

                // Only domain objects are checked for registration; other elements are checked for
                // locks only.
                var domainObj = obj as IDomainObject;
                if (domainObj != null)
                {
                    CheckUtil.CheckForRegistration(domainObj);
                }
            }
            return CheckUtil.WriteAccess(objects, true);
        }

        /// <summary>
        /// Verifies that the current thread is executing in the scope of an transaction and that
        /// the specified <c>IDomainObject</c> has been locked by it for writing.
        /// </summary>
        /// <param name="domainObj">object</param>
        /// <returns>The transaction that has locked the domainObj.</returns>
        public static INuTransaction WriteAccess(object domainObj)
        {
            // This overload skips the registration check because the argument is not known to be a
            // domain object.
            ArgumentValidation.CheckForNullReference(domainObj, "domainObj");
            return CheckUtil.WriteAccess(domainObj, true);
        }

        /// <summary>
        /// Verifies that the current thread is executing in the scope of an transaction and that
        /// the specified <see cref="IDomainObject"/> has been locked by it for writing, with
        /// an option to skip lock checks if it's not required.
        /// </summary>
        /// <param name="domainObj">IDomainObject</param>
        /// <param name="requireLock">Whether or not to check for locks</param>
        /// <returns>The transaction that has locked the domainObj.</returns>
        public static INuTransaction WriteAccess(IDomainObject domainObj, bool requireLock)
        {
            ArgumentValidation.CheckForNullReference(domainObj, "domainObj");
            CheckUtil.CheckForRegistration(domainObj);
            return CheckUtil.WriteAccess(domainObj, requireLock);
        }
       
        /// <summary>
        /// Verifies that the current thread is executing in the scope of an transaction and
        /// that the specified <see cref="IDomainObject"/> has been locked by it for writing, with an option
        /// to skip lock checks if it's not required.
        /// </summary>
        /// <returns>The transaction that has locked the domainObj.</returns>
        /// <param name="facadeAccessor">IFacadeAccessor</param>
        /// <param name="requireLock">Whether or not to check for locks.</param>
        public static INuTransaction WriteAccess(IFacadeAccessor facadeAccessor, bool requireLock)
        {
            ArgumentValidation.CheckForNullReference(facadeAccessor, "facadeAccessor");
            return CheckUtil.WriteAccess(facadeAccessor, requireLock);
        }

        /// <summary>
        /// Verifies that the current thread is executing in the scope of an transaction and that all
        /// the specified <see cref="IDomainObject"/>s has been locked by it for writing, with an option
        /// to skip lock checks if it's not required.
        /// </summary>
        /// <param name="objects">System.Collections.IEnumerable</param>
        /// <param name="requireLock">Whether or not to check for locks.</param>
        /// <returns>The transaction that has locked the objects.</returns>
        public static INuTransaction WriteAccess(global::System.Collections.IEnumerable objects, bool requireLock)
        {
            ArgumentValidation.CheckForNullReference(objects, "objects");

            foreach (var obj in objects)
            {
                if (obj == null)
                {
                    throw new ArgumentException("objects");
                }

                var domainObj = obj as IDomainObject;
                if (domainObj != null)
                {
                    CheckUtil.CheckForRegistration(domainObj);
                }
            }
            return CheckUtil.WriteAccess(objects, requireLock);
        }

        /// <summary>
        /// Verifies that the current thread is executing in the scope of an transaction and that
        /// the specified <c>IDomainObject</c> has been locked by it for writing, with an option
        /// to skip lock checks if it's not required.
        /// </summary>
        /// <param name="domainObj">object</param>
        /// <param name="requireLock">Whether or not to check for locks.</param>
        /// <returns>The transaction that has locked the domainObj.</returns>
        public static INuTransaction WriteAccess(object domainObj, bool requireLock)
        {
            ArgumentValidation.CheckForNullReference(domainObj, "domainObj");
            return CheckUtil.WriteAccess(domainObj, requireLock);
        }

        /// <summary>
        /// Verifies that the current thread is executing in the scope of an transaction and that
        /// the specified <see cref="IDomainObject"/> has been locked by it for writing.
        /// </summary>
        /// <param name="domainObjects">IDomainObject[].</param>
        /// <returns>The transaction that has locked the domainObj.</returns>
        public static INuTransaction WriteAccess(IDomainObject[] domainObjects, bool requireLock)
        {
            // Every element must be non-null and registered before the lock checks begin.
            ArgumentValidation.CheckForNullReference(domainObjects, "domainObjects");
            foreach (var domainObject in domainObjects)
            {
                if (domainObject == null)
                {
                    throw new ArgumentException("domainObjects");
                }
                CheckUtil.CheckForRegistration(domainObject);
            }
            return CheckUtil.WriteAccess(requireLock, domainObjects);
        }

        protected class CheckUtil
        {
            internal static void CheckForRegistration(IDomainObject facade)
            {
                // If the assosciated data is null object, the object could not have been registred
                // so no point in checking so.
                if (!(facade.Implementation is NullObject.INullObject) &&
                    // The object is not registered with this facadeAccessor
                    !facade.FacadeAccessor.Host.Admin.HasFacade(facade))
                {
                    throw new OdtTransactionException(string.Format(
                        global::System.Globalization.CultureInfo.InvariantCulture, ResourceStrings.
                            CannotPerformOperation, facade.GetType().FullName, facade.ToString()));
                }
            }

            internal static void CheckLock(INuTransaction transaction, object obj)
            {
                // The lock has to be held by the current transaction.
                if (CheckObjectLock(transaction, obj) == null)
                {
                    throw new OdtTransactionException(string.Format(
                        global::System.Globalization.CultureInfo.InvariantCulture,
                        ResourceStrings.ObjectNotLocked, obj.ToString()));
                }
            }

            internal static INuTransaction CheckTransaction()
            {
                // A null argument makes GetTransaction use the default current context.
                var t = GetTransaction(null);

                if (t == null)
                {
                    // Raised before any lock is looked at, so a write outside a transaction always
                    // fails here first.
                    throw new OdtTransactionException(ResourceStrings.NotInsideATransaction);
                }

                return t;
            }

            private static INuTransaction CheckObjectLock(INuTransaction t, object obj)
            {
                // Looks up the lock in the global manager, not in a specific instance.
                var owner = (INuTransaction) NuDataManager.TransactionManager.GetTransaction(obj);
                return owner == t ? owner : null;
            }

            internal static INuTransaction GetTransaction(object cnt)
            {
                // A null context falls back to the application delegate or the global default
                // context.
                var context = cnt ?? OdtTransactionManager.DefaultCurrentContext;
                var t = (INuTransaction) NuDataManager.TransactionManager.GetCurrent(context);
                return t;
            }

            internal static INuTransaction WriteAccess(bool requireLock, params IDomainObject[] objects)
            {
                var t = CheckTransaction();
                // With requireLock false, only being inside a transaction is checked.
                if (requireLock)
                {
                    foreach (var o in objects)
                    {
                        CheckLock(t, o);
                    }
                }
                return t;
            }

            internal static INuTransaction WriteAccess(global::System.Collections.IEnumerable objects, bool requireLock)
            {
                var t = CheckTransaction();
                if (requireLock)
                {
                    foreach (var obj in objects)
                    {
                        CheckLock(t, obj);
                    }
                }
                return t;
            }

            internal static INuTransaction WriteAccess(object obj, bool requireLock)
            {
                var t = CheckTransaction();
                if (requireLock)
                {
                    CheckLock(t, obj);
                }
                return t;
            }
        }
    }
}
