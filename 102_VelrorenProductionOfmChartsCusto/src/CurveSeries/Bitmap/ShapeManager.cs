using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Brushes = System.Windows.Media.Brushes;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap
{
    /// <summary>
    /// Process-wide singleton caching rendered shape and label bitmaps; the dictionaries are not
    /// locked, so use is meant for the UI thread.
    /// </summary>
    public class ShapeManager
    {
        private static readonly Lazy<ShapeManager> Lazy = new Lazy<ShapeManager>(() => new ShapeManager());

        /// <summary>
        /// Gets the ShapeManager instance
        /// </summary>
        public static ShapeManager Instance
        {
            get
            {
                return Lazy.Value;
            }
        }

        /// <summary>
        /// Dictionary with the shape cached
        /// </summary>
        internal Dictionary<string, PixelMap> shapeDictionary;

        /// <summary>
        /// Dictionary with the selected shape cached
        /// </summary>
        internal Dictionary<string, PixelMap> selectedDictionary;

        /// <summary>
        /// Dictionary with label bitmaps cached
        /// </summary>
        internal Dictionary<string, PixelMap> labelDictionary;

        /// <summary>
        /// Dictionary with the geo shapes
        /// </summary>
        internal readonly Dictionary<string, GeoShape> geoShapeDictionary;

        private ShapeManager()
        {
            shapeDictionary = new Dictionary<string, PixelMap>();
            selectedDictionary = new Dictionary<string, PixelMap>();
            labelDictionary = new Dictionary<string, PixelMap>();
            geoShapeDictionary = new Dictionary<string, GeoShape>();
            foreach (var shape in Enumeration.GetAll<GeoShape>())
            {
                // Lower-cased names make lookups case-insensitive; duplicate display names would
                // throw here.
                geoShapeDictionary.Add(shape.DisplayName.ToLower(), shape);
            }
        }

        /// <summary>
        /// Clear the cached shapes and labels
        /// </summary>
        public void ClearCache()
        {
            // New dictionaries replace the old ones, so maps already handed out stay valid for
            // their holders.
            shapeDictionary = new Dictionary<string, PixelMap>();
            selectedDictionary = new Dictionary<string, PixelMap>();
            labelDictionary = new Dictionary<string, PixelMap>();
        }

        /// <summary>
        /// Clear the chached labels (not the shapes)
        /// </summary>
        public void ClearLabelCache()
        {
            labelDictionary = new Dictionary<string, PixelMap>();
        }

        /// <summary>
        /// Gets the PixelMap result of a shape
        /// </summary>
        /// <param name="shape">Shape name</param>
        /// <param name="radius">Shape radius</param>
        /// <param name="point">One data point of a series</param>
        /// <param name="border">Brush representing a color for the outline</param>
        /// <returns>PixelMap representing the shape</returns>
        public PixelMap GetShapePixelMap(string shape, int radius, ICurveSeriesItem point, SolidColorBrush border)
        {
            geoShapeDictionary.TryGetValue(shape.ToLower(), out var geoShape);
            if (geoShape == null) return null;
            // Must run before reading Key, because the key depends on the radius just set.
            geoShape.Initialize(point, radius);
            var key = geoShape.Key;
            if (!shapeDictionary.TryGetValue(key, out var pixelMap))
            {
                // Create shape
                pixelMap = geoShape.GetPixelMap(point, border);
                // Failed renderings are not cached, so they are retried on the next request.
                if (pixelMap?.Pixels == null) return null;
                shapeDictionary.Add(key, pixelMap);
            }

            return pixelMap;
        }

        /// <summary>
        /// Gets the PixelMap result of a selected shape
        /// </summary>
        /// <param name="shape">Shape name</param>
        /// <param name="radius">Shape radius</param>
        /// <param name="point">One data point of a series</param>
        /// <returns>PixelMap representing the shape</returns>
        public PixelMap GetSelectedShapePixelMap(string shape, int radius, ICurveSeriesItem point)
        {
            geoShapeDictionary.TryGetValue(shape.ToLower(), out var geoShape);
            if (geoShape == null) return null;
            geoShape.Initialize(point, radius);
            var key = geoShape.Key;
            if (!selectedDictionary.TryGetValue(key, out var selectedPixelMap))
            {
                // Create shape
                selectedPixelMap = geoShape.GetSelectedPixelMap();
                if (selectedPixelMap?.Pixels == null) return null;
                selectedDictionary.Add(key, selectedPixelMap);
            }

            return selectedPixelMap;
        }

        /// <summary>
        /// Gets the Label PixelMap of a shape
        /// </summary>
        /// <param name="text">Text for render</param>
        /// <param name="brush">Color of the text</param>
        /// <returns>PixelMap for the text</returns>
        public PixelMap GetLabelPixelMap(FormattedText text, Brush brush)
        {
            // Key uses the brush's ToString, so equal colours share a label; font and size are not
            // part of it.
            var key = $"{text.Text}|{brush}";
            if (!labelDictionary.TryGetValue(key, out var pixelMap))
            {
                pixelMap = GetLabelBitmap(text, brush);
                if (pixelMap?.Pixels == null) return null;
                labelDictionary.Add(key, pixelMap);
            }

            return pixelMap;
        }

        private PixelMap GetLabelBitmap(FormattedText text, Brush brush)
        {
            var drawingVisual = new DrawingVisual();
            int w, h;
            using (var context = drawingVisual.RenderOpen())
            {
                // Sets the brush on the caller's FormattedText, so the object passed in is
                // changed.
                text.SetForegroundBrush(brush);
                // Rounded up so the whole glyph extent fits; for example width 12.3 gives 13
                // pixels.
                w = (int)Math.Ceiling(text.Width);
                h = (int)Math.Ceiling(text.Height);
                var r = new Rect(0, 0, w, h);
                context.PushClip(new RectangleGeometry(r));
                context.DrawText(text, new Point(0, 0));
                context.Pop();
            }

            // Prevent crash for size = 0 (BitmapDecoder error)
            if (w == 0 || h == 0)
            {
                return null;
            }

            var bitmap = new RenderTargetBitmap(w, h, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(drawingVisual);
            PixelMap map = new PixelMap(w, h, true);
            map.CopyPixels(bitmap);

            return map;
        }
    }
}
