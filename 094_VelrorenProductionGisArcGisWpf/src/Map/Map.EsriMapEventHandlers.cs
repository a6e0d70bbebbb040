/*
 * Handles events raised by the ESRI WPF map inside the GIS map part and exposes the part's
 * map-level properties. Mouse input is routed by the toolbar's current operation type: it drives
 * manual panning, vertex-edit pre-selection and double-click identification of graphics. Changes
 * to the map's layer collection keep the _layers dictionary, the active layer, the top and bottom
 * ordering lists and the constrained extent in step, and they raise the module's layer events.
 * Extent changes are first checked against the constrained extent. Shape record set layers are
 * then regenerated and scalable wrapper set symbols are resized before the extent-updated event
 * fires.
 */
#region Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Bing;
using ESRI.ArcGIS.Client.Geometry;
using ESRI.ArcGIS.Client.Symbols;
using ESRI.ArcGIS.Client.Toolkit;
using ESRI.ArcGIS.Client.Toolkit.DataSources;
using Velroren.Production.Gis.ArcGisWpf.Data;
using Velroren.Production.Gis.ArcGisWpf.Layer;
using Velroren.Production.Gis.ArcGisWpf.ToolBar;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.Map;
using ArcGISLayers = ESRI.ArcGIS.Client.GraphicsLayer;
using Color = System.Windows.Media.Color;
using DragDropObject = Velroren.Production.Gis.Map.DragDropObject;
using Envelope = ESRI.ArcGIS.Client.Geometry.Envelope;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using System.Windows.Threading;
using Velroren.Production.Gis.Utilities;

#endregion

namespace Velroren.Production.Gis.ArcGisWpf.Map
{
    /// <summary>
    /// This class is the ArcGis Map. 
    /// The Map is a UI component in GIS modules and wrapped within the MapControlArcGisWpf.
    /// </summary>
    internal partial class Map : IMapPart {

        #region "Delegates and Events"

        #region Unsubscribe to the Map events

        /// <summary>
        /// Detaches the handlers this class attaches to the ESRI map, on whatever instance _esriMap
        /// holds when it runs. The casts are needed because the mouse, key and size events are
        /// declared on the WPF base types Control, UIElement and FrameworkElement rather than on
        /// the map class.
        /// </summary>
        private void UnSubscribeToMapEvents() {
            // Event Layers (ESRI.ArcGIS.Client.Map Class)
            _esriMap.ExtentChanged -= _esriMap_ExtentChanged;
            ((ObservableCollection<ESRI.ArcGIS.Client.Layer>)_esriMap.Layers).CollectionChanged -= Layers_CollectionChanged;

            // These events are in the actual layers
            ((Control)_esriMap).MouseDoubleClick -= _esriMap_MouseDoubleClick;
            ((UIElement)_esriMap).PreviewMouseDown -= _esriMap_PreviewMouseDown;
            ((UIElement)_esriMap).MouseDown -= _esriMap_MouseDown;
            ((UIElement)_esriMap).MouseUp -= _esriMap_MouseUp;
            ((UIElement)_esriMap).KeyDown -= _esriMap_KeyDown;
            ((UIElement)_esriMap).KeyUp -= _esriMap_KeyUp;
            ((FrameworkElement)_esriMap).SizeChanged -= _esriMap_SizeChanged;
            ((UIElement)_esriMap).MouseMove -= _esriMap_MouseMove;
        }

        #endregion

        #region Map events subscribers

        /// <summary>
        /// This event handler allows the default pan tool to be executed.
        /// </summary>
        /// <param name="sender"></param> 
        /// <param name="e"></param>
        private void _esriMap_MouseMove(object sender, MouseEventArgs e) {
            // Panning only runs while the left button is held and the toolbar's functional
            // operation is PAN. Marking the event handled then keeps other handlers from also
            // treating the drag as input.
            if (e.LeftButton == MouseButtonState.Pressed) {
                ToolBar.ToolBar toolBar = _toolBar as ToolBar.ToolBar;
                OperationType toolGroup = toolBar.GetCurrentToolFunctionalOperationType();
                // Default implementation, pan the map when the mouse draws.
                if (toolGroup == OperationType.PAN) {
                    Pan(e);
                    e.Handled = true;
                }
            }

            // The mouse-move notification is raised on every move, whether or not a pan happened,
            // and always with null arguments.
            RaiseMapMouseMoveEvent(null);
            // Do not set event's Handled
        }

        /// <summary>
        /// Pans by the screen distance the cursor moved since the last sample, so the map follows
        /// the cursor. The previous position is measured relative to BaseMap, the same element used
        /// here.
        /// </summary>
        private void Pan(MouseEventArgs e) {
            MapControlArcGisWpf mapControl = ((IMapParts)this).ParentControl as MapControlArcGisWpf;
            Point screenPoint = e.GetPosition((IInputElement)mapControl.BaseMap);
            // A -1 in either coordinate marks that there is no previous sample, so that move only
            // records the position and does not shift the map.
            if (_previousPanPosition.X != -1 && _previousPanPosition.Y != -1) {
                double dx = screenPoint.X - _previousPanPosition.X;
                double dy = screenPoint.Y - _previousPanPosition.Y;
                MapPoint p1 = _esriMap.Extent.GetCenter();
                Point p2 = _esriMap.MapToScreen(p1);
                // The map centre's screen point is shifted opposite to the cursor's motion. For
                // example, a move from (100,100) to (110,105) gives dx=10 and dy=5, so the centre
                // moves by (-10,-5) and the content appears to slide 10 right and 5 down.
                p2.X += -dx; p2.Y += -dy;
                p1 = _esriMap.ScreenToMap(p2);
                _esriMap.PanTo(p1);
            }

            // Every call stores the current point, so the next move is measured from here.
            _previousPanPosition = screenPoint;
        }

        /// <summary>
        /// The press point is stored in both screen coordinates (relative to BaseMap) and map
        /// coordinates, before any toolbar handling, for use by later mouse handlers.
        /// </summary>
        private void _esriMap_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            MapControlArcGisWpf mapControl = ((IMapParts)this).ParentControl as MapControlArcGisWpf;
            _mouseDownPoint = e.GetPosition((IInputElement)mapControl.BaseMap);
            _mouseDownMapPoint = _esriMap.ScreenToMap(_mouseDownPoint);
            if (_toolBar != null) {
                // PreSelect function.
                ToolBar.ToolBar sys = _toolBar as ToolBar.ToolBar;
                // The second press of a double click always clears pre-selection and skips the
                // tool check, leaving the press for the double-click handler.
                if (e.ClickCount == 2) {
                    sys.PreSelect(false);
                    return;
                }
                OperationType toolType = (_toolBar as ToolBar.ToolBar).GetCurrentToolFunctionalOperationType();
                // The vertex-editing tools turn pre-selection on only when CanExecuteOperation
                // allows the operation on SelectedLayer. If it does not, PreSelect is not called
                // and the previous state stays.
                if (toolType == OperationType.EDIT_MOVE_VERTEX || toolType == OperationType.EDIT_VERTEX_ADDDELETE) {
                    if (CanExecuteOperation(toolType, SelectedLayer)) {
                        sys.PreSelect(true);
                    }
                } else {
                    // Any other tool turns pre-selection off.
                    sys.PreSelect(false);
                }
            }
        }

        /// <summary>
        /// Resolves a double click to the ID of a graphic on the selected layer and raises the map
        /// double-click event. It checks the layer's active graphic first, then hit-tests around
        /// the click. When nothing is found, it raises the event with a null ID.
        /// </summary>
        private void _esriMap_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            ToolBar.ToolBar toolBar = _toolBar as ToolBar.ToolBar;
            OperationType toolType = toolBar.GetCurrentToolFunctionalOperationType();
            // For these selection, stroke, measuring and pan tools the handler returns without
            // touching e.Handled, so the double click stays free for other handlers.
            if (toolType == OperationType.INTERSECTION_SELECT ||
                toolType == OperationType.TOUCHES_SELECT ||
                toolType == OperationType.CONTAIN_SELECT ||
                toolType == OperationType.INSERT_STROKE ||
                toolType == OperationType.MEASURE_LENGTH ||
                toolType == OperationType.PAN) {
                return;
            }
            
            // From this point the double click is consumed, whatever the outcome.
            e.Handled = true;

            // Test is they double clicked a graphic.
            GraphicsLayer layer = SelectedLayer as GraphicsLayer;
            // Both steps below need the selected layer to be a graphics layer. The active-graphic
            // check also needs the layer to implement ISelectableGraphicLayer.
            ISelectableGraphicLayer selectgraphicLayer = layer as ISelectableGraphicLayer;
            bool doubleClick = false;
            if (selectgraphicLayer != null) {
                Graphic graphic = selectgraphicLayer.ActiveGraphic;
                if (graphic != null) {
                    // An active graphic on a wrapper set layer counts as handled without raising
                    // any event.
                    if (selectgraphicLayer is WrapperSetGraphicLayer) {
                        doubleClick = true;
                    } else {
                        // For other layers, the event is raised only when the active graphic
                        // carries a string ID. Otherwise the hit test below still runs.
                        string id = MapUtilities.GetValue(graphic, ArcGisWpf.Data.LayerFieldName.ID) as string;
                        if (id != null) {
                            ValueEventArgs<string> idValue = new ValueEventArgs<string>(id);
                            RaiseMapDoubleClickEvent(idValue);
                            doubleClick = true;
                        }
                    }
                }
            }

            // Hit testing only happens when the active-graphic step did not handle the click.
            if (!doubleClick) {
                MapControlArcGisWpf mapControl = ((IMapParts)this).ParentControl as MapControlArcGisWpf;
                Point screenPoint = e.GetPosition((IInputElement)mapControl.BaseMap);
                MapPoint mapPoint = _esriMap.ScreenToMap(screenPoint);
                if (Application.Current != null) {
                    UIElement mainApp = Application.Current.MainWindow;
                    if (mainApp != null) {
                        // FindGraphicsInHostCoordinates works in host-window coordinates, so the
                        // point is moved from map-relative to main-window coordinates when a main
                        // window exists.
                        screenPoint = _esriMap.TransformToVisual(mainApp).Transform(screenPoint);
                    }
                }

                // Check if there are any graphics available around the double click 
                // point and find the ID value for the selected layer.
                if (layer != null) {
                    //The Rect size can make big difference in selecting the graphics,  make it smaller, around 25 pixels under screen resolution, what we are seeing in general.
                    double pixelSize = 25;
                    // The rectangle spans 25 pixels left of and above the click point and ends at
                    // the point itself. For example, a click at (300,200) tests the area from
                    // (275,175) to (300,200).
                    double x = screenPoint.X - pixelSize;
                    double y = screenPoint.Y - pixelSize;
                    Rect screenRect = new Rect(x, y, pixelSize, pixelSize);
                    IEnumerable<Graphic> graphicsAtPoint = layer.FindGraphicsInHostCoordinates(screenRect);
                    List<Graphic> graphicsList = graphicsAtPoint.ToList();
                    if (graphicsList.Count > 0) {
                        ValueEventArgs<string> idValue = null;
                        foreach (Graphic g in graphicsList) {
                            string id = MapUtilities.GetValue(g, ArcGisWpf.Data.LayerFieldName.ID) as string;
                            // A graphic without its own ID falls back to its parent's ID. Graphics
                            // with neither are skipped.
                            if (id == null) {
                                id = MapUtilities.GetValue(g, Data.LayerFieldName.PARENTID) as string;
                            }

                            // The first graphic in hit-test order that has an ID wins. Both
                            // branches below break, so at most one graphic is used.
                            if (id != null) {
                                idValue = new ValueEventArgs<string>(id);
                                doubleClick = true;

                                // In place editing
                                List<Graphic> graphics = new List<Graphic>();
                                graphics.Add(g);
                                // An already selected graphic is left as it is.
                                if (g.Selected == true) {
                                    break;
                                } else {
                                    // An unselected graphic is selected through the toolbar's
                                    // current tool usage, so the double click also selects the
                                    // graphic for in-place editing.
                                    ControlToolUsage toolUsage = (_toolBar as ToolBar.ToolBar).GetToolUsage();
                                    GraphicLayerUtilities.SelectGraphics(selectgraphicLayer, graphics, toolUsage);
                                    break;
                                }
                            }
                        }

                        // The event is raised once, after the loop, with the ID of the chosen
                        // graphic.
                        if (idValue != null) {
                            RaiseMapDoubleClickEvent(idValue);
                        }
                    }
                }
            }

            // Listeners always get a double-click event for this click. A null ID means no graphic
            // was identified.
            if (!doubleClick) {
                RaiseMapDoubleClickEvent(new ValueEventArgs<string>(null));
            }
        }

        #endregion

        #region Map specific events

        /// <summary>
        /// Raise events when a layer is added/removed or the collection is reset.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Layers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // When the map has no layers, the extent flag is reset so that MaintainExtent
            // recomputes the constrained extent once the next layer arrives.
            if (((Collection<ESRI.ArcGIS.Client.Layer>)_esriMap.Layers).Count == 0) {
                _extentMaintainedEnforced = false;
            }

            // Only Add and Remove update the bookkeeping. A Reset is handled below, and any other
            // action is ignored here.
            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Remove) {
                IList newItems = e.NewItems, oldItems = e.OldItems;
                if (newItems != null && newItems.Count > 0) {
                    foreach (ESRI.ArcGIS.Client.Layer layer in newItems) {
                        // Layers with a null ID, or with an ID already in _layers, are skipped
                        // entirely. A duplicate ID therefore neither raises the added notification
                        // nor consumes an ignore entry.
                        if (layer.ID != null && !_layers.ContainsKey(layer.ID)) {
                            _layers.Add(layer.ID, layer);
                            // _ignoreLayerAdded suppresses the added handling for one addition of
                            // that layer. The entry is removed once used, so a later re-add is
                            // processed normally.
                            if (!_ignoreLayerAdded.Contains(layer)) {
                                OnLayerAdded(layer);
                            } else {
                                _ignoreLayerAdded.Remove(layer);
                            }
                        }
                    }
                }

                if (oldItems != null && oldItems.Count > 0) {
                    foreach (ESRI.ArcGIS.Client.Layer layer in oldItems) {
                        if (layer.ID != null) {
                            // Removal is keyed by ID. Any tracked set name with that ID is dropped
                            // as well, so the name counts as new if it is added again.
                            _layers.Remove(layer.ID);
                            if (_existingSets.Contains(layer.ID)) {
                                _existingSets.Remove(layer.ID);
                            }

                            // _ignoreLayerRemoved works like _ignoreLayerAdded: it skips the
                            // deleted handling once for that layer, then the entry is removed.
                            if (!_ignoreLayerRemoved.Contains(layer)) {
                                OnLayerDeleted(layer);
                            } else {
                                _ignoreLayerRemoved.Remove(layer);
                            }
                        }
                    }
                }
            } else if (_serverLayer != null && e.Action == NotifyCollectionChangedAction.Reset) {
                // A Reset only triggers a redraw once a map server layer has been recorded by
                // OnLayerAdded.
                RefreshMap();
            }
        }

        /// <summary>
        /// Whichever of the two layers is moved last is the one that ends up topmost. Each layer is
        /// only moved when its field is set.
        /// </summary>
        private void MoveGraphicLayersToTop() {
            if (_graphicLayer != null) {
                MoveLayer((ESRI.ArcGIS.Client.Layer)_graphicLayer, MoveLayerPositionType.TOP);
            }

            if (_graphicElementLayer != null) {
                MoveLayer((ESRI.ArcGIS.Client.Layer)_graphicElementLayer, MoveLayerPositionType.TOP);
            }
        }

        /// <summary>
        /// Forces the layers to redraw without changing what the user sees. It zooms to an expanded
        /// copy of the extent and then straight back to the saved extent.
        /// </summary>
        private void RefreshMap() {
            // An awkward workaround is. But, 
            // _esriMap.Refresh() does not work for wms!
            Envelope extent = _esriMap.Extent;
            // The saved extent is the one restored afterwards, so the net view is unchanged.
            Envelope newExtent = MapUtilities.Expand(_esriMap.Extent, 1, 1);
            _esriMap.ZoomTo(newExtent);
            _esriMap.ZoomTo(extent);
        }

        /// <summary>
        /// Moves every map server layer collected by OnLayerAdded to the bottom of the draw order.
        /// </summary>
        private void MoveLayersInUIThread() {
            foreach (ESRI.ArcGIS.Client.Layer layer in _bottomList) {
                MapUtilities.MoveLayerToBottom(_esriMap, layer);
            }

            // Clearing the list after the moves means each collected layer is moved only once.
            _bottomList.Clear();
        }

        /// <summary>
        /// Handles a layer that has really been added to the map. Layer types used for graphics,
        /// graphic elements and labels skip the active-layer, persistence, ordering and event
        /// steps. MaintainExtent runs for every non-null layer.
        /// </summary>
        private void OnLayerAdded(object item) {
            ESRI.ArcGIS.Client.Layer layer = item as ESRI.ArcGIS.Client.Layer;
            if (layer != null) {
                // The new layer becomes the active layer. If the layer is external, it is also
                // recorded for persistence.
                if (!(layer is GraphicLayer) &&
                    !(layer is GraphicElementLayer) &&
                    !(layer is Velroren.Production.Gis.ArcGisWpf.Layer.LabelGraphicLayer)) {
                    // Sync ActiveLayer with the map layer.
                    ActiveLayer = layer;

                    // Persist external layer just added by UI.
                    PersistUserAddedExternalLayer(layer);

                    // Map server layers are queued for the bottom of the draw order, and the most
                    // recently added one becomes _serverLayer. All other layers go to the top
                    // list.
                    if (!MapUtilities.IsMapServerLayer(layer)) {
                        _topList.Add(layer);
                    } else {
                        _bottomList.Add(layer);
                        _serverLayer = layer;
                    }

                    StringEventArgs args = new StringEventArgs(layer.ID);
                    // The added event is queued on the map's dispatcher at Normal priority rather
                    // than raised here. Subscribers therefore run after the current collection
                    // change has finished.
                    DelayedRaiseMapLayerAddedEvent(args);
                }

                // Runs even for graphic and label layers, so the first layer of any kind sets the
                // constrained extent.
                MaintainExtent();
            }
        }

        /// <summary>
        /// Computes the constrained extent from the map's coordinate system once per non-empty map.
        /// Layers_CollectionChanged clears the flag when the map empties.
        /// </summary>
        private void MaintainExtent() {
            if (!_extentMaintainedEnforced && ((Collection<ESRI.ArcGIS.Client.Layer>)_esriMap.Layers).Count > 0) {
                MapUtilities._constrainedExtent = Velroren.Production.Gis.Utilities.GeneralMapUtilities.GetMaxExtent(GeometryFactory.CoordinateSystem(_esriMap.SpatialReference));
                _extentMaintainedEnforced = true;
            }
        }

        /// <summary>
        /// Handles a layer that has really been removed. Only standard layers raise the deleted
        /// event, and this happens synchronously, unlike the queued added event.
        /// </summary>
        private void OnLayerDeleted(object item) {
            ESRI.ArcGIS.Client.Layer layer = item as ESRI.ArcGIS.Client.Layer;

            // Because of the order of the checks, the layer is passed to IsStandardLayer before it
            // is checked for null.
            if (MapUtilities.IsStandardLayer(layer) && layer != null) {
                // Sync ActiveLayer with the map layer.

                if (ActiveLayer != null && layer.ID == ActiveLayer.ID && ((Collection<ESRI.ArcGIS.Client.Layer>)_esriMap.Layers).Count > 0) {
                    // When the active layer is deleted, the first remaining layer takes its place.
                    // The ActiveLayer setter ignores graphic and label layers, so if layer 0 is
                    // one of those the previous value stays. If the map is now empty, nothing
                    // changes.
                    ESRI.ArcGIS.Client.Layer aLayer = ((Collection<ESRI.ArcGIS.Client.Layer>)_esriMap.Layers)[0];
                    if (aLayer.ID != null) {
                        ActiveLayer = aLayer;
                    } else {
                        ActiveLayer = null;
                    }
                }

                // The event carries the deleted layer's ID.
                StringEventArgs args = new StringEventArgs(layer.ID);
                RaiseMapLayerDeletedEvent(args);
            }
        }

        #endregion

        #region Layer

        /// <summary>
        /// Sync establised internal layer with the esri map layer.
        /// </summary>
        private ESRI.ArcGIS.Client.Layer ActiveLayer {
            get { return _activeLayer; }
            // Graphic and label layers are never stored as the active layer. Assigning one leaves
            // the previous value in place and raises no event.
            set {
                GraphicLayer gLayer = value as GraphicLayer;
                LabelGraphicLayer lglayer = value as LabelGraphicLayer;
                if (gLayer == null && lglayer == null) {
                    _activeLayer = value;
                    // A null assignment clears the active layer without raising an event.
                    // Otherwise the selected event carries SelectedLayerName rather than the
                    // assigned layer's ID.
                    if (value != null) {
                        StringEventArgs args = new StringEventArgs(SelectedLayerName);
                        RaiseMapLayerSelectedEvent(args);
                    }
                }
            }
        }

        /// <summary>
        /// GisLoadingLayer
        /// </summary>
        public object LoadingLayer { get { return _loadingLayer; } set { _loadingLayer = value; } }

        #endregion

        #region Application settings persistence

        /// <summary>
        /// Records a layer in _addedLayers only when all of these hold: its ID names an external
        /// layer, the name is not already recorded, the layer is not a map server layer, the name
        /// is not a base map name, and HasLayer confirms it. Each name is recorded at most once.
        /// </summary>
        private void PersistUserAddedExternalLayer(ESRI.ArcGIS.Client.Layer layer) {
            if (layer != null) {
                string name = layer.ID;
                if (IsExternalLayer(name) && !_addedLayers.ContainsKey(name) && !MapUtilities.IsMapServerLayer(layer) &&
                    !_baseMapLayerNames.Contains(name)) {
                    if (HasLayer(name)) {
                        _addedLayers.Add(name, layer);
                    }
                }
            }
        }

        #endregion

        #region Tool function

        /// <summary>
        /// A name counts as a set if any of the set collections or set checks recognises it.
        /// </summary>
        public bool IsSet(string name) {
            bool isSet = IsNetworkSetLayer(name) || IsShapeRecordSetLayer(name) || IsAnimationSetLayer(name) || IsRasterSetLayer(name) ||
                IsMapServiceSetLayer(name) || IsWrapperSetLayer(name) || IsEmptySet(name);

            return isSet;
        }

        public bool IsExternalLayer(string name) {
            // Since IsGridLayer always returns false, a name is external exactly when it is not a
            // set.
            bool isExternalLayer = !IsSet(name) && !IsGridLayer(name);
            return isExternalLayer;
        }

        /// <summary>
        /// Never return true since Gis with Mapinfowpf
        /// has never implemented the grid layer.
        /// </summary>  
        private bool IsGridLayer(string name) {
            return false;
        }

        private bool IsAnimationSetLayer(string name) {
            return _animationSetCollection.GetLayer(name) != null;
        }


        private bool IsRasterSetLayer(string name) {
            return _rasterSetCollection.GetLayer(name) != null;
        }

        #endregion

        #region Map Events

        /// <summary>
        /// The argument arrives as object so it can be passed through the dispatcher. If it is not
        /// a StringEventArgs, subscribers receive null arguments.
        /// </summary>
        internal virtual void RaiseMapLayerAddedEvent(object arg) {
            StringEventArgs args = arg as StringEventArgs;
            if (OnMapLayerAdded != null) {
                OnMapLayerAdded(this, args);
            }
        }

        internal virtual void RaiseMapLayerAddedFailedEvent(object arg) {
            StringEventArgs args = arg as StringEventArgs;
            if (MapLayerAddedFailed != null) {
                MapLayerAddedFailed(this, args);
            }
        }

        /// <summary>
        /// The delegate and the arguments are queued on the ESRI map's dispatcher. The call returns
        /// before subscribers run.
        /// </summary>
        internal virtual void DelayedRaiseMapLayerAddedEvent(StringEventArgs args) {
            _esriMap.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new RaiseMapLayerAddedEventDelegate(DelayedRaiseMapLayerAddedEventDelegate), args);
        }

        /// <summary>
        /// Dispatcher callback that forwards the queued arguments to RaiseMapLayerAddedEvent.
        /// </summary>
        internal virtual void DelayedRaiseMapLayerAddedEventDelegate(object args) {
            RaiseMapLayerAddedEvent(args);
        }

        internal virtual void RaiseMapLayerDeletedEvent(StringEventArgs args) {
            if (MapLayerDeleted != null) {
                MapLayerDeleted(this, args);
            }
        }

        #endregion

        #region Map specific properties

        /// <summary>
        /// Whenever the map is pan or zoom, set the old extent.
        /// </summary>
        /// <param name="sender"></param> 
        /// <param name="e"></param>
        private void _esriMap_ExtentChanged(object sender, ExtentEventArgs e) {
            // Validates the new extent, regenerates shape record set layers, rescales wrapper set
            // symbols when the resolution changed, and then publishes the old extent.
            Velroren.Production.Gis.Shape.Extent newExtent;
            // With no old extent, as on the first extent change, the constraint check is skipped.
            if (e.OldExtent != null) {
                newExtent = new Velroren.Production.Gis.Shape.Extent(GeometryFactory.Extent(e.NewExtent));
                if (!MapUtilities.CanZoomToExtent(newExtent)) {
                    // constrain extent doesn't work for bing map.
                    // set to old extent
                    MapUtilities.RestoreConstrainedExtent(_esriMap);
                    // Returning here also skips layer regeneration, the extent-updated event and
                    // the stored resolution. The next check therefore still compares against the
                    // last accepted resolution.
                    return;
                }
            }

            //Regenerate shapeRecordSets
            foreach (string name in _shapeRecordSetCollection.GetList()) {
                // Every shape record set layer is told about the new extent on each accepted
                // change, including pure pans.
                ShapeRecordSetGraphicLayer shapeRecordLayer = _shapeRecordSetCollection.GetLayer(name) as ShapeRecordSetGraphicLayer;
                shapeRecordLayer.ExtentChanged();
            }

            //Resize symbol
            foreach (string name in _wrapperSetSetCollection.GetList()) {
                Velroren.Production.Gis.Layer.IBasicLayer basicLayer = _wrapperSetSetCollection.GetLayer(name);
                ESRI.ArcGIS.Client.GraphicsLayer graphicsLayer = basicLayer as ESRI.ArcGIS.Client.GraphicsLayer;
                WrapperSetGraphicLayer wrapperLayer = basicLayer as WrapperSetGraphicLayer;
                // Empty wrapper layers are skipped.
                if (wrapperLayer.Count == 0) {
                    continue;
                }

                IScalableSetLayer scalableLayer = basicLayer as IScalableSetLayer;
                object wrapperSet = wrapperLayer.WrapperSet;
                ISymbolScalableSet symblolScalableSet = wrapperSet as ISymbolScalableSet;
                // Symbols are only rescaled for scalable layers with ScaledSymbol set, and only
                // when the resolution differs from the one stored at the end of the last accepted
                // change. A pan that keeps the resolution leaves the symbols alone.
                if (scalableLayer != null && scalableLayer.ScaledSymbol && _resolution != _esriMap.Resolution) {
                    double symbolScale = 1;
                    //using esri full extent is too slow.
                    Envelope oldExtent = e.OldExtent;
                    Envelope currExtent = e.NewExtent;
                    Envelope fullExtent = wrapperLayer.FullExtent;
                    // The layer's full extent is reprojected to the current extent's spatial
                    // reference when their WKIDs differ, so that all four extents passed on share
                    // one coordinate system.
                    if (fullExtent.SpatialReference.WKID != currExtent.SpatialReference.WKID) {
                        fullExtent = GeometryFactory.Envelope(fullExtent, GeometryFactory.CoordinateSystem(currExtent.SpatialReference));
                    }

                    Envelope dataExtent = _esriMap.Layers.GetFullExtent();
                    // A scale callback on the wrapper set replaces the default scale computation
                    // and receives the same old, current, full and data extents.
                    if (symblolScalableSet.GetSymbolScaleCallBack == null) {
                        symbolScale = MapUtilities.GetMapScale(oldExtent, currExtent, fullExtent, dataExtent);
                    } else {
                        symbolScale = symblolScalableSet.GetSymbolScaleCallBack(wrapperSet, GeometryFactory.Extent(
                            oldExtent), GeometryFactory.Extent(currExtent), GeometryFactory.Extent(fullExtent), GeometryFactory.Extent
                            (dataExtent));
                    }

                    // The resulting scale is applied to the layer's graphics, using the layer's
                    // renderer and clusterer.
                    MapUtilities.Scale(wrapperLayer.Graphics, symbolScale, graphicsLayer.Renderer, graphicsLayer.Clusterer);
                }
            }

            // The old extent is published before the resolution is stored, so handlers run while
            // _resolution still holds the previous value.
            RaiseMapExtentUpdatedEvent(e.OldExtent);
            // Storing the resolution here is what the next change compares against to decide
            // whether to rescale symbols.
            _resolution = _esriMap.Resolution;
        }

        /// <summary>
        /// OldExtent
        /// </summary>
        public Envelope OldExtent { get { return _oldExtent; } }

        internal virtual void RaiseMapExtentUpdatedEvent(Envelope oldExtent) {
            // _oldExtent is set before subscribers are called, so handlers read the pre-change
            // extent through OldExtent. The event itself carries null arguments.
            _oldExtent = oldExtent;
            if (OnMapExtentUpdated != null) {
                OnMapExtentUpdated(this, null);
            }
        }

        #region ArcGIS Map API support

        /// <summary>
        /// Gets or sets the ESRI map.
        /// </summary>
        public ESRI.ArcGIS.Client.Map EsriMap {
            get {
                return _esriMap;
            }
            set {
                // Assigning only replaces the field. UnSubscribeToMapEvents detaches from
                // whichever instance the field holds at the time it runs.
                _esriMap = value;
            }
        }

        #endregion

        #region AMGIS7

        /// <summary>
        /// Sets layers are not selectable.
        ///</summary>    
        public void SetUnSelectableLayers() {
            string error = "SetUnSelectableLayers not implemented";
            MapUtilities.ShowException(null, error, true);
        }

        /// <summary>
        /// Mouse moves on the position of the target map point.
        ///</summary>    
        public void MoveTo(Gis.Shape.IPoint point) {
            string error = "MoveTo not implemented";
            MapUtilities.ShowException(null, error, true);
        }

        /// <summary>
        /// Raise the selected layers event.
        ///</summary>    
        public void RaiseSelectedEvent(StringEventArgs selectedName) {
            string error = "RaiseSelectedEvent not implemented";
            MapUtilities.ShowException(null, error, true);
        }

        internal virtual void RaiseMapLayerSelectedEvent(StringEventArgs args) {
            if (OnMapLayerSelected != null) {
                OnMapLayerSelected(this, args);
            }
        }

        internal virtual void RaiseMapLayerMovedEvent(StringEventArgs args) {
            if (OnMapLayerMoved != null) {
                OnMapLayerMoved(this, args);
            }
        }

        internal virtual void RaiseMapLayerUnSelectedEvent(StringEventArgs args) {
            if (OnMapLayerUnSelected != null) {
                OnMapLayerUnSelected(this, args);
            }
        }

        #region Some property which were from ICommon


        /// <summary>
        /// Loaded
        /// </summary>
        public bool Loaded { get { return IsLoaded(_filePath); } }

        /// <summary>
        /// Some configure not available yet
        /// </summary>    
        public void Configure() {
        }

        /// <summary>
        /// SetDragDropObject, not really using it now.
        ///</summary>    
        public void SetDragDropObject(DragDropObject dragDropObject, object control) {
            string error = "SetDragDropObject not implemented";
            MapUtilities.ShowException(null, error, true);
        }

        /// <summary>
        /// MapPart
        /// </summary>
        public IMapPart MapPart { get { return _map; } set { _map = value; } }

        /// <summary>
        /// OverviewMapPart
        /// </summary>
        public Gis.OverviewMap.IOverviewMapPart OverviewMapPart { get { return _overviewMap; } set { _overviewMap = value; } }

        /// <summary>
        /// TocPart
        /// </summary>
        public Gis.Toc.ITocPart TocPart { get { return _toc; } set { _toc = value; } }

        /// <summary>
        /// ToolBarPart
        /// </summary>
        public Gis.ToolBar.IToolBarPart ToolBarPart { get { return _toolBar; } set { _toolBar = value; } }

        /// <summary>
        /// StatusBarPart
        /// </summary>
        public Gis.StatusBar.IStatusBarPart StatusBarPart { get { return _statusBar; } set { _statusBar = value; } }

        /// <summary>
        /// LayoutPart
        /// </summary>
        public Gis.Layout.ILayoutPart LayoutPart { get { return _layout; } set { _layout = value; } }

        /// <summary>
        /// Custom
        /// </summary>    
        public object Custom { get { return _custom; } set { _custom = value; } }

        /// <summary>
        /// This control is the parent control that contains this map
        /// </summary>
        public object ParentControl { get { return _parent; } set { _parent = value; } }

        /// <summary>
        /// CoordinateSystem
        /// </summary>
        public Gis.Data.CoordinateSystem Crs {
            get {
                // The coordinate system is derived from the ESRI map's spatial reference on first
                // read and then cached. Setting it to null makes the next read derive it again.
                if (_crs == null) {
                    _crs = GeometryFactory.CoordinateSystem(EsriMap.SpatialReference);
                }

                return _crs;
            }

            set { _crs = value; }
        }

        public Unit Unit {
            get {
                // Without a MapUnit the unit is UNKNOWN.
                Unit unit = Unit.UNKNOWN;

                if (_mapUnit != null) {
                    unit = _mapUnit.Unit;
                }

                return unit;
            }
        }

        internal MapUnit MapUnit {
            get { return _mapUnit; }
            set { _mapUnit = value; }
        }

        /// <summary>
        /// DisplayUnit
        /// </summary>
        public Unit DisplayUnit {
            get { return _displayUnit; }
            set {
                _displayUnit = value;
                // Each assignment is also converted and pushed to the scale bar, so _scalebar must
                // already exist.
                _scalebar.DisplayUnit = MapUtilities.UnitToScaleBarUnit(_displayUnit);
            }
        }

        /// <summary> 
        /// DisplayZUnit  
        /// </summary>
        public Unit DisplayZUnit {
            get { return _displayZUnit; }
            set { _displayZUnit = value; }
        }

        /// <summary>
        /// GetScales not support yet
        /// </summary>
        /// <param name="scales"></param>
        /// <returns></returns>
        public bool GetScales(out List<string> scales) {
            scales = new List<string>();
            MapUtilities.ShowException(null, "GetScales not implemented", true);
            return false;
        }

        /// <summary>
        /// Visible
        /// </summary>
        public bool Visible { get { return _visible; } set { _visible = value; } }

        /// <summary>
        /// Type
        /// </summary>
        public MapSubType Type { get { return _type; } set { _type = value; } }

        /// <summary>
        /// Be sure that Layout is already set.
        /// </summary>
        public Gis.Shape.IExtent FullExtent { get { return GeometryFactory.Extent(_esriMap.Layers.GetFullExtent()); } }

        /// <summary>
        /// CurrentExtent of the map
        /// </summary>
        public Gis.Shape.IExtent CurrentExtent { get { return GeometryFactory.Extent(_esriMap.Extent); } }

        /// <summary>
        /// DataExtent
        /// </summary>
        public Gis.Shape.IExtent DataExtent { get { return GeometryFactory.Extent(_esriMap.Layers.GetFullExtent()); } }

        /// <summary>
        ///Get the Map point in Mapinfo. It is not the actual map point, 
        ///if the map is rotated or fliped.
        ///</summary>    
        public System.Windows.Point ToPixel(Gis.Shape.IPoint p) {
            return MapUtilities.ToPixel(_esriMap, p);
        }

        /// <summary>
        ///This function returns the real map points using 
        ///the input point. It is not the actual map point, 
        ///if the map is rotated or fliped.
        ///</summary>    
        public Gis.Shape.IPoint ToMap(System.Windows.Point p) {
            return GeometryFactory.InternalPoint(MapUtilities.ToMap(_esriMap, p));
        }

        /// <summary>
        /// Get the mouse position.
        /// </summary>     
        /// <returns>The mouse position.</returns>
        public Gis.Shape.IPoint MousePosition(out System.Windows.Point pixelPosition) {
            //This is not quite same with the MapInfo as MapInfo's pixelposition is not really a client coordinates,
            // it is relative to the map...  This is the best we can get from it, right?
            pixelPosition = (_statusBar as StatusBar.StatusBar).PixelMapPoint;
            // Both values come from the status bar's last recorded position rather than from the
            // live cursor. This requires the status bar part to be a StatusBar.StatusBar.
            return (_statusBar as StatusBar.StatusBar).InternalMapPoint;
        }

        /// <summary>
        /// Get the mouse left or right button is dragged or not.
        /// </summary> 
        /// <returns>The state of the mouse.</returns>
        public MapMouseButtonState MouseState(MapMouseButtonType type) {
            return (_statusBar as StatusBar.StatusBar).MouseState(type);
        }

        /// <summary>
        /// Raised by RaiseMapExtentUpdatedEvent with null arguments. Handlers get the previous
        /// extent from OldExtent.
        /// </summary>
        public event EventHandler<System.EventArgs> OnMapExtentUpdated;
        #endregion

        #endregion

        #endregion

        #endregion

    }

}
