using System.Collections.Generic;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Infragistics.Controls.Charts;
using Brush = System.Windows.Media.Brush;
using Point = System.Windows.Point;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap
{
    /// <summary>
    /// Rasterises series markers into shared per-pixel colour, hit-count and item-index arrays of a
    /// BitmapData.
    /// </summary>
    public static class CurveBitmap
    {
        /// <summary>
        /// The default radius
        /// </summary>
        private static double DefaultRadius = 4;

        /// <summary>
        /// Call the draw for shape object generation
        /// </summary>
        /// <param name="bitmap">Bitmap struct generated from the bitmap image</param>
        /// <param name="series">The series to draw</param>
        /// <param name="curveIndex">Index of the series</param>
        /// <param name="dataSource">Data points of the series</param>
        /// <param name="hasShapeValues">Indicate if this series has shape data</param>
        internal static void DrawShapes(BitmapData bitmap, CurveSeries series, int curveIndex, IList<ICurveSeriesItem> dataSource, bool hasShapeValues) 
        {
            bool hasSizeByData = series.IsSizeBy && series.RadiusScale != null;
            bool hasColorByData = series.IsColorBy && series.FillScale != null && series.FillScale.Steps > 0;

            var brush = GetMarkerBrush(series);

            var radiusSize = series.UniformRadiusSize;
            var shapeRadius = !double.IsNaN(radiusSize);

            var sizeRange = 1.0;
            // Calculate Scale
            if (hasSizeByData)
            {
                // Scale per percent of range: radius scale 2..12 gives 0.1, so a range value of 50
                // maps to radius 7.
                sizeRange = (series.RadiusScale.MaximumValue - series.RadiusScale.MinimumValue) / 100d;
            }

            // MarkerType None still draws circles.
            var shapeType = series.MarkerType == MarkerType.None ? MarkerType.Circle.ToString() : series.MarkerType.ToString();

            var index = -1;
            foreach (var item in dataSource)
            {
                index++;
                double radius = DefaultRadius;

                if (hasSizeByData)
                {
                    radius = item.RadiusRangeValue * sizeRange + series.RadiusScale.MinimumValue;
                }

                if (shapeRadius)
                {
                    // A uniform radius overrides size-by-data; with colour-by-data it is raised to
                    // at least the default 4.
                    radius = hasColorByData ? System.Math.Max(DefaultRadius, series.UniformRadiusSize) : series.UniformRadiusSize;
                }

                if (hasColorByData)
                {
                    brush = series.FillScale.GetBrush(item.ColorByRangeValue);
                }

                var colorInt = brush.Color.ToColorInt();

                // A colour int of zero is treated as nothing to draw, so the point is skipped.
                if (radius < 0 || colorInt == 0)
                {
                    continue;
                }

                // Item index packs the curve index in the high 16 bits and the point index in the
                // low 16; more than 65535 points would spill into the curve bits.
                var itemIndex = (curveIndex << 16) | index;
                PointToColorArray(bitmap, item, (int)radius, colorInt, shapeType, itemIndex);
            }
        }

        /// <summary>
        /// Gets a brush with transparency to represent dim color
        /// </summary>
        /// <param name="brush">Brush for search the color</param>
        /// <returns>Brush with dim color</returns>
        public static SolidColorBrush ToDimBrush(this SolidColorBrush brush)
        {
            var mainColor = brush.Color;
            return new SolidColorBrush(Color.FromArgb(200, mainColor.R, mainColor.G, mainColor.B));
        }

        /// <summary>
        /// Creates shapes for each point and save all the color and index information in the bitmap
        /// </summary>
        /// <param name="bitmap">Bitmap struct generated from the bitmap image</param>
        /// <param name="item">One data point of a series</param>
        /// <param name="radius">Shape radius</param>
        /// <param name="colorInt">Color value</param>
        /// <param name="shape">Shape name</param>
        /// <param name="i">Index value</param>
        private static void PointToColorArray(BitmapData bitmap, ICurveSeriesItem item, int radius, int colorInt, string shape, int i)
        {
            if (radius < 1) return;
            // Caps the bitmap at 2001x2001 pixels.
            radius = System.Math.Min(1000, radius);
            // Transparent border means these cached maps have no outline stroke.
            var pixelMap = ShapeManager.Instance.GetShapePixelMap(shape, radius, item, Brushes.Transparent);

            var x = (int)item.XPixel;
            var y = (int)item.YPixel;

            // Points left of or above the chart are dropped entirely, even if part of the marker
            // would be visible.
            if (x < 0) return;
            if (y < 0) return;

            if (pixelMap != null)
            {
                FastMergeColorArray(bitmap, x, y, i, radius, pixelMap, colorInt);
            }
        }

        /// <summary>
        /// Adds all shape points information into the bitmap
        /// </summary>
        /// <param name="bitmap">Bitmap struct generated from the bitmap image</param>
        /// <param name="x">Horizontal location at the axis</param>
        /// <param name="y">Vertical location at the axis</param>
        /// <param name="i">Index value</param>
        /// <param name="radius">Shape radius</param>
        /// <param name="pixelMap">PixelMap of the shape</param>
        /// <param name="colorInt">Integer color value</param>
        private static void FastMergeColorArray(BitmapData bitmap, int x, int y, int i, int radius, PixelMap pixelMap, int colorInt)
        {
            var blackInt = Colors.Black.ToColorInt();

            try
            {
                int chartWidth = bitmap.ImageWidth;
                var x1 = x - radius;
                var x2 = x + radius;
                // Right edge is clipped to the chart; the left edge is handled per pixel below.
                x2 = x2 > chartWidth - 1 ? chartWidth - 1 : x2;
                var y2 = y + radius;
                var y1 = y - radius;

                bool lockColor = pixelMap.LockColor;

                int l = y1 * chartWidth;
                // m maps chart x to an index into the shape bitmap row: bX = m + xx, with m
                // advancing one bitmap row per chart row.
                int m = 0 - x1;
                int lengthValues = bitmap.Values.Length;
                var pixels = pixelMap.Pixels;

                for (int yy = y1; yy <= y2; yy++)
                {
                    // shape is off the chart scope
                    if ((l + x2) >= lengthValues) break;

                        if (lockColor)
                        {
                        for (int xx = x1; xx <= x2; xx++)
                        {
                            // Negative columns are skipped; fully transparent pixels (0) leave the
                            // chart untouched.
                            if (xx < 0 || xx > chartWidth) continue;

                            int bX = m + xx;

                            if (pixels[bX] == 0)
                            {
                                continue;
                            }

                            int k = l + xx;
                            if (k < 0) continue;
                            // Values counts overlapping markers per pixel, and the last drawn item
                            // wins colour and index.
                            bitmap.Values[k] += 1;
                            bitmap.Colors[k] = pixels[bX];
                            bitmap.ItemIndexes[k] = i;
                        }
                            }
                            else
                            {
                        for (int xx = x1; xx <= x2; xx++)
                        {
                            if (xx < 0 || xx > chartWidth) continue;
                            int bX = m + xx;

                            if (pixels[bX] == 0)
                            {
                                continue;
                            }

                            int k = l + xx;
                            // Rows above the chart give negative k and are skipped here.
                            if (k >= 0)
                            {
                                bitmap.Values[k] += 1;
                                // Black pixels keep black; all other visible pixels take the
                                // series colour.
                                bitmap.Colors[k] = pixels[bX] == blackInt ? blackInt : colorInt;
                                bitmap.ItemIndexes[k] = i;
                            }
                        }
                    }

                    l += chartWidth;
                    m += pixelMap.Width;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Gets the marker color
        /// </summary>
        /// <param name="series">The series</param>
        /// <returns>Marker Brush</returns>
        public static SolidColorBrush GetMarkerBrush(ICurveSeries series)
        {
            // A highlighted series is greyed out unless interaction mode is active.
            var highlighted = !series.IsInteractionActivated && series.IsHighlighted;
            return highlighted ?
                Brushes.Gray : series.MarkerBrush ?? Brushes.Black;
        }

        /// <summary>
        /// Gets the border color of the marker
        /// </summary>
        /// <param name="series">The series</param>
        /// <returns>Border brush</returns>
        public static SolidColorBrush GetMarkerBorderBrush(ICurveSeries series)
        {
            return series.IsInteractionActivated && series.IsCurrentSelected ?
                Brushes.Black : series.MarkerBorderBrush as SolidColorBrush;
        }

        /// <summary>
        /// Gets the line brush color bases on the value set into the series
        /// </summary>
        /// <param name="series">The series</param>
        /// <returns>Brush representing the color</returns>
        public static SolidColorBrush GetLineBrush(ICurveSeries series)
        {
            var highlighted = !series.IsInteractionActivated && series.IsHighlighted;
            return highlighted ?
                Brushes.DarkGray : series.Brush as SolidColorBrush ?? Brushes.Black;
        }
    }
}
