/*
 * Keeps two dictionaries in step, one from key to value and one from value to key, so lookups work
 * in either direction. Every add writes both dictionaries and every removal deletes from both, so
 * each key pairs with exactly one value and each value with exactly one key. The throwing methods
 * raise ArgumentException where the Try forms return false.
 */
using System;
using System.Collections.Generic;

namespace NORVOTOR.Utilities
{
    //--------------------------------------------------------------------------
    /// <summary>
    /// Provides a simple bi-directional lookup.  Behaves like dictionary but contructed with
    /// both a unique key AND a unique value.  Can retrieve a value by key or a key by value.
    /// </summary>
    //--------------------------------------------------------------------------
    public class BiDirectionalMap<TKey, TValue>
    {
        //----------------------------------------------------------------------
        public BiDirectionalMap()
        {
            // Both dictionaries must always hold the same pairs, and every mutator below updates
            // both.
            myKeyMap = new Dictionary<TKey, TValue>();
            myValueMap = new Dictionary<TValue, TKey>();
        }

        //----------------------------------------------------------------------
        public void Add(TKey key, TValue value)
        {
            // Both sides are checked before either is written, so a clash leaves the map
            // unchanged. With (1, "a") present, Add(2, "a") throws even though key 2 is new. Null
            // keys or values are rejected by Dictionary itself.
            if (myKeyMap.ContainsKey(key) || myValueMap.ContainsKey(value))
                throw new ArgumentException("Duplicate key or value");

            myKeyMap.Add(key, value);
            myValueMap.Add(value, key);
        }

        //----------------------------------------------------------------------
        public bool ContainsKey(TKey key)
        {
            // A hash lookup in the forward dictionary.
            return myKeyMap.ContainsKey(key);
        }

        //----------------------------------------------------------------------
        public bool ContainsValue(TValue value)
        {
            // Uses the reverse dictionary's hash lookup instead of scanning the values.
            return myValueMap.ContainsKey(value);
        }
        //----------------------------------------------------------------------
        public TValue GetValue(TKey key)
        {
            TValue result;
            // A missing key raises ArgumentException rather than KeyNotFoundException.
            if (!myKeyMap.TryGetValue(key, out result))
                throw new ArgumentException("Key not found.");
            return result;
        }
        //----------------------------------------------------------------------
        public TKey GetKey(TValue value)
        {
            TKey result;
            if (!myValueMap.TryGetValue(value, out result))
                throw new ArgumentException("Value not found.");
            return result;
        }

        //----------------------------------------------------------------------
        public void RemoveKey(TKey key)
        {
            TValue value;
            // The paired value is needed to delete the matching reverse entry.
            if (!myKeyMap.TryGetValue(key, out value))
                throw new ArgumentException("Key not found.");
            myKeyMap.Remove(key);
            myValueMap.Remove(value);
        }
        //----------------------------------------------------------------------
        public void RemoveValue(TValue value)
        {
            TKey key;
            // The paired key is needed to delete the matching forward entry.
            if (!myValueMap.TryGetValue(value, out key))
                throw new ArgumentException("Value not found.");
            myKeyMap.Remove(key);
            myValueMap.Remove(value);
        }
        //----------------------------------------------------------------------
        public bool TryAdd(TKey key, TValue value)
        {
            // Same uniqueness check as Add, but reports a clash by returning false.
            if (myKeyMap.ContainsKey(key) || myValueMap.ContainsKey(value))
                return false;

            myKeyMap.Add(key, value);
            myValueMap.Add(value, key);
            return true;
        }
        //----------------------------------------------------------------------
        public bool TryGetValue(TKey key, out TValue value)
        {
            return myKeyMap.TryGetValue(key, out value);
        }
        //----------------------------------------------------------------------
        public bool TryGetKey(TValue value, out TKey key)
        {
            return myValueMap.TryGetValue(value, out key);
        }
        //----------------------------------------------------------------------
        public bool TryRemoveKey(TKey key)
        {
            TValue value;
            // Unlike RemoveKey, a missing key returns false and leaves both maps untouched.
            if (!myKeyMap.TryGetValue(key, out value))
                return false;

            myKeyMap.Remove(key);
            myValueMap.Remove(value);
            return true;
        }
        //----------------------------------------------------------------------
        public bool TryRemoveValue(TValue value)
        {
            TKey key;
            if (!myValueMap.TryGetValue(value, out key))
                return false;

            myKeyMap.Remove(key);
            myValueMap.Remove(value);
            return true;
        }
        //----------------------------------------------------------------------
        public TKey[] Keys
        {
            get
            {
                // Copying into a new array gives callers a snapshot that later changes don't
                // affect; the order follows dictionary enumeration.
                TKey[] keys = new TKey[myKeyMap.Keys.Count];
                myKeyMap.Keys.CopyTo(keys, 0);
                return keys;
            }
        }
        //----------------------------------------------------------------------
        public TValue[] Values
        {
            get
            {
                // The values are read from the reverse dictionary's keys, which hold the same set
                // as the forward dictionary's values.
                TValue[] values = new TValue[myValueMap.Keys.Count];
                myValueMap.Keys.CopyTo(values, 0);
                return values;
            }
        }
        //----------------------------------------------------------------------
        public int Count
        {
            get
            {
                // Both dictionaries always hold equal counts, so either one serves.
                return myKeyMap.Count;
            }
        }
        //----------------------------------------------------------------------
        public void Clear()
        {
            // Clears both dictionaries.
            myKeyMap.Clear();
            myValueMap.Clear();
        }
        private Dictionary<TKey, TValue> myKeyMap;
        private Dictionary<TValue, TKey> myValueMap;
    }
}
