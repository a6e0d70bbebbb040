using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
	/// <summary> 
	/// This Static class is used to divide the provided IEnumerable collection based on the provided predicate; it returns the matching items and passes the remaining items out as outliers.  
	/// </summary> 
	public static class DivideEnumerable
	{
		/// <summary>
		/// Reads the collection once and eagerly, so outliers is complete on return. Both lists
		/// keep the source order.
		/// </summary>
		public static IEnumerable<T> Divide<T>(this IEnumerable<T> collection, Func<T, bool> predicate, out List<T> outliers)
		{
			var inliners = new List<T>();
			var outlier = new List<T>();

			foreach (var item in collection)
			{
				if (predicate(item))
				{
					inliners.Add(item);
				}
				else
				{
					outlier.Add(item);
				}
			}

			outliers = outlier;

			return inliners;
		}
	}
}
