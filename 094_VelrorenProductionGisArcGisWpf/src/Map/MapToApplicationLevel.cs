/*
 * Adapts the ESRI WPF map to the application's map interfaces. It answers layer queries by name,
 * subtype and visibility, drawing on both the ESRI layer list and the internal shape and raster
 * set collections. It removes sets by their Id and raises layer events through privately held
 * delegates. A reference-counted lock guards a shared counter that drives the wait cursor, with an
 * optional timer that releases one count. Toolbar controls keep operation callbacks in a
 * dictionary in their Custom slot, which the property-changed handler consumes. Data files are
 * loaded according to their extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Gis;
using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.ArcGisWpf.Map;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.ToolBar;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using ESRI.ArcGIS.Client;
using Velroren.Production.Gis.ArcGisWpf.ToolBar;
using Velroren.Production.Gis.ArcGisWpf.Layer;
using Velroren.Production.Gis.Animation;
using ESRI.ArcGIS.Client.Geometry;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using ESRI.ArcGIS.Client.Toolkit.DataSources;
using System.IO;
using System.Windows.Input;
using System.Threading;
using System.Timers;
using System.Xml;

namespace Velroren.Production.Gis.ArcGisWpf.Map
{
    internal partial class Map : Velroren.Production.Gis.Map.IMapPart, IMapParts, IMap, IMapBackground, IMapContextMenu, IMapGraphics, IMapBookmarks, IMapSets, IMapAction, IMapLayers, IMapAnimation, IContextMenu, System.IDisposable
    {
        #region IMapLayers

        /// <summary>
        /// Delegates to MapUtilities for the layers of the wrapped ESRI map; the other layer
        /// queries in this class build on the same helper.
        /// </summary>
        public List<object> GetLayers()
        {
            return MapUtilities.GetLayers(_esriMap);
        }

        /// <summary>
        /// Keeps the order of GetLayers and includes a layer only if it implements ISelectableLayer
        /// and CanExecuteOperation also allows Select on it, so a selectable but locked-out layer
        /// is skipped.
        /// </summary>
        private List<ISelectableLayer> GetSelectableLayers()
        {
            List<ISelectableLayer> layers = new List<ISelectableLayer>();
            foreach (object l in this.GetLayers())
            {
                if (l is ISelectableLayer && this.CanExecuteOperation(OperationType.Select, l))
                {
                    layers.Add(l as ISelectableLayer);
                }
            }
            return layers;
        }

        public List<object> GetLayers(LayerSubType subType)
        {
            List<object> layers = GetSubTypeLayers(_esriMap, subType);
            return layers;
        }

        /// <summary>
        /// Builds a name-to-layer index from the shape record sets first and then the raster sets.
        /// Dictionary.Add throws if the same set name appears in both collections, or if an
        /// enumerated key is not a string and so becomes a null key.
        /// </summary>
        private Dictionary<string, IBasicLayer> GetInternalLayers()
        {
            Dictionary<string, IBasicLayer> layers = new Dictionary<string, IBasicLayer>();

            IEnumerator enumerator = _shapeRecordSetCollection.GetEnumerator();
            // Rewinds the enumerator so that each call walks the whole collection from its first
            // entry.
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                string setName = enumerator.Current as string;
                IBasicLayer layer = _shapeRecordSetCollection.GetLayer(setName);
                layers.Add(setName, layer);
            }

            enumerator = _rasterSetCollection.GetEnumerator();
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                string setName = enumerator.Current as string;
                IBasicLayer layer = _rasterSetCollection.GetLayer(setName);
                layers.Add(setName, layer);
            }

            return layers;
        }

        /// <summary>
        /// Each entry of the ESRI layer list is cast to an ESRI Layer. Layers with a null ID are
        /// skipped entirely. The subtype comes from the internal set layer when the ID names a
        /// shape or raster set, and from the ESRI layer itself otherwise. For example, a layer with
        /// ID "Roads" that is also a shape set name is classified by that set's layer, not by its
        /// ESRI type.
        /// </summary>
        private List<object> GetSubTypeLayers(ESRI.ArcGIS.Client.Map esriMap, LayerSubType subType)
        {
            List<object> layers = new List<object>();
            List<object> esriLayers = MapUtilities.GetLayers(esriMap);
            // Built once per call, so that every ESRI layer is looked up against the same snapshot
            // of the set collections.
            Dictionary<string, IBasicLayer> internalLayers = GetInternalLayers();
            foreach (ESRI.ArcGIS.Client.Layer esriLayer in esriLayers)
            {
                LayerSubType layerSubType;
                string layerId = esriLayer.ID;
                if (layerId != null)
                {
                    if (internalLayers.ContainsKey(layerId))
                    {
                        layerSubType = MapUtilities.GetLayerSubType(internalLayers[layerId]);
                    }
                    else
                    {
                        layerSubType = MapUtilities.GetLayerSubType(esriLayer);
                    }
                    if (layerSubType == subType)
                    {
                        layers.Add(esriLayer);
                    }
                }
            }
            return layers;
        }

        public List<string> GetLayerNames()
        {
            return MapUtilities.GetLayerNames(_esriMap);
        }

        /// <summary>
        /// Returns null for a null argument. Any other argument must be an ESRI Layer, because the
        /// cast result is dereferenced directly.
        /// </summary>
        public string GetLayerName(object layer)
        {
            if (layer != null)
            {
                return (layer as ESRI.ArcGIS.Client.Layer).ID;
            }
            return null;
        }

        public List<string> GetBaseMapLayerNames()
        {
            // Returns the stored list reference itself, so changes a caller makes to it are seen
            // by later callers.
            return _baseMapLayerNames;
        }

        /// <summary>
        /// Stores the layer names under the base map name, replacing any earlier entry for that
        /// name. A null name, a null list or an empty list is ignored, so an existing entry cannot
        /// be cleared this way. This catalog is a separate field from the list returned by
        /// GetBaseMapLayerNames.
        /// </summary>
        public void SetBaseMapLayerNames(string baseMapName, List<string> layerNames)
        {
            if (baseMapName != null && layerNames != null && layerNames.Count > 0)
            {
                _baseMapCatalogByMapName[baseMapName] = layerNames;
            }
        }

        /// <summary>
        /// Uses the same subtype classification as GetLayers(LayerSubType) and projects each
        /// matching layer onto its ID.
        /// </summary>
        public List<string> GetLayerNames(LayerSubType subType)
        {
            List<object> esriLayers = GetSubTypeLayers(_esriMap, subType);
            List<string> names = new List<string>();
            foreach (ESRI.ArcGIS.Client.Layer esriLayer in esriLayers)
            {
                if (esriLayer != null)
                {
                    names.Add(esriLayer.ID);
                }
            }
            return names;
        }

        public object GetLayer(string name)
        {
            return MapUtilities.GetLayer(_esriMap, name);
        }

        /// <summary>
        /// Performs the same lookup as GetLayer, so true means that GetLayer with this name
        /// currently returns a non-null layer.
        /// </summary>
        public bool HasLayer(string name)
        {
            object layer = MapUtilities.GetLayer(_esriMap, name);
            return (layer != null);
        }

        /// <summary>
        /// A layer implementing ICustomVisibleLayer reports its own Visibility, which overrides
        /// Layer.Visible. The argument must be a non-null ESRI Layer, because Visible is read
        /// before the custom check.
        /// </summary>
        public bool GetLayerVisibility(object olayer)
        {
            ESRI.ArcGIS.Client.Layer layer = olayer as ESRI.ArcGIS.Client.Layer;
            ICustomVisibleLayer custom = layer as ICustomVisibleLayer;
            bool visibility = layer.Visible;
            if (custom != null)
            {
                visibility = custom.Visibility;
            }
            return visibility;
        }

        /// <summary>
        /// Does nothing unless the argument is an ESRI Layer whose Visible differs from the
        /// requested value. The comparison uses Layer.Visible and never the custom Visibility, so
        /// the custom flag is only written when Visible actually changes.
        /// </summary>
        public void SetLayerVisibility(object olayer, bool visibility)
        {
            ESRI.ArcGIS.Client.Layer layer = olayer as ESRI.ArcGIS.Client.Layer;
            ICustomVisibleLayer customLayer = layer as ICustomVisibleLayer;
            if (layer != null && layer.Visible != visibility)
            {
                layer.Visible = visibility;
                if (customLayer != null)
                {
                    customLayer.Visibility = visibility;
                }
                ILabelableSetLayer labelableLayer = layer as ILabelableSetLayer;
                if (labelableLayer != null)
                {
                    // Keeps a labelable layer's label layer in step, so that labels are hidden and
                    // shown together with their layer.
                    LabelGraphicLayer labelLayer = labelableLayer.LabelLayer as LabelGraphicLayer;
                    if (labelLayer != null)
                    {
                        labelLayer.Visible = layer.Visible;
                    }
                }
                // Reports the change through the layer-changed event with a (Visibility, layer)
                // tuple. The separate visibility-changed event is not raised here.
                RaiseMapLayerPropertyChangedEvent(new ValueEventArgs<Velroren.Production.Gis.Data.Tuple>(new Velroren.Production.Gis.Data.Tuple(LayerPropertyType.Visibility, layer)));
            }
        }

        /// <summary>
        /// Returns false for any layer that is not an ILabelableSetLayer, including null.
        /// </summary>
        public bool GetLayerMapTipVisibility(object layer)
        {
            bool visibility = false;
            ILabelableSetLayer labelableLayer = layer as ILabelableSetLayer;
            if (labelableLayer != null)
            {
                visibility = labelableLayer.IsMapTipVisible();
            }
            return visibility;
        }

        /// <summary>
        /// Silently ignored for layers that are not labelable.
        /// </summary>
        public void SetLayerMapTipVisibility(object layer, bool visibility)
        {
            ILabelableSetLayer labelableLayer = layer as ILabelableSetLayer;
            if (labelableLayer != null)
            {
                labelableLayer.SetMapTipVisibility(visibility);
            }
        }

        public IAnimationPlayer AnimationPlayer
        {
            get
            {
                return _animationPlayer;
            }
        }

        /// <summary>
        /// Looks in the animation sets first and falls back to the animated raster sets. If a name
        /// exists in both collections, the animation set wins; if it exists in neither, the result
        /// is null.
        /// </summary>
        public IAnimationPlayer GetAnimationPlayer(string name)
        {
            IAnimationPlayer animationCreator = _animationSetCollection.GetLayer(name) as IAnimationPlayer;
            if (animationCreator == null)
            {
                animationCreator = _animatedRasterSetCollection.GetLayer(name) as IAnimationPlayer;
            }
            return animationCreator;
        }

        /// <summary>
        /// Only the animation set collection is searched, so animated raster sets are never
        /// returned as creators.
        /// </summary>
        public IAnimationCreator GetAnimationCreator(string name)
        {
            IAnimationCreator animationCreator = _animationSetCollection.GetLayer(name) as IAnimationCreator;
            return animationCreator;
        }


        /// <summary>
        /// Each RemoveSet overload reduces its set to its Id and hands it to RemoveLayerSet. This
        /// one dereferences the set directly, so it needs a non-null argument.
        /// </summary>
        public void RemoveSet(AnimatableRasterSet set)
        {
            string setName = set.Id;
            RemoveLayerSet(setName);            
        }

        public void RemoveSet(ShapeRecordSet set)
        {
            // Unlike the other overloads, this one ignores a null set.
            if (set == null) return;
            string setName = set.Id;
            RemoveLayerSet(setName);
        }

        public void RemoveSet(NetworkSet set)
        {
            string setName = set.Id;
            RemoveLayerSet(setName);
        }

        public void RemoveSet(AnimatableShapeRecordSet set)
        {
            string setName = set.Id;
            RemoveLayerSet(setName);
        }

        public void RemoveSet(EmptySet set)
        {
            string setName = set.Id;
            RemoveLayerSet(setName);
        }

        public void RemoveSet(SpatialFileSet set)
        {
            string setName = set.Id;
            RemoveLayerSet(setName);
        }

        public void RemoveSet(WrapperSet set)
        {
            string setName = set.Id;
            RemoveLayerSet(setName);
        }

        public void RemoveSet(RasterSet set)
        {
            string setName = set.Id;
            RemoveLayerSet(setName);
        }

        /// <summary>
        /// Acts only when the ESRI map holds a layer with this name; otherwise neither DeleteSet
        /// nor DeleteLayer runs. The set is deleted before its map layer.
        /// </summary>
        private void RemoveLayerSet(string name)
        {
            if (HasMapLayer(this._esriMap, name))
            {
                this.DeleteSet(name);
                DeleteLayer(name);
            }
        }
        #endregion

        #region IMap - Interface implementations

        /// <summary>
        /// Private backing delegates for the explicit event accessors below. Outside code can only
        /// subscribe and unsubscribe, and raising goes through the Raise methods.
        /// </summary>
        private System.EventHandler<StringEventArgs> MapLayerAddedFailed, MapLayerDeleted;
        private System.EventHandler<ValueEventArgs<Velroren.Production.Gis.Data.Tuple>> MapLayerVisibilityChanged, MapLayerChanged;

        public event System.EventHandler<StringEventArgs> OnMapLayerAddedFailed
        {
            add { MapLayerAddedFailed += value; }
            remove { MapLayerAddedFailed -= value; }
        }

        public event System.EventHandler<StringEventArgs> OnMapLayerDeleted
        {
            add { MapLayerDeleted += value; }
            remove { MapLayerDeleted -= value; }
        }

        public event System.EventHandler<ValueEventArgs<Velroren.Production.Gis.Data.Tuple>> OnMapLayerVisibilityChanged
        {
            add { MapLayerVisibilityChanged += value; }
            remove { MapLayerVisibilityChanged -= value; }
        }

        public event System.EventHandler<ValueEventArgs<Velroren.Production.Gis.Data.Tuple>> OnMapLayerChanged
        {
            add { MapLayerChanged += value; }
            remove { MapLayerChanged -= value; }
        }

        #endregion

        /// <summary>
        /// Copies the delegate into a local first, so an unsubscribe between the null check and the
        /// call cannot leave a null invocation.
        /// </summary>
        public virtual void RaiseMapLayerVisibilityChangedEvent(ValueEventArgs<Velroren.Production.Gis.Data.Tuple> args)
        {
            System.EventHandler<ValueEventArgs<Velroren.Production.Gis.Data.Tuple>> handler = MapLayerVisibilityChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        public virtual void RaiseMapLayerPropertyChangedEvent(ValueEventArgs<Velroren.Production.Gis.Data.Tuple> args)
        {
            System.EventHandler<ValueEventArgs<Velroren.Production.Gis.Data.Tuple>> handler = MapLayerChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #region Delegate Methods


        #endregion


        #region Mouse pointer handling

        /// <summary>
        /// The wait cursor is considered active while the shared nesting counter is positive.
        /// </summary>
        private bool HasMousePointerWait()
        {
            return _wait > 0;
        }

        /// <summary>
        /// Increments the nesting count, and only the first call shows the wait cursor. Calls made
        /// off the UI thread are re-queued with BeginInvoke and return at once, so their increment
        /// happens later on the dispatcher thread. For example, two Set calls followed by two UnSet
        /// calls restore the cursor only on the second UnSet.
        /// </summary>
        public void SetMousePointerWait()
        {
            if (!_esriMap.Dispatcher.CheckAccess())
            {
                _esriMap.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new SetMousePointerWaitDelegate(SetMousePointerWait));
                return;
            }
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_waitLock, ref lockTaken);
                // The <= 0 test also catches a count driven below zero by extra UnSet calls. The
                // count is then reset to 0, so this call starts a fresh nesting at 1 and saves the
                // current cursor to restore later.
                if (_wait <= 0)
                {
                    // Stopping the timer here cancels any pending timed release, so it cannot undo
                    // this untimed wait.
                    _mousePointerTimer.Stop();
                    MapUtilities.SetApplicationMousePointer(_esriMap, System.Windows.Input.Cursors.Wait, out _oldMousePointer);
                    _wait = 0;
                }
                _wait++;
            }
            finally
            {
                if (lockTaken) Monitor.Exit(_waitLock);                
            }
        }

        /// <summary>
        /// Decrements the nesting count and restores the saved cursor only when the count reaches
        /// exactly zero. Like Set, it re-queues itself onto the dispatcher when called from another
        /// thread. More UnSet calls than Set calls push the count negative without touching the
        /// cursor.
        /// </summary>
        public void UnSetMousePointerWait()
        {
            if (!_esriMap.Dispatcher.CheckAccess())
            {
                _esriMap.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UnSetMousePointerWaitDelegate(UnSetMousePointerWait));
                return;
            }
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_waitLock, ref lockTaken);
                _wait--;
                if (_wait == 0)
                {
                    _mousePointerTimer.Stop();
                    MapUtilities.RestoreApplicationMousePointer(_esriMap, _oldMousePointer);                    
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(_waitLock);
            }            
        }

        /// <summary>
        /// Reentrant wait method, reset after $seconds
        /// </summary>
        /// <param name="seconds"></param>
        public void SetMousePointerWait(int seconds)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(_waitLock, ref lockTaken);
                if (_wait == 0)
                {
                    _mousePointerTimer.Stop();
                    MapUtilities.SetApplicationMousePointer(_esriMap, System.Windows.Input.Cursors.Wait, out _oldMousePointer);
                    _mousePointerTimer.Interval = seconds * 1000;
                    // Removing the handler before adding it keeps exactly one Elapsed
                    // subscription, however many timed waits have started.
                    _mousePointerTimer.Elapsed -= new ElapsedEventHandler(_mousePointerTimer_Elapsed);
                    _mousePointerTimer.Elapsed += new ElapsedEventHandler(_mousePointerTimer_Elapsed);
                    _mousePointerTimer.Start();
                }
                _wait++;
            }
            finally
            {
                if (lockTaken) Monitor.Exit(_waitLock);
            }

        }

        /// <summary>
        /// Stops the timer before releasing, so each timed wait gives up only one count. If untimed
        /// Set calls nested inside it, the cursor stays until those are released.
        /// UnSetMousePointerWait marshals the release to the UI thread if the timer raises this
        /// from another thread.
        /// </summary>
        private void _mousePointerTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _mousePointerTimer.Stop();
            UnSetMousePointerWait();
        }

        #endregion


        #region "Close Map"
        /// <summary>
        /// Detaches map event handlers, disposes the toolbar through its concrete ToolBar type, and
        /// then deletes every layer currently on the map. Dispose routes here too.
        /// </summary>
        public void Close()
        {
            UnSubscribeToMapEvents();
            (_toolBar as Velroren.Production.Gis.ArcGisWpf.ToolBar.ToolBar).Dispose();
            foreach (ESRI.ArcGIS.Client.Layer layer in GetLayers())
            {
                DeleteLayer(layer);
            }
        }
        #endregion 
     
        #region IMapAction
       
        /// <summary>
        /// Finds the toolbar control named after the operation. The callback is stored twice in the
        /// dictionary held in control.Custom: under the operation name plus "Default" (for example
        /// "SelectDefault") and under "Current", which the property-changed handler consumes. An
        /// unknown operation shows an error and configures nothing.
        /// </summary>
        public void ConfigureOperation(OperationType operationType, OperationCallBack operationCallBack)
        {
            string name = operationType.ToString();
            Velroren.Production.Gis.ToolBar.Control control = _toolBar.GetControl(name);
            if (control != null)
            {
                // Removing the handler before adding it means repeated configuration leaves a
                // single subscription, so one result does not invoke the callback more than once.
                control.OnPropertyChangedEvent -= new EventHandler<ValueEventArgs<object>>(control_OnPropertyChangedEvent);
                control.OnPropertyChangedEvent += new EventHandler<ValueEventArgs<object>>(control_OnPropertyChangedEvent);

                Dictionary<string, OperationCallBack> callbacks;
                // Reuses an existing callback dictionary, so entries for other subtypes of the
                // same control are kept.
                if (control.Custom == null)
                {
                    callbacks = new Dictionary<string, OperationCallBack>();
                }
                else
                {
                    callbacks = control.Custom as Dictionary<string, OperationCallBack>;
                }
                string key = operationType.ToString() + OperationSubType.Default.ToString();
                callbacks[key] = operationCallBack;
                callbacks["Current"] = operationCallBack;

                control.Custom = callbacks;
            }
            else
            {
                string error = "Map operation does not exist --> " + name;
                Velroren.Production.Gis.ArcGisWpf.Utilities.MapUtilities.ShowException(null, error, false);
            }
        }

        /// <summary>
        /// Configures one subtype of an operation's control: its keyboard key, primary flag, mouse
        /// cursor and whether the tool repeats or stays independent. The callback is stored under
        /// operation name plus subtype name, and also as "Current". The toolbar's pending KeyDown
        /// is cleared to Key.None before anything else, even when the control turns out not to
        /// exist.
        /// </summary>
        public void ConfigureOperation(
            OperationType operationType, 
            Key key, 
            OperationSubType operationSubType, 
            OperationCallBack operationCallBack, 
            bool repeat, 
            bool primary,
            object mouseCursor)
        {
            (_toolBar as Velroren.Production.Gis.ArcGisWpf.ToolBar.ToolBar).KeyDown = Key.None;
            Velroren.Production.Gis.ArcGisWpf.ToolBar.ToolBar toolBar = _toolBar as Velroren.Production.Gis.ArcGisWpf.ToolBar.ToolBar;
            string name = operationType.ToString();
            Velroren.Production.Gis.ToolBar.Control control = _toolBar.GetControl(name);
            if (control == null)
            {
                string error = "Map operation does not exist --> " + name;
                Velroren.Production.Gis.ArcGisWpf.Utilities.MapUtilities.ShowException(null, error, false);
                return;
            }
            // Tools are Independant by default and become Repeatable only when repeat is true.
            Velroren.Production.Gis.Data.ControlToolUsage toolUsage = Velroren.Production.Gis.Data.ControlToolUsage.Independant;
            if (repeat)
            {
                toolUsage = Velroren.Production.Gis.Data.ControlToolUsage.Repeatable;
            }

            Dictionary<string, OperationCallBack> callbacks;
            if (control.Custom == null)
            {
                callbacks = new Dictionary<string, OperationCallBack>();
            }
            else
            {
                callbacks = control.Custom as Dictionary<string, OperationCallBack>;
            }
            string _key = operationType.ToString() + operationSubType.ToString();
            callbacks[_key] = operationCallBack;
            callbacks["Current"] = operationCallBack;

            control.Custom = callbacks;

            // Determines whether the subtype corresponds to a map operation type; this decides
            // below whether the usage is applied to the whole control.
            bool isMapOperationType = toolBar.IsMapOperationType(toolBar.OperationSubTypeToType(operationSubType));

            // Without a key, the usage is set on the control itself, and only for subtypes that
            // map to a map operation type. With a key, the usage travels only with the Add entry
            // for that key.
            if (key == Key.None)
            {
                if (isMapOperationType)
                {
                    control.ToolUsage = toolUsage;
                }
            }
            // else we have a keyboard shortcut toggle tool

            control.Add(key, operationSubType, primary, mouseCursor, toolUsage);

            control.OnPropertyChangedEvent -= new EventHandler<ValueEventArgs<object>>(control_OnPropertyChangedEvent);
            control.OnPropertyChangedEvent += new EventHandler<ValueEventArgs<object>>(control_OnPropertyChangedEvent);
            // The control's Default flag is overwritten on every call, so the last configured
            // subtype decides it.
            control.Default = primary;
        }

        /// <summary>
        /// Copies each parameter into the control's inputs before simulating a click, so the
        /// operation runs with those values. Null parameters skip the copy. An unknown operation
        /// shows an error and runs nothing.
        /// </summary>
        public void ExecuteOperation(OperationType mapActionType, Dictionary<string, object> parameters)
        {
            string name = mapActionType.ToString();
            Velroren.Production.Gis.ToolBar.Control control = _toolBar.GetControl(name);
            if (control != null)
            {
                if (parameters != null)
                {
                    foreach (string parameterKey in parameters.Keys)
                    {
                        control.SetInput(parameterKey, parameters[parameterKey]);
                    }
                }
                control.Click(this, null);
            }
            else
            {
                string error = "MapAction does not exist --> " + name;
                Velroren.Production.Gis.ArcGisWpf.Utilities.MapUtilities.ShowException(null, error, false);
            }
        }

        /// <summary>
        /// Expects e.Value to be a Tuple whose Start holds an OperationResultType name and whose
        /// End holds the result. The control's name must parse as an OperationType; Enum.Parse
        /// throws ArgumentException for names that are not members of the enum.
        /// </summary>
        private void control_OnPropertyChangedEvent(object sender, ValueEventArgs<object> e)
        {
            Velroren.Production.Gis.ToolBar.Control control = sender as Velroren.Production.Gis.ToolBar.Control;
            Velroren.Production.Gis.Data.Tuple change = e.Value as Velroren.Production.Gis.Data.Tuple;
            string resultOperation = change.Start as string;
            OperationType operation = (OperationType)Enum.Parse(typeof(OperationType), control.Name);
            OperationResultType resultType = (OperationResultType)Enum.Parse(typeof(OperationResultType), resultOperation);
            object result = change.End;

            if (control.Custom != null)
            {
                Dictionary<string, OperationCallBack> callbacks = control.Custom as Dictionary<string, OperationCallBack>;
                if (callbacks.ContainsKey("Current"))
                {
                    // The "Current" callback is invoked once and then set to null, so later
                    // results from the same control reach no callback until ConfigureOperation
                    // sets "Current" again. The per-subtype entries are never called from here.
                    OperationCallBack callback = callbacks["Current"];
                    if (callback != null)
                    {
                        callback(operation, resultType, result);
                        (control.Custom as Dictionary<string, Velroren.Production.Gis.Data.OperationCallBack>)["Current"] = null;
                    }
                }
            }
        }

        /// <summary>
        /// InputParameters returns the control's whole input list, while InputValue and
        /// InputDescription look up the given key. Any other info type, or an unknown operation
        /// (which also shows an error), returns null.
        /// </summary>
        public object GetOperationInfo(OperationType mapActionType, OperationInfoType mapActionInfoType, string key)
        {
            string name = mapActionType.ToString();
            Velroren.Production.Gis.ToolBar.Control control = _toolBar.GetControl(name);
            object info = null;
            if (control != null)
            {
                if (mapActionInfoType == OperationInfoType.InputParameters)
                {
                    info = control.InputParameters;
                }
                else if (mapActionInfoType == OperationInfoType.InputValue)
                {
                    info = control.GetInput(key);
                }
                else if (mapActionInfoType == OperationInfoType.InputDescription)
                {
                    info = control.GetInputDescription(key);
                }
                    
            }
            else
            {
                string error = "MapAction does not exist --> " + name;
                Velroren.Production.Gis.ArcGisWpf.Utilities.MapUtilities.ShowException(null, error, false);
            }

            return info;
        }

        
        #endregion

        #region Load Data Operations
        /// <summary>
        /// For an existing file, records its path in the "LoadDataFile" global and dispatches on
        /// the lower-cased extension, so ".SHP" matches ".shp". Unrecognised extensions do nothing.
        /// A path that does not exist is passed as-is to LoadXml.
        /// </summary>
        public void LoadData(string filePath)
        {
            if (File.Exists(filePath))
            {
                SetGlobal("LoadDataFile", filePath);
                string extension = Path.GetExtension(filePath).ToLower();
                switch (extension)
                {
                    case ".shp":
                        {
                            // An IntPtr size of 8 bytes means a 64-bit process, in which shapefile
                            // loading is refused with a message.
                            bool is64Bit = IntPtr.Size == 8;
                            if (is64Bit)
                            {
                                string message = "Cannot load shapefile in a 64 bit environment";
                                Velroren.Production.Gis.ArcGisWpf.Utilities.MapUtilities.ShowException(null, message, false);
                                return;
                            }
                            LoadShapefile(filePath);
                        }
                        break;

                    case ".xml":
                        XmlDocument doc = new XmlDocument();
                        // With a null XmlResolver, external DTDs and entities referenced by the
                        // file are not fetched while it loads.
                        doc.XmlResolver = null;
                        string xmlContent = null;
                        try
                        {
                            doc.Load(filePath);
                            // Only the re-serialised InnerXml text reaches LoadXml; a parse
                            // failure reports the error and loads nothing.
                            xmlContent = doc.InnerXml;
                        }
                        catch (Exception ex)
                        {
                            string message = "Invalid xml in file " + filePath;
                            Velroren.Production.Gis.ArcGisWpf.Utilities.MapUtilities.ShowException(ex, message, false);
                            return;
                        }
                        LoadXml(xmlContent);
                        break;
                    case ".txt":
                        LoadTxt(filePath);
                        break;

                    case ".xlsx":
                        LoadExcel(filePath);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // The argument is treated as XML content rather than as a file path.
                LoadXml(filePath);
            }
            
        }
        
        private void LoadShapefile(string filePath)
        {
            // A tolerance of 0 is passed as the set's ToleranceReduction.
            LoadShapefile(filePath, 0);

        }

        /// <summary>
        /// Configures a SpatialFileSet from the path, the item limit and a renderer callback, then
        /// adds it to the map. Exceptions thrown during setup or AddSet are caught and discarded,
        /// and ZoomToSet still runs on the set afterwards.
        /// </summary>
        private void LoadShapefile(string filePath, double tolerance)
        {
            SpatialFileSet shapefileSet = new SpatialFileSet();
            try
            {
                shapefileSet.ToleranceReduction = tolerance;
                // Convert.ToInt32 turns a null global into 0 and throws on a value it cannot
                // convert; such a throw is swallowed by the empty catch before AddSet runs.
                shapefileSet.MaxItems = Convert.ToInt32(GetGlobal(MapGlobalSingleton.SHAPEFILE_MAX_ITEMS));
                shapefileSet.Path = filePath;
                shapefileSet.RendererCallBack = new SpatialFileSet.SetSpatialFileSetRendererCallBack(spatialFileSet_SetSpatialFileSetRenderer);
                shapefileSet.OnMaxItemsReached += new EventHandler<EventArgs>(spatialFileSet_OnMaxItemsReached);
                AddSet(shapefileSet);
            }
            catch (Exception)
            {
            }
            ZoomToSet(shapefileSet);
        }

        /// <summary>
        /// Reports the set's Id together with the configured limit, re-read from the global when
        /// the event fires.
        /// </summary>
        private void spatialFileSet_OnMaxItemsReached(object sender, EventArgs e)
        {
            Velroren.Production.Gis.ArcGisWpf.Utilities.MapUtilities.ShowException(null, (sender as SpatialFileSet).Id + " has too many features > " + Convert.ToInt32(GetGlobal(MapGlobalSingleton.SHAPEFILE_MAX_ITEMS)), false);
        }

        #endregion

        #region IDisposable
        /// <summary>
        /// Disposal is the same as Close, so every step of Close runs again on each call.
        /// </summary>
        public void Dispose()
        {
            this.Close();
        }
        #endregion
    }
}
