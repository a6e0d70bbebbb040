/*
 * Exposes a read-only key-to-value dictionary whose keys come from each value through a
 * caller-supplied generator. The data is stored the other way round, value to key, in a single
 * Dictionary filled once by the constructor. Every member afterwards reads that store: Keys and
 * Values are swapped, and enumeration flips each pair back. Because the store is indexed by value,
 * key lookups scan all entries instead of hashing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Private
{
    internal class ReadOnlyDictionaryWithDerivedKey<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
        where TKey : class
    {
        /// <summary>
        /// Indexed by value, so each value appears once and Count is the number of distinct values
        /// kept.
        /// </summary>
        private readonly Dictionary<TValue, TKey> _reverseDictionary;

        public ReadOnlyDictionaryWithDerivedKey([NotNull] Func<TValue, IEnumerable<TKey>> keyGenerator, [NotNull] IEnumerable<TValue> values)
        {
            Preconditions.ArgumentNotNull(keyGenerator, nameof(keyGenerator));
            Preconditions.ArgumentNotNull(values, nameof(values));

            _reverseDictionary = new Dictionary<TValue, TKey>();
            foreach (var value in values)
            {
                // A value already seen is skipped, so a repeated input value does not call the
                // generator again.
                if (!_reverseDictionary.ContainsKey(value))
                {
                    foreach (var key in keyGenerator(value))
                    {
                        _reverseDictionary.Add(value, key);
                    }
                }
            }
        }

        /// <summary>
        /// ContainsValue is a linear scan, so cost grows with the number of stored values.
        /// </summary>
        public bool ContainsKey(TKey key) => _reverseDictionary.ContainsValue(key);

        public IEnumerable<TKey> Keys => _reverseDictionary.Values;

        /// <summary>
        /// Returns the first stored pair whose key Equals the argument, in the dictionary's
        /// enumeration order, and gives default and false when none matches.
        /// </summary>
        public bool TryGetValue(TKey key, out TValue value)
        {
            foreach (var keyValuePair in _reverseDictionary)
            {
                if (key.Equals(keyValuePair.Value))
                {
                    value = keyValuePair.Key;
                    return true;
                }
            }
            value = default;
            return false;
        }

        public IEnumerable<TValue> Values => _reverseDictionary.Keys;

        public TValue this[TKey key]
        {
            get
            {
                if (!TryGetValue(key, out TValue value))
                {
                    throw new KeyNotFoundException();
                }
                return value;
            }
        }

        public int Count => _reverseDictionary.Count;

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
            => _reverseDictionary.Select(pair => new KeyValuePair<TKey, TValue>(pair.Value, pair.Key)).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator()
            => _reverseDictionary.Select(pair => new KeyValuePair<TKey, TValue>(pair.Value, pair.Key)).GetEnumerator();
    }
}
