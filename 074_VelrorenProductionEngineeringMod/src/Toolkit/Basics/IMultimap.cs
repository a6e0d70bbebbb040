using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Basics
{
  /// <summary>
  /// Collection that maps keys to collections of values.
  /// </summary>
  /// <typeparam name="TKey"></typeparam>
  /// <typeparam name="TValue"></typeparam>
  public interface IMultimap<TKey, TValue> : IEnumerable<KeyValuePair<TKey, IEnumerable<TValue>>>
  {
    /// <summary>
    /// Add a value for a particular key.
    /// </summary>
    void Add(TKey key, TValue value);

    /// <summary>
    /// Add multiple values for a particular key.
    /// </summary>
    void Add(TKey key, IEnumerable<TValue> values);

    /// <summary>
    /// Clear all entries in the multimap.
    /// </summary>
    new void Clear();

    /// <summary>
    /// Returns true if the multimap has a key.
    /// </summary>
    bool ContainsKey(TKey key);

    /// <summary>
    /// Returns true if the multimap contains a key/value combination.
    /// </summary>
    bool Contains(TKey key, TValue value);

    /// <summary>
    /// The number of entries in the multimap.
    /// </summary>
    int Count { get; }

    /// <summary>
    /// True if the multimap is read only.
    /// </summary>
    bool IsReadOnly { get; }

    /// <summary>
    /// The keys in the multimap.
    /// </summary>
    ICollection<TKey> Keys { get; }

    /// <summary>
    /// Remove the multimap entries associated with a particular key.
    /// </summary>
    int Remove(TKey key);

    /// <summary>
    /// Remove a particular multimap entry.
    /// </summary>
    bool Remove(TKey key, TValue value);

    /// <summary>
    /// Individual entries within the multimap.
    /// </summary>
    IEnumerable<TValue> this[TKey key] {get; set;}
  }
}
