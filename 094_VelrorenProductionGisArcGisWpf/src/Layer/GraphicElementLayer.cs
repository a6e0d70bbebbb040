/*
 * Hosts WPF elements on an ArcGIS ElementLayer, grouped under the Id of each graphic's Shape.
 * AddGraphic turns a graphic's Custom value into a UIElement, records it in three dictionaries,
 * gives it a map envelope and adds it to Children. UserControls are pinned by their centre to a
 * corner of the visible map, re-placed whenever the map extent or the control's size changes, and
 * can be dragged with the left button; for percent placements a drag writes new fractional offsets
 * back into the PointLocator. The three dictionaries must stay in step, and Dispose detaches event
 * handlers before clearing, because clearing empties the element list those handlers are found
 * through.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;
using Velroren.Production.Gis.ArcGisWpf.Map;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;
using Extent = Velroren.Production.Gis.Shape.Extent;
using Point = System.Windows.Point;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// The map-dependent members read _esriMap, which only the (map, zIndex) constructor sets.
    /// </summary>
    public class GraphicElementLayer : ElementLayer, IBasicLayer, IDisposable
    {
        #region Members
        private string _id;
        private IMap _map;
        /// <summary>
        /// Cache flag for _extent: set once GetAreaOfInterest has computed it, and reset only in
        /// ClearUI.
        /// </summary>
        private bool _validExtent;
        private Extent _extent;
        private ESRI.ArcGIS.Client.Map _esriMap;
        private bool _disposed = false;
        public new SpatialReference SpatialReference { get { return base.SpatialReference; } set { base.SpatialReference = value; } }
        private int _zIndex = 99;

        /// <summary>
        /// Shape Id to graphic; holds the same keys as _graphicsList.
        /// </summary>
        readonly Dictionary<string, IGraphicShape> _graphicsById = new Dictionary<string, IGraphicShape>();

        /// <summary>
        /// Shape Id to every element added under that Id, in insertion order.
        /// </summary>
        private readonly Dictionary<string, List<UIElement>> _graphicsList = new Dictionary<string, List<UIElement>>();
        /// <summary>
        /// Reverse lookup from element to shape Id, used by the positioning and drag code to find
        /// an element's PointLocator.
        /// </summary>
        private readonly Dictionary<UIElement, string> _elementsList = new Dictionary<UIElement, string>();
        #endregion

        #region Construct/Destruct
        public GraphicElementLayer()
        {
            Setup();
        }
        private void Setup()
        {
        }
        public GraphicElementLayer(IMap map, int zIndex)
        {
            
            _map = map;
            // The map must be the Map.Map implementation; any other IMap makes the cast yield null
            // and the EsriMap access throw.
            _esriMap = (_map as Map.Map).EsriMap;
            _zIndex = zIndex;
            Setup();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns a new list, so callers can't alter the layer's dictionary through it.
        /// </summary>
        public List<IGraphicShape> GraphicShapes { get { return new List<IGraphicShape>(_graphicsById.Values); } }
        #endregion

        #region Methods
        public object AddGraphic(IGraphicShape graphicShape)
        {
            // Each null return means nothing was added.
            if (graphicShape.Custom == null) return null;
            var uiElement = graphicShape.Custom as UIElement;
            UserControl userControl = null;

            // A Custom that is not a UIElement must be an IShape, which MapUtilities turns into an
            // element for this map.
            if (uiElement == null)
            {
                var shape = graphicShape.Custom as IShape;
                if (shape != null)
                    uiElement = MapUtilities.CreateUIElement(_esriMap, shape);
                else
                    return null;
            }
            else
            {
                userControl = uiElement as UserControl;
                if (userControl != null)
                {
                    // Removing each handler before adding it keeps a single subscription when the
                    // same control is added again.
                    uiElement.MouseMove -= uiElement_MouseMove;
                    uiElement.MouseMove += uiElement_MouseMove;
                    userControl.SizeChanged -= userControl_SizeChanged;
                    userControl.SizeChanged += userControl_SizeChanged;
                }
            }
            if (graphicShape.Shape == null) return null;

            // Registration must come before GetEnvelope, which returns null for an element missing
            // from _elementsList.
            Add(graphicShape, uiElement);

            Envelope envelope = null;
            if (userControl == null)
            {
                // Non-UserControl elements are placed by their shape's own extent.
                envelope = Shape.GeometryFactory.Envelope(graphicShape.Shape as Extent);
            }
            else
            {
                envelope = GetEnvelope(userControl);
            }

            // Undo the registration made by Add so the dictionaries hold no element that was never
            // shown.
            if (envelope == null)
            {
                RemoveGraphic(graphicShape.Shape.Id);
                return null;
            }

            SetEnvelope(uiElement, envelope);
            try
            {
                // If WPF refuses the element, the bookkeeping is rolled back the same way.
                Children.Add(uiElement);
            }
            catch (Exception)
            {
                RemoveGraphic(graphicShape.Shape.Id);
                return null;
            }
            
            if (userControl != null)
            {
                // Forces a layout pass so ActualWidth and ActualHeight hold measured sizes before
                // Position uses them.
                userControl.UpdateLayout();
                Position(userControl);
                // One handler serves both events, so pinned controls follow the map during a pan
                // or zoom and after it ends.
                _esriMap.ExtentChanged -= _esriMap_ExtentChangedRePosition;
                _esriMap.ExtentChanged += _esriMap_ExtentChangedRePosition;
                
                _esriMap.ExtentChanging -= _esriMap_ExtentChangedRePosition;
                _esriMap.ExtentChanging += _esriMap_ExtentChangedRePosition;
            }
            return uiElement;
        }

        private void userControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var uiElement = sender as UserControl;
            if (uiElement != null)
            {
                Position(uiElement);
            }
        }
        private void _esriMap_ExtentChangedRePosition(object sender, ExtentEventArgs e)
        {
            PositionAll();
        }

        /// <summary>
        /// Only UserControls are re-placed; other elements keep the map envelope they were given.
        /// </summary>
        private void PositionAll()
        {
            foreach (var uiElement in _elementsList.Keys)
            {
                var userControl = uiElement as UserControl;
                if (userControl != null)
                {
                    Position(userControl);
                }
            }
        }
        private void Position(UserControl userControl)
        {
            var envelope = GetEnvelope(userControl);
            if (envelope != null)
            {
                UIElement uiElement = userControl;
                SetEnvelope(uiElement, envelope);
            }
        }

        /// <summary>
        /// Returns a zero-size envelope at the map point under the control's centre, or null when
        /// the control is not registered. Without a PointLocator the placement is TopRight with
        /// zero offsets. Example, TopRight: the map's top-right corner is at screen (800, 0),
        /// offsets are (10, 5) and the control is 100 by 40, so the centre is (800 - (10 + 50), 0 +
        /// (5 + 20)) = (740, 25), which ScreenToMap turns into map coordinates.
        /// </summary>
        private Envelope GetEnvelope(UserControl userControl)
        {
            Envelope envelope = null;
            UIElement uiElement = userControl;
            var width = userControl.ActualWidth;
            var height = userControl.ActualHeight;
            if (!_elementsList.ContainsKey(uiElement))
                return null;
            var id = _elementsList[uiElement];
            // Relies on _graphicsById holding every key of _elementsList.
            var graphicShape =  _graphicsById[id];

            var placement = PointLocatorPlacement.TopRight;
            var pointLocator = graphicShape.Shape as PointLocator;
            double xOffset = 0, yOffset = 0;
            if (pointLocator != null)
            {
                placement = pointLocator.Placement;
                xOffset = pointLocator.OffsetX;
                yOffset = pointLocator.OffsetY;
            }
            MapPoint pt = null;
            var pxY = new Point();
           
            if (placement == PointLocatorPlacement.TopLeft)
            {
                pt = new MapPoint(_esriMap.Extent.XMin, _esriMap.Extent.YMax);
                // The top-left corner is taken as screen origin (0, 0) rather than from
                // MapToScreen.
                pxY = new Point(0, 0);
              
                pxY.X =pxY.X+(xOffset + width / 2);
                pxY.Y =pxY.Y+ (yOffset + height / 2);
                
            }
            else if (placement == PointLocatorPlacement.TopRight)
            {
                
                pt = new MapPoint(_esriMap.Extent.XMax, _esriMap.Extent.YMax);
                pxY = _esriMap.MapToScreen(pt);
                pxY.X =pxY.X- (xOffset + width / 2);
                pxY.Y =pxY.Y+ (yOffset + height / 2);
            }
            else if (placement == PointLocatorPlacement.BottomRight)
            {
                pt = new MapPoint(_esriMap.Extent.XMax, _esriMap.Extent.YMin);
                pxY = _esriMap.MapToScreen(pt);
                pxY.X =pxY.X- (xOffset + width / 2);
                pxY.Y = pxY.Y- (yOffset + height / 2);
            }
            else if (placement == PointLocatorPlacement.BottomLeft)
            {
                pt = new MapPoint(_esriMap.Extent.XMin, _esriMap.Extent.YMin);
                pxY = _esriMap.MapToScreen(pt);
                pxY.X =pxY.X+ (xOffset + width / 2);
                pxY.Y =pxY.Y- (yOffset + height / 2);
            }
            else if (placement == PointLocatorPlacement.PercentTopLeft)
            {
                pt = new MapPoint(_esriMap.Extent.XMin, _esriMap.Extent.YMax);
                pxY = new Point(0, 0);
                double actualXOffset=0.0, actualYOffset = 0.0;
                // Percent offsets from 0 to 1 are fractions of the map's pixel size; a value above
                // 1 counts as 0. Example: 0.25 on an 800-pixel map gives 200 pixels, plus half the
                // control width.
                if(xOffset <= 1)
                     actualXOffset = _esriMap.ActualWidth * xOffset;
                if(yOffset <= 1)
                     actualYOffset = _esriMap.ActualHeight * yOffset;
                pxY.X =pxY.X+(actualXOffset + width / 2);
                pxY.Y =pxY.Y+ (actualYOffset + height / 2);

            }
            else if (placement == PointLocatorPlacement.PercentBottomRight )
            {

                pt = new MapPoint(_esriMap.Extent.XMax, _esriMap.Extent.YMin);
                pxY = _esriMap.MapToScreen(pt);
                double actualXOffset = 0.0, actualYOffset = 0.0;
                if (xOffset <= 1)
                    actualXOffset = _esriMap.ActualWidth * xOffset;
                if (yOffset <= 1)
                    actualYOffset = _esriMap.ActualHeight * yOffset;
                pxY.X = pxY.X - (actualXOffset + width / 2);
                pxY.Y = pxY.Y - (actualYOffset + height / 2);
            }
            // pt stays null for any placement other than these six, and the null envelope then
            // makes AddGraphic remove the graphic.
            if (pt != null)
            {
                pt = _esriMap.ScreenToMap(pxY);
                envelope = new Envelope(pt, pt);
            }
            return envelope;
        }

        /// <summary>
        /// Centres the element on the mouse position; the element moves even if it is not
        /// registered.
        /// </summary>
        private void MoveUiElement(object sender, MouseEventArgs e)
        {
            UIElement uiElement = (UIElement)sender;
                Point pos = e.GetPosition(_esriMap);

                MapPoint p = _esriMap.ScreenToMap(pos);

                Envelope envelope = new Envelope(p, p);
                SetEnvelope(uiElement, envelope);

                if (!_elementsList.ContainsKey(uiElement))
                    return ;
                var id = _elementsList[uiElement];
                var graphicShape = _graphicsById[id];

              
                var pointLocator = graphicShape.Shape as PointLocator;
            // Inverts the percent arithmetic of GetEnvelope, so the next repositioning keeps the
            // element where it was dropped. Example, PercentBottomRight: map 800 wide, mouse x
            // 600, control 100 wide gives px = 1 - (650 / 800) = 0.1875, and GetEnvelope then
            // yields 800 - (150 + 50) = 600.
            if (pointLocator != null && (pointLocator.Placement == PointLocatorPlacement.PercentTopLeft || pointLocator.Placement == PointLocatorPlacement.PercentBottomRight))
            {
                var userControl = uiElement as UserControl;
                double width = 0.0, height = 0.0;
                if (userControl != null)
                {
                    width = userControl.ActualWidth;
                    height = userControl.ActualHeight;
                }
                var mapWidth = _esriMap.ActualWidth;
                var px = (pos.X - width / 2.0) / mapWidth;
                if (pointLocator.Placement == PointLocatorPlacement.PercentBottomRight)
                {
                    px = (pos.X + width / 2.0) / mapWidth;
                    // Bottom-right offsets are measured from the right and bottom edges, hence the
                    // complement.
                    px = 1 - px;
                }
                var mapHeight = _esriMap.ActualHeight;
                var py = (pos.Y - height / 2.0) / mapHeight;
                if (pointLocator.Placement == PointLocatorPlacement.PercentBottomRight)
                {
                    py = (pos.Y + height / 2.0) / mapHeight;
                    py = 1 - py;
                }
               
                pointLocator.OffsetX = px;
                pointLocator.OffsetY = py;
            }
        }
        void uiElement_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging happens only while the left button is held.
            if (e.LeftButton == MouseButtonState.Pressed)
                MoveUiElement(sender, e);
        }
        internal void AddGraphics(List<IGraphicShape> graphicShapes)
        {
            foreach (var graphicShape in graphicShapes)
            {
                AddGraphic(graphicShape);
            }
        }

        /// <summary>
        /// Keeps the interface Id and the ElementLayer ID equal.
        /// </summary>
        string IBasicLayer.Id
        {
            get {
                return _id;
            }
            set
            {
                _id = value;
                base.ID = value;
            }
        }

        internal void AddGraphic(IGraphicShape graphicShape, IGraphicText graphicText)
        {
            AddGraphic(graphicShape);
            AddGraphic(graphicText);
        }

        private void AddGraphic(IGraphicText graphicText)
        {

        }

        // Child elements collection
        private void Add(IGraphicShape graphicShape, UIElement uiElement)
        {
            var shapeId = graphicShape.Shape.Id;
            if (_graphicsById.ContainsKey(shapeId))
                _graphicsById.Remove(shapeId);
            _graphicsById.Add(shapeId, graphicShape);

            List<UIElement> list = new List<UIElement>();
            if (_graphicsList.ContainsKey(shapeId))
            {
                list = _graphicsList[shapeId];
                _graphicsList.Remove(shapeId);
            }
            list.Add(uiElement);
            _graphicsList[shapeId] = list;
            _elementsList[uiElement] = shapeId;
        }
        /// <summary>
        /// Returns the first element stored under the Id, or null for an unknown Id.
        /// </summary>
        internal UIElement Get(string id)
        {
            UIElement uiElement = null;
            if (_graphicsList.ContainsKey(id))
            {
                uiElement =  _graphicsList[id][0];
            }
            return uiElement;
        }
        /// <summary>
        /// Returns the stored list itself, not a copy, or null for an unknown Id.
        /// </summary>
        internal List<UIElement> GetAll(string id)
        {
            List<UIElement> uiElements = null;
            if (_graphicsList.ContainsKey(id))
            {
                uiElements = _graphicsList[id];
            }
            return uiElements;
        }
        /// <summary>
        /// Takes every element of the Id off the layer and out of the reverse map; an unknown Id
        /// does nothing.
        /// </summary>
        internal void RemoveGraphic(string id)
        {
            if (_graphicsList.ContainsKey(id))
            {
                var uiElements = _graphicsList[id];
                foreach (var uiElement in uiElements)
                {
                    Children.Remove(uiElement);
                    _elementsList.Remove(uiElement);
                }
                _graphicsList.Remove(id);
                _graphicsById.Remove(id);
            }
        }
        internal bool Has(string graphicShapeId)
        {
            return _graphicsById.ContainsKey(graphicShapeId);
        }
        public IExtent Extent { get
        {
            return GetAreaOfInterest();
        } }
        /// <summary>
        /// Unions the envelopes of the layer's children into one extent, computed once and then
        /// served from the cache until ClearUI.
        /// </summary>
        private IExtent GetAreaOfInterest()
        {
            if (!_validExtent)
            {
                _extent = null;
                // An empty layer has no extent and returns null.
                if (_graphicsList.Count == 0) return null;
                foreach (string key in _graphicsList.Keys)
                {
                    var uiElementList = _graphicsList[key];
                    foreach (UIElement uiElement in Children)
                    {
                            var envelope = ElementLayer.GetEnvelope(uiElement);
                            var extent = Shape.GeometryFactory.Extent(envelope.Extent) as Extent;
                            if (_extent == null)
                                _extent = extent;
                            else if (extent != null)
                                _extent = _extent.Union(extent);
                    }
                }
                _validExtent = true;
            }
            return _extent;
        }

        internal void Clear()
        {
            // Children belong to the UI thread, so the clear runs synchronously on the map's
            // dispatcher and Clear can be called from other threads.
            _esriMap.Dispatcher.Invoke(ClearUI, DispatcherPriority.Normal);
        }
        internal void ClearUI()
        {
            _graphicsById.Clear();
            _graphicsList.Clear();
            _elementsList.Clear();
            // Lets the next Extent read recompute.
            _validExtent = false;
            Children.Clear();
        }
        #endregion
        /// <summary>
        /// The finalizer delegates to Dispose.
        /// </summary>
        ~ GraphicElementLayer() {
            Dispose();
        }
        public void Dispose() {
            // _disposed is set first, so later calls, including the finalizer's, do nothing.
            if (!_disposed) {
                // Exceptions from unsubscribing or clearing are swallowed, so disposal always
                // finishes and suppresses finalization.
                try {
                    _disposed = true;
                    UnSubscribe();
                    Clear();
                }
                catch(Exception) {}
                GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// Detaches the map and element handlers; it finds the elements through _elementsList, so
        /// it must run before that dictionary is cleared.
        /// </summary>
        public void UnSubscribe() {
            _esriMap.ExtentChanged -= _esriMap_ExtentChangedRePosition;
            _esriMap.ExtentChanging -= _esriMap_ExtentChangedRePosition;
            foreach(UIElement uiElement in _elementsList.Keys) {
                UserControl userControl = uiElement as UserControl;
                uiElement.MouseMove -= uiElement_MouseMove;
                if(userControl != null) {
                    userControl.SizeChanged -= userControl_SizeChanged;
                }
            }
        }
    }
}
