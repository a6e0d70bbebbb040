using System.Linq;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Shape
{
    /// <summary>
    /// Declares its own Id, Name and Category fields, which hide the Extent members of the same
    /// names; which value is read depends on the static type used.
    /// </summary>
    public class BookMark : Extent, IIdentifiedExtent
    {
        string _id = "NoId";
        string _name = "NoName";
        string _category = "NoCategory";

        public BookMark()
        {
            
        }
        /// <summary>
        /// Id
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Used on symbolized results to specify symbol to be used from category.
        /// </summary>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }


        /// <summary>
        /// Copies the extent's bounds and coordinate system; Id and Category keep their defaults.
        /// </summary>
        public BookMark(string name, IExtent extent) : base(extent.Crs, extent.Minx,extent.Miny,extent.Maxx,extent.Maxy)
        {
            _name = name;
        }
    }
}
