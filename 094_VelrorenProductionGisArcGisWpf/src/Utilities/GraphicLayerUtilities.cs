/*
 * Helpers for ESRI ArcGIS WPF graphics layers cover four jobs: selecting graphics and swapping
 * their symbols, turning internal shapes into ESRI geometries, hit-testing and extent queries, and
 * showing or hiding map tips. Selection state lives in two places, Graphic.Selected and a value
 * kept through MapUtilities.GetSelection and SetSelection, and the renderer-based overloads test
 * the stored value. Symbols saved with StoreSymbol under LayerFieldName.SYMBOL are what
 * SetSelectionGraphicSymbol puts back on unselect, so a graphic's own symbol must be stored before
 * a selection symbol replaces it. Hit tests move map or screen positions into main-window
 * coordinates before asking the layer for graphics in host coordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;
using ESRI.ArcGIS.Client.Symbols;
using Velroren.Production.Gis.ArcGisWpf.Data;
using Velroren.Production.Gis.ArcGisWpf.Layer;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.ArcGisWpf.Symbol;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Utilities;
using Point = System.Windows.Point;
using Polygon = ESRI.ArcGIS.Client.Geometry.Polygon;
using Polyline = ESRI.ArcGIS.Client.Geometry.Polyline;

namespace Velroren.Production.Gis.ArcGisWpf.Utilities
{
    using Map = ESRI.ArcGIS.Client.Map;

    /// <summary>
    /// Graphics layer utilities.
    /// </summary>
    internal class GraphicLayerUtilities
    {
        #region Graphic Selection

        /// <summary>
        /// Selects the graphics.
        /// </summary>
        /// <param name="selectableLayer">The selectable layer.</param>
        /// <param name="graphics">The graphics.</param>
        /// <param name="toolUsage">The tool usage.</param>
        internal static void SelectGraphics(ISelectableGraphicLayer selectableLayer, List<Graphic> graphics, ControlToolUsage toolUsage)
        {
            // Only the Select tool usage adds to the existing selection. Any other usage replaces
            // it, so the layer's selection is cleared before the new graphics are selected.
            bool additiveMode = (toolUsage == ControlToolUsage.Select);
            if (graphics.Count > 0)
            {
                if (!additiveMode)
                {
                    selectableLayer.UnSelectGraphics();
                }
                selectableLayer.SelectGraphics(graphics, additiveMode);
                return;
            }
            // When nothing was hit, a replacing tool usage still clears the selection, while the
            // additive Select usage leaves it as it was.
            if (!additiveMode)
            {
                selectableLayer.UnSelectGraphics();
            }
        }

        /// <summary>
        /// Selects the graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="selectionSymbol">The selection symbol.</param>
        internal static void SelectGraphics(List<Graphic> graphics, ESRI.ArcGIS.Client.Symbols.Symbol selectionSymbol)
        {
            // Each graphic is marked selected and given the selection symbol.
            // SetSelectionGraphicSymbol skips the swap when the symbol is null or already equal to
            // the current one.
            foreach (Graphic graphic in graphics)
            {
                graphic.Selected = true;
                SetSelectionGraphicSymbol(graphic, selectionSymbol);
            }
        }

        /// <summary>
        /// Selects the graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="selectionRenderer">The selection renderer.</param>
        /// <param name="standardRenderer">The standard renderer.</param>
        /// <param name="reverse">if set to <c>true</c> [reverse].</param>
        /// <param name="selectedGraphics">The selected graphics.</param>
        /// <param name="unSelectedGraphics">The un selected graphics.</param>
        internal static void SelectGraphics(List<Graphic> graphics, object selectionRenderer, object standardRenderer, bool reverse, out List<Graphic> selectedGraphics, out List<Graphic> unSelectedGraphics)
        {
            // selectionRenderer may be a single renderer or a Dictionary from ShapeType to
            // renderer. For a single renderer the as-cast yields null, and that renderer is passed
            // to the symbol factory for each graphic.
            Dictionary<ShapeType, object> shapeTypeRenderer = null;

            shapeTypeRenderer = selectionRenderer as Dictionary<ShapeType, object>;
            object renderer = selectionRenderer;

            selectedGraphics = new List<Graphic>();
            unSelectedGraphics = new List<Graphic>();

            foreach (Graphic graphic in graphics)
            {
                // The test reads the stored selection value, not Graphic.Selected, and this method
                // then updates both so they stay in step for later calls.
                bool selection = MapUtilities.GetSelection(graphic);
                if (!selection)
                {
                    // flag is always true here, because this branch runs only when the stored
                    // selection is false.
                    bool flag = !selection;
                    graphic.Selected = flag;
                    if (shapeTypeRenderer != null)
                    {
                        // With a per-shape-type dictionary, the graphic's geometry picks the
                        // entry. For example, a polygon graphic uses the renderer stored under
                        // ShapeType.Polygon when that key is present.
                        var shapeType = TypeFactory.ShapeType(graphic.Geometry);

                        if (shapeTypeRenderer.ContainsKey(shapeType))
                        {
                            renderer = shapeTypeRenderer[shapeType];
                        }

                    }
                    // The as-cast gives null when the factory returns something that is not an
                    // ESRI symbol, and SetGraphicSymbol then keeps the graphic's current symbol.
                    // The graphic is still marked selected and added to the output either way.
                    var symbol = SymbolFactory.CreateRendererSymbol(renderer, graphic) as ESRI.ArcGIS.Client.Symbols.Symbol;
                    SetGraphicSymbol(graphic, symbol);
                    MapUtilities.SetSelection(graphic, flag);
                    selectedGraphics.Add(graphic);

                }
                else if (reverse)
                {
                    // With reverse set, an already selected graphic is switched off through the
                    // standard renderer, so repeated calls with reverse toggle each graphic.
                    // Without reverse, already selected graphics stay selected and appear in
                    // neither output list.
                    UnselectGraphics(new List<Graphic> { graphic }, standardRenderer);
                    unSelectedGraphics.Add(graphic);
                }
            }
        }

        /// <summary>
        /// Unselect the graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="selectionSymbol">The selection symbol.</param>
        /// <returns></returns>
        internal static List<Graphic> UnselectGraphics(List<Graphic> graphics, ESRI.ArcGIS.Client.Symbols.Symbol selectionSymbol)
        {
            // Every graphic is set unselected and gets its stored symbol back, but only those
            // whose Selected flag was true before the call are returned.
            var unSelectedGraphics = new List<Graphic>();
            foreach (Graphic graphic in graphics)
            {
                if (graphic.Selected)
                {
                    unSelectedGraphics.Add(graphic);
                }
                graphic.Selected = false;
                // Selected is now false, so this restores the symbol saved under
                // LayerFieldName.SYMBOL. The selectionSymbol argument is not applied on this path.
                SetSelectionGraphicSymbol(graphic, selectionSymbol);
            }
            return unSelectedGraphics;
        }

        internal static void ClearSelection(List<Graphic> graphics)
        {
        }

        /// <summary>
        /// Unselect the graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="standardRenderer">The standard renderer.</param>
        /// <returns></returns>
        internal static List<Graphic> UnselectGraphics(List<Graphic> graphics, object standardRenderer)
        {
            // This mirrors the renderer-based SelectGraphics. standardRenderer may be a single
            // renderer or a ShapeType dictionary, and only graphics whose stored selection is true
            // are changed and returned.
            Dictionary<ShapeType, object> shapeTypeRenderer = null;

            shapeTypeRenderer = standardRenderer as Dictionary<ShapeType, object>;
            object renderer = standardRenderer;

            var unSelectedGraphics = new List<Graphic>();
            foreach (Graphic graphic in graphics)
            {
                bool selection = MapUtilities.GetSelection(graphic);
                if (selection)
                {
                    // flag is always false here, so both Graphic.Selected and the stored selection
                    // value are cleared.
                    bool flag = !selection;
                    graphic.Selected = flag;
                    if (shapeTypeRenderer != null)
                    {
                        var shapeType = TypeFactory.ShapeType(graphic.Geometry);

                        if (shapeTypeRenderer.ContainsKey(shapeType))
                        {
                            renderer = shapeTypeRenderer[shapeType];
                        }

                    }
                    var symbol = SymbolFactory.CreateRendererSymbol(renderer, graphic) as ESRI.ArcGIS.Client.Symbols.Symbol;
                    SetGraphicSymbol(graphic, symbol);
                    MapUtilities.SetSelection(graphic, flag);
                    unSelectedGraphics.Add(graphic);

                }

            }
            return unSelectedGraphics;
        }

        /// <summary>
        /// Sets the graphic symbol.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        /// <param name="selectionSymbol">The selection symbol.</param>
        internal static void SetSelectionGraphicSymbol(Graphic graphic, ESRI.ArcGIS.Client.Symbols.Symbol selectionSymbol)
        {
            // Selected graphics receive selectionSymbol, while unselected ones get back the symbol
            // saved by StoreSymbol. The Equals checks avoid reassigning a symbol the graphic
            // already has.
            if (graphic.Selected)
            {
                if (selectionSymbol != null && !selectionSymbol.Equals(graphic.Symbol))
                {
                    graphic.Symbol = selectionSymbol;
                }
            }
            else
            {
                // Nothing is restored when no symbol was stored, when the stored value is not an
                // ESRI symbol, or when the graphic currently has no symbol.
                var storedSymbol = RetrieveSymbol(graphic) as ESRI.ArcGIS.Client.Symbols.Symbol;
                if (storedSymbol != null && graphic.Symbol != null && !storedSymbol.Equals(graphic.Symbol))
                {
                    graphic.Symbol = storedSymbol;
                }
            }
        }

        /// <summary>
        /// Sets the graphic symbol.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        /// <param name="symbol">The symbol.</param>
        /// <returns></returns>
        internal static bool SetGraphicSymbol(Graphic graphic, ESRI.ArcGIS.Client.Symbols.Symbol symbol)
        {
            // Returns true only when the symbol was actually replaced. A null symbol, or one equal
            // to the current symbol, returns false and leaves the graphic unchanged.
            bool symbolSet = false;
            if (symbol != null)
            {
                bool flag = symbol.Equals(graphic.Symbol);
                if (symbol != null && !flag)
                {
                    graphic.Symbol = symbol;
                    symbolSet = true;
                }
            }
            return symbolSet;
        }

        /// <summary>
        /// Stores the symbol.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        internal static void StoreSymbol(Graphic graphic)
        {
            // Saves the current symbol so SetSelectionGraphicSymbol can restore it after
            // unselecting. Call it before a selection symbol is applied, or the selection symbol
            // itself becomes the saved one.
            MapUtilities.SetValue(graphic, LayerFieldName.SYMBOL, graphic.Symbol);
        }

        /// <summary>
        /// Stores the high light symbol.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        internal static void StoreHighLightSymbol(Graphic graphic)
        {
            // The current symbol is saved under the HIGHLIGHTSYMBOL field rather than SYMBOL, so
            // it does not replace the symbol that unselecting restores.
            MapUtilities.SetValue(graphic, LayerFieldName.HIGHLIGHTSYMBOL, graphic.Symbol);
        }

        /// <summary>
        /// Stores the high light symbol.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        /// <param name="symbol">The symbol.</param>
        internal static void StoreHighLightSymbol(Graphic graphic, ESRI.ArcGIS.Client.Symbols.Symbol symbol)
        {
            // Stores the given symbol rather than the graphic's current one, under the same
            // highlight field.
            MapUtilities.SetValue(graphic, LayerFieldName.HIGHLIGHTSYMBOL, symbol);
        }

        /// <summary>
        /// Retrieves the symbol.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        /// <returns></returns>
        internal static object RetrieveSymbol(Graphic graphic)
        {
            // The stored value is untyped, so callers cast it with as, which yields null when
            // nothing usable was stored.
            return MapUtilities.GetValue(graphic, LayerFieldName.SYMBOL);
        }

        /// <summary>
        /// Retrieves the high light symbol.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        /// <returns></returns>
        internal static object RetrieveHighLightSymbol(Graphic graphic)
        {
            return MapUtilities.GetValue(graphic, LayerFieldName.HIGHLIGHTSYMBOL);

        }
        #endregion


        /// <summary>
        /// Gets the area of interest.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="crs">The CRS.</param>
        /// <param name="validExtent">if set to <c>true</c> [valid extent].</param>
        /// <returns></returns>
        internal static Envelope GetAreaOfInterest(GraphicCollection graphics, ICoordinateSystem crs, ref bool validExtent)
        {
            // Builds the union of all graphic extents. Graphics without geometry are skipped, and
            // graphics whose extent is null add nothing after the first.
            Envelope envelope = null;
            if (!validExtent || envelope == null)
            {
                // An empty collection returns null and leaves validExtent unchanged.
                if (graphics.Count == 0)
                {
                    return null;
                }
                foreach (Graphic graphic in graphics)
                {
                    if (graphic.Geometry != null)
                    {
                        Envelope graphicEnvelope = graphic.Geometry.Extent;
                        if (envelope == null)
                        {
                            envelope = graphicEnvelope;
                        }
                        else if (graphicEnvelope != null)
                        {
                            // Union grows the running envelope. For example, extents (0,0)-(10,10)
                            // and (5,5)-(20,15) combine into (0,0)-(20,15).
                            envelope = envelope.Union(graphicEnvelope);
                        }
                    }
                }
                // validExtent becomes true even when every graphic lacked geometry, and in that
                // case null is returned.
                validExtent = true;
                if (crs != null && envelope != null)
                {
                    // The spatial reference is built from the coordinate system's Code and applies
                    // only when both crs and a result exist.
                    envelope.SpatialReference = new SpatialReference(crs.Code);
                }
            }
            return envelope;
        }

        /// <summary>
        /// Sets the graphic geometry.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        /// <param name="graphicZIndex">Index of the graphic Z.</param>
        /// <param name="shape">The shape.</param>
        internal static void SetGraphicGeometry(Graphic graphic, int graphicZIndex, IShape shape, CoordinateSystem crs)
        {
            // Delegates with no elevation field name, so a point's Z value is not stored as an
            // attribute.
            SetGraphicGeometry(graphic, graphicZIndex, shape, crs, null);
        }

        /// <summary>
        /// Sets the graphic geometry.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        /// <param name="graphicZIndex">Index of the graphic Z.</param>
        /// <param name="shape">The shape.</param>
        /// <param name="crs">The CRS.</param>
        /// <param name="elevationFieldName">Name of the elevation field.</param>
        internal static void SetGraphicGeometry(Graphic graphic, int graphicZIndex, IShape shape, CoordinateSystem crs, string elevationFieldName)
        {
            // A positive ZLevel on the shape overrides the z-index passed in. For example, ZLevel
            // 3 with graphicZIndex 1 gives 3, while ZLevel 0 keeps 1.
            if (shape.ZLevel > 0)
            {
                graphicZIndex = shape.ZLevel;
            }
            var shapeType = shape.ShapeType;
            ESRI.ArcGIS.Client.Geometry.Geometry geometry = null;
            // Only shapes that GeneralMapUtilities reports as point, line or polygon are
            // converted. For any other shape type the graphic's geometry is left as it was.
            if (GeneralMapUtilities.IsPoint(shapeType))
            {
                // A shape reported as a point must be a Point instance, because the as-cast yields
                // null otherwise and point.Z is then read from null.
                Velroren.Production.Gis.Shape.Point point = shape as Velroren.Production.Gis.Shape.Point;
                var geographicalGeometry = GeometryFactory.Point(point, crs);
                geometry = geographicalGeometry;
                // Z is kept as an attribute only when it is non-zero and a field name is given. A
                // Z of 0 stores nothing, so an elevation stored earlier stays in place.
                if (point.Z != 0 && elevationFieldName != null)
                {
                    MapUtilities.SetValue(graphic, elevationFieldName, point.Z);
                }
                
            }
            else if (GeneralMapUtilities.IsLine(shapeType))
            {
                // The direct casts throw InvalidCastException when the reported shape type and the
                // shape's class disagree.
                PolyLine line = (PolyLine)shape;
                var polyline = GeometryFactory.Polyline(line, crs);
                geometry = polyline;
            }
            else if (GeneralMapUtilities.IsPolygon(shapeType))
            {
                Velroren.Production.Gis.Shape.Polygon polygon = (Velroren.Production.Gis.Shape.Polygon)shape;
                var esriPolygon = GeometryFactory.Polygon(polygon, crs);
                geometry = esriPolygon;
            }
            if (geometry != null)
            {
                graphic.Geometry = geometry;
            }

            // A final z-index of 0 or below leaves the graphic's existing z-index untouched.
            if (graphicZIndex > 0)
            {
                graphic.SetZIndex(graphicZIndex);
            }
        }

        /// <summary>
        /// Gets the graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="fieldValue">The field value.</param>
        /// <returns></returns>
        internal static List<Graphic> GetGraphics(List<Graphic> graphics, FieldValue fieldValue)
        {
            // Returns graphics whose stored attribute, named by the field, equals the value.
            // Equals on boxed values needs matching types, so a stored int 5 does not equal a long
            // 5. A null fieldValue or field gives an empty list, and null stored values never
            // match.
            var results = new List<Graphic>();
            if (fieldValue != null && fieldValue.Field != null)
            {
                foreach (Graphic graphic in graphics)
                {
                    object value = MapUtilities.GetValue(graphic, fieldValue.Field.Name);
                    if (value != null && value.Equals(fieldValue.Value))
                    {
                        results.Add(graphic);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Gets the check shape type.
        /// </summary>
        /// <param name="layerShapeType">Type of the layer shape.</param>
        /// <param name="shapeType">Type of the shape.</param>
        /// <param name="outputShapeType">Type of the output shape.</param>
        /// <returns></returns>
        internal static bool GetCheckShapeType(ShapeType layerShapeType, ShapeType shapeType, out ShapeType outputShapeType)
        {
            // Returns true when the types match, when the layer has no type yet, or when the shape
            // is the multi form of the layer's type. Only other mismatches return false.
            // outputShapeType stays the layer type, except that an Undefined layer adopts the
            // shape's type; for example, Undefined with Line gives Line, while Point with
            // MultiPoint keeps Point.
            bool showShapeWarning = true;
            outputShapeType = layerShapeType;
            if (layerShapeType != shapeType)
            {
                if (layerShapeType == ShapeType.Undefined)
                {
                    outputShapeType = shapeType;
                }
                else if (layerShapeType == ShapeType.Point && shapeType == ShapeType.MultiPoint)
                {
                }
                else if (layerShapeType == ShapeType.Line && shapeType == ShapeType.MultiLine)
                {
                }
                else if (layerShapeType == ShapeType.Polygon && shapeType == ShapeType.MultiPolygon)
                {
                }
                else
                {
                    showShapeWarning = false;
                }
            }
            return showShapeWarning;
        }

        /// <summary>
        /// Builds a square hit area two radii wide around a screen point relative to the map
        /// control and asks the layer for the graphics inside it.
        /// </summary>
        public static List<Graphic> FindHitGraphics(Map esriMap, GraphicsLayer graphicsLayer, Point point, double radius)
        {
            List<Graphic> hitGraphics = new List<Graphic>();
            MapPoint mapPoint = esriMap.ScreenToMap(point);


            // FindGraphicsInHostCoordinates works in host-window coordinates, so the map-relative
            // point is moved into main-window coordinates. With no application, no main window, or
            // a failing transform, the point is used unchanged.
            if (System.Windows.Application.Current != null)
            {
                System.Windows.UIElement mainWindow = System.Windows.Application.Current.MainWindow;
                if (mainWindow != null)
                {
                    try
                    {
                        point = esriMap.TransformToVisual(mainWindow).Transform(point);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            
            // A null layer gives an empty list.
            if (graphicsLayer != null)
            {
                // The rectangle starts one radius left of and above the point and is two radii
                // wide and high, so it is centred on the point. For example, point (100, 100)
                // with radius 5 gives a rectangle from (95, 95) to (105, 105).
                double halfRadius = radius;
                double x = point.X - halfRadius;
                double y = point.Y - halfRadius;
                Rect rectangle = new Rect(x, y, 2 * radius, 2 * radius);
                IEnumerable<Graphic> graphics = graphicsLayer.FindGraphicsInHostCoordinates(rectangle);
                hitGraphics = graphics.ToList();
            }
            return hitGraphics;
        }

        /// <summary>
        /// Hit-tests like FindHitGraphics and then returns the single hit graphic nearest the
        /// click, optionally limited to one shape type.
        /// </summary>
        public static Graphic FindClosestHitGraphic(Map esriMap, GraphicsLayer graphicsLayer, Point point, double radius, ShapeType shapeType)                           
        {
            Graphic closestGraphic = null;
            List<Graphic> hitGraphics = new List<Graphic>();
            // The click's map position is taken here, before the point is moved into window
            // coordinates, and is used later for the distance comparison.
            MapPoint mapPoint = esriMap.ScreenToMap(point);
            

            if (System.Windows.Application.Current != null)
            {
                System.Windows.UIElement mainWindow = System.Windows.Application.Current.MainWindow;
                if (mainWindow != null)
                {
                    try
                    {
                        point = esriMap.TransformToVisual(mainWindow).Transform(point);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            if (graphicsLayer != null)
            {
                double halfRadius = radius;
                double x = point.X - halfRadius;
                double y = point.Y - halfRadius;
                Rect rectangle = new Rect(x, y, 2 * radius, 2 * radius);
                IEnumerable<Graphic> graphics = graphicsLayer.FindGraphicsInHostCoordinates(rectangle);
                hitGraphics = graphics.ToList();
                // No hits return null straight away.
                if (hitGraphics.Count == 0)
                {
                    return null;
                }
                // Distance runs from the click's map position to each hit graphic's centroid, in
                // map units. For example, centroids 3 and 8 units away select the first, and on a
                // tie the earlier graphic stays because the comparison is strict.
                double closestDistance = double.PositiveInfinity;
                IPoint pt = GeometryFactory.InternalPoint(mapPoint);
                foreach (Graphic graphic in hitGraphics)
                {
                    IShape shape = GeometryFactory.CreateInternal(graphic.Geometry);
                    var centroid = GeneralMapUtilities.GetCentroid(shape);
                    var graphicShapeType = GeometryFactory.ShapeType(graphic.Geometry);
                    double distance = GeneralMapUtilities.Distance(centroid, pt);
                    if (distance < closestDistance)
                    {
                        // ShapeType.Undefined accepts any type. A nearer graphic of another type
                        // does not lower closestDistance, so a farther graphic of the requested
                        // type can still win, and null is returned when no hit matches the type.
                        if (shapeType == ShapeType.Undefined || graphicShapeType == shapeType)
                        {
                            closestDistance = distance;
                            closestGraphic = graphic;
                        }
                    }

                }
            }
            return closestGraphic;

        }
                               
        /// <summary>
        /// Uses the same square hit test as the screen-point overload, but its centre starts as a
        /// map point converted to map-control screen coordinates.
        /// </summary>
        public static List<Graphic> FindHitGraphics(Map esriMap, GraphicsLayer graphicsLayer, MapPoint mapPoint, double radius)
        {

            List<Graphic> hitGraphics = new List<Graphic>();
            Point point = esriMap.MapToScreen(mapPoint);

            if (System.Windows.Application.Current != null)
            {
                System.Windows.UIElement mainWindow = System.Windows.Application.Current.MainWindow;
                if (mainWindow != null)
                {
                    try
                    {
                        point = esriMap.TransformToVisual(mainWindow).Transform(point);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            if (graphicsLayer != null)
            {
                double halfRadius = radius;
                double x = point.X - halfRadius;
                double y = point.Y - halfRadius;
                Rect rectangle = new Rect(x, y, 2 * radius, 2 * radius);
                IEnumerable<Graphic> graphics = graphicsLayer.FindGraphicsInHostCoordinates(rectangle);
                hitGraphics = graphics.ToList();
            }
            return hitGraphics;
        }

        public static List<Graphic> FindHitGraphics(Map esriMap, GraphicsLayer graphicsLayer, Velroren.Production.Gis.Shape.Polygon polygon)
        {
            // The polygon is hit-tested by its extent rectangle only, so graphics inside the
            // extent but outside the polygon are included.
            return FindHitGraphics(esriMap, graphicsLayer, polygon.Extent);
        }

        internal static List<Graphic> FindHitGraphics(Map esriMap, GraphicsLayer graphicsLayer, IExtent extent)
        {
            List<Graphic> hitGraphics = new List<Graphic>();
            // GetHostCoordinate turns the extent into a host-window rectangle, and a null layer
            // gives an empty list.
            Rect rectangle = GetHostCoordinate(esriMap, extent);
            if (graphicsLayer != null)
            {
                IEnumerable<Graphic> graphics = graphicsLayer.FindGraphicsInHostCoordinates(rectangle);
                hitGraphics = graphics.ToList();
            }
            return hitGraphics;
        }

        internal static Point GetHostCoordinate(Map esriMap, IPoint ipoint)
        {
            // Converts an internal point to main-window coordinates, falling back to map-control
            // coordinates when there is no window or the transform throws.
            var mapPoint = GeometryFactory.Point(ipoint);
            var point = esriMap.MapToScreen(mapPoint);
            if (System.Windows.Application.Current != null)
            {
                System.Windows.UIElement mainWindow = System.Windows.Application.Current.MainWindow;
                if (mainWindow != null)
                {
                    try
                    {
                        point = esriMap.TransformToVisual(mainWindow).Transform(point);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return point;
        }

        internal static Point GetHostCoordinate(Map esriMap, MapPoint mapPoint)
        {
            // Same conversion as the IPoint overload, starting from an ESRI MapPoint.
            Point point = esriMap.MapToScreen(mapPoint);

            if (System.Windows.Application.Current != null)
            {
                System.Windows.UIElement mainWindow = System.Windows.Application.Current.MainWindow;
                if (mainWindow != null)
                {
                    try
                    {
                        point = esriMap.TransformToVisual(mainWindow).Transform(point);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return point;
        }

        internal static Rect GetHostCoordinate(Map esriMap, IExtent extent)
        {
            // Width and height are measured in map-control screen coordinates, and only the origin
            // is moved into window coordinates.
            MapPoint upperLeft = GeometryFactory.Point(extent.UpperLeft);
            MapPoint lowerRight = GeometryFactory.Point(extent.LowerRight);
            Point upperLeftPoint = esriMap.MapToScreen(upperLeft);
            Point lowerRightPoint = esriMap.MapToScreen(lowerRight);
            
            // The rectangle is sized from the horizontal and vertical spans of the extent. A zero
            // span, such as from a single point, becomes 5 pixels so the hit test still has an
            // area. For example, spans of 120 to 180 and 100 to 140 pixels give a 60 by 40
            // rectangle placed at the upper-left corner.
            double width = lowerRightPoint.X - upperLeftPoint.X;
            double height = lowerRightPoint.Y - upperLeftPoint.Y;
            if (width == 0)
            {
                width = 5;
            }
            if (height == 0)
            {
                height = 5;
            }
            // A WPF Rect throws ArgumentException for a negative width or height, so LowerRight
            // must map to the right of and below UpperLeft on screen.
            Point point = GetHostCoordinate(esriMap, extent.UpperLeft);
            double x = point.X;
            double y = point.Y;
            Rect rect = new Rect(x, y, width, height);
            return rect;
        }

        internal static List<Graphic> FindIntersectingGraphics(Map map, GraphicsLayer graphicsLayer, Envelope envelope)
        {
            List<Graphic> intersectingGraphics = new List<Graphic>();
            // A null envelope returns an empty list.
            if (envelope == null)
            {
                return intersectingGraphics;
            }


            // We expand the envelope by 5 pixels if degenerate when converted to pixels. This happens when we draw
            // a point.
            if (envelope.XMin == envelope.XMax)
            {
                // For example, a point that maps to screen (200, 150) becomes the square (195,
                // 145)-(205, 155), converted back to map coordinates. Only a zero width triggers
                // this; an envelope with width but zero height is used as it is.
                int delta = 5;
                Point pointInMap = map.MapToScreen(new MapPoint(envelope.XMin, envelope.YMin));
                Point topLeft = new Point(pointInMap.X - delta, pointInMap.Y - delta);
                Point bottomRight = new Point(pointInMap.X + delta, pointInMap.Y + delta);
                MapPoint topLeftMp = map.ScreenToMap(topLeft);
                MapPoint bottompRightMp = map.ScreenToMap(bottomRight);
                envelope = new Envelope(topLeftMp, bottompRightMp);
            }

            foreach (Graphic graphic in graphicsLayer.Graphics)
            {
                ESRI.ArcGIS.Client.Geometry.Geometry geometry = graphic.Geometry;
                // The test compares bounding boxes, so a graphic whose extent touches the envelope
                // counts even when its actual shape does not.
                if (geometry != null && geometry.Extent.Intersects(envelope))
                {
                    intersectingGraphics.Add(graphic);
                }
            }

            return intersectingGraphics;
        }

        internal static List<Graphic> FindIntersectingGraphics(Map map, List<Graphic> list, Envelope envelope)
        {
            List<Graphic> intersectingGraphics = new List<Graphic>();
            if (envelope == null)
            {
                return intersectingGraphics;
            }

            // We expand the envelope by 5 pixels if degenerate when converted to pixels. This happens when we draw
            // a point.
            if (envelope.XMin == envelope.XMax)
            {
                int delta = 5;
                Point pointInMap = map.MapToScreen(new MapPoint(envelope.XMin, envelope.YMin));
                Point topLeft = new Point(pointInMap.X - delta, pointInMap.Y - delta);
                Point bottomRight = new Point(pointInMap.X + delta, pointInMap.Y + delta);
                MapPoint topLeftMp = map.ScreenToMap(topLeft);
                MapPoint bottompRightMp = map.ScreenToMap(bottomRight);
                envelope = new Envelope(topLeftMp, bottompRightMp);
            }

            foreach (Graphic graphic in list)
            {
                ESRI.ArcGIS.Client.Geometry.Geometry geometry = graphic.Geometry;
                if (geometry != null)
                {
                    var intersection = geometry.Extent.Intersection(envelope);
                    // A graphic is kept only when its extent lies wholly inside the envelope. For
                    // example, an extent (2,2)-(4,4) inside (0,0)-(10,10) is kept, while
                    // (8,8)-(12,12) is not.
                    if (envelope.XMin <= geometry.Extent.XMin
                        && envelope.YMin <= geometry.Extent.YMin
                        && envelope.XMax >= geometry.Extent.XMax
                        && envelope.YMax >= geometry.Extent.YMax)
                    {
                        intersectingGraphics.Add(graphic);
                    }
                }
            }

            return intersectingGraphics;
        }

        internal static List<Graphic> FindIntersectingGraphics(Map map, GraphicsLayer graphicsLayer, Polygon polygon, out List<object> ids)
        {
            List<Graphic> intersectingGraphics = new List<Graphic>();
            ids = new List<object>();
            if (polygon == null)
            {
                return intersectingGraphics;
            }

            // Non-point graphics are tested by extent overlap with the polygon's extent, while
            // point graphics get an exact point-in-polygon test on internal shapes.
            foreach (Graphic graphic in graphicsLayer.Graphics)
            {
                var geom = graphic.Geometry;
                if (geom == null)
                {
                    continue;
                }
                if (!(geom is MapPoint))
                {
                    if (geom.Extent.Intersects(polygon.Extent))
                    {
                        intersectingGraphics.Add(graphic);
                        // Only string record IDs are collected. Graphics whose ID is missing or of
                        // another type are still returned but add nothing to ids, so the two lists
                        // can differ in length.
                        string id = MapUtilities.GetValue(graphic, LayerFieldName.SHAPERECORDID) as string;
                        if (id != null)
                        {
                            ids.Add(id);
                        }

                    }
                }
                else
                {
                    bool intersects = GeneralMapUtilities.PointInPolygon(GeometryFactory.InternalPolygon(polygon), GeometryFactory.InternalPoint(geom as MapPoint));

                    if (intersects)
                    {
                        intersectingGraphics.Add(graphic);

                        string id = MapUtilities.GetValue(graphic, LayerFieldName.SHAPERECORDID) as string;
                        if (id != null)
                        {
                            ids.Add(id);
                        }
                    }
                }
            }

            return intersectingGraphics;
        }

        internal static IShape CreateShapeFromGraphic(object selectedLayer, Graphic graphic)
        {
            // A graphic without geometry gives a null shape, which fails the type checks below, so
            // null is returned.
            IShape shape = null; 
            if (graphic.Geometry != null)
            {
                shape = GeometryFactory.CreateInternal(graphic.Geometry);
            }
            
            if (shape is Velroren.Production.Gis.Shape.Point)
            {
                // Elevation is copied back into Z only for layers that expose an elevation field,
                // which reverses what SetGraphicGeometry stores for points.
                IElevationAwareLayer pointLayer = selectedLayer as IElevationAwareLayer;
                if (pointLayer != null)
                {
                    var fieldname = pointLayer.ElevationFieldName;
                    var elevation = MapUtilities.GetValue(graphic, fieldname);
                    if (elevation != null)
                    {
                        // The stored value must be a boxed double, since any other type makes this
                        // unboxing cast throw InvalidCastException.
                        double doubleValue = (double)elevation;
                        ((Velroren.Production.Gis.Shape.Point)shape).Z = doubleValue;
                    }
                }
            }

            // Record ID and name are read as strings, and values of any other type become null on
            // the shape.
            IIdentifier id = shape as IIdentifier;
            if (id != null)
            {
                string shapeRecordId = MapUtilities.GetValue(graphic, LayerFieldName.SHAPERECORDID) as string;
                id.Id = shapeRecordId;

                string name = MapUtilities.GetValue(graphic, LayerFieldName.NAME) as string;
                id.Name = name;
            }
            return shape;
        }

        internal static int GetCount(Map esrimap, object layer, IExtent extent)
        {
            // Returns -1 when layer is not a GraphicsLayer, which sets that case apart from zero
            // hits. Counting uses the screen hit test, so the result depends on the current map
            // view.
            int count = -1;
            GraphicsLayer graphicsLayer = layer as GraphicsLayer;

            if (graphicsLayer != null)
            {
                List<Graphic> graphics = FindHitGraphics(esrimap, graphicsLayer, extent);
                count = graphics.Count;
            }
            return count;
        }

        internal static int GetGraphicCount(Map esrimap, object layer, IExtent extent)
        {
            int count = 0;

            // Counts by extent overlap in map coordinates rather than by a screen hit test, so the
            // result does not depend on the view. layer must be a GraphicsLayer.
            Envelope en = GeometryFactory.Envelope(extent);

            GraphicsLayer glay = layer as GraphicsLayer;
            foreach (Graphic graphic in glay.Graphics)
            {
                if (graphic.Geometry != null && graphic.Geometry.Extent.Intersects(en))
                {
                    count++;
                }
            }
            return count;
        }

        internal static List<Graphic> GetSelectedGraphics(GraphicCollection graphics)
        {
            // Reads Graphic.Selected, not the stored selection value that the renderer-based
            // overloads test.
            List<Graphic> selectedGraphics = new List<Graphic>();

            foreach (Graphic graphic in graphics)
            {
                if (graphic.Selected)
                {
                    selectedGraphics.Add(graphic);
                }
            }

            return selectedGraphics;
        }

        internal static Envelope GetSelectionEnvelope(List<Graphic> graphics)
        {
            // Each graphic must have a geometry, because Extent is read with no null check. An
            // empty list returns null.
            Envelope envelope = null;
            foreach (Graphic graphic in graphics)
            {
                var graphicEnvelope = graphic.Geometry.Extent;
                if (envelope == null)
                {
                    envelope = graphicEnvelope;
                }
                else if (graphicEnvelope != null)
                {
                    envelope = envelope.Union(graphicEnvelope);
                }
            }
            return envelope;
        }

        internal static Envelope GetSelectionEnvelope(GraphicCollection graphics)
        {
            // Same union as the list overload, applied to a GraphicCollection.
            Envelope envelope = null;
            foreach (Graphic graphic in graphics)
            {
                var graphicEnvelope = graphic.Geometry.Extent;
                if (envelope == null)
                {
                    envelope = graphicEnvelope;
                }
                else if (graphicEnvelope != null)
                {
                    envelope = envelope.Union(graphicEnvelope);
                }
            }
            return envelope;
        }

        internal List<Graphic> GetIntersectingGraphics(ShapeType shapeType, GraphicCollection graphicCollection, Graphic targetGraphic)
        {
            List<Graphic> graphics = new List<Graphic>();

            // Matching needs both bounding-box overlap with the target and the exact shape type.
            // The target itself is included when its type matches, since its extent intersects
            // itself.
            var targetEnvelope = targetGraphic.Geometry.Extent;

            foreach (Graphic graphic in graphicCollection)
            {
                var geometry = graphic.Geometry;
                if (geometry != null)
                {
                    var graphicEnvelope = geometry.Extent;                    
                    if (targetEnvelope.Intersects(graphicEnvelope) && GeometryFactory.ShapeType(geometry) == shapeType)
                    {
                        graphics.Add(graphic);
                    }
                }
            }
            return graphics;
        }

        internal static void ShowMapTip(FrameworkElement mapTip, bool show)
        {
            // Hidden, rather than Collapsed, keeps the element's layout space while it is not
            // shown.
            Visibility mapTipVisibility = Visibility.Hidden;
            if (show)
            {
                mapTipVisibility = Visibility.Visible;
            }
            SetMapTipVisibility(mapTip, mapTipVisibility);
        }

        internal static void SetMapTipVisibility(FrameworkElement mapTip, Visibility visibility)
        {
            if (mapTip != null)
            {
                mapTip.Visibility = visibility;
            }
        }

        internal static void SetMapTipVisibility(Graphic graphic, Visibility visibility)
        {
            if ((graphic != null) && (graphic.MapTip != null))
            {
                graphic.MapTip.Visibility = visibility;
            }
        }

        internal static bool IsMapTipVisible(object layer)
        {
            bool mapTipVisibility = false;

            GraphicsLayer graphicsLayer = layer as GraphicsLayer;
            if (graphicsLayer != null)
            {
                // Only Visibility.Hidden counts as not visible, so a Collapsed map tip reports as
                // visible. A layer with no map tip reports false.
                mapTipVisibility = (graphicsLayer.MapTip != null) && (graphicsLayer.MapTip.Visibility != Visibility.Hidden);
            }
            return mapTipVisibility;
        }

        internal static bool SetMapTipVisibility(object layer, bool show)
        {
            // The layer is changed only when the requested state differs from IsMapTipVisible,
            // which looks at the layer's map tip alone and not at the graphics' tips.
            bool changedMapTip = false;
            if (show)
            {
                if (!IsMapTipVisible(layer))
                {
                    changedMapTip = SetMapTipLayerVisibility(layer, show);
                }
            }
            else if (IsMapTipVisible(layer))
            {
                changedMapTip = SetMapTipLayerVisibility(layer, show);
            }
            return changedMapTip;
        }

        internal static bool SetMapTipLayerVisibility(object layer, bool show)
        {
            bool return_changed = false;

            GraphicsLayer graphicsLayer = layer as GraphicsLayer;
            if (graphicsLayer != null)
            {
                // Shows or hides the layer's map tip and each graphic's own map tip, reassigning
                // each element after its visibility changes.
                FrameworkElement mapTip = graphicsLayer.MapTip;
                ShowMapTip(mapTip, show);
                graphicsLayer.MapTip = mapTip;
                foreach (Graphic graphic in graphicsLayer.Graphics)
                {
                    if (graphic != null)
                    {
                        FrameworkElement graphicMapTip = graphic.MapTip;
                        ShowMapTip(graphicMapTip, show);
                        graphic.MapTip = graphicMapTip;
                    }
                }
            }

            return return_changed;
        }

        internal static bool SetMapTipVisibilityWorkAround(object layer, FrameworkElement mapTip, bool show)
        {
            // Uses the same state check as SetMapTipVisibility, but hiding detaches the map tips
            // instead of changing their visibility.
            bool changedMapTip = false;
            if (show)
            {
                if (!IsMapTipVisible(layer))
                {
                    changedMapTip = SetMapTipLayerVisibilityWorkAround(layer, mapTip, show);
                }
            }
            else if (IsMapTipVisible(layer))
            {
                changedMapTip = SetMapTipLayerVisibilityWorkAround(layer, mapTip, show);
            }
            return changedMapTip;
        }

        internal static bool SetMapTipLayerVisibilityWorkAround(object layer, FrameworkElement mapTip, bool show)
        {
            bool return_changed = false;

            GraphicsLayer graphicsLayer = layer as GraphicsLayer;
            if (graphicsLayer != null)
            {
                // Showing assigns the supplied map tip to the layer and hiding removes it, so
                // IsMapTipVisible reports false until it is shown again.
                if (show)
                {
                    graphicsLayer.MapTip = mapTip;
                }
                else
                {
                    graphicsLayer.MapTip = null;
                }

                foreach (Graphic graphic in graphicsLayer.Graphics)
                {
                    if (graphic != null)
                    {
                        if (!show)
                        {
                            // Hiding keeps each graphic's map tip as a value under the key
                            // "MapTip" before detaching it, and showing reattaches it from there.
                            // Graphics with nothing stored keep their current map tip, and the
                            // stored value stays in place after restoring.
                            if (graphic.MapTip != null)
                            {
                                MapUtilities.SetValue(graphic, "MapTip", graphic.MapTip);
                                graphic.MapTip = null;
                            }
                        }
                        else
                        {
                            var mTip = MapUtilities.GetValue(graphic, "MapTip") as FrameworkElement;
                            if (mTip != null)
                            {
                                graphic.MapTip = mTip;
                            }
                        }
                    }
                }
            }

            return return_changed;
        }

        internal static void ShowMapTip(object layer, Graphic graphic, bool show)
        {
            // Toggles both the layer-level map tip and the graphic's own map tip. Either may be
            // null, which SetMapTipVisibility ignores.
            GraphicsLayer graphicsLayer = layer as GraphicsLayer;
            if ((graphicsLayer != null) && (graphic != null))
            {
                ShowMapTip(graphicsLayer.MapTip, show);
                ShowMapTip(graphic.MapTip, show);
            }
        }

        internal static bool IsCloseToPoint(Map esriMap, MapPoint firstPoint, MapPoint secondPoint, int pixelTolerance)
        {
            bool isCloseToPoint = false;

            // Compares screen positions one axis at a time, so the tolerance forms a square rather
            // than a circle. For example, points 3 pixels apart in X and 4 in Y count as close at
            // tolerance 4, though they are 5 pixels apart diagonally. A null point returns false.
            if (firstPoint != null && secondPoint != null)
            {
                Point stationPoint = esriMap.MapToScreen(firstPoint);
                Point referencePoint = esriMap.MapToScreen(secondPoint);

                isCloseToPoint = Math.Abs(stationPoint.X - referencePoint.X) <= pixelTolerance && Math.Abs(stationPoint.Y - referencePoint.Y) <= pixelTolerance;

            }
            return isCloseToPoint;
        }
    }
}
