using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Data
{
    /// <summary>
    /// TransactionHelper is aimed at consolidating common patterns in the usage of the ODT API.
    /// </summary>
    public static class TransactionHelper
    {
        /// <summary>
        /// Executes actions inside a transaction.
        /// </summary>
        /// <typeparam name="T">Type which the instance object belongs to.</typeparam>
        /// <param name="instance">An object (usually ODT Domain object) so the NuTransaction will lock for.</param>
        /// <param name="action">Actions to take with the locked object.</param>
        public static void InsideTransaction<T>(this T instance, Action<INuTransaction> action) where T : class 
        {
            using (INuTransaction trans = NuDataManager.NewTransaction())
            {
                // The instance is locked before the action runs, so the action works on the locked
                // object.
                trans.Lock( instance );
                action.Invoke(trans);
                // Commit runs only if the action returns normally; an exception leaves the using
                // block without committing.
                trans.Commit();
            }
        }

        /// <summary>
        /// Delete a domain object in straight-forward manner. 
        /// Note:  <code>ObjectDisposedException</code> will be
        /// raised on subsequent attempt to call method on this object.
        /// </summary>
        /// <typeparam name="FacadeType"></typeparam>
        /// <param name="obj">The domain object to be deleted</param>
        public static void Delete<FacadeType>(FacadeType obj)
            where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            using (INuTransaction trans = NuDataManager.NewTransaction())
            {
                // The lock comes before the delete, and the delete is committed in the same
                // transaction.
                trans.Lock(obj);
                FacadeAccessor.Delete<FacadeType>(obj);
                trans.Commit();
            }
        }

        /// <summary>
        /// Deletes a set of domain object in straight-forward manner. 
        /// Note:  <code>ObjectDisposedException</code> will be raised on any subsequent attempt 
        /// to call method on any of the objects being passed in.
        /// </summary>
        /// <typeparam name="FacadeType"></typeparam>
        /// <param name="facadeCollection"></param>
        public static void DeleteAll<FacadeType>(IEnumerable<FacadeType> facadeCollection)
          where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            using (INuTransaction trans = NuDataManager.NewTransaction())
            {
                // The enumerable is passed to Lock as one argument, and all deletes commit
                // together or not at all.
                trans.Lock(facadeCollection);
                FacadeAccessor.DeleteAll(facadeCollection);
                trans.Commit();
            }
        }
    }
}
