/*
 * Holds the scalar results at one x-position of a profile, keyed by variable name, where adds and
 * merges keep the first value for each key. TryGetValue projects a stored ScalarDataItem through a
 * selector the caller supplies. GetValueOrDefault builds on it by substituting the caller's
 * default for a missing key, and the indexer returns the raw Value or null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// Represents a point in the x-axis.
    /// This can be a profile at x distance, or 0 distance in a nodal profile.
    /// </summary>
    public class ResultPoint
    {
        private readonly ConcurrentDictionary<string, ScalarDataItem> _values = new ConcurrentDictionary<string, ScalarDataItem>();

        public IEnumerable<KeyValuePair<string, ScalarDataItem>> ValuePairs
        {
            get { return _values; }
        }

        public object this[string variableKey]
        {
            get
            {
                ScalarDataItem item;
                object res = _values.TryGetValue(variableKey, out item) ? item.Value : null;
                return res;
            }
        }

        /// <summary>
        /// TryAdd means a second value for an existing key is ignored, not overwritten.
        /// </summary>
        internal void AddValue(string variableKey, ScalarDataItem value)
        {
            _values.TryAdd(variableKey, value);
        }

        public T GetValueOrDefault<T>(string variableKey, Func<ScalarDataItem, T> selector, T defaultValue)
        {
            T value;
            // The default is returned without calling the selector.
            if (!TryGetValue(variableKey, selector, out value))
                return defaultValue;

            return value;
        }
        /// <summary>
        /// Keys already present here keep their own values. Merging {P: 2, T: 3} into {P: 1} gives
        /// {P: 1, T: 3}.
        /// </summary>
        public void MergeWith(ResultPoint value)
        {
            foreach (var pair in value.ValuePairs)
                _values.TryAdd(pair.Key, pair.Value);
        }

        public bool TryGetValue<T>(string variableKey, Func<ScalarDataItem, T> selector, out T value)
        {
            ScalarDataItem item;
            if (!_values.TryGetValue(variableKey, out item))
            {
                value = default(T);
                return false;
            }

            // The selector runs only when the key exists, so it never receives a missing item.
            value = selector(item);
            return true;
        }
    }
}
