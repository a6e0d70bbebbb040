namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Basics
{
    using global::System.Collections;
    using global::System.Collections.Generic;

    /// <summary>
    /// A dictionary that maps each key to a list of values, in the order they were added.
    /// </summary>
    public class Multimap<TKey, TValue> : IMultimap<TKey, TValue>
    {
        private readonly Dictionary<TKey, List<TValue>> m_Map;

        public Multimap()
        {
            m_Map = new Dictionary<TKey, List<TValue>>();
        }

        public Multimap(int capacity)
        {
            m_Map = new Dictionary<TKey, List<TValue>>(capacity);
        }

        public int Count
        {
            get { return m_Map.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public ICollection<TKey> Keys
        {
            get { return m_Map.Keys; }
        }

        /// <summary>The values of the key; setting replaces them.</summary>
        public IEnumerable<TValue> this[TKey key]
        {
            get
            {
                List<TValue> values;
                return m_Map.TryGetValue(key, out values) ? values : new List<TValue>();
            }

            set { m_Map[key] = new List<TValue>(value); }
        }

        public void Add(TKey key, TValue value)
        {
            List<TValue> values;
            if (!m_Map.TryGetValue(key, out values))
            {
                values = new List<TValue>();
                m_Map.Add(key, values);
            }

            values.Add(value);
        }

        public void Add(TKey key, IEnumerable<TValue> values)
        {
            foreach (TValue value in values)
            {
                Add(key, value);
            }
        }

        public void Clear()
        {
            m_Map.Clear();
        }

        public bool ContainsKey(TKey key)
        {
            return m_Map.ContainsKey(key);
        }

        public bool Contains(TKey key, TValue value)
        {
            List<TValue> values;
            return m_Map.TryGetValue(key, out values) && values.Contains(value);
        }

        /// <summary>Removes the key; gives the number of values it had.</summary>
        public int Remove(TKey key)
        {
            List<TValue> values;
            if (!m_Map.TryGetValue(key, out values))
            {
                return 0;
            }

            m_Map.Remove(key);
            return values.Count;
        }

        public bool Remove(TKey key, TValue value)
        {
            List<TValue> values;
            return m_Map.TryGetValue(key, out values) && values.Remove(value);
        }

        public IEnumerator<KeyValuePair<TKey, IEnumerable<TValue>>> GetEnumerator()
        {
            foreach (KeyValuePair<TKey, List<TValue>> pair in m_Map)
            {
                yield return new KeyValuePair<TKey, IEnumerable<TValue>>(pair.Key, pair.Value);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
