using System;
using System.Collections.Generic;

namespace NORVOTOR.Utilities
{
	/// <summary>
	/// Provides a contract for custom (typically stronger) equality test implementations.
	/// </summary>
	/// <typeparam name="T">The type of the value to be tested for equality.</typeparam>
	/// <see cref="System.Collections.Generic.EqualityComparer{T}"/>
	public static class Equality<T>
	{
		/// <summary>
		/// Creates a <see cref="IEqualityComparer{T}"/> that equals by a key extracted from the value compared.
		/// </summary>
		/// <typeparam name="TKey">The type of the key to extract from the compared value.</typeparam>
		/// <param name="keySelector">A function to extract a key from the compared value.</param>
		/// <returns>A <see cref="IEqualityComparer{T}"/> that equals by a key extracted from the value compared
		/// using default key comparer.</returns>
		public static IEqualityComparer<T> CreateComparer<TKey>(Func<T, TKey> keySelector)
		{
			// A null key comparer means EqualityComparer<TKey>.Default.
			return CreateComparer(keySelector, null);
		}

		/// <summary>
		/// Creates a <see cref="IEqualityComparer{T}"/> that equals by a key extracted from the value compared.
		/// </summary>
		/// <typeparam name="TKey">The type of the key to extract from the compared value.</typeparam>
		/// <param name="keySelector">A function to extract a key from the compared value.</param>
		/// <param name="keyComparer">A <see cref="IEqualityComparer{TKey}"/> to use when equating keys, or null to use default key comparer.</param>
		/// <returns>A <see cref="IEqualityComparer{T}"/> that equals by a key extracted from the value compared using a given key comparer.</returns>
		public static IEqualityComparer<T> CreateComparer<TKey>(Func<T, TKey> keySelector,
			IEqualityComparer<TKey> keyComparer)
		{
			return new KeyEqualityComparer<TKey>(keySelector, keyComparer);
		}

		/// <summary>
		/// Creates a <see cref="IEqualityComparer{T}"/> using given value comparer and hashcode generator.
		/// </summary>
		/// <param name="valueComparer">A value comparer used directly as an implementation of <see cref="IEqualityComparer{T}.Equals(T,T)"/>.</param>
		/// <param name="hashCodeGenerator">A hashcode generator for a given value used directly for <see cref="IEqualityComparer{T}.GetHashCode(T)"/>.</param>
		/// <returns>A <see cref="IEqualityComparer{T}"/> using given value comparer and hashcode generator.</returns>
		public static IEqualityComparer<T> CreateComparer(Func<T, T, bool> valueComparer,
			Func<T, int> hashCodeGenerator)
		{
			// Neither delegate is checked for null, so a null one fails only on the first Equals
			// or GetHashCode call.
			return new FuncEqualityComparer(valueComparer, hashCodeGenerator);
		}

		private class KeyEqualityComparer<TKey> : IEqualityComparer<T>
		{
			private readonly Func<T, TKey> _keySelector;

			private readonly IEqualityComparer<TKey> _keyComparer;

			public KeyEqualityComparer(Func<T, TKey> keySelector, IEqualityComparer<TKey> keyComparer)
			{
				// The key selector is validated up front, unlike the delegates passed to
				// FuncEqualityComparer.
				if (null == keySelector)
					throw new ArgumentNullException("keySelector");

				_keySelector = keySelector;
				_keyComparer = keyComparer ?? EqualityComparer<TKey>.Default;
			}

			public bool Equals(T x, T y)
			{
				// The selector is called for both arguments, including nulls, so it must handle
				// null when T allows it.
				return _keyComparer.Equals(_keySelector(x), _keySelector(y));
			}

			public int GetHashCode(T obj)
			{
				// Hashing the key with the same comparer used for Equals keeps equal values on
				// equal hash codes.
				return _keyComparer.GetHashCode(_keySelector(obj));
			}
		}

		private class FuncEqualityComparer : IEqualityComparer<T>
		{
			private readonly Func<T, T, bool> _valueComparer;

			private readonly Func<T, int> _hashCodeGenerator;

			public FuncEqualityComparer(Func<T, T, bool> valueComparer, Func<T, int> hashCodeGenerator)
			{
				_valueComparer = valueComparer;
				_hashCodeGenerator = hashCodeGenerator;
			}

			public bool Equals(T x, T y)
			{
				// The caller must keep the hash generator consistent with this comparison. For
				// example, a case-insensitive comparison needs a case-insensitive hash, or
				// Dictionary and HashSet lookups miss equal values.
				return _valueComparer(x, y);
			}

			public int GetHashCode(T obj)
			{
				return _hashCodeGenerator(obj);
			}
		}
	}
}
