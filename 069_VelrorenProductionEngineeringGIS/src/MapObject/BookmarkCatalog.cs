/*
 * Keeps the application's bookmarks as an observable collection and, at construction, fills it
 * with read-only built-in bookmarks read from an XML file beside the executable. Each matching
 * element becomes a Bookmark whose extent coordinates are parsed with the invariant culture. The
 * set is added only after the whole file has been read. DeleteCustomBookmarks later removes every
 * bookmark not marked read-only and leaves the built-in ones in place.
 */
using Velroren.Production.Engineering.GISNetwork.Map;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.Infrastructure;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using Velroren.Production.Engineering.GeographicalNetwork.Views;

namespace Velroren.Production.Engineering.GISNetwork.MapObject
{
    /// <summary>
    /// A Bookmark Catalog containing all the persisted bookmarks.
    /// </summary>
    public class BookmarkCatalog : CollectionSubject<Bookmark>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BookmarkCatalog"/> class.
        /// </summary>
        public BookmarkCatalog()
        {
            // Runs during construction with no exception handling, so a malformed file makes the
            // constructor throw.
            this.LoadBuiltInBookmarksXML();
        }

        /// <summary>
        /// Loads the built-in bookmarks XML.
        /// </summary>
        public void LoadBuiltInBookmarksXML()
        {
            // Loading the built-in from xml file
            var pathName = BuiltInBookmarksFile;
            
            // A missing file is not an error, and the catalog simply starts with no built-in
            // bookmarks.
            if (!File.Exists(pathName))
            {
                return;
            }
            // The HashSet drops repeated bookmarks, as Bookmark's own equality defines them,
            // before anything is added.
            var loadedBookmarkSet = new HashSet<Bookmark>();
            using (XmlReader reader = XmlReader.Create(pathName))
            {
                while (reader.Read())
                {
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == GisStrings.Text09))
                    {
                        loadedBookmarkSet.Add(
                            new Bookmark
                            {
                                Name = reader.GetAttribute(GisStrings.BuiltInBookmarkName),
                                Crs = reader.GetAttribute(GisStrings.Text02),
                                Minx = Convert.ToDouble(reader.GetAttribute(GisStrings.Text06), CultureInfo.InvariantCulture),
                                Miny = Convert.ToDouble(reader.GetAttribute(GisStrings.Text07), CultureInfo.InvariantCulture),
                                Maxx = Convert.ToDouble(reader.GetAttribute(GisStrings.Text04), CultureInfo.InvariantCulture),
                                Maxy = Convert.ToDouble(reader.GetAttribute(GisStrings.Text05), CultureInfo.InvariantCulture),
                                IsReadOnly = true,
                                Category = CoreStrings.CategoryBuiltin
                            } );
                    }
                }
            }
            // Items are added only after the reader is closed, so a file that fails partway adds
            // nothing to the collection.
            loadedBookmarkSet.ToList().ForEach(this.Add);
        }

        /// <summary>
        /// Gets the path of the local bookmarks file.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        private static string BuiltInBookmarksFile
        {
            get
            {
                // Resolved against the application base directory rather than the working
                // directory, so the location does not depend on where the process was started.
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, XorTextHelper.ApplyXor("", 52487), XorTextHelper.ApplyXor("", 1402));
            }
        }

        /// <summary>
        /// Deletes the custom bookmarks.
        /// </summary>
        public void DeleteCustomBookmarks()
        {
            // ToList takes a snapshot first, so removing items does not change the sequence being
            // enumerated.
            this.AsReadOnly().Where(x => !x.IsReadOnly).ToList().ForEach(this.DeleteBookmark);
        }

        /// <summary>
        /// Deletes the bookmark.
        /// </summary>
        /// <param name="f">The bookmark to delete.</param>
        private void DeleteBookmark(Bookmark f)
        {
            base.Remove(f);
        }
    }
}
