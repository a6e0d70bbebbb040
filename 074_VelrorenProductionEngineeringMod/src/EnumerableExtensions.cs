using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
	public static class EnumerableExtensions
	{
		public static IDisposable ToDisposable<T>(this IEnumerable<T> enumerable) where T : IDisposable
		{
			// The sequence is read when the token's action runs, not at this call.
			return new DisposableToken(() =>
			{
				foreach (T inst in enumerable)
					inst.Dispose();
			});
		}

		public static void DisposeAll<T>(this IEnumerable<T> enumerable) where T : IDisposable
		{
			// Null items are skipped.
			foreach (T inst in enumerable)
				inst?.Dispose();
		}

		public static IEnumerable<T> RepeatOnce<T>(this T item)
		{
			yield return item;
		}

		public static void Clear<T>(this ConcurrentQueue<T> queue)
		{
			// Items enqueued by other threads while this loop runs may be removed as well.
			while (!queue.IsEmpty)
			{
				T item;
				queue.TryDequeue(out item);
			}
		}

		/// <summary>
		/// This method generates a sequence of int from a to b, similar to python's range function, but inclusive i.e. Sequence(4, 7) yields 4,5,6,7; and Sequence(7, 4) yields 7,6,5,4.
		/// </summary>
		public static IEnumerable<int> Sequence(int a, int b)
		{
			// The step is -1 when a > b, so Sequence(3, 3) yields just 3.
			var delta = (a > b) ? -1 : 1;
			for (var i = a; i != b + delta; i += delta)
				yield return i;
		}
	}
}
