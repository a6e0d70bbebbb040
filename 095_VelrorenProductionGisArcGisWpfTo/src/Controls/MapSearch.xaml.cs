/*
 * Sends the text typed into one box to the map control's geocoder and hosts itself in a modeless
 * window. OK and Apply both geocode, and OK also closes the window, so it relies on Show having
 * been called first. Both rely on the constructor that supplies the map control.
 */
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

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// Interaction logic for MapSearch.xaml
    /// </summary>
    public partial class MapSearch : UserControl
    {
        private IMapControl _mapControl;
        private Window _window;
        public MapSearch()
        {
            InitializeComponent();
        }

        public MapSearch(IMapControl _mapControl)
        {
            this._mapControl = _mapControl;
            InitializeComponent();
        }

        public void Geocode()
        {
            // The query text is passed through exactly as typed, with "Bing" as the first
            // argument. Empty text is not checked here.
            _mapControl.Geocode("Bing", GeocodeTextBox.Text, null);
        }

        public void OKClicked(object sender, RoutedEventArgs e)
        {
            Geocode();
            _window.Close();
        }

        public void ApplyClicked(object sender, RoutedEventArgs e)
        {
            Geocode();
        }

        public void Show()
        {
            if (_window != null)
            {
                // The control is detached from the old window before being placed in a new one,
                // because a WPF element can belong to only one window's content at a time.
                _window.Content = null;
                if (_window.IsVisible)
                    _window.Close();
            }
            _window = new Window() { Title = "Map Search", Content = this };
            _window.SizeToContent = SizeToContent.WidthAndHeight;
            // Lets the modeless WPF window receive keyboard input when opened from a Windows Forms
            // host.
            System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(_window);
            _window.Show();
        }
    }
}
