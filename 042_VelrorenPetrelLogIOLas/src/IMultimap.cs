/*
 * Describes a map from each key to a sequence of values, enumerated as pairs of a key and its
 * value sequence.
 */
using System.Collections;
using System.Collections.Generic;

namespace Velroren.Petrel.Log.IO.Las
{
	internal interface IMultimap<TKey, TValue> : IEnumerable<KeyValuePair<TKey, IEnumerable<TValue>>>
	{
		#region Public Properties

		int Count { get; }

		bool IsReadOnly { get; }

		ICollection<TKey> Keys { get; }

		/// <summary>
		/// The indexer gets or sets a key's whole value sequence, while Contains(key, value) and
		/// Remove(key, value) act on a single value.
		/// </summary>
		IEnumerable<TValue> this[TKey key]
		{
			get;
			set;
		}

		#endregion Public Properties

		#region Public Methods

		void Add(TKey key, TValue value);

		void Add(TKey key, IEnumerable<TValue> values);

		void Clear();

		bool ContainsKey(TKey key);

		bool Contains(TKey key, TValue value);

		int Remove(TKey key);

		bool Remove(TKey key, TValue value);

		#endregion Public Methods
	}
}
