/*
 * A multimap that keeps a list of values for each key and rejects the same value twice under one
 * key, though the same value may appear under different keys. Single pairs go through the keyed
 * Add, Contains and Remove. Through ICollection, enumeration and Count the map looks like a flat
 * collection of key/value pairs, while the grouped enumerator hands out each key with its stored
 * list. Removing a key's last value through Remove(key, value) drops the key itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using Velroren.Petrel.Log.IO.Basics;
using Velroren.Petrel.Log.Basics;
using System.Linq;

namespace Velroren.Petrel.Log.IO.Las
{
	internal sealed class Multimap<TKey, TValue> : IMultimap<TKey, TValue>, IEnumerable<KeyValuePair<TKey, IEnumerable<TValue>>>, ICollection<KeyValuePair<TKey, TValue>>
	{
		private readonly IDictionary<TKey, IEnumerable<TValue>> m_Map;

		public Multimap()
		{
			this.m_Map = new Dictionary<TKey, IEnumerable<TValue>>();
		}

		public Multimap(int capacity)
		{
			this.m_Map = new Dictionary<TKey, IEnumerable<TValue>>(capacity);
		}

		/// <summary>
		/// The explicit ICollection members forward to the keyed overloads, so one pair counts as
		/// one value under its key.
		/// </summary>
		void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
		{
			this.Add(item.Key, item.Value);
		}

		bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
		{
			return this.Contains(item.Key, item.Value);
		}

		void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			throw new ArgumentException("The method or operation is not implemented.");
		}

		bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
		{
			return this.Remove(item.Key, item.Value);
		}

		/// <summary>
		/// Flattens the lists in stored order: a key holding three values yields three pairs that
		/// share that key.
		/// </summary>
		IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator()
		{
			foreach (KeyValuePair<TKey, IEnumerable<TValue>> pair in this.m_Map)
			{
				foreach (TValue value2 in pair.Value)
				{
					yield return new KeyValuePair<TKey, TValue>(pair.Key, value2);
				}
			}
			yield break;
		}

		public ICollection<TKey> Keys
		{
			get
			{
				return this.m_Map.Keys;
			}
		}

		public bool ContainsKey(TKey key)
		{
			return this.m_Map.ContainsKey(key);
		}

		public bool Contains(TKey key, TValue value)
		{
			IEnumerable<TValue> enumerable;

			if (!this.m_Map.TryGetValue(key, out enumerable)) 
			{
				return false;
			}

			// Stored sequences are assumed to be List<TValue>, since every path that adds a key
			// stores a list.
			return (enumerable as List<TValue>).Contains(value);
		}

		public void Add(TKey key, TValue value)
		{
			IEnumerable<TValue> enumerable;

			if (!this.m_Map.TryGetValue(key, out enumerable)) 
			{
				enumerable = new List<TValue>();
				this.m_Map.Add(key, enumerable);
			}
			else
			{
				// Only a value already under this key is a duplicate; the exception leaves the
				// list unchanged.
				if ((enumerable as List<TValue>).Contains(value))
				{
					throw new ArgumentException("MultimapDuplicateKey Exception");
				}
			}

			(enumerable as List<TValue>).Add(value);
		}

		public void Add(TKey key, IEnumerable<TValue> values)
		{
			if (!this.ContainsKey(key))
			{
				// A new key takes a copy of the caller's sequence as a list, without checking it
				// for duplicates.
				this.m_Map.Add(key, new List<TValue>(values));
				return;
			}

			List<TValue> target = this.m_Map[key] as List<TValue>;
			// The whole batch is checked before AddRange, so one clash means none of the values
			// are added; repeats inside the batch itself are not checked.
			if (values.Any((TValue x) => target.Contains(x)))
			{
				throw new ArgumentException("Exception_MultimapDuplicateKey", "values");
			}

			target.AddRange(values);
		}

		public int Remove(TKey key)
		{
			IEnumerable<TValue> enumerable;

			if (this.m_Map.TryGetValue(key,out enumerable)) 
			{
				this.m_Map.Remove(key);
				// Returns how many values went with the key, or 0 when the key was absent.
				return (enumerable as List<TValue>).Count;
			}
			return 0;
		}

		public bool Remove(TKey key, TValue value)
		{
			IEnumerable<TValue> enumerable;

			if (this.m_Map.TryGetValue(key, out enumerable)) 
			{
				List<TValue> list = enumerable as List<TValue>;
				if (list.Contains(value))
				{
					// Removing the only remaining value drops the key instead of leaving it with
					// an empty list.
					if (list.Count == 1)
					{
						return this.m_Map.Remove(key);
					}

					return list.Remove(value);
				}
				return false;
			}

			return false;
		}

		public IEnumerable<TValue> this[TKey key]
		{
			get
			{
				IEnumerable<TValue> enumerable;

				if (!this.m_Map.TryGetValue(key, out enumerable)) 
				{
					// The empty list for a missing key is not stored, so a lookup never adds a
					// key.
					return new List<TValue>();
				}
				return enumerable;
			}
			set
			{
				// The setter replaces every old value: it removes the key, then runs the batch
				// Add, so old values are never compared with new ones.
				if (this.ContainsKey(key))
				{
					this.Remove(key);
				}

				this.Add(key, value);
			}
		}

		public void Clear()
		{
			this.m_Map.Clear();
		}

		public int Count
		{
			get
			{
				// Sums the list lengths across all keys, so keys holding 2 and 3 values give 5;
				// each read walks every key.
				int num = 0;
				foreach (KeyValuePair<TKey, IEnumerable<TValue>> pair in this.m_Map)
				{
					num += (pair.Value as List<TValue>).Count;
				}

				return num;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			// Non-generic enumeration gives the flattened pairs, not the grouped lists.
			return (this as IEnumerable<KeyValuePair<TKey, TValue>>).GetEnumerator();
		}

		IEnumerator<KeyValuePair<TKey, System.Collections.Generic.IEnumerable<TValue>>> IEnumerable<KeyValuePair<TKey, System.Collections.Generic.IEnumerable<TValue>>>.GetEnumerator()
		{
			// The stored lists themselves are handed out here, without copies.
			return this.m_Map.GetEnumerator();
		}
	}
}
