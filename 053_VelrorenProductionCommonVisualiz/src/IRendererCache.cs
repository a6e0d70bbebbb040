using System;
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
	/// <summary>
	/// Rendering cache for caching instances of <see cref="IRendererViewObject"/>.
	/// </summary>
	internal interface IRendererCache<T> : IDisposable where T : IRendererViewObject
	{
		/// <summary>
		/// Gets all view objects from the cache.
		/// </summary>
		/// <returns>Enumerable of view objects.</returns>
		IEnumerable<T> GetViewObjects();

		/// <summary>
		/// Removes entry from the cache based on the provided <see cref="Id"/>.
		/// </summary>
		/// <param name="id"><see cref="Id"/> to be removed.</param>
		void Remove(Id id);

		/// <summary>
		/// Refreshes the <see cref="IRendererViewObject"/> based on the <see cref="Id"/>
		/// </summary>
		/// <param name="id"><see cref="Id"/> to be refreshed.</param>
		/// <param name="cacheEntry">New cache entry that will replace an old one.</param>
		void Replace(Id id, T cacheEntry);

		/// <summary>
		/// Attempts to retrieve the <see cref="IRendererViewObject"/>.
		/// </summary>
		/// <param name="id">Id of the object to find.</param>
		/// <param name="cacheEntry">Output parameter returning the result.</param>
		/// <returns><c>true</c> if entry was found.</returns>
		bool TryGetViewObject(Id id, out T cacheEntry);

		/// <summary>
		/// Attempts to retrieve the <see cref="IPickHandle"/>.
		/// </summary>
		/// <param name="pickedItem">Picked item to lookup.</param>
		/// <param name="cacheEntry">Output parameter returning the result.</param>
		/// <returns><c>true</c> if entry was found.</returns>
		bool TryGetPickHandle(object pickedItem, out IPickHandle cacheEntry);
	}
}
