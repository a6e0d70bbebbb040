// Written for this build: the first commit uses this item of the map's shape layers but no part
// holds it. Only the members that its callers use.
using System.Collections.Generic;
using System.Data.Spatial;
using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.View;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// A line or polygon of a map layer (a contour band, a bounded area, a well path, a grid or
    /// scale line), with the shape view model that styles it and the values it shows.
    /// </summary>
    public class GeoPolyLine
    {
        /// <summary>The corners, in map coordinates (the shape series reads this member).</summary>
        public List<Point> Points { get; set; } = new List<Point>();

        public ShapeViewModel ShapeViewModel { get; set; } = new ShapeViewModel();

        /// <summary>The layer the line belongs to.</summary>
        public GeoSeriesViewModel ViewModel { get; set; }

        /// <summary>The area of a bounded layer the polygon is drawn for.</summary>
        public AreaContainerViewModel AreaViewModel { get; set; }

        public DbGeography Polygon { get; set; }

        public bool IsClockwise { get; set; }

        public bool IsTransparent { get; set; }

        /// <summary>The contour level of a band.</summary>
        public int Layer { get; set; }

        /// <summary>The coordinate a scale line is labelled with.</summary>
        public GeoCoordinate Label { get; set; }

        /// <summary>Where the label of a scale line stands.</summary>
        public List<Point> LabelPoint { get; set; } = new List<Point>();

        public double ColorByValue { get; set; }

        public double SizeByValue { get; set; }

        public string ColorByCategory { get; set; }
    }
}
