using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
	/// <summary>
	/// Generic and commonly used dictionary extension methods.
	/// </summary>
	/// <remarks>
	/// This is a Static class with generic extension methods which work with the generic dictionary types.
	/// </remarks>
	public static class DictionaryExtensions
	{
		/// <summary>
		/// When the key exists, the stored value is kept and false is returned, with no exception
		/// as Add would throw.
		/// </summary>
		public static bool TryAdd<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
		{
			var  tryAdd = false;

			if (!dictionary.ContainsKey(key))
			{
				dictionary.Add(key, value);

				tryAdd = true;
			}

			return tryAdd;
		}

		/// <summary>
		/// Lazy. Keys missing from the dictionary are skipped, so the result can be shorter than
		/// the keys.
		/// </summary>
		public static IEnumerable<TValue> Lookup<TKey, TValue>(this IEnumerable<TKey> keys, IReadOnlyDictionary<TKey, TValue> dictionary)
		{
			foreach (var key in keys)
			{
				TValue value;

				if (dictionary.TryGetValue(key, out value))
				{
					yield return value;
				}
			}
		}

		/// <summary>
		/// The factory runs only on a miss, and its result is stored even when it is null.
		/// </summary>
		public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> factory)
		{
			TValue value;

			if (!dictionary.TryGetValue(key, out value))
			{
				dictionary.Add(key, value = factory(key));
			}

			return value;
		}

		public static TValue GetOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
		{
			TValue value;

			return dictionary.TryGetValue(key, out value) ? value : defaultValue;
		}
	}
}
