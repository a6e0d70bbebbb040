using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    /// <summary>
    /// A collection that allows to provide instance values which need to be set inside a transaction on transacted instances.
    /// </summary>
    public class TransactedObjectValues : Dictionary<string, object>
    {

        /// <summary>
        /// Set when the object is built, so an instance that never changes reports its creation
        /// time.
        /// </summary>
        private DateTime m_LastUpdateTimeUtc = DateTime.UtcNow;

        /// <summary>
        /// The time (UTC) of the last update (Add or Set)
        /// </summary>
        public DateTime LastUpdateTimeUtc
        {
            get { return m_LastUpdateTimeUtc; }
        }

        /// <summary>
        /// The local (current time zone) time of the last updated
        /// </summary>
        public DateTime LastUpdateTimeLocal
        {
            get { return LastUpdateTimeUtc.ToLocalTime(); }
        }

        public new object this[string field]
        {
            get {
                // Reads follow the base dictionary and throw for a missing key.
                return base[field];
            }
            set {
                // The timestamp changes only on successful writes; a throwing Add leaves it
                // unchanged.
                base[field] = value;
                Update();
            }
        }

        public new void Add(string field, object value)
        {
            base.Add(field, value);
            Update();
        }

        public void Merge(IDictionary<string, object> other)
        {
            // A null source is ignored.
            if (other == null) return;
            var other2 = other as TransactedObjectValues;
            if (other2 == null)
            {
                foreach (var kv in other)
                {
                    // When merging a plain dictionary, existing keys win and the timestamp is
                    // kept.
                    if (!ContainsKey(kv.Key)) base[kv.Key] = kv.Value;
                }
                return;
            }
            // Merging an instance into itself is ignored, so the collection is not changed while
            // it is being enumerated.
            if (ReferenceEquals(this, other2)) return;
            // When merging another TransactedObjectValues, its values overwrite ours and its
            // timestamp replaces ours, even if that timestamp is older.
            m_LastUpdateTimeUtc = other2.m_LastUpdateTimeUtc;
            foreach (var kv in other2) base[kv.Key] = kv.Value;
        }

        public TransactedObjectValues()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        public TransactedObjectValues(TransactedObjectValues other)
            : base(other, StringComparer.OrdinalIgnoreCase)
        {
            // The copy keeps the source's update time instead of taking the time of the copy.
            m_LastUpdateTimeUtc = other.m_LastUpdateTimeUtc;
        }

        public TransactedObjectValues(IDictionary<string, object> other)
            : base(other, StringComparer.OrdinalIgnoreCase)
        {
        }

        private void Update()
        {
            m_LastUpdateTimeUtc = DateTime.UtcNow;
        }
    }
}
