// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the marker manager of a series. It picks the items whose markers show (at most the given
// count, one per cell of the resolution, inside the viewport) and places their markers.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Charts
{
    public enum CollisionAvoidanceType
    {
        None,
        Omit,
        Fade,
        OmitAndShift
    }

    /// <summary>A marker's place and the item it belongs to.</summary>
    public partial class OwnedPoint
    {
        public object OwnerItem { get; set; }

        public Point Point { get; set; }
    }

    public partial class NumericMarkerManager
    {
        private readonly Func<object, Marker> provideMarker;
        private readonly Func<int, object> provideItem;
        private readonly Action<IDictionary<object, OwnedPoint>> removeUnusedMarkers;
        private readonly Func<Point[]> provideMarkerLocations;

        public NumericMarkerManager(Func<object, Marker> provideMarker, Func<int, object> provideItem,
            Action<IDictionary<object, OwnedPoint>> removeUnusedMarkers, Func<Point[]> provideMarkerLocations,
            Func<int[]> activeMarkerIndexes, Func<CollisionAvoidanceType> collisionAvoidance)
        {
            this.provideMarker = provideMarker;
            this.provideItem = provideItem;
            this.removeUnusedMarkers = removeUnusedMarkers;
            this.provideMarkerLocations = provideMarkerLocations;
        }

        public void WinnowMarkers(IDictionary<object, OwnedPoint> markers, int maximumMarkers, Rect viewport, Rect windowRect, double resolution)
        {
            var locations = provideMarkerLocations();
            var cells = new HashSet<Tuple<long, long>>();
            var cell = Math.Max(1, resolution);
            for (int i = 0; i < locations.Length && markers.Count < maximumMarkers; i++)
            {
                var location = locations[i];
                if (double.IsNaN(location.X) || double.IsNaN(location.Y) || !viewport.Contains(location))
                {
                    continue;
                }

                if (cells.Add(Tuple.Create((long)(location.X / cell), (long)(location.Y / cell))))
                {
                    var item = provideItem(i);
                    markers[item] = new OwnedPoint { OwnerItem = item, Point = location };
                }
            }
        }

        public void Render(IDictionary<object, OwnedPoint> markers, bool erase)
        {
            removeUnusedMarkers(markers);
            foreach (var owned in markers.Values)
            {
                var marker = provideMarker(owned.OwnerItem);
                Canvas.SetLeft(marker, owned.Point.X);
                Canvas.SetTop(marker, owned.Point.Y);
            }
        }
    }
}
