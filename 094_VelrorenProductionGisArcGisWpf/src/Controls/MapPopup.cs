using System.Collections.Generic;
using System.Windows.Media;
using ESRI.ArcGIS.Client.Toolkit;

namespace Velroren.Production.Gis.ArcGisWpf.Controls
{
    /// <summary>
    /// The popup window that shows a feature's tip fields at its place on the map. Its content is
    /// the attribute dictionary, which the content template binds to.
    /// </summary>
    public class MapPopup : InfoWindow
    {
        private Dictionary<string, object> _attributes = new Dictionary<string, object>();

        public Dictionary<string, object> Attributes
        {
            get { return _attributes; }
            set
            {
                _attributes = value;
                Content = null;
                Content = value;
            }
        }

        public Brush PopupColor
        {
            get { return Background; }
            set { Background = value; }
        }
    }
}
