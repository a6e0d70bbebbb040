using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis
{
	/// <summary>
	/// Named extents kept on the map. IMap inherits this interface, so every map exposes these
	/// members. A bookmark is identified only by its name string.
	/// </summary>
	[ComVisible (false)]
	public interface IMapBookmarks
	{
		#region Bookmarks
		/// <summary>
		/// Gets the bookmarks.
		/// </summary>
		/// <value>The bookmarks.</value>
		List<string> Bookmarks { get; }

		/// <summary>
		/// Adds a bookmark.
		/// </summary>
		/// <param name="bookmark">The name of the bookmark</param>
		void AddBookmark (string bookmark);

		/// <summary>
		/// Adds a bookmark using the specified extent.
		/// </summary>
		/// <param name="bookmark">The name of the bookmark</param>
		/// <param name="extent">The extent to use</param>
		void AddBookmark (string bookmark, IExtent extent);

		/// <summary>
		/// Removes a bookmark.
		/// </summary>
		/// <param name="bookmask">The name of the bookmark to remove</param>
		void RemoveBookmark (string bookmask);

		/// <summary>
		/// Removes all bookmarks.
		/// </summary>
		void ClearBookmarks ();

		/// <summary>
		/// Gets the extent for the specified bookmark name or zeros if not existing.
		/// </summary>
		/// <returns>The bookmark extent.</returns>
		/// <param name="bookmark">Name of the bookmark.</param>
		IExtent GetBookmarkExtent (string bookmark);
		#endregion
	}
}
