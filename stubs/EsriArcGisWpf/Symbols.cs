// Stand-in for the ESRI ArcGIS API for WPF, which can't be had here: symbols, holding their
// settings only; nothing is drawn.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ESRI.ArcGIS.Client.Symbols
{
    public class Symbol : DependencyObject
    {
        public ControlTemplate ControlTemplate { get; set; }
    }

    public class MarkerSymbol : Symbol
    {
        public double OffsetX { get; set; }

        public double OffsetY { get; set; }
    }

    public class SimpleMarkerSymbol : MarkerSymbol
    {
        public enum SimpleMarkerStyle { Circle, Square, Cross, Diamond, Triangle }

        public Brush Color { get; set; }

        public double Size { get; set; }

        public SimpleMarkerStyle Style { get; set; }
    }

    public class PictureMarkerSymbol : MarkerSymbol
    {
        public ImageSource Source { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Opacity { get; set; }
    }

    public class TextSymbol : MarkerSymbol
    {
        public string Text { get; set; }

        public FontFamily FontFamily { get; set; }

        public double FontSize { get; set; }

        public Brush Foreground { get; set; }
    }

    public class LineSymbol : Symbol
    {
        public Brush Color { get; set; }

        public double Width { get; set; }
    }

    public class SimpleLineSymbol : LineSymbol
    {
        public enum LineStyle { Solid, Dash, Dot, DashDot, DashDotDot, Null }

        public LineStyle Style { get; set; }
    }

    public class CartographicLineSymbol : LineSymbol { }

    public class FillSymbol : Symbol
    {
        public Brush Fill { get; set; }

        public Brush BorderBrush { get; set; }

        public double BorderThickness { get; set; }
    }

    public class SimpleFillSymbol : FillSymbol { }

    public class PictureFillSymbol : FillSymbol
    {
        public ImageSource Source { get; set; }
    }
}
