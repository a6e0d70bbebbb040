namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Linq;

    /// <summary>
    /// A dictionary that holds each value through a tracked (weak or recreatable) reference that the
    /// derived cache makes. An entry whose target is gone counts as absent.
    /// </summary>
    public abstract class Abstract1To1TrackedReferenceCache<TKey, TValue> : IDictionary<TKey, TValue>
        where TValue : class
    {
        private readonly Dictionary<TKey, ITrackedReference<TValue>> m_References = new Dictionary<TKey, ITrackedReference<TValue>>();

        protected abstract ITrackedReference<TValue> MakeWeakReference(TValue target);

        public virtual object SyncRoot
        {
            get { return m_References; }
        }

        public TValue this[TKey key]
        {
            get
            {
                TValue value;
                if (!TryGetValue(key, out value))
                {
                    throw new KeyNotFoundException();
                }

                return value;
            }

            set { m_References[key] = MakeWeakReference(value); }
        }

        public ICollection<TKey> Keys
        {
            get { return Live().Select(pair => pair.Key).ToList(); }
        }

        public ICollection<TValue> Values
        {
            get { return Live().Select(pair => pair.Value).ToList(); }
        }

        public int Count
        {
            get { return Live().Count(); }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(TKey key, TValue value)
        {
            TValue existing;
            if (TryGetValue(key, out existing))
            {
                throw new global::System.ArgumentException(key.ToString(), "key");
            }

            m_References[key] = MakeWeakReference(value);
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public virtual void Clear()
        {
            m_References.Clear();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            TValue value;
            return TryGetValue(item.Key, out value) && EqualityComparer<TValue>.Default.Equals(value, item.Value);
        }

        public bool ContainsKey(TKey key)
        {
            TValue value;
            return TryGetValue(key, out value);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            Live().ToList().CopyTo(array, arrayIndex);
        }

        public bool Remove(TKey key)
        {
            return m_References.Remove(key);
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            return Contains(item) && m_References.Remove(item.Key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            ITrackedReference<TValue> reference;
            value = m_References.TryGetValue(key, out reference) ? reference.Target : null;
            return value != null;
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return Live().ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private IEnumerable<KeyValuePair<TKey, TValue>> Live()
        {
            foreach (KeyValuePair<TKey, ITrackedReference<TValue>> pair in m_References)
            {
                TValue target = pair.Value.Target;
                if (target != null)
                {
                    yield return new KeyValuePair<TKey, TValue>(pair.Key, target);
                }
            }
        }
    }
}
