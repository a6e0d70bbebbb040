// Stand-in for the ESRI ArcGIS API for WPF Bing layers and geocoder, which can't be had here. No
// Bing service is called: a tile layer fails to initialize and a geocoding finds nothing.
using System;
using System.Collections.ObjectModel;
using ESRI.ArcGIS.Client.Bing.GeocodeService;
using ESRI.ArcGIS.Client.Geometry;

namespace ESRI.ArcGIS.Client.Bing
{
    public enum ServerType { Production, Staging }

    public class TileLayer : TiledMapServiceLayer
    {
        public enum LayerType { Aerial, AerialWithLabels, Road }

        public LayerType LayerStyle { get; set; }

        public ServerType ServerType { get; set; }
    }

    public class Geocoder
    {
        public Geocoder(string token) { Token = token; }

        public string Token { get; private set; }

        public ServerType ServerType { get; set; }

        public void Geocode(string query, EventHandler<GeocodeCompletedEventArgs> onComplete)
        {
            if (onComplete != null) onComplete(this, new GeocodeCompletedEventArgs());
        }

        public void ReverseGeocode(MapPoint location, EventHandler<ReverseGeocodeCompletedEventArgs> onComplete)
        {
            if (onComplete != null) onComplete(this, new ReverseGeocodeCompletedEventArgs());
        }
    }
}

namespace ESRI.ArcGIS.Client.Bing.GeocodeService
{
    public class GeocodeLocation
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public class GeocodeResult
    {
        private readonly ObservableCollection<GeocodeLocation> _locations = new ObservableCollection<GeocodeLocation>();

        public string DisplayName { get; set; }

        public ObservableCollection<GeocodeLocation> Locations { get { return _locations; } }
    }

    public class GeocodeResponse
    {
        private readonly ObservableCollection<GeocodeResult> _results = new ObservableCollection<GeocodeResult>();

        public ObservableCollection<GeocodeResult> Results { get { return _results; } }
    }

    public class GeocodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        public GeocodeCompletedEventArgs() : base(null, false, null) { }

        private readonly GeocodeResponse _result = new GeocodeResponse();

        public GeocodeResponse Result { get { return _result; } }
    }

    public class ReverseGeocodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        public ReverseGeocodeCompletedEventArgs() : base(null, false, null) { }

        private readonly GeocodeResponse _result = new GeocodeResponse();

        public GeocodeResponse Result { get { return _result; } }
    }
}
