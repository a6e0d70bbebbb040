using System.Collections.Generic;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// A dictionary that holds any number of values for each key, in the order they were added.
    /// </summary>
    public class MultiValueDictionary<TKey, TValue> : Dictionary<TKey, ICollection<TValue>>
    {
        public void Add(TKey key, TValue value)
        {
            ICollection<TValue> values;
            if (!TryGetValue(key, out values))
                base.Add(key, values = new List<TValue>());
            values.Add(value);
        }
    }
}
