using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
	/// <summary>
	/// Interface that the drawing implementation based on 3D Graphics has to expose to be used with LayerBase rendering cache.
	/// <remarks>Works in cooperation with <see cref="IRendererCache{T}"/>interface.</remarks>
	/// </summary>
	internal interface IRendererViewObject
	{
		/// <summary>
		/// Removes the <see cref="IRendererViewObject"/> from the scene graph.
		/// </summary>
		void Remove();

		/// <summary>
		/// Gets the <see cref="IPickHandle"/>s that are mapping a picked item (or items) of <see cref="Drawable"/>.
		/// </summary>
		/// <returns>Enumerable of <see cref="IPickHandle"/>s.</returns>
		IEnumerable<IPickHandle> GetPickHandles();
	}
}
