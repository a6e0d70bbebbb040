/*
 * Reads an X/Y pair from two text boxes, places a flag marker at that coordinate on the map and
 * pans the map to it. The control hosts itself in a modeless window that Show builds. OK and Apply
 * both run GoTo, and OK then closes that window, so it relies on Show having run first. GoTo
 * relies on the constructor that supplies the map control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using ESRI.ArcGIS.Client.Symbols;
using ESRI.ArcGIS.Client;
using SDrawing = System.Drawing;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Toc;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.ArcGisWpf.Toolkit.Toc;
using Velroren.Production.Gis.Utilities;
using Velroren.Production.Gis.ArcGisWpf.Map;
using Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties;
using Velroren.Production.Gis.ArcGisWpf.Extensions;
using Point = Velroren.Production.Gis.Shape.Point;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// Interaction logic for MapGoTo.xaml
    /// </summary>
    public partial class MapGoTo : UserControl
    {
        private IMapControl _mapControl;
        private Window _window;
        public MapGoTo()
        {
            InitializeComponent();
        }

        public MapGoTo(IMapControl _mapControl)
        {
            this._mapControl = _mapControl;
            InitializeComponent();
        }

        public void GoTo()
        {
            double x = Convert.ToDouble(XTextBox.Text);
            double y = Convert.ToDouble(YTextBox.Text);

            // The point is tagged with the map's coordinate reference system, which requires the
            // map control to also implement IMap.
            Point point = new Point(x, y, ((IMap)_mapControl).Crs);
            BitmapSymbol symbol = new BitmapSymbol();
            symbol.BitMap = Properties.Resources.flag_yellow_32;
            symbol.Size = 32;
            SDrawing.Color transparent = SDrawing.Color.FromArgb(0, 0, 211);
            symbol.TransparentColor = transparent;
            GraphicShape graphic = new GraphicShape();
            graphic.Shape = point;
            graphic.Symbol = symbol;
            // The shape is named after the typed coordinates: for example, 10.5 and -3 give
            // "(10.5,-3)". Number formatting follows the current culture.
            string shapeName = "(" + x + "," + y + ")";

            graphic.Shape.Name = shapeName;
            // Each call adds another marker, and nothing here removes earlier ones.
            _mapControl.Add(graphic);
            _mapControl.PanTo(graphic.Shape);
        }

        public void OKClicked(object sender, RoutedEventArgs e)
        {
            GoTo();
            _window.Close();
        }

        public void ApplyClicked(object sender, RoutedEventArgs e)
        {
            GoTo();
        }

        public void Show()
        {
            if (_window != null)
            {
                // The control is detached from any previous window first, because a WPF element
                // can be the content of only one window at a time.
                _window.Content = null;
                if (_window.IsVisible)
                    _window.Close();
            }
            _window = new Window() { Title = "Map Search", Content = this };
            _window.SizeToContent = SizeToContent.WidthAndHeight;
            // Lets this WPF window receive keyboard input when it is opened from a Windows Forms
            // host.
            System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(_window);
            _window.Show();
        }
    }
}
