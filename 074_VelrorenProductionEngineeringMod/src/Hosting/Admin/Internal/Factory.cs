/*
 * Maps domain object implementations to facade objects and keeps one facade per unique id, so
 * converting the same implementation again returns the same facade. Facades live in
 * per-data-source caches, in a default cache for implementations whose data source is null or has
 * no cache, and in a separate cache for proxies; lookups by bare id search them in that order. A
 * missing facade is built by the factory registered for the implementation's interface type and
 * then cached, and null or unconvertible input yields the type admin's null instance. Through the
 * accessor manager's events it listens to each accessor and turns created and removed
 * implementations into facade events. Methods that hold both kinds of lock take the factory lock
 * before a cache lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using NullObject_Internal = Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal;
using Internal_EventService = Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal.EventService;
using Data = Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal
{
    internal class Factory
    {
        #region Variables
        private readonly TypeAdmin m_TypeAdmin;
        private readonly ImplAccessorManager m_ImplAccessorManager;
        private readonly FacadeFactoryManager m_FacadeFactoryMgr;

        private readonly Dictionary<Data.INuDataSource, IFacadeCache> m_FacadeCaches = new Dictionary<Data.INuDataSource, IFacadeCache>();
        /// <summary>
        /// Holds facades whose implementation has a null data source or a data source with no cache
        /// added through AddFacadeCache.
        /// </summary>
        private readonly IFacadeCache m_DefaultFacadeCache = new FacadeCache();
        /// <summary>
        /// Holds facades of implementations that DomainObjectAdmin.IsProxy reports as proxies,
        /// whatever their data source; FixProxies walks only this cache.
        /// </summary>
        private readonly IFacadeCache m_ProxyCache = new FacadeCache();

        /// <summary>
        /// Guards m_FacadeCaches; each cache also has its own SyncRoot.
        /// </summary>
        private readonly object m_CacheLock = new object();

        internal object SyncRoot
        {
            get { return m_CacheLock; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only accessors added after this subscription get their implementation events routed to
        /// this factory.
        /// </summary>
        internal Factory(TypeAdmin typeAdmin, ImplAccessorManager am, FacadeFactoryManager facadeFactoryMgr)
        {
            m_FacadeCaches = new Dictionary<Data.INuDataSource, IFacadeCache>();
            m_TypeAdmin = typeAdmin;
            m_ImplAccessorManager = am;
            m_ImplAccessorManager.AccessorAdded += OnImplAccessorAdded;
            m_ImplAccessorManager.AccessorRemoved += OnImplAccessorRemoved;
            m_FacadeFactoryMgr = facadeFactoryMgr;
        }
        #endregion
        #region Internal methods
        /// <summary>
        /// True when any per-data-source cache or the default cache holds an entry; proxy-cache
        /// entries are not counted.
        /// </summary>
        internal bool HasFacades
        {
            get
            {
                lock (SyncRoot)
                {
                    foreach (IFacadeCache item in m_FacadeCaches.Values)
                    {
                        lock (item.SyncRoot)
                        {
                            if (item.Count > 0)
                                return true;
                        }
                    }
                    if (m_DefaultFacadeCache.Count > 0)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Looks up without creating: returns null when the implementation has no unique id or no
        /// facade is cached under it.
        /// </summary>
        internal IDomainObject GetFacade(IDomainObjectImpl impl)
        {
            IFacadeCache cache = GetCacheInternal(impl);
            lock (cache.SyncRoot)
            {
                object uniqueId = impl.UniqueId;
                if (uniqueId != null && cache.ContainsKey(uniqueId))
                    return cache[uniqueId];
            }
            return null;
        }

        /// <summary>
        /// The cache is chosen from the facade's implementation; returns false and keeps the
        /// existing entry when the id is already present.
        /// </summary>
        internal bool Register(object uniqueId, IDomainObject facade)
        {
            IFacadeCache cache = GetCacheInternal(facade);
            return Register(uniqueId, facade, cache);
        }

        internal bool UnregisterByImpl(IDomainObjectImpl impl)
        {
            return UnregisterByUniqueId(impl.UniqueId);
        }

        /// <summary>
        /// Searches every cache because only the id is known; the first cache that contains it
        /// wins.
        /// </summary>
        internal IDomainObject GetFacade(object id)
        {
            lock (SyncRoot)
            {
                IFacadeCache cache = FindCache(id);
                if (cache == null) 
                    return null;
                if (cache.ContainsKey(id))
                    return cache[id];
                return null;
            }
        }

        /// <summary>
        /// Removes the id from the first cache that holds it and returns false when no cache has
        /// it.
        /// </summary>
        internal bool UnregisterByUniqueId(object uniqueId)
        {
            lock (SyncRoot)
            {
                IFacadeCache cache = FindCache(uniqueId);
                if (cache != null)
                {
                    lock (cache.SyncRoot)
                    {
                        if (cache.ContainsKey(uniqueId))
                        {
                            cache.Remove(uniqueId);
                            return true;
                        }
                        return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Moves a facade from whichever cache holds the old id into the cache chosen for
        /// dataSource, under the new id. Example: the old id sits in the default cache and
        /// dataSource has its own cache, so the entry moves across caches.
        /// </summary>
        internal bool Reregister(Data.INuDataSource dataSource, object oldUniqueId, object newUniqueId)
        {
            lock (SyncRoot)
            {
                IFacadeCache cache = FindCache(oldUniqueId);
                if (cache != null)
                {
                    lock (cache.SyncRoot)
                    {
                        if (cache.ContainsKey(oldUniqueId))
                        {
                            IFacadeCache cacheInternal = GetCacheInternal(dataSource);
                            lock (cacheInternal.SyncRoot)
                            {
                                IDomainObject facade = cache[oldUniqueId];
                                // Removing before adding lets the call succeed when both ids are
                                // equal and both caches are the same one.
                                cache.Remove(oldUniqueId);
                                cacheInternal.Add(newUniqueId, facade);
                                return true;
                            }
                        }
                        return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Checks only the cache the implementation currently maps to, so an entry under the same
        /// id in another cache is not seen.
        /// </summary>
        internal bool IsRegistered(IDomainObjectImpl impl)
        {
            IFacadeCache cache = GetCacheInternal(impl);
            if (cache == null) 
                return false;
            lock (cache.SyncRoot)
            {
                object uniqueId = impl.UniqueId;
                if (uniqueId != null)
                    return cache.ContainsKey(uniqueId);
            }
            return false;
        }

        /// <summary>
        /// Typed variant: a null input, a null unique id or no registered factory all give the null
        /// instance for domainObjectType rather than null.
        /// </summary>
        internal IDomainObject ToFacade(IDomainObjectImpl impl, Type domainObjectType)
        {
            if (impl == null)
                return m_TypeAdmin.GetNullInstance(domainObjectType);
            IFacadeCache cache = GetCacheInternal(impl);
            // Both locks are held across lookup and creation, so another thread cannot create and
            // cache a second facade for the same id in between.
            lock (SyncRoot)
            lock (cache.SyncRoot)
            {
                return toFacade(impl, domainObjectType);
            }
        }

        /// <summary>
        /// Untyped variant: returns null where the typed one would return a null instance.
        /// </summary>
        internal IDomainObject ToFacade(IDomainObjectImpl impl)
        {
            if (impl == null)
                return null;

            IFacadeCache cache = GetCacheInternal(impl);
            lock (SyncRoot)
            lock (cache.SyncRoot)
            {
                return toFacade(impl);
            }
        }

        /// <summary>
        /// Null entries become null instances of domainObjectType, and facades not assignable to
        /// domainObjectType are dropped, so the result can be shorter than the input.
        /// </summary>
        internal ICollection ToFacades(IEnumerable implementations, Type domainObjectType)
        {
            ArrayList list = new ArrayList();
            if (implementations == null)
                return list;

            foreach (IDomainObjectImpl impl in implementations)
            {
                if (impl == null)
                {
                    list.Add(toFacade(impl, domainObjectType));
                    continue;
                }
                // Locks are taken per element, so other threads can change the caches between
                // elements.
                IFacadeCache cache = GetCacheInternal(impl);
                lock (SyncRoot)
                lock (cache.SyncRoot)
                {
                    IDomainObject facade = toFacade(impl, domainObjectType);
                    if (domainObjectType.IsAssignableFrom(facade.GetType()))
                        list.Add(facade);
                }
            }
            return list;
        }

        /// <summary>
        /// Same filtering as the collection overload, but returned as an array.
        /// </summary>
        internal IDomainObject[] ToFacades(IDomainObjectImpl[] implementations, Type domainObjectType)
        {
            if (implementations == null)
                return new IDomainObject[] { };

            ArrayList list = new ArrayList();
            foreach (IDomainObjectImpl impl in implementations)
            {
                if (impl == null)
                {
                    list.Add(this.toFacade(impl, domainObjectType));
                }
                else
                {
                    IFacadeCache cache = GetCacheInternal(impl);
                    lock (SyncRoot)
                    lock (cache.SyncRoot)
                    {
                        IDomainObject facade = toFacade(impl, domainObjectType);
                        if (domainObjectType.IsAssignableFrom(facade.GetType()))
                            list.Add(facade);
                    }
                }
            }
            // ArrayList.ToArray(Type) builds an array whose element type is domainObjectType; the
            // as-cast relies on array covariance and yields null if that type is not assignable to
            // IDomainObject.
            return list.ToArray(domainObjectType) as IDomainObject[];
        }

        /// <summary>
        /// Casts go through object because TFacade carries no constraint that ties it to
        /// IDomainObject.
        /// </summary>
        internal ICollection<TFacade> ToFacades<TFacade>(IEnumerable implementations)
        {
            var list = new List<TFacade>();
            if (implementations == null)
                return list;

            foreach (IDomainObjectImpl impl in implementations)
            {
                if (impl == null)
                {
                    list.Add((TFacade)(object)this.toFacade(impl, typeof(TFacade)));
                }
                else
                {
                    IFacadeCache cache = GetCacheInternal(impl);
                    lock (SyncRoot)
                    lock (cache.SyncRoot)
                    {
                        IDomainObject facade = toFacade(impl, typeof(TFacade));
                        if (typeof(TFacade).IsAssignableFrom(facade.GetType()))
                            list.Add((TFacade)(object)facade);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// When the data source has its own cache, that cache is cleared but stays mapped;
        /// otherwise only default-cache entries whose DataSource is that exact object are removed.
        /// Proxy-cache entries are left alone.
        /// </summary>
        internal void UnregisterForDataSource(Data.INuDataSource dataSource)
        {
            lock (SyncRoot)
            {
                IFacadeCache cache;
                m_FacadeCaches.TryGetValue(dataSource, out cache);
                if (cache != null)
                {
                    lock (cache.SyncRoot)
                    {
                        cache.Clear();
                    }
                }
                else
                {
                    // Matches are copied to a list first, because removing from a Dictionary while
                    // enumerating it throws.
                    var cachedFacades =
                        (from cachedItem in m_DefaultFacadeCache
                        where ReferenceEquals(cachedItem.Value.DataSource, dataSource)
                        select cachedItem).ToList();

                        foreach(KeyValuePair<object, IDomainObject> keyValuePair in cachedFacades)
                        {
                            m_DefaultFacadeCache.Remove(keyValuePair.Key);
                        }
                }
            }
        }

        /// <summary>
        /// Asks an auto-resolvable null implementation to resolve itself; any other implementation
        /// is left unchanged.
        /// </summary>
        internal static void FixProxy(IDomainObject domainObject)
        {
            var autoResolvableNullObject = domainObject.Implementation as NullObject_Internal.IAutoResolvableNullObject;
            if (autoResolvableNullObject != null)
                autoResolvableNullObject.ResolveIfPossible();
        }

        /// <summary>
        /// Resolves each cached proxy whose durable id's Source equals the data source's Id; other
        /// proxies are left as they are.
        /// </summary>
        internal void FixProxies(Data.INuDataSource dataSource)
        {
            lock (SyncRoot)
            {
                // The loop runs over a snapshot, so changes to the proxy cache during resolution
                // cannot break the enumeration.
                IDomainObject[] tmp = new IDomainObject[m_ProxyCache.Values.Count];
                m_ProxyCache.Values.CopyTo(tmp, 0);
                foreach (IDomainObject obj in tmp)
                {
                    var resolvableNullObject = obj.Implementation as NullObject_Internal.IAutoResolvableNullObject;
                    if (resolvableNullObject != null)
                    {
                        if (resolvableNullObject.DurableId.Source.Equals(dataSource.Id))
                            resolvableNullObject.ResolveIfPossible();
                    }
                }
            }
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Returns null when no cache was added for the data source; unlike GetCacheInternal, it
        /// does not fall back to the default cache.
        /// </summary>
        internal IFacadeCache GetFacadeCache(Data.INuDataSource dataSource)
        {
            lock (m_CacheLock)
            {
                IFacadeCache value;
                m_FacadeCaches.TryGetValue(dataSource, out value);
                return value;
            }
        }

        /// <summary>
        /// Replaces any cache already mapped to the data source; facades in the replaced cache are
        /// not carried over.
        /// </summary>
        internal void AddFacadeCache(Data.INuDataSource dataSource, IFacadeCache cache)
        {
            lock (SyncRoot)
            {
                m_FacadeCaches[dataSource] = cache;
            }
        }

        /// <summary>
        /// Returns the removed cache, or null if there was none. Its facades are not moved, so
        /// later lookups for that data source fall to the default cache.
        /// </summary>
        internal IFacadeCache RemoveFacadeCache(Data.INuDataSource dataSource)
        {
            lock (SyncRoot)
            {
                IFacadeCache cache = GetFacadeCache(dataSource);
                m_FacadeCaches.Remove(dataSource);
                return cache;
            }
        }

        /// <summary>
        /// Proxies always go to the proxy cache, even when their data source has its own cache.
        /// </summary>
        private IFacadeCache GetCacheInternal(IDomainObjectImpl domainObjectImpl)
        {
            lock (SyncRoot)
            {
                if (DomainObjectAdmin.IsProxy(domainObjectImpl))
                    return m_ProxyCache;
                return GetCacheInternal(domainObjectImpl.DataSource);
            }
        }

        /// <summary>
        /// Check and add happen under one cache lock, so of two registrations for the same id only
        /// the first returns true.
        /// </summary>
        private static bool Register(object uniqueId, IDomainObject facade, IFacadeCache cache)
        {
            lock (cache.SyncRoot)
            {
                if (cache.ContainsKey(uniqueId))
                {
                    return false;
                }
                cache.Add(uniqueId, facade);
                return true;
            }
        }

        private IDomainObject toFacade(IDomainObjectImpl impl, Type domainObjectType)
        {
            if (impl == null)
                return m_TypeAdmin.GetNullInstance(domainObjectType);
            IDomainObject domainObject = getOrCreateFacade(impl);
            if (domainObject == null)
                return m_TypeAdmin.GetNullInstance(domainObjectType);
            return domainObject;
        }

        private IDomainObject toFacade(IDomainObjectImpl impl)
        {
            if (impl == null)
                return null;
            return getOrCreateFacade(impl);
        }

        /// <summary>
        /// Callers hold the factory lock and the cache lock, so the lookup and any creation happen
        /// as one step. A null unique id returns null, which the typed path turns into a null
        /// instance. A cached facade must wrap this same implementation instance. Example: impl A
        /// is cached under id 7 and impl B then arrives with id 7; this throws
        /// DomainObjectRegistrationException naming both interface types.
        /// </summary>
        private IDomainObject getOrCreateFacade(IDomainObjectImpl impl)
        {
            IFacadeCache cache = GetCacheInternal(impl);
            object uniqueId = impl.UniqueId;
            if (uniqueId == null) 
                return null;

            IDomainObject domainObject;
            if (cache.TryGetValue(uniqueId, out domainObject))
            {
                if (domainObject.Implementation != impl)
                    throw new
                        DomainObjectRegistrationException(string.Format(CultureInfo.InvariantCulture, // String arguments to exceptions should have constant culture.
                            ResourceStrings.DetectedTwoImplsWithSameUniqueId0NewImpl1OldImpl2, 
                            impl.UniqueId, impl.InterfaceType, domainObject.Implementation.InterfaceType));
                return domainObject;
            }
            return CreateFacade(impl);
        }

        /// <summary>
        /// Returns null when no factory is registered for the implementation's interface type. A
        /// facade whose implementation is null is rejected before it is cached.
        /// </summary>
        private IDomainObject CreateFacade(IDomainObjectImpl impl)
        {
            IFacadeFactory facadeFactory = m_FacadeFactoryMgr.GetFactoryForInterfaceType(impl.InterfaceType);
            if (facadeFactory == null)
                return null;
            IDomainObject facadeObject = facadeFactory.Materialize(impl);
            if (facadeObject.Implementation == null)
            {
                throw new HostingException("Facade accessor created a facade with a null impl.");
            }

            // An auto-resolvable null implementation is handed the facade that wraps it.
            var autoResolvableNullObject = impl as NullObject_Internal.IAutoResolvableNullObject;
            if (autoResolvableNullObject != null)
                autoResolvableNullObject.SetFacade(facadeObject);

            // The cache is picked from facadeObject.Implementation. If the id is already present,
            // the new facade is still returned but not cached.
            Register(impl.UniqueId, facadeObject);
            return facadeObject;
        }

        /// <summary>
        /// OnImplAccessorRemoved detaches exactly these two handlers.
        /// </summary>
        private void OnImplAccessorAdded(IImplAccessor accessor)
        {
            accessor.ImplRemoved += OnImplRemoved;
            accessor.ImplCreated += OnImplCreated;
        }

        private void OnImplAccessorRemoved(IImplAccessor accessor)
        {
            accessor.ImplRemoved -= OnImplRemoved;
            accessor.ImplCreated -= OnImplCreated;
        }

        /// <summary>
        /// For a deletion it only looks up an existing facade and never creates one, falling back
        /// to the null instance for the interface type. Other implementation events convert the
        /// implementation, which may create and cache a facade. Arguments that are not
        /// ImplEventArgs give null.
        /// </summary>
        internal IDomainObject FacadeFromImplEvent(EventArgs eventArgs)
        {
                IDomainObject facade = null;
                var implEventArgs = eventArgs as ImplEventArgs;
                if (implEventArgs != null)
                {
                    if (eventArgs is ImplDeletedEventArgs)
                    {
                        facade = GetFacade(implEventArgs.Impl);
                        if (facade == null)
                        {
                            Type interfaceType = implEventArgs.Impl.InterfaceType;
                            facade = m_TypeAdmin.GetNullInstanceByInterfaceType(interfaceType);
                        }
                    }
                    else
                    {
                        facade = ToFacade(implEventArgs.Impl);
                    }
                }
                return facade;
        }

        /// <summary>
        /// The facade event is built first. If the facade is still registered, a delete event is
        /// also raised on the facade itself, using an empty durable id when the facade is not
        /// identifiable. The event then goes to accessor listeners.
        /// </summary>
        private void OnImplRemoved(object sender, ImplEventArgs implEventArgs)
        {
            IDomainObject facade = FacadeFromImplEvent(implEventArgs);
            if (facade == null) 
                return;
            DomainObjectEventArgs eventArgs = facade.FacadeAccessor.Host.EventService.ToFacadeEvent(implEventArgs);
            if (IsRegistered(implEventArgs.Impl))
            {
                facade = ToFacade(implEventArgs.Impl);
                var facadeEventProducer = facade as IEventProducer;
                if (facadeEventProducer != null)
                {
                    var durable = facade as Data.INuIdentifiable;
                    Data.DurableId durableId = durable != null ? durable.DurableId : Data.DurableId.Empty;
                    DomainObjectEventArgs eventArgs1 = new DomainObjectDeletedEventArgs(new EventSource(), durableId, facade, implEventArgs.Transaction);
                    facadeEventProducer.ProduceDeleteEvent(eventArgs1, implEventArgs.Transaction, true);
                }
            }
            Internal_EventService.MakeAccessorEvents(m_FacadeFactoryMgr, eventArgs, facade.GetType(), implEventArgs.Transaction, true);
            // Unregistering comes last, so the facade is still cached while both events are
            // raised.
            UnregisterByImpl(implEventArgs.Impl);
        }

        /// <summary>
        /// The facade is created and cached here, before the event reaches accessor listeners.
        /// </summary>
        private void OnImplCreated(object sender, ImplEventArgs implEventArgs)
        {
            IDomainObject facade = FacadeFromImplEvent(implEventArgs);
            if (facade == null) 
                return;
            DomainObjectEventArgs eventArgs = facade.FacadeAccessor.Host.EventService.ToFacadeEvent(implEventArgs);
            Internal_EventService.MakeAccessorEvents(m_FacadeFactoryMgr, eventArgs, facade.GetType(), implEventArgs.Transaction, true);
        }

        #endregion

        #region Store specific facade caches
        /// <summary>
        /// Every caller holds the factory lock that guards m_FacadeCaches; a null or unknown data
        /// source maps to the default cache.
        /// </summary>
        private IFacadeCache GetCacheInternal(Data.INuDataSource dataSource)
        {
            if (dataSource == null)
            {
                return m_DefaultFacadeCache;
            }
            IFacadeCache facadeCache;
            if (m_FacadeCaches.TryGetValue(dataSource, out facadeCache))
            {
                return facadeCache;
            }
            return m_DefaultFacadeCache;
        }

        private IFacadeCache GetCacheInternal(IDomainObject domainObject)
        {
            return GetCacheInternal(domainObject.Implementation);
        }

        /// <summary>
        /// Callers hold the factory lock; the caches are probed without their own locks, in the
        /// order data-source caches, then proxy cache, then default cache.
        /// </summary>
        private IFacadeCache FindCache(object id)
        {
            foreach (IFacadeCache fc in m_FacadeCaches.Values)
            {
                if (fc.ContainsKey(id))
                    return fc;
            }

            if (m_ProxyCache.ContainsKey(id))
                return m_ProxyCache;

            if (m_DefaultFacadeCache.ContainsKey(id))
                return m_DefaultFacadeCache;

            return null;
        }
        #endregion
    }
}
