// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Maps.XamGeographicMap), which can't be had
// here: one record of a shape file, its parts (each a list of points) and its attribute fields.
using System.Collections.Generic;
using System.Windows;

namespace Infragistics.Controls.Maps
{
    public partial class ShapefileRecord
    {
        public List<List<Point>> Points { get; set; } = new List<List<Point>>();

        public Dictionary<string, object> Fields { get; } = new Dictionary<string, object>();
    }
}
