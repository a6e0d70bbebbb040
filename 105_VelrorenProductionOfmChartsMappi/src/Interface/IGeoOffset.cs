using Velroren.Production.Ofm.Charts.Mapping.Model;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Mapping.Interface
{
    /// <summary>
    /// Interface holds method and properties declaration for Offset (setter and getter methods are Declared here.)
    /// </summary>
    public interface IGeoOffset
    {
        GeoPointOffset GetOrAddOffset(string name);

        /// <summary>
        /// Point is a value type, so changing the returned Point never alters a stored offset.
        /// </summary>
        Point GetOffset(string name);
    }
}
