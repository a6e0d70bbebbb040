using System.ComponentModel;
using System.Windows.Media;
using ESRI.ArcGIS.Client.Symbols;

namespace Velroren.Production.Gis.ArcGisWpf.Symbol
{
    /// <summary>
    /// A marker symbol drawn from a control template, which binds to its colour, size, scale and
    /// translation; a change is reported so the drawn marker follows it.
    /// </summary>
    public class CustomMarkerSymbol : MarkerSymbol, INotifyPropertyChanged
    {
        private Brush _color;
        private double _size, _halfSize, _scale = 1, _xTranslate, _yTranslate;

        public event PropertyChangedEventHandler PropertyChanged;

        public Brush Color { get { return _color; } set { _color = value; Changed("Color"); } }

        public double Size { get { return _size; } set { _size = value; Changed("Size"); } }

        public double HalfSize { get { return _halfSize; } set { _halfSize = value; Changed("HalfSize"); } }

        public double Scale { get { return _scale; } set { _scale = value; Changed("Scale"); } }

        public double XTranslate { get { return _xTranslate; } set { _xTranslate = value; Changed("XTranslate"); } }

        public double YTranslate { get { return _yTranslate; } set { _yTranslate = value; Changed("YTranslate"); } }

        protected void Changed(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
