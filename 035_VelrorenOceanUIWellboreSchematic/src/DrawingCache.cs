using System.Collections.Generic;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
	/// <summary>
	/// Provides a cache of intermediate drawings which are created while rendering WellboreSchematic tubulars.
	/// This class is NOT thread safe. 
	/// </summary>
	/// <remarks>
	/// Do NOT modify or change the transformations of the contents of these drawings
	/// as this may lead to corrupt rendering in the WellboreSchematic.
	/// Use this classes only to prefill, read and remove items from the cache.
	/// 
	/// This class is a singleton.
	/// Content of this class is not thread safe.
	/// </remarks>
	[SubjectToChange("Not recommended to use.")]
	public class DrawingCache
	{
		/// <summary>
		/// Keys compare by reference, so an equal but separate drawing is a cache miss.
		/// </summary>
		private Dictionary<DrawingGroup, DrawingGroup> drawingGroupCache;
		/// <summary>
		/// Maps a drawing to its combined geometry. It is kept apart from the group cache so each
		/// can be cleared on its own.
		/// </summary>
		private Dictionary<Drawing, GeometryGroup> drawingGeometryCache;
		private bool useCache = true;
		/// <summary>
		/// By default, the cache is used. If you want to clear and/or disable the cache, set this
		/// for example to false.
		/// </summary>
		public bool UseCache
		{
			get { return this.useCache; }
			set
			{
				// Turning the cache off also empties it. Turning it back on does not refill it,
				// and Add does nothing while it is off.
				this.useCache = value;
				if (!value)
					this.ClearAll();
			}
		}
		
		#region Singleton
		/// <summary>
		/// Built when the type is first used. Every caller shares this one instance and its
		/// dictionaries without locking.
		/// </summary>
		private static readonly DrawingCache instance = new DrawingCache();
		private DrawingCache()
		{
			drawingGroupCache = new Dictionary<DrawingGroup, DrawingGroup>();
			drawingGeometryCache = new Dictionary<Drawing, GeometryGroup>();
		}

		/// <summary>
		/// Gets the singleton instance.
		/// </summary>
		/// <value>
		/// The instance.
		/// </value>
		public static DrawingCache Instance
		{
			get { return instance; }
		}
		#endregion


		#region General methods
		/// <summary>
		/// Removes all items from the 
		/// <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/>.
		/// </summary>
		public void ClearAll()
		{
			this.ClearDrawingGroups();
			this.ClearDrawingGeometries();
		}
		#endregion

		#region Drawing group methods
		/// <summary>
		/// Adds an element with the specified key and value into the <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/>.
		/// </summary>
		/// <remarks>
		/// Although not required, we think it is best to make sure the <paramref name="drawingGroup"/> is readonly.
		/// You are free to <see cref="System.Windows.Freezable.Clone">Clone</see> the object to make 
		/// it available for changes again and make a new call to this method.
		/// </remarks>
		/// <param name="drawingGroup">The key. Nothing is added if the 
		/// <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache.UseCache"/> is false. A value already 
		/// associated with that key is replaced.
		/// </param>
		/// <param name="transformedGroup">The drawingGroup that 'belongs' to the given <paramref name="drawingGroup"/> and is transformed
		/// for display.</param>
		public void Add(DrawingGroup drawingGroup, DrawingGroup transformedGroup)
		{
			// A null key is ignored instead of throwing; a null value is stored.
			if (!this.UseCache || drawingGroup == null)
				return;

			// Removing first gives replace semantics, where a plain Dictionary.Add would throw on
			// a duplicate key.
			if (drawingGroupCache.ContainsKey(drawingGroup))
				drawingGroupCache.Remove(drawingGroup);
			drawingGroupCache.Add(drawingGroup, transformedGroup);
		}

		/// <summary>
		/// Removes the value for the <see paramref="drawingGroup"/> (key) from the <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/>.
		/// </summary>
		/// <param name="drawingGroup">The drawing group (key).</param>
		public void Remove(DrawingGroup drawingGroup)
		{
			// Remove and TryGetValue work even while UseCache is false, so existing entries can
			// still be read or dropped.
			if (drawingGroup == null)
				return;
			drawingGroupCache.Remove(drawingGroup);
		}

		/// <summary>
		/// Removes all items from the 
		/// <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/>.
		/// </summary>
		public void ClearDrawingGroups()
		{
			drawingGroupCache.Clear();
		}

		/// <summary>
		/// Gets the value (if the specified key can be found in the 
		/// <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/>).
		/// </summary>
		/// <param name="index">Index of the drawingGroup.</param>
		/// <returns>The value associated with the specified key. </returns>
		/// <exception cref="System.Collections.Generic.KeyNotFoundException">
		/// Use <see cref="TryGetValue">TryGetValue</see> 
		/// to prevent nasty <see cref="System.Collections.Generic.KeyNotFoundException">System.Collections.Generic.KeyNotFoundException</see>issues &lt;===.
		/// Raised if the <see paramref="index"/> (key) is not found in the 
		/// <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/>.
		/// </exception>
		public DrawingGroup this[DrawingGroup index]
		{
			// Throws KeyNotFoundException for a missing key and ArgumentNullException for null,
			// unlike TryGetValue.
			get { return drawingGroupCache[index]; }
		}

		/// <summary>
		/// Gets the value associated with the specified key.
		/// </summary>
		/// <remarks>
		/// It is recommended to use re-usable drawingGroups (or in other words frozen/readonly groups) that 
		/// did not contain transformations. This object is a member of the key for the internal dictionary
		/// and its hashcode is determined on the object itself, not on the content (except string drawings).
		/// </remarks>
		/// <param name="drawingGroup">The reusable drawing group.</param>
		/// <param name="value">If the <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/> 
		/// contains a value for the specified key,
		/// this parameter contains that value. Otherwise, it contains a value of null.</param>
		/// <returns>True if the <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/> 
		/// contains an item with the specified index; 
		/// otherwise, false.</returns>
		public bool TryGetValue(DrawingGroup drawingGroup, out DrawingGroup value)
		{
			// A null key is answered with a miss, where the dictionary would throw.
			if (drawingGroup == null)
			{ value = null; return false; }

			return drawingGroupCache.TryGetValue(drawingGroup, out value);
		}
		#endregion

		#region Drawing geometry methods
		/// <summary>
		/// Adds an element with the specified key and value into the <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/>.
		/// </summary>
		/// <remarks>
		/// It is recommended to use re-usable drawings (or in other words frozen/readonly drawings) that 
		/// did not contain transformations. These objects used as a member of the key for the internal dictionary
		/// and its hashcode is determined on the object itself, not on the content (except string drawings).
		/// </remarks>
		/// <param name="drawing">The key. Nothing is added if the 
		/// <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache.UseCache"/> is false. A value already 
		/// associated with that key is replaced.</param>
		/// <param name="geometryGroup">Represents a collection of Geometry objects, i.e a complex combined geometry.</param>
		public void Add(Drawing drawing, GeometryGroup geometryGroup)
		{
			// Same rules as the group overload: ignored while caching is off or the key is null,
			// and an existing entry is replaced.
			if (!this.UseCache || drawing == null)
				return;

			// A DrawingGroup key passed as Drawing lands in this dictionary, not the group one, so
			// which overload runs depends on the compile-time type.
			if (drawingGeometryCache.ContainsKey(drawing))
				drawingGeometryCache.Remove(drawing);
			drawingGeometryCache.Add(drawing, geometryGroup);
		}

		/// <summary>
		/// Removes the value for the drawing (key) from the <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/>.
		/// </summary>
		/// <param name="drawing">The drawing (key).</param>
		public void Remove(Drawing drawing)
		{
			// Null is ignored so callers can pass a possibly missing drawing.
			if (drawing == null)
				return;
			drawingGeometryCache.Remove(drawing);
		}

		/// <summary>
		/// Removes all items from the 
		/// <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/>.
		/// </summary>
		public void ClearDrawingGeometries()
		{
			drawingGeometryCache.Clear();
		}

		/// <summary>
		/// Gets the value (if the specified key can be found in the 
		/// <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/>).</summary>
		/// <param name="index">Index of the drawing.</param>
		/// <returns>The value associated with the specified key.</returns>
		/// <exception cref="System.Collections.Generic.KeyNotFoundException">Use 
		/// <see cref="TryGetValue">TryGetValue</see> to prevent nasty
		/// NotFoundException issues &lt;===. Raises a System.Collections.Generic.KeyNotFoundException 
		/// if the <see langword="key">index</see> is not found in the 
		/// <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/>.
		/// </exception>
		public GeometryGroup this[Drawing index]
		{
			// No null or missing key guard; use TryGetValue for lookups that may miss.
			get { return drawingGeometryCache[index]; }
		}

		/// <summary>
		/// Gets the value associated with the specified key.
		/// </summary>
		/// <remarks>
		/// It is recommended to use re-usable drawings (or in other words frozen/readonly drawings) that 
		/// did not contain transformations.
		/// </remarks>
		/// <param name="drawing">The reusable drawing.</param>
		/// <param name="value">If the <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/> contains a value for the specified key,
		/// this parameter contains that value. Otherwise, it contains a value of null.</param>
		/// <returns>True if the <see cref="Velroren.Ocean.UI.WellboreSchematic.DrawingCache"/> contains an item with the 
		/// specified index; otherwise, false.</returns>
		public bool TryGetValue(Drawing drawing, out GeometryGroup value)
		{
			// Guards the null key that Dictionary.TryGetValue would reject with an exception.
			if (drawing == null)
			{ value = null; return false; }

			return drawingGeometryCache.TryGetValue(drawing, out value);
		}
		#endregion
	}
}
