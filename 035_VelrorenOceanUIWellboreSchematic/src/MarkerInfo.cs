using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// MarkerInfo class is a class that holds information about a Marker. Defines a marker’s appearance and thickness as well as
    /// its type.
    /// </summary>
    public class MarkerInfo
    { 
        /// <summary>
        /// The marker name.
        /// </summary>
        public string Name;

        /// <summary>
        /// The marker brush.
        /// </summary>
        public Brush Brush;

        /// <summary>
        /// Marker thickness.
        /// </summary>
        public double MarkerThickness;

        /// <summary>
        /// The fields are public and can be changed after construction.
        /// </summary>
        public MarkerInfo(Brush brush, string name, double markerThickness)
        {
            this.Brush = brush;
            this.Name = name;
            this.MarkerThickness = markerThickness;
        }
    }
}
