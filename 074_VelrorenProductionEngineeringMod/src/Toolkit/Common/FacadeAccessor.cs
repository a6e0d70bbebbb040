/*
 * Forwards domain-object operations to a per-type accessor supplied by the domain-object host.
 * Each public method finds an ITypelessFacadeAccessor by the facade's type argument, its runtime
 * type or its registered name, then delegates to it. Lookups by Type are cached in ms_Accessors,
 * while name lookups go to the host every time. The host is fetched lazily, and the cache is
 * emptied when a data source is removed or the system starts disintegrating. Query methods check
 * the criteria type first, and Convert turns collection results into typed lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Caching;

using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    public class FacadeAccessor
    {
        #region Private Classes

        /// <summary>
        /// Non-generic contract that the host's accessors are cast to, so one dispatcher can serve
        /// every facade type.
        /// </summary>
        internal interface ITypelessFacadeAccessor
        {
            bool Actualize(IDomainObject facadeObject, out IList<Exception> exceptions);

            bool Actualize(global::System.Collections.IEnumerable facadeObjects, out IList<Exception> exceptions);

            IDomainObject Create(INuDataSource dataSource);

            IDomainObject Create(INuDataSource dataSource, object[] initValuePairs);

            IDomainObject CreateInstance(INuDataSource dataSource, object[] initValuePairs);
            
            IDomainObject CreateVersionWithContext(IDomainObject facade, string versionInfo, object cloningContext, INuDataSource targetDataSource);              

            bool Delete(IDomainObject facadeObject);

            AbstractQueryCriteria CreateQueryCriteria();

            global::System.Collections.IEnumerable GetAll(INuDataSource source, string[] propertyNames);

            IList<Type> ImmediateSubTypes
            {
                get;
            }

            global::System.Collections.IEnumerable Query(INuDataSource dataSource, AbstractQueryCriteria criteria, string[] propertyNames);

            int QueryCount(INuDataSource dataSource, AbstractQueryCriteria criteria);

            IDisposable PrimeProperties(global::System.Collections.IEnumerable facadeObjects, params string[] properties);

            ICollection<IDomainObject> PrimeRelationship(global::System.Collections.IEnumerable facadeObjects, string relationshipName, string[] propertyNames);

            IDomainObject NullObject
            {
                get;
            }
        }

        #endregion

        #region Private static fields

        /// <summary>
        /// Accessor cache keyed by facade type; every read and write locks the dictionary itself.
        /// </summary>
        private static Dictionary<Type, ITypelessFacadeAccessor> ms_Accessors = new Dictionary<Type, ITypelessFacadeAccessor>();

        /// <summary>
        /// Set by the DOH getter only while the system is running or integrating presentation, and
        /// reset to null on disintegration.
        /// </summary>
        private static IDomainObjectHost ms_Doh;

        #endregion

        public static IList<Type> GetImmediateSubTypes<FacadeType>()
        {
            return GetFacadeAccessor(typeof(FacadeType)).ImmediateSubTypes;
        }

        /// <summary>
        /// The generic overloads pick the accessor from the type argument, whereas the untyped
        /// Actualize and Delete overloads further down use the object's runtime type.
        /// </summary>
        public static bool Actualize<FacadeType>(FacadeType facadeObject, out IList<Exception> exceptions) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            return GetFacadeAccessor(typeof(FacadeType)).Actualize(facadeObject, out exceptions);
        }

        public static bool Actualize<FacadeType>(IEnumerable<FacadeType> facadeObjects, out IList<Exception> exceptions) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            return GetFacadeAccessor(typeof(FacadeType)).Actualize(facadeObjects, out exceptions);
        }

        public static FacadeType Create<FacadeType>(INuDataSource dataSource) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            // Only this overload tolerates a null accessor and returns null for it; the as cast
            // also yields null when the created object is not a FacadeType.
            return GetFacadeAccessor(typeof(FacadeType))?.Create(dataSource) as FacadeType;
        }

        /* 
         * The input values array contains values that are not in sync with the object cache.
         * It is ordered with the property handle at the even positions and the desired value to insert into the
         * implementor's cache in the next position
         */
        public static FacadeType Create<FacadeType>(INuDataSource dataSource, object[] initValuePairs) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            return GetFacadeAccessor(typeof(FacadeType)).Create(dataSource, initValuePairs) as FacadeType;
        }

        /* 
         * The input values array contains values that are not in sync with the object cache.
         * It is ordered with the property handle at the even positions and the desired value to insert into the
         * implementor's cache in the next position
         */
        public static FacadeType CreateInstance<FacadeType>(INuDataSource dataSource, object[] initValuePairs) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            return GetFacadeAccessor(typeof(FacadeType)).CreateInstance(dataSource, initValuePairs) as FacadeType;
        }

        public static FacadeType CreateVersion<FacadeType>(FacadeType facade, string version) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            // Passes the source facade as the cloning context and keeps the copy in the facade's
            // own data source; the next overload targets a different source.
            return GetFacadeAccessor(typeof(FacadeType)).CreateVersionWithContext(facade, version, facade, facade.DataSource) as FacadeType;
        }

        public static FacadeType CreateVersion<FacadeType>(FacadeType facade, string version, INuDataSource destinationDataSource) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            return GetFacadeAccessor(typeof(FacadeType)).CreateVersionWithContext(facade, version, facade, destinationDataSource) as FacadeType;
        }

        public static bool Delete<FacadeType>(FacadeType facadeObject) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            return GetFacadeAccessor(typeof(FacadeType)).Delete(facadeObject);
        }

        public static bool DeleteAll<FacadeType>(IEnumerable<FacadeType> facadeCollection) where FacadeType : OdtDomainObjectBase, IDomainObject 
        {
            var accessor = GetFacadeAccessor(typeof(FacadeType));
            // The transaction returned by HostingUtil.CheckTransaction locks each object before
            // its Delete runs.
            var t = HostingUtil.CheckTransaction();
            // The collection is copied first, so deletes cannot disturb the enumeration, and All
            // stops at the first Delete that returns false. Example: for [a, b, c] where deleting
            // b fails, a is deleted, c is neither locked nor deleted, and the result is false.
            return facadeCollection.ToList().All(x => 
            {
                t.Lock(x);
                return accessor.Delete(x);
            } );
        }
        
        public static AbstractQueryCriteria CreateQueryCriteria<FacadeType>()
        {
            return GetFacadeAccessor(typeof(FacadeType)).CreateQueryCriteria();
        }

        public static IList<FacadeType> GetAll<FacadeType>(INuDataSource dataSource) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            // The DurationLogger scope is disposed when the call returns or throws, so it covers
            // both the fetch and the conversion.
            using (new DurationLogger())
            {
                // A null property list is passed here, as in every GetAll overload except the
                // string-named one that takes property names.
                return Convert<FacadeType>(GetFacadeAccessor(typeof(FacadeType)).GetAll(dataSource, null));
            }
        }

        public static IList<FacadeType> Query<FacadeType>(INuDataSource dataSource, AbstractQueryCriteria criteria) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            using (new DurationLogger())
            {
                // Validation runs before the accessor lookup, so bad criteria throw
                // ArgumentException before the host is consulted.
                ValidateQueryCriteria(typeof(FacadeType), criteria);
                return Convert<FacadeType>(GetFacadeAccessor(typeof(FacadeType)).Query(dataSource, criteria, null));
            }
        }

        public static IList<FacadeType> Query<FacadeType>(INuDataSource dataSource, AbstractQueryCriteria criteria, string[] propertyNames) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            using (new DurationLogger())
            {
                ValidateQueryCriteria(typeof(FacadeType), criteria);
                return Convert<FacadeType>(GetFacadeAccessor(typeof(FacadeType)).Query(dataSource, criteria, propertyNames));
            }
        }

        public static int QueryCount<FacadeType>(INuDataSource dataSource, AbstractQueryCriteria criteria) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            ValidateQueryCriteria(typeof(FacadeType), criteria);
            return GetFacadeAccessor(typeof(FacadeType)).QueryCount(dataSource, criteria);
        }

        public static IDisposable StartPriming()
        {
            return new PrimeContext();
        }

        public static IDisposable PrimeProperties<FacadeType>(IEnumerable<FacadeType> facadeObjects, params string[] properties) where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            return GetFacadeAccessor(typeof(FacadeType)).PrimeProperties(facadeObjects, properties);
        }

        /// <summary>
        /// Unlike its neighbours, this method has no type constraint, so FacadeType can be any type
        /// for which the host returns an accessor.
        /// </summary>
        public static ICollection<IDomainObject> PrimeRelationship<FacadeType>(IEnumerable<FacadeType> facadeObjects,
                                                                   string relationshipName,
                                                                   string[] propertyNames)
        {
            using (new DurationLogger())
            {
                return GetFacadeAccessor(typeof(FacadeType)).PrimeRelationship(facadeObjects, relationshipName, propertyNames);
            }
        }

        public static FacadeType Resolve<FacadeType>(DurableId droid) where FacadeType : class, IDomainObject
        {
            // The as cast returns null when the resolved facade is not a FacadeType.
            return Resolve(droid, typeof(FacadeType)) as FacadeType;
        }

        /// <summary>
        /// Resolves in three steps. The facade accessor, cast to IFacadeAccessor, gives the
        /// interface type. The implementation is resolved for that interface type. The host's admin
        /// then wraps the implementation in a facade, and the method returns null when no
        /// implementation is found.
        /// </summary>
        public static IDomainObject Resolve(DurableId droid, Type facadeType)
        {
            var iface = ((IFacadeAccessor)GetFacadeAccessor(facadeType)).InterfaceType;
            var impl = ResolveImpl(droid, iface);

            if (impl != null)
            {
                return DOH.Admin.ToFacade(impl);
            }
            return null;
        }

        internal static Hosting.Bridge.IDomainObjectImpl ResolveImpl(DurableId droid, Type bridgeType)
        {
            // The durable id's Source selects the data source; when no source is found, the result
            // is null.
            var dataSource = NuDataManager.GetSource(droid.Source);
            if (dataSource == null)
            {
                return null;
            }

            return ResolveImpl(droid, bridgeType, dataSource);
        }

        /// <summary>
        /// Returns null when the source cannot resolve the id to an IDictionaryObjectEx, or when
        /// the host has no AbstractImplAccessor for this source and bridge type. CacheReference
        /// calls this overload with the data source it stored.
        /// </summary>
        internal static Hosting.Bridge.IDomainObjectImpl ResolveImpl(DurableId droid, Type bridgeType, INuDataSource dataSource)
        {
            var dictObject = dataSource.Resolve(droid) as IDictionaryObjectEx;

            if (dictObject != null)
            {
                var impAccessor = DOH.Admin.GetImplAccessor(dataSource, bridgeType) as AbstractImplAccessor;

                if (impAccessor != null)
                {
                    return impAccessor.CreateImpl(dictObject);
                }
            }
            return null;
        }

        private static IDomainObjectHost DOH
        {
            get 
            { 
                // Handlers are subscribed only when the host is first obtained, and ms_Doh stays
                // set afterwards, so they are not added twice. CoreSystem_SystemStateChanged
                // removes them before the host can be fetched again.
                if(ms_Doh == null)
                {
                    // In any other system state the host is not requested, and the getter returns
                    // null.
                    if(NuSystemState.Running == NuSystem.State || NuSystemState.IntegratingPresentation == NuSystem.State)
                    {
                        ms_Doh = (IDomainObjectHost)NuSystem.GetService(typeof(IDomainObjectHost));
                        NuSystem.SystemStateChanged += CoreSystem_SystemStateChanged;
                        NuDataManager.DataSourceManager.SourcesCollectionChanged += Dsm_SourcesCollectionChanged;
                    }
                }
                return ms_Doh;
            }
        }

        /// <summary>
        /// Removing a data source empties the accessor cache, so later lookups ask the host again;
        /// adds and refreshes are ignored.
        /// </summary>
        private static void Dsm_SourcesCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Remove)
            {
                ClearDictionaries();
            }
        }

        /// <summary>
        /// On disintegration this drops the host, empties the cache and unsubscribes both handlers,
        /// so the next DOH read in a running state starts afresh.
        /// </summary>
        private static void CoreSystem_SystemStateChanged(object sender, NuSystemStateEventArgs e)
        {
            if(e.State == NuSystemState.Disintegrating)
            {
                ms_Doh = null;
                ClearDictionaries();
                NuSystem.SystemStateChanged -= CoreSystem_SystemStateChanged;
                NuDataManager.DataSourceManager.SourcesCollectionChanged -= Dsm_SourcesCollectionChanged;
            }
        }

        private static void ClearDictionaries()
        {
            lock(ms_Accessors)
            {
                ms_Accessors.Clear();
            }
        }

        /// <summary>
        /// Maps the name to a registered type through the host admin and asks the host directly;
        /// the result is not stored in ms_Accessors.
        /// </summary>
        private static ITypelessFacadeAccessor GetFacadeAccessor(string facadeTypeStr)
        {
            ITypelessFacadeAccessor fca = null;
            
            Type facadeType = null;

            facadeType = DOH.Admin.GetRegisteredType(facadeTypeStr);
            
                fca = (ITypelessFacadeAccessor)DOH.GetFacadeAccessor(facadeType);

            return fca;
        }

        /// <summary>
        /// On a miss the host is asked once, and its answer is stored, null included, until
        /// ClearDictionaries runs.
        /// </summary>
        private static ITypelessFacadeAccessor GetFacadeAccessor(Type facadeType)
        {
            ITypelessFacadeAccessor fca = null;

            lock (ms_Accessors)
            {
                if (!ms_Accessors.TryGetValue(facadeType, out fca))
                {
                    fca = (ITypelessFacadeAccessor)DOH.GetFacadeAccessor(facadeType);
                    ms_Accessors.Add(facadeType, fca);
                }
            }
            return fca;
        }

        /// <summary>
        /// Same substring check, made against the name exactly as the caller passed it.
        /// </summary>
        private static void ValidateQueryCriteria(string facadeType, AbstractQueryCriteria criteria)
        {
            if (criteria == null || !criteria.GetType().FullName.Contains(facadeType))
            {
                throw new ArgumentException("criteria");
            }
        }

        /// <summary>
        /// Throws ArgumentException for null criteria, or when the criteria type's full name does
        /// not contain the facade's full name. Example: criteria type Ns.PartCriteria passes for
        /// facade Ns.Part. Because the test is a substring match, Ns.PartListCriteria passes too.
        /// </summary>
        private static void ValidateQueryCriteria(Type facadeType, AbstractQueryCriteria criteria)
        {
            if (criteria == null || !criteria.GetType().FullName.Contains(facadeType.FullName))
            {
                throw new ArgumentException("criteria");
            }
        }

        /// <summary>
        /// A collection that already is an IList&lt;ItemType&gt; is returned as is, not copied.
        /// Otherwise items are copied with an as cast, so an item of another type becomes a null
        /// entry. Example: three items, one of which is not an ItemType, give a list of three with
        /// one null.
        /// </summary>
        private static IList<ItemType> Convert<ItemType>(global::System.Collections.IEnumerable collection) where ItemType : class
        {
            var returnCollection = collection as IList<ItemType>;
            if (returnCollection == null)
            {
                returnCollection = new List<ItemType>();
                foreach (var item in collection)
                {
                    returnCollection.Add(item as ItemType);
                }
            }
            return returnCollection;
        }

        #region generic method dispatching stuff
        public static bool Actualize(IDomainObject facadeObject, out IList<Exception> exceptions)
        {
            // The accessor follows the object's runtime type, so a derived facade uses its own
            // accessor rather than the declared type's.
            return GetFacadeAccessor(facadeObject.GetType()).Actualize(facadeObject, out exceptions);
        }

        public static bool Actualize(global::System.Collections.IEnumerable facadeObjects, out IList<Exception> exceptions)
        {
            var e = facadeObjects.GetEnumerator();
            if (!e.MoveNext())
            {
                // An empty collection returns false with a single "Empty collection" exception and
                // never reaches an accessor.
                exceptions = new List<Exception>();
                exceptions.Add(new Exception("Empty collection"));
                return false;
            }
            // The accessor is chosen by the first element's runtime type and receives the whole
            // collection.
            return GetFacadeAccessor(e.Current.GetType()).Actualize(facadeObjects, out exceptions);
        }

        public static IDomainObject Create(Type facadeType, INuDataSource dataSource)
        {
            return GetFacadeAccessor(facadeType).Create(dataSource);
        }

        /// <summary>
        /// The input values array contains values that are not in sync with the object cache.
        /// It is ordered with the property handle at the even positions and the desired value to insert into the
        /// implementor's cache in the next position
        /// </summary>
        public static IDomainObject Create(Type facadeType, INuDataSource dataSource, object[] initValuePairs)
        {
            return GetFacadeAccessor(facadeType).Create(dataSource, initValuePairs);
        }

        /// <summary>
        /// The input values array contains values that are not in sync with the object cache.
        /// It is ordered with the property handle at the even positions and the desired value to insert into the
        /// implementor's cache in the next position
        /// </summary>
        public static IDomainObject CreateInstance(Type facadeType, INuDataSource dataSource, object[] initValuePairs)
        {            
            return GetFacadeAccessor(facadeType).CreateInstance(dataSource, initValuePairs);
        }

        public static IDomainObject CreateVersion(Type facadeType, IDomainObject facade, string version)
        {
            // Same defaults as the generic CreateVersion: the facade is its own cloning context,
            // and the copy stays in its data source.
            return GetFacadeAccessor(facadeType).CreateVersionWithContext(facade, version, facade, facade.DataSource) as IDomainObject;
        }
        
        
        public static IDomainObject CreateVersion(Type facadeType, IDomainObject facade, string version, INuDataSource destinationDataSource)
        {
            return GetFacadeAccessor(facadeType).CreateVersionWithContext(facade, version, facade, destinationDataSource) as IDomainObject;
        }

        public static bool Delete(IDomainObject facadeObject)
        {
            return GetFacadeAccessor(facadeObject.GetType()).Delete(facadeObject);
        }

        public static AbstractQueryCriteria CreateQueryCriteria(Type facadeType)
        {
            return GetFacadeAccessor(facadeType).CreateQueryCriteria();
        }

        public static IList<IDomainObject> GetAll(Type facadeType, INuDataSource dataSource)
        {
            return Convert<IDomainObject>(GetFacadeAccessor(facadeType).GetAll(dataSource, null));
        }

        public static IList<IDomainObject> Query(Type facadeType, INuDataSource dataSource, AbstractQueryCriteria criteria)
        {
            ValidateQueryCriteria(facadeType, criteria);
            return Convert<IDomainObject>(GetFacadeAccessor(facadeType).Query(dataSource, criteria, null));
        }

        public static IDisposable PrimeProperties(Type facadeType, global::System.Collections.IEnumerable facadeObjects, params string[] properties)
        {
            return GetFacadeAccessor(facadeType).PrimeProperties(facadeObjects, properties);
        }

        public static FacadeType NullObject<FacadeType>() where FacadeType : OdtDomainObjectBase, IDomainObject
        {
            // Direct cast, so a NullObject that is not a FacadeType throws InvalidCastException
            // instead of returning null.
            return (FacadeType)GetFacadeAccessor(typeof(FacadeType)).NullObject;
        }

        public static IDomainObject NullObject(Type facadeType)
        {
            return GetFacadeAccessor(facadeType).NullObject;
        }

        #endregion

        #region Reflection-enabled, typeless dispatching methods

        /// <summary>
        /// The name-based methods resolve the accessor through the host on every call, because
        /// GetFacadeAccessor(string) does not cache.
        /// </summary>
        public static IDomainObject Create(string facadeType, INuDataSource dataSource)
        {
            return GetFacadeAccessor(facadeType).Create(dataSource);
        }

        public static IDomainObject Create(string facadeType, INuDataSource dataSource, object[] initValuePairs)
        {
            return GetFacadeAccessor(facadeType).Create(dataSource, initValuePairs);
        }

        public static IDomainObject CreateInstance(string facadeType, INuDataSource dataSource, object[] initValuePairs)
        {
            return GetFacadeAccessor(facadeType).CreateInstance(dataSource, initValuePairs);
        }

        public static AbstractQueryCriteria CreateQueryCriteria(string facadeType)
        {
            return GetFacadeAccessor(facadeType).CreateQueryCriteria();
        }

        public static IList<IDomainObject> GetAll(string facadeType, INuDataSource dataSource)
        {
            return Convert<IDomainObject>(GetFacadeAccessor(facadeType).GetAll(dataSource, null));
        }

        public static IList<IDomainObject> GetAll(string facadeType, INuDataSource dataSource, string[] propertyNames)
        {
            // This is the only GetAll overload that forwards a property list.
            return Convert<IDomainObject>(GetFacadeAccessor(facadeType).GetAll(dataSource, propertyNames));
        }

        public static IList<IDomainObject> Query(string facadeType, INuDataSource dataSource, AbstractQueryCriteria criteria)
        {
            ValidateQueryCriteria(facadeType, criteria);
            return Convert<IDomainObject>(GetFacadeAccessor(facadeType).Query(dataSource, criteria, null));
        }

        public static IList<IDomainObject> Query(string facadeType, INuDataSource dataSource, AbstractQueryCriteria criteria, string[] propertyNames)
        {
            ValidateQueryCriteria(facadeType, criteria);
            return Convert<IDomainObject>(GetFacadeAccessor(facadeType).Query(dataSource, criteria, propertyNames));
        }

        public static int QueryCount(string facadeType, INuDataSource dataSource, AbstractQueryCriteria criteria)
        {
            ValidateQueryCriteria(facadeType, criteria);
            return GetFacadeAccessor(facadeType).QueryCount(dataSource, criteria);
        }

        public static IDisposable PrimeProperties(string facadeType, global::System.Collections.IEnumerable facadeObjects, params string[] properties)
        {
            return GetFacadeAccessor(facadeType).PrimeProperties(facadeObjects, properties);
        }

        public static IDomainObject NullObject(string FacadeType)
        {
            return GetFacadeAccessor(FacadeType).NullObject;
        }

        #endregion
    }
}
