// Written for this build: the first commit uses this class of the chart common library but no
// part holds it. Only the members that its callers use.
using System;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Series;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// One plotted point of a curve: its X and Y values (with the date it stands for), the entity
    /// it belongs to, and the values that size and colour its marker.
    /// </summary>
    public class ScatterSeriesItem : ICurveSeriesItem, IDimensionsItem
    {
        public ScatterSeriesItem()
        {
        }

        /// <summary>A copy of the point (a null point gives a blank one).</summary>
        public ScatterSeriesItem(ScatterSeriesItem point)
        {
            if (point == null)
            {
                return;
            }

            foreach (var property in typeof(ScatterSeriesItem).GetProperties())
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(this, property.GetValue(point));
                }
            }
        }

        public ScatterSeriesItem Clone()
        {
            return new ScatterSeriesItem(this);
        }

        public double XValue { get; set; }

        public double YValue { get; set; }

        /// <summary>
        /// A value of the point that is neither X nor Y (for example a percentage of a bin).
        /// </summary>
        public double Value { get; set; }

        public double XPixel { get; set; }

        public double YPixel { get; set; }

        public double RadiusValue { get; set; }

        public double ColorByRangeValue { get; set; }

        public double ColorByValue { get; set; }

        public Rect Rect { get; set; }

        public bool IsSelected { get; set; }

        public bool IsExcluded { get; set; }

        public DateTime Date { get; set; }

        public double ElapsedTime { get; set; }

        public double RadiusRangeValue { get; set; }

        public GroupByOptions DateGroupBy { get; set; }

        public double XDate { get; set; }

        public double StartValue { get; set; }

        public double EndValue { get; set; }

        public int YAverageCount { get; set; }

        public int BubbleAverageCount { get; set; }

        public double YBubbleFill { get; set; }

        public Entity Entity { get; set; }

        public EntityIdentifier EntityIdentifier { get; set; }

        public string DisplayEntityName { get; set; }

        public SolidColorBrush PointBrush { get; set; }

        public MarkerType PointShape { get; set; }

        public OfmPointType PointType { get; set; }

        /// <summary>
        /// The marker size; NaN lets the size come from the size-by variable.
        /// </summary>
        public double PointSize { get; set; }

        public Color Color { get; set; }

        public string SeriesTitle { get; set; }

        /// <summary>
        /// The name of the category value or entity that colours the point.
        /// </summary>
        public string ColorByName { get; set; }

        /// <summary>The entity of the colour-by category the point is coloured for.</summary>
        public EntityIdentifier ColorByEntityIdentifier { get; set; }

        /// <summary>
        /// The name of the category value or entity that shapes the point's marker.
        /// </summary>
        public string ShapeByName { get; set; }

        public SolidColorBrush SeriesColor { get; set; }

        public bool IsColoredByRange { get; set; }

        public RangeDouble ColorByValueRange { get; set; }

        public RangeDouble SizeByValueRange { get; set; }

        public RangeDouble XValueRange { get; set; }

        /// <summary>
        /// The point as text: its entity, date, values and marker, so two points with equal text
        /// plot the same.
        /// </summary>
        public string ToItemString()
        {
            return $"{Entity?.Name}|{Date:o}|{XValue}|{YValue}|{RadiusRangeValue}|{ColorByValue}|{ColorByRangeValue}|{PointType}|{Color}|{IsSelected}";
        }
    }
}
