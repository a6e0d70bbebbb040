using System.Windows.Media;

namespace Velroren.Production.Gis.ArcGisWpf.Symbol
{
    /// <summary>
    /// A marker drawn from a control template that fills a rectangle with a picture.
    /// </summary>
    public class CustomPictureMarkerSymbol : CustomMarkerSymbol
    {
        private Brush _fill;
        private double _width, _height, _opacity = 1;

        public Brush Fill { get { return _fill; } set { _fill = value; Changed("Fill"); } }

        public double Width { get { return _width; } set { _width = value; Changed("Width"); } }

        public double Height { get { return _height; } set { _height = value; Changed("Height"); } }

        public double Opacity { get { return _opacity; } set { _opacity = value; Changed("Opacity"); } }
    }
}
