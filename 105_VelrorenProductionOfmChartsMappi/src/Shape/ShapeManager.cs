/*
 * Hands out pixel maps for map-point shapes and text labels, caching each under a string key so
 * repeated requests reuse one render. A single instance holds every GeoShape keyed by lower-case
 * display name. A shape request looks up that shared object, calls Initialize with the current
 * point and radius, and only then reads its Key, so Initialize must come first. Results with null
 * pixel data are returned as null and not cached, so they are rebuilt on the next request.
 */
using OfmBubbleSeries = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Mapping.Shape
{
    /// <summary>
    /// Shape manager gets a pixel map of a specified shape with a specified raduis.  It caches the results so the 
    /// PixelMap is saved and reused instead of reconstructed.
    /// </summary>
    public class ShapeManager
    {
        /// <summary>
        /// There are three caches: shape images keyed by the shape's Key plus the empty and hollow
        /// flags, selection outlines keyed by the shape's Key alone, and labels keyed by text and
        /// brush.
        /// </summary>
        internal Dictionary<string, OfmBubbleSeries.PixelMap> shapeDictionary = new Dictionary<string, OfmBubbleSeries.PixelMap>();
        internal Dictionary<string, OfmBubbleSeries.PixelMap> selectedDictionary = new Dictionary<string, OfmBubbleSeries.PixelMap>();
        internal Dictionary<string, OfmBubbleSeries.PixelMap> labelDictionary = new Dictionary<string, OfmBubbleSeries.PixelMap>();
        internal readonly Dictionary<string, GeoShape> geoShapeDictionary;

        /// <summary>
        /// Lazy defers building the registry until first use, and in its default mode it builds the
        /// registry once even when several threads ask at the same time.
        /// </summary>
        private static readonly Lazy<ShapeManager> Lazy = new Lazy<ShapeManager>(() => new ShapeManager());
        public static ShapeManager Instance => Lazy.Value;

        private ShapeManager()
        {
            geoShapeDictionary = new Dictionary<string, GeoShape>();
            // Dictionary.Add throws if two shapes have display names that differ only in case.
            foreach (var geoShape in Enumeration.GetAll<GeoShape>())
                geoShapeDictionary.Add(geoShape.DisplayName.ToLower(), geoShape);
        }

        /// <summary>
        /// Fresh dictionaries replace all three caches; the shape registry stays as it is.
        /// </summary>
        public void ClearCache()
        {
            shapeDictionary = new Dictionary<string, OfmBubbleSeries.PixelMap>();
            selectedDictionary = new Dictionary<string, OfmBubbleSeries.PixelMap>();
            labelDictionary = new Dictionary<string, OfmBubbleSeries.PixelMap>();
        }
        public void ClearLabelCache()
        {
            labelDictionary = new Dictionary<string, OfmBubbleSeries.PixelMap>();
        }

        public OfmBubbleSeries.PixelMap GetShapePixelMap(string shape, int radius, GeoPoint point, bool showEmptyPoints, bool showHollow)
        {
            GeoShape geoShape;
            // Names are matched case-insensitively because both sides are lower-cased; an unknown
            // name returns null.
            geoShapeDictionary.TryGetValue(shape.ToLower(), out geoShape);
            if (geoShape == null)
                return null;

            // Building new chart multi time affect by measuring variable availability.
            // Required because only measuring variable available status need to process each time.
            geoShape.Initialize(point, radius);

            OfmBubbleSeries.PixelMap pixMap;
            // makes sure we cache the pixelmap with entity 
            var key = geoShape.Key + "|" + showEmptyPoints.ToString() + "|" + showHollow.ToString();
            // Both flags are in the key because the same shape renders differently depending on
            // them.
            if (!shapeDictionary.TryGetValue(key, out pixMap))
            {
                pixMap = geoShape.GetPixelMap(showEmptyPoints, showHollow, point);
                if (pixMap?.Pixels == null)
                    return null;
                shapeDictionary.Add(key, pixMap);
            }

            return pixMap;
        }

        public OfmBubbleSeries.PixelMap GetSelectedShapePixelMap(string shape, int radius, GeoPoint point)
        {
            GeoShape geoShape;
            geoShapeDictionary.TryGetValue(shape.ToLower(), out geoShape);
            if (geoShape == null)
                return null;

            // The shape instance is shared by all callers, so Initialize must set the point and
            // radius before Key is read.
            geoShape.Initialize(point, radius);

            OfmBubbleSeries.PixelMap pixMap;
            var key = geoShape.Key;
            if (!selectedDictionary.TryGetValue(key, out pixMap))
            {
                pixMap = geoShape.GetSelectedPixelMap();
                if (pixMap?.Pixels == null)
                    return null;
                selectedDictionary.Add(key, pixMap);
            }

            return pixMap;
        }

        public OfmBubbleSeries.PixelMap GetLabelPixelMap(FormattedText text, Brush brush)
        {
            OfmBubbleSeries.PixelMap pixMap;
            // The key is the label text joined with the brush's string form.
            var key = text.Text + "|" + brush;
            if (!labelDictionary.TryGetValue(key, out pixMap))
            {
                pixMap = GetLabelBitmap(text, brush);
                if (pixMap?.Pixels == null)
                    return null;
                labelDictionary.Add(key, pixMap);
            }

            return pixMap;
        }

        private OfmBubbleSeries.PixelMap GetLabelBitmap(FormattedText text, Brush brush)
        {
            int mapWidth, mapHeigth;
            var drawingVisual = new DrawingVisual();
            using (DrawingContext drc = drawingVisual.RenderOpen())
            {
                // SetForegroundBrush changes the caller's FormattedText, so the text keeps this
                // brush afterwards.
                text.SetForegroundBrush(brush);

                // Sizes round up to whole pixels; for example, text 37.2 wide gives a map 38
                // pixels wide. The clip keeps drawing inside that area.
                mapWidth = (int)Math.Ceiling(text.Width);
                mapHeigth = (int)Math.Ceiling(text.Height);
                var rect = new System.Windows.Rect(0, 0, mapWidth, mapHeigth);
                drc.PushClip(new RectangleGeometry(rect));
                drc.DrawText(text, new System.Windows.Point(0, 0));
                drc.Pop();
            }

            // A zero width or height, for example from empty text, cannot back a
            // RenderTargetBitmap, so null is returned instead.
            if (mapWidth == 0 || mapHeigth == 0)
                return null;

            var rtb = new System.Windows.Media.Imaging.RenderTargetBitmap(mapWidth,
                mapHeigth, 96d, 96d, PixelFormats.Pbgra32);
            rtb.Render(drawingVisual);

            var pixelMap = new OfmBubbleSeries.PixelMap(mapWidth, mapHeigth, true);
            pixelMap.CopyPixels(rtb);
            return pixelMap;
        }
    }
}
