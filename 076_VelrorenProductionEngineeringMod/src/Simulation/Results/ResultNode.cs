/*
 * Holds the scalar results of one node or junction in a results profile, keyed by variable name. A
 * node is identified by its normalized profile key and its node key. Values are stored once per
 * variable and read back by key, with typed access through GetResultItemOrDefault. Equality
 * compares only the two keys, so nodes can be matched across result sets whatever their values or
 * entity ID.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Extensions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// Represents a node in the results profile.
    /// These can be both rate (nodes) and pressure (junctions) elements.
    /// </summary>
    public class ResultNode
    {
        /// <summary>
        /// AddValue uses TryAdd, so the first value stored for a key wins and later ones are
        /// silently dropped. The concurrent dictionary lets several threads add values to the same
        /// node.
        /// </summary>
        private readonly ConcurrentDictionary<string, ScalarDataItem> _values = new ConcurrentDictionary<string, ScalarDataItem>();

        public ICollection<ScalarDataItem> DataItems
        {
            get { return _values.Values; }
        }

        private readonly string _profileKey;
        private readonly string _nodeKey;
        private readonly string _entityId;
        public string NodeKey
        {
            get { return _nodeKey; }
        }
        public string EntityId
        {
            get { return _entityId;}
        }
        
        public string ProfileKey
        {
            get { return _profileKey;}
        }
        public object this[string variableKey]
        {
            get
            {
                ScalarDataItem item;
                // A missing key returns null instead of throwing.
                if (!_values.TryGetValue(variableKey, out item))
                {
                    return null;
                }
                return item.Value;
            }
        }

        public ResultNode(string profileKey, string nodeKey, string entityId = null)
        {
            // The key is passed through ResultProfile.NormalizeProfileName so it matches profile
            // names, and a null profileKey throws there.
            this._profileKey = ResultProfile.NormalizeProfileName(profileKey);
            this._nodeKey = nodeKey;
            // The entity ID falls back to the node key when it is null or empty.
            this._entityId = string.IsNullOrEmpty(entityId) ? nodeKey : entityId;
        }

        public void AddValue(string variableKey, ScalarDataItem value)
        {
            _values.TryAdd(variableKey, value);
        }

        public override bool Equals(object obj)
        {
            var unit = obj as ResultNode;

            if (unit == null)
            {
                return false;
            }

            // Both keys compare case-insensitively; the entity ID and the stored values are
            // ignored.
            return string.Equals(unit._profileKey, _profileKey, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(unit._nodeKey, _nodeKey, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return _profileKey.GetHashCode() ^ _nodeKey.GetHashCode();
        }

        public T GetResultItemOrDefault<T>(string key)
        {
            // Returns default(T) for a missing key or a null value, and otherwise casts directly.
            // A stored boxed double read with T = int throws InvalidCastException, because
            // unboxing needs the exact type.
            return this[key] == null ? default(T) : (T)this[key];
        }

    }
}
