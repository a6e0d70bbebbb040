using System;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Map
{
    /// <summary>
    /// This class defines a Map bookmark, a named extent, which can be reselected. 
    /// </summary>
    /// <remarks>Version 1.0.5</remarks>
    public class MapBookmark
    {
        /// <summary>
        /// The only constructor overwrites both defaults, so a null extent or name passed in is
        /// kept as it is.
        /// </summary>
        private IExtent _extent = new Extent();
        private string _name = "None";
        
        /// <summary>
        /// Creates a new instance of this class
        /// </summary>
        /// <param name="name">The name of the bookmark</param>
        /// <param name="extent">The extent of the Bookmark</param>
        /// <remarks>Version 1.0.5</remarks>
        public MapBookmark(string name, IExtent extent)
        {
            _name = name;
            _extent = extent;
        }
        /// <summary>
        /// Gets or sets the extent of the Bookmark
        /// </summary>
        /// <value>The extent of the bookmark.</value>
        /// <remarks>Version 1.0.5</remarks>
        public IExtent Extent
        {
            get { return _extent; }
            set { _extent = value; }
        }
        /// <summary>
        /// Gets or sets the name of the bookmark.
        /// </summary>
        /// <value>The name of the bookmark.</value>
        /// <remarks>Version 1.0.5</remarks>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        /// <remarks>Version 1.0.5</remarks>
        public override bool Equals(object obj)
        {
            // Bookmarks are equal when their names are equal, compared ordinally and
            // case-sensitively. The extent is ignored, so two bookmarks with one name and
            // different extents count as the same.
            if (ReferenceEquals(obj, null))
                return false;
       
            MapBookmark mb = obj as MapBookmark;
            if (ReferenceEquals(mb, null))
                return false;

            return mb.Name == this.Name;
        }
        /// <summary>
        /// Determines whether the specified bookmark has the same name.
        /// </summary>
        /// <param name="p">The bookmark to compare with.</param>
        /// <returns></returns>
        public bool Equals(MapBookmark p)
        {
            // If parameter is null, return false.
            if (ReferenceEquals(p, null))
            {
                return false;
            }

            // Return true if the fields match:
            return (p.Name == this.Name);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        /// <remarks>Version 1.2.2</remarks>
        public override int GetHashCode()
        {
            // Hashes the name alone to match Equals. A bookmark needs a non-null name before it is
            // hashed or placed in a hashed collection.
            return _name.GetHashCode();
        }

    }
}
