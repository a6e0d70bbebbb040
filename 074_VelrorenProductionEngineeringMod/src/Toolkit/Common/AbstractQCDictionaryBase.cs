/*
 * Presents a query-criteria object's attributes as a string-keyed dictionary whose entries come
 * from delegates that the subclass registers. The getter and setter tables are each built lazily
 * on first need, by calling the abstract registration methods once per instance. Every member that
 * reads entries builds the getter table first; only the indexer setter builds the setter table.
 * Lookups call getters on demand, while Keys, Values, CopyTo and enumeration work on snapshots.
 * The key set is fixed, so structural changes throw NotSupportedException, yet registered
 * attributes can still be written through the indexer.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    public abstract class AbstractQCDictionaryBase : AbstractQueryCriteria, IDictionary<string, object>, ICollection<global::System.Collections.Generic.KeyValuePair<string, object>>, global::System.Collections.IEnumerable
    {
        /// <summary>
        /// Subclasses fill the supplied empty table with one getter per exposed attribute name; the
        /// names registered here become the dictionary's keys, and this runs once per instance, on
        /// first read access.
        /// </summary>
        protected abstract void GetAttributeValue(IDictionary<string, Getter> dict);
        /// <summary>
        /// Subclasses register writers for the attributes that may be assigned through the indexer;
        /// a key absent here makes an indexer write do nothing.
        /// </summary>
        protected abstract void SetAttributeValue(IDictionary<string, Setter> dict);

        public delegate object Getter();
        public delegate void Setter(object value);

        /// <summary>
        /// Null until the first reading member calls BuildGetterDictionary; after that the same
        /// table is reused for the instance's lifetime.
        /// </summary>
        private IDictionary<string, Getter> m_GetterDelegates;
        private IDictionary<string, Setter> m_SetterDelegates;

        private void BuildGetterDictionary()
        {
            // The null check makes the build run once, so every member can call it first without
            // repeating the subclass registration.
            if (m_GetterDelegates != null)
                return;

            m_GetterDelegates = new Dictionary<string, Getter>();
            GetAttributeValue(m_GetterDelegates);
        }

        private void BuildSetterDictionary()
        {
            if (m_SetterDelegates != null)
                return;

            m_SetterDelegates = new Dictionary<string, Setter>();
            SetAttributeValue(m_SetterDelegates);
        }

        /// <summary>
        /// Normalises a loosely typed criterion value. An existing QueryConstraint&lt;T&gt; passes
        /// through unchanged, an ICollection&lt;T&gt; becomes a multi-value constraint, and
        /// anything else is cast to T as a single value, so a value of another type throws
        /// InvalidCastException.
        /// </summary>
        protected QueryConstraint<T> ToQueryConstraint<T>(object constraint)
        {
            var ret = constraint as QueryConstraint<T>;
            if (ret != null)
                return ret;

            var collection = constraint as global::System.Collections.Generic.ICollection<T>;
            if (collection != null)
                return new QueryConstraint<T>(collection);

            return new QueryConstraint<T>((T)constraint);
        }

        /// <summary>
        /// Builds a snapshot by invoking every getter once, so later attribute changes are not
        /// reflected in the returned dictionary.
        /// </summary>
        protected IDictionary<string, object> ToIDictionary(IDictionary<string, Getter> getters)
        {
            var ret = new Dictionary<string, object>();
            foreach (var pair in getters)
            {
                ret.Add(pair.Key, pair.Value());
            }
            return ret;
        }

        #region IDictionary implementation

        /// <summary>
        /// Keys are fixed by the subclass's getter registrations, so adding, removing or clearing
        /// entries is rejected.
        /// </summary>
        void IDictionary<string, object>.Add(string key, object value)
        {
            throw new NotSupportedException();
        }

        bool IDictionary<string, object>.ContainsKey(string key)
        {
            BuildGetterDictionary();
            return m_GetterDelegates.ContainsKey(key);
        }

        global::System.Collections.Generic.ICollection<string> IDictionary<string, object>.Keys
        {
            get 
            {
                BuildGetterDictionary();
                // Copied into a new list so callers cannot alter the getter table through the
                // returned collection.
                return new global::System.Collections.Generic.List<string>(m_GetterDelegates.Keys); 
            }
        }

        bool IDictionary<string, object>.Remove(string key)
        {
            throw new NotSupportedException();
        }

        bool IDictionary<string, object>.TryGetValue(string key, out object value)
        {
            BuildGetterDictionary();

            Getter f = null;
            if (m_GetterDelegates.TryGetValue(key, out f))
            {
                // Values are computed on each lookup by calling the getter, not cached.
                value = f();
                return true;
            }

            value = null;
            return false;
        }

        global::System.Collections.Generic.ICollection<object> IDictionary<string, object>.Values
        {
            get 
            {
                BuildGetterDictionary();
                var ret = new List<object>();
                foreach (var pair in m_GetterDelegates)
                {
                    ret.Add(pair.Value());
                }
                return ret;
            }
        }

        public object this[string key]
        {
            get
            {
                BuildGetterDictionary();
                // An unregistered key throws KeyNotFoundException from the getter table, whereas
                // TryGetValue returns false.
                return m_GetterDelegates[key]();
            }
            set
            {
                BuildSetterDictionary();
                Setter f = null;
                // A key with no registered setter is ignored silently, and the getter table is not
                // consulted, so a key can be writable without being readable.
                if (m_SetterDelegates.TryGetValue(key, out f))
                    f(value);
            }
        }

        #endregion

        #region ICollection<KeyValuePair<string,object>> implementation

        void ICollection<global::System.Collections.Generic.KeyValuePair<string, object>>.Add(global::System.Collections.Generic.KeyValuePair<string, object> item)
        {
            throw new NotSupportedException();
        }

        void ICollection<global::System.Collections.Generic.KeyValuePair<string, object>>.Clear()
        {
            throw new NotSupportedException();
        }

        bool ICollection<global::System.Collections.Generic.KeyValuePair<string, object>>.Contains(global::System.Collections.Generic.KeyValuePair<string, object> item)
        {
            BuildGetterDictionary();

            Getter f = null;
            if (!m_GetterDelegates.TryGetValue(item.Key, out f))
                return false;

            // A pair matches only when the key is registered and the current value equals
            // item.Value, with two nulls counting as equal.
            var value = f();
            if (value == null)
                return item.Value == null;
            else
                return value.Equals(item.Value);
        }

        void ICollection<global::System.Collections.Generic.KeyValuePair<string, object>>.CopyTo(global::System.Collections.Generic.KeyValuePair<string, object>[] array, int arrayIndex)
        {
            BuildGetterDictionary();

            // Copies from a fresh snapshot, so the array must have room for one entry per
            // registered getter from arrayIndex onward.
            ToIDictionary(m_GetterDelegates).CopyTo(array, arrayIndex);
        }

        int ICollection<global::System.Collections.Generic.KeyValuePair<string, object>>.Count
        {
            get
            {
                BuildGetterDictionary();
                return m_GetterDelegates.Count;
            }
        }

        bool ICollection<global::System.Collections.Generic.KeyValuePair<string, object>>.IsReadOnly
        {
            // Reports read-only even though the indexer setter can change attribute values,
            // because the key set itself cannot change.
            get { return true; }
        }

        bool ICollection<global::System.Collections.Generic.KeyValuePair<string, object>>.Remove(global::System.Collections.Generic.KeyValuePair<string, object> item)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IEnumerable<KeyValuePair<string,object>> implementation

        global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<string, object>> global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, object>>.GetEnumerator()
        {
            BuildGetterDictionary();
            // Enumerates a snapshot, so attribute values changing during iteration do not
            // invalidate the enumerator.
            return ToIDictionary(m_GetterDelegates).GetEnumerator();
        }

        #endregion

        #region IEnumerable implementation

        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return ((global::System.Collections.Generic.IEnumerable<KeyValuePair<string, object>>)this).GetEnumerator();
        }

        #endregion

    }
}
