namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System.Collections.Generic;
    using Data;

    /// <summary>
    /// The implementation objects of an accessor by durable id. <see cref="Synchronized"/> gives a
    /// cache whose single calls are thread-safe.
    /// </summary>
    public class IdentifiableCache<ImplType> : IIdentifiableCache<ImplType> where ImplType : class, INuIdentifiable
    {
        private readonly Dictionary<DurableId, ImplType> m_Objects = new Dictionary<DurableId, ImplType>();
        private bool m_Synchronized;

        public object SyncRoot
        {
            get { return m_Objects; }
        }

        public bool IsSynchronized
        {
            get { return m_Synchronized; }
        }

        /// <summary>Marks the cache as synchronized; every call of this cache takes its lock.</summary>
        public static IdentifiableCache<ImplType> Synchronized(IdentifiableCache<ImplType> cache)
        {
            cache.m_Synchronized = true;
            return cache;
        }

        public ImplType Get(DurableId droid)
        {
            lock (SyncRoot)
            {
                ImplType obj;
                return m_Objects.TryGetValue(droid, out obj) ? obj : null;
            }
        }

        public bool Has(DurableId droid)
        {
            lock (SyncRoot)
            {
                return m_Objects.ContainsKey(droid);
            }
        }

        public ICollection<ImplType> GetAll()
        {
            lock (SyncRoot)
            {
                return new List<ImplType>(m_Objects.Values);
            }
        }

        public void Clear()
        {
            lock (SyncRoot)
            {
                m_Objects.Clear();
            }
        }

        public void Register(ImplType obj, DurableId droid)
        {
            lock (SyncRoot)
            {
                m_Objects[droid] = obj;
            }
        }

        public void Register(ImplType obj)
        {
            Register(obj, obj.DurableId);
        }

        public void Unregister(ImplType obj)
        {
            Unregister(obj.DurableId);
        }

        public void Unregister(DurableId droid)
        {
            lock (SyncRoot)
            {
                m_Objects.Remove(droid);
            }
        }
    }
}
