/*
 * Describes one plotted point of a curve: its data and pixel coordinates, a bounding Rect,
 * selection and exclusion flags, date grouping, averaging counts, size and color-range values, and
 * the brush and marker shape used to draw it. Every member except XValue has a setter, so a
 * point's X value cannot be changed through this interface once it exists, while everything else
 * can be restyled.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface ICurveSeriesItem
    {
        double XValue { get; }
        double YValue { get; set; }
        double XPixel { get; set; }
        double YPixel { get; set; }
        double RadiusValue { get; set; }
        double ColorByRangeValue { get; set; }
        Rect Rect { get; set; }
        bool IsSelected { get; set; }
        bool IsExcluded { get; set; }
        DateTime Date { get; set; }
        double RadiusRangeValue { get; set; }
        GroupByOptions DateGroupBy { get; set; }
        double XDate { get; set; }
        double StartValue { get; set; }
        double EndValue { get; set; }
        int YAverageCount { get; set; }
        int BubbleAverageCount { get; set; }
        double YBubbleFill { get; set; }
        Entity Entity { get; set; }
        SolidColorBrush PointBrush { get; set; }
        MarkerType PointShape { get; set; }
    }
}
