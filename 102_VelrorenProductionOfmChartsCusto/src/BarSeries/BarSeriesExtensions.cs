using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using System;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.CustomSeries.BarSeries;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    public static class BarSeriesExtensions
    {
        /// <summary>
        /// Brushes that are not SolidColorBrush are returned unchanged, with no fading.
        /// </summary>
        public static Brush ToFadedBrush(this Brush brush)
        {
            if (!(brush is SolidColorBrush originalBrush)) return brush;
            Color originalColor = originalBrush.Color;
            // An alpha of 127 out of 255 gives about half opacity while keeping the RGB values.
            return new SolidColorBrush(Color.FromArgb(127, originalColor.R, originalColor.G, originalColor.B)); //change to 50% opacity.
        }

        /// <summary>
        /// Chooses the label colour for an axis from the outline colours of the stacked column
        /// series on it, falling back to defaultColor.
        /// </summary>
        public static Brush GetBarChartLabelBrush(this Axis axis, Color defaultColor)
        {
            var numericYAxis = axis as NumericYAxis;
            if (numericYAxis?.SeriesViewer == null)
            {
                return new SolidColorBrush(defaultColor);
            }
            var stackedColumnSerieses = numericYAxis.SeriesViewer.Series.OfType<OfmStackedColumnSeries>().Where(s => Equals(s.YAxis, axis)).ToList();
            if (!stackedColumnSerieses.Any())
            {
                return new SolidColorBrush(defaultColor);
            }
            var outlineBrush = stackedColumnSerieses.First().OutlineBrush;
            if (outlineBrush == null)
            {
                return new SolidColorBrush(defaultColor);
            }
            //  For simplicity, we are going to only use outline brush as color discriminator among all the series in a vertical stack (column) series. This is the contract we are subscribed to with customers.

            //  We care if outline is same color because we expect that the user will set the outline brush to same color across all series in the vertical stack series. If we find differences in outline colors in the multiple stack series, always use the default axis color.
            Color firstSeriesColor = outlineBrush.Color;
            var axisViewModelBase = numericYAxis.Tag as AxisViewModelBase;
            // A custom colour set on the axis model wins over the outline colours, but only once
            // at least one stacked series with an outline brush exists.
            if (axisViewModelBase != null && !axisViewModelBase.IsDefaultColor)
            {
                return new SolidColorBrush(axisViewModelBase.CustomColor);
            }

            // This compares OutlineBrush.Color on every series; a later series with a null outline
            // brush counts as a different colour.
            var colorSame = stackedColumnSerieses.Select(serie => serie.OutlineBrush).All(solidColorBrush => solidColorBrush?.Color == firstSeriesColor);
            if (axisViewModelBase != null)
            {
                Color dc = colorSame ? outlineBrush.Color : defaultColor;
                // DefaultColor is only written when it changes, which avoids change notifications
                // from the model when nothing is different.
                if (axisViewModelBase.DefaultColor != dc)
                {
                    axisViewModelBase.DefaultColor = colorSame ? outlineBrush.Color : defaultColor;
                }
            }
            if (!colorSame)
            {
                return new SolidColorBrush(defaultColor);
            }

            return outlineBrush;
        }

        public static string GetPropertyBagName(this string propertyName)
        {
            // Takes the text between the first '[' and the trailing ']', e.g. "Property[Oil]"
            // gives "Oil"; a name without '[' comes back whole, minus any trailing ']'.
            int index = propertyName.IndexOf("[", 0, StringComparison.InvariantCulture);
            return propertyName.Substring(index + 1, propertyName.Length - index - 1).TrimEnd(']');
        }
    }
}
