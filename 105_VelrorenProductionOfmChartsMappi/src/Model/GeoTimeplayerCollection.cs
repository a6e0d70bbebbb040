/*
 * Holds the time-player's geo points in a dictionary keyed by string. Dispose only drops the
 * reference to the dictionary.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class GeoTimeplayerCollection : IDisposable
    {
        public Dictionary<string, GeoPoint> GeoPointData { get; set; }

        public GeoTimeplayerCollection()
        {
            GeoPointData = new Dictionary<string, GeoPoint>();
        }

        public void Dispose()
        {
            // After Dispose, GeoPointData is null, so any later use of it must check for null
            // first.
            GeoPointData = null;
        }
    }
}
