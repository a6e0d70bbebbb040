using System.ComponentModel;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Shows an item's label in property grids as an object whose own properties can be expanded
    /// and edited.
    /// </summary>
    public class WellboreLabelConverter : ExpandableObjectConverter
    {
    }
}
