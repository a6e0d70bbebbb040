/*
 * Connects the library's map interfaces to an ESRI ArcGIS WPF map held in _esriMap. It covers zoom
 * and pan, selection and flashing of features, reordering and deleting layers, and reading or
 * writing per-layer transparency, label and symbol style. Calls that select resolve a layer by the
 * set's Id and then ask CanExecuteOperation, which reads per-layer permissions stored by
 * AllowExecuteOperation in _allowExecuteOperation. Flash keeps the ids of the marker graphics it
 * adds in _flashing. DeleteLayer removes the layer from the map or hides it, then clears the
 * bookkeeping for that layer: _layers, _addedLayers, _reprojectedLayers, _serverLayerName,
 * _firstLayer, the set of the same name and the stored permissions.
 */
using ESRI.ArcGIS.Client.Geometry;

namespace Velroren.Production.Gis.ArcGisWpf.Map
{
    using ESRI.ArcGIS.Client;
    using Velroren.Production.Gis;
    using Velroren.Production.Gis.ArcGisWpf.Layer;
    using Velroren.Production.Gis.ArcGisWpf.Shape;
    using Velroren.Production.Gis.ArcGisWpf.Utilities;
    using Velroren.Production.Gis.Data;
    using Velroren.Production.Gis.Layer;
    using Velroren.Production.Gis.Map;
    using Velroren.Production.Gis.Toc;
    using Velroren.Production.Gis.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;

    /// <summary>
    /// Map
    /// </summary>
    internal partial class Map : Velroren.Production.Gis.Map.IMapPart, IMapParts, IMap, IMapBackground, IMapContextMenu, IMapGraphics, IMapBookmarks, IMapSets, IMapAction, IMapLayers, IMapAnimation, IContextMenu, IDisposable
    {
        #region IMapBackground

        /// <summary>
        /// While the map is not ready, this queues itself on the map's dispatcher at Normal
        /// priority with the same arguments and returns. Each run that finds IsReady still false
        /// queues another attempt, so the zoom happens on the first dispatcher pass after the map
        /// becomes ready.
        /// </summary>
        private void ZoomToExtent(ESRI.ArcGIS.Client.Map esriMap, ESRI.ArcGIS.Client.Geometry.Envelope envelope, double rate)
        {
            if(!IsReady)
            {
                // The argument array is unpacked by the object[] overload below, so its order must
                // stay map, envelope, rate.
                _esriMap.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ZoomToExtentDelegate(ZoomToExtent), new object[] { esriMap, envelope, rate });

                return;
            }

            MapUtilities.ZoomToExtent(esriMap, envelope, rate);
        }

        /// <summary>
        /// The shape is converted to an ESRI geometry in a coordinate system built from the map's
        /// current spatial reference WKID, so the pan target is in the map's own coordinates.
        /// </summary>
        public void PanTo(Velroren.Production.Gis.Shape.IShape shape)
        {
            CoordinateSystem crs = new CoordinateSystem(_esriMap.SpatialReference.WKID);
            Geometry geometry = GeometryFactory.Create(shape, crs);

            _esriMap.PanTo(geometry);
        }

        /// <summary>
        /// Used only as the dispatcher callback. args[2] must hold a boxed double, because unboxing
        /// a boxed int with (double) throws InvalidCastException.
        /// </summary>
        private void ZoomToExtent(object[] args)
        {
            ZoomToExtent(args[0] as ESRI.ArcGIS.Client.Map,
                args[1] as ESRI.ArcGIS.Client.Geometry.Envelope,
                (double)args[2]);
        }

        /// <summary>
        /// A null extent or one that fails IsValid is ignored without error. Otherwise the extent
        /// is turned into an envelope in the map's coordinate system and zoomed with a rate of 1.
        /// If no envelope can be built, nothing happens.
        /// </summary>
        public void ZoomToExtent(Velroren.Production.Gis.Shape.IExtent extent)
        {
            if(extent == null || !extent.IsValid())
            {
                return;
            }

            Envelope envelope = GeometryFactory.Envelope(extent, GetMapCrs());
            if(envelope != null)
            {
                ZoomToExtent(_esriMap, envelope, 1);
            }
        }
        #endregion

        #region IMapSelect

        /// <summary>
        /// This does the same as SelectFromCurrentExtent: both pass CurrentExtent to
        /// SelectFromExtent.
        /// </summary>
        public void Select()
        {
            SelectFromExtent(CurrentExtent);
        }

        /// <summary>
        /// Clears selection on every selectable layer. Unlike selection, this path does not consult
        /// CanExecuteOperation, so a layer barred from SelectFeature can still be cleared.
        /// </summary>
        public void UnSelect()
        {
            var selectableLayers = GetSelectableLayers();
            foreach(ISelectableLayer selectableLayer in selectableLayers)
            {
                selectableLayer.UnSelect();
            }
        }

        public void SelectFromCurrentExtent()
        {
            SelectFromExtent(CurrentExtent);
        }

        /// <summary>
        /// Each selectable layer is asked to Select itself only when CanExecuteOperation allows
        /// SelectFeature for it. Layers that are denied are skipped without raising an error.
        /// </summary>
        public void SelectFromExtent(Velroren.Production.Gis.Shape.IExtent extent)
        {
            var selectableLayers = GetSelectableLayers();
            foreach(ISelectableLayer selectableLayer in selectableLayers)
            {
                if(CanExecuteOperation(OperationType.SelectFeature, selectableLayer))
                {
                    selectableLayer.Select();
                }
            }
        }


        /// <summary>
        /// Finds the layer whose id equals the record set's Id. Only a ShapeRecordSetGraphicLayer
        /// that passes the SelectFeature check selects the record. A null set, an unknown id or
        /// another layer type does nothing.
        /// </summary>
        public void Select(IShapeRecordSet shapeRecordSet, IShapeRecord shapeRecord, bool flash)
        {
            if(shapeRecordSet != null)
            {
                string layerId = shapeRecordSet.Id;

                object layer = GetLayer(layerId);
                if(layer != null)
                {
                    ShapeRecordSetGraphicLayer gLayer = layer as ShapeRecordSetGraphicLayer;
                    if(gLayer != null && CanExecuteOperation(OperationType.SelectFeature, layer))
                    {
                        gLayer.Select(shapeRecord, flash);
                    }
                    
                }
            }
        }

        /// <summary>
        /// If the record set does not implement ISelectableSet, the cast yields null and the
        /// overload below returns without doing anything.
        /// </summary>
        public void Select(IShapeRecordSet shapeRecordSet)
        {
            Select(shapeRecordSet as ISelectableSet);
        }

        /// <summary>
        /// Turns a set item into a graphic id and a shape. For a record set, the id is the record's
        /// unique id as text, so unique id 42 gives "42", and the shape is read from the set's
        /// ShapeField. For a WrapperSet, the item itself must be the id string, and ShapeFactory
        /// builds the shape. With flag true, a custom marker is added at the shape and its id goes
        /// into _flashing. With flag false, the graphic with that id is removed from the map and
        /// from _flashing.
        /// </summary>
        public void Flash(ISet set, object item, bool flag)
        {
            var spatialFileSet = set as SpatialFileSet;
            var wrapperSet = set as WrapperSet;
            var shapeRecordSet = set as ShapeRecordSet;
            Velroren.Production.Gis.Shape.GraphicShape graphicShape = null;
            string graphicId = null;
            Velroren.Production.Gis.Shape.IShape shape = null;

            // A SpatialFileSet is unwrapped to its inner ShapeRecordSet, so it follows the
            // record-set branch below.
            if (spatialFileSet != null)
            {
                shapeRecordSet = spatialFileSet.ShapeRecordSet;
            }

            if (shapeRecordSet != null)
            {
                var record = item as ShapeRecord;
                if (record != null)
                {
                    int number = shapeRecordSet.GetUniqueId(record);
                    graphicId = Convert.ToString(number);
                    shape = record.GetValue(shapeRecordSet.ShapeField) as Velroren.Production.Gis.Shape.IShape;
                }
            }
            else if (wrapperSet != null)
            {
                graphicId = item as string;
                if (graphicId != null)
                    shape = wrapperSet.ShapeFactory(graphicId);
            }

            // If no shape was found, nothing is added or removed. That happens for an unsupported
            // set type, an item of the wrong type or a null shape field.
            if (shape != null)
            {
                if (flag)
                {
                    var geometry = GeometryFactory.Create(shape, _crs);
                    MapPoint mapPoint = null;

                    // A point flashes where it is. A line or polygon flashes at the center of its
                    // extent.
                    if (geometry is MapPoint)
                        mapPoint = geometry as MapPoint;
                    else
                        mapPoint = geometry.Extent.GetCenter();

                    graphicShape = new Velroren.Production.Gis.Shape.GraphicShape();

                    // The ESRI point is converted back to the library point type so its X, Y, Z
                    // and Crs can be copied. The new point carries graphicId, the same key that
                    // Remove(graphicId) gets when flag is false.
                    var point = GeometryFactory.CreateInternal(mapPoint) as Velroren.Production.Gis.Shape.IPoint;
                    graphicShape.Shape = new Velroren.Production.Gis.Shape.Point(point.X, point.Y, point.Z, point.Crs) { Id = graphicId };

                    // The flash marker is a size-10 custom point symbol whose look comes from the
                    // flash control template.
                    Velroren.Production.Gis.Symbol.PointSymbol symbol = new Gis.Symbol.PointSymbol();
                    symbol.Type = PointSymbolType.Custom;
                    symbol.Size = 10;
                    symbol.Custom = MapUtilities.GetFlashControlTemplate();

                    graphicShape.Symbol = symbol;

                    Add(graphicShape);
                }
                else
                {
                    Remove(graphicId);
                    _flashing.Remove(graphicId);
                }

                // graphicShape is set only in the flag-true branch, so an id is recorded in
                // _flashing only after its graphic has been added.
                if(graphicShape != null)
                {
                    _flashing.Add(graphicId);
                }
            }
        }

        /// <summary>
        /// Precondition: fieldSet must also implement IIdentifier, since its Id is read through
        /// that cast. The layer with that id must implement ISelectableFieldLayer and pass the
        /// SelectFeature check, or the call does nothing.
        /// </summary>
        public void SelectByFieldValue(IFieldSelectableSet fieldSet, FieldValue fieldValue, bool flash)
        {
            if(fieldSet != null)
            {
                string layerId = (fieldSet as IIdentifier).Id;

                object layer = GetLayer(layerId);
                if(layer != null)
                {
                    ISelectableFieldLayer iLayer = layer as ISelectableFieldLayer;
                    if (iLayer != null && CanExecuteOperation(OperationType.SelectFeature, layer))
                    {
                        iLayer.SelectByFieldValue(fieldValue, flash);
                    }
                }
            }
        }
        /// <summary>
        /// Same lookup as SelectByFieldValue, but with no CanExecuteOperation check, so deselecting
        /// is never blocked by stored permissions.
        /// </summary>
        public void UnSelectByFieldValue(IFieldSelectableSet fieldSet, FieldValue fieldValue)
        {
            if(fieldSet != null)
            {
                string layerId = (fieldSet as IIdentifier).Id;

                object layer = GetLayer(layerId);
                if(layer != null)
                {
                    ISelectableFieldLayer iLayer = layer as ISelectableFieldLayer;
                    if(iLayer != null)
                    {
                        iLayer.UnSelectByFieldValue(fieldValue);
                    }
                }
            }
        }

        /// <summary>
        /// Selects the whole layer that matches the set's Id, provided the layer is an
        /// ISelectableLayer and SelectFeature is allowed for it. fieldSet must implement
        /// IIdentifier.
        /// </summary>
        public void Select(ISelectableSet fieldSet)
        {
            if (fieldSet != null)
            {
                string layerId = (fieldSet as IIdentifier).Id;

                object layer = GetLayer(layerId);
                if (layer != null)
                {
                    ISelectableLayer iLayer = layer as ISelectableLayer;
                    if (iLayer != null && CanExecuteOperation(OperationType.SelectFeature, layer))
                    {
                        iLayer.Select();
                    }
                }
            }
        }

        /// <summary>
        /// Deselects the whole matching layer. No permission check is made.
        /// </summary>
        public void UnSelect(ISelectableSet fieldSet)
        {
            if (fieldSet != null)
            {
                string layerId = (fieldSet as IIdentifier).Id;

                object layer = GetLayer(layerId);
                if (layer != null)
                {
                    ISelectableLayer iLayer = layer as ISelectableLayer;
                    if (iLayer != null)
                    {
                        iLayer.UnSelect();
                    }
                }
            }
        }

        public void UnSelect(IShapeRecordSet shapeRecordSet)
        {
        }
        #endregion

        #region IMapLayers

        public bool AddLayer(string filePath)
        {
            return true;
        }

        /// <summary>
        /// Moves the layer to a named position. ProcessMovedLayer runs even when the move fails, so
        /// the layer is refreshed either way, but the moved event fires only on success.
        /// </summary>
        public bool MoveLayer(object layer, MoveLayerPositionType type)
        {
            bool ret = MapUtilities.MoveLayer(_esriMap, layer, type);
            ProcessMovedLayer(layer, ret);
            return ret;
        }

        /// <summary>
        /// Same as the positional overload, but moves the layer to an explicit index.
        /// </summary>
        public bool MoveLayer(object layer, int index)
        {
            bool ret = MapUtilities.MoveLayer(_esriMap, layer, index);
            ProcessMovedLayer(layer, ret);
            return ret;
        }

        /// <summary>
        /// A null layer is ignored. Graphics layers and dynamic map service layers are refreshed so
        /// they redraw at their new position.
        /// </summary>
        private void ProcessMovedLayer(object layer, bool moveOK)
        {
            if(layer == null)
            {
                return;
            }

            GraphicsLayer gLayer = layer as GraphicsLayer;
            if(gLayer != null)
            {
                gLayer.Refresh();
            }

            DynamicMapServiceLayer mLayer = layer as DynamicMapServiceLayer;
            if(mLayer != null)
            {
                mLayer.Refresh();
            }

            // A labelable layer's label layer is refreshed as well, so labels follow the layer
            // they belong to.
            ILabelableSetLayer lLayer = layer as ILabelableSetLayer;
            if(lLayer != null)
            {
                LabelGraphicLayer glayer = lLayer.LabelLayer as LabelGraphicLayer;
                if(glayer != null)
                {
                    // move label together with layer itself
                    glayer.Refresh();
                }
            }

            // The moved event carries the layer's name, and it is raised only when the move
            // reported success.
            if(moveOK)
            {
                RaiseMapLayerMovedEvent(new StringEventArgs(GetLayerName(layer)));
            }
        }

        /// <summary>
        /// Returns the layer's position in the ESRI layer collection and reports the highest valid
        /// index through maxIndex.
        /// </summary>
        public int GetLayerIndex(object layer, out int maxIndex)
        {
            return MapUtilities.GetInternalLayerIndex(_esriMap, layer, out maxIndex);
        }

        /// <summary>
        /// The rules are checked in order. First, select, unselect and change-state operations
        /// return false for any layer that is not an ISelectableLayer. Next, UnselectAllFeature
        /// returns true for a selectable graphic layer, and MatchShapeExtent returns true for any
        /// layer. Otherwise a stored permission decides, and the default is true. For example,
        /// after AllowExecuteOperation(SelectFeature, L, false), an ISelectableLayer L gets false
        /// for SelectFeature. A null layer gets true for any operation outside the first group.
        /// </summary>
        public bool CanExecuteOperation(OperationType operationType, object layer)
        {
            bool bRet = true;

            ISelectableLayer iSelectableLayer = layer as ISelectableLayer;
            ISelectableGraphicLayer iSelectableGraphicLayer = layer as ISelectableGraphicLayer;

            if(operationType == OperationType.SelectFeature ||
                operationType == OperationType.UnselectFeature ||
                operationType == OperationType.ChangeFeatureSelectState)
            {
                if(iSelectableLayer == null)
                {
                    return false;
                }
            }

            if(operationType == OperationType.UnselectAllFeature && iSelectableGraphicLayer != null)
            {
                return true;
            }

            if(operationType == OperationType.MatchShapeExtent)
            {
                return true;
            }

            if(layer != null)
            {
                // A layer that is itself a CanExecuteOperationCallback is stored in
                // _canExecuteOperation under this operation type. It is not called here, and the
                // result stays true.
                if(layer is CanExecuteOperationCallback)
                {
                    _canExecuteOperation[operationType] = layer as CanExecuteOperationCallback;
                }
                else
                {
                    if(_allowExecuteOperation.ContainsKey(layer))
                    {
                        Dictionary<OperationType, bool> dictionary = _allowExecuteOperation[layer];
                        if(dictionary.ContainsKey(operationType))
                        {
                            bRet = dictionary[operationType];
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Stores a per-layer, per-operation allow flag, which CanExecuteOperation reads. The inner
        /// dictionary is created the first time a layer is seen, and a later call for the same pair
        /// overwrites the flag. A null layer is ignored. DeleteLayer drops the entries for a layer
        /// after it is deleted.
        /// </summary>
        public void AllowExecuteOperation(OperationType operationType, object layer, bool allow)
        {
            if(layer != null)
            {
                Dictionary<OperationType, bool> dictionary;
                if(_allowExecuteOperation.ContainsKey(layer))
                {
                    dictionary = _allowExecuteOperation[layer];
                }
                else
                {
                    dictionary = new Dictionary<OperationType, bool>();
                    _allowExecuteOperation[layer] = dictionary;
                }

                dictionary[operationType] = allow;
            }
        }

        /// <summary>
        /// Returns false for a null name. When _fixDeleteBug is false, the layer is removed from
        /// the ESRI map, subject to the DeleteLayer permission on _mapControl. When it is true, a
        /// graphics layer is hidden and disposed instead of removed. In both cases, the cleanup at
        /// the end runs only when ret is true.
        /// </summary>
        public bool DeleteLayer(string name)
        {
            bool ret = false;
            if(name == null)
            {
                return false;
            }

            // If no layer has this name, layer is null. In the hide-and-dispose branch, a null
            // layer fails the GraphicsLayer test and goes to MapUtilities.RemoveLayer.
            Layer layer = MapUtilities.GetLayer(_esriMap, name);

            #region Fixbug rendered layer code
            if(!_fixDeleteBug)
            {
                if(((IMapLayers)_mapControl).CanExecuteOperation(OperationType.DeleteLayer, layer))
                {
                    if(layer != null)
                    {
                        ret = MapUtilities.RemoveLayer(_esriMap, name);
                    }

                    // A reprojected copy with the same ID is dropped from _reprojectedLayers so
                    // DeleteLayers no longer treats it as one to keep.
                    if(_reprojectedLayers != null && _reprojectedLayers.Count > 0)
                    {
                        Layer reprojectedLayer = _reprojectedLayers.Find((l) => l.ID == name);
                        if(reprojectedLayer != null)
                        {
                            _reprojectedLayers.Remove(reprojectedLayer);
                        }
                    }
                }
            }
            #endregion
            else
            {
                //turnoff rendering
                if(layer is GraphicsLayer)
                {
                    // In this branch, success is reported without calling
                    // MapUtilities.RemoveLayer. The layer is made invisible and disposed, and its
                    // entries are dropped from _layers.
                    ret = true;

                    var labelableLayer = layer as ILabelableSetLayer;
                    ILabelGraphicLayer labelLayer = null;
                    IDisposable lastDisposable = null;

                    if(labelableLayer != null)
                    {

                        // The label layer is captured before the labels are switched off, so it
                        // can be removed and disposed after its owner.
                        labelLayer = labelableLayer.LabelLayer;
                        labelableLayer.LabelDisplayed = false;

                        (labelableLayer as Layer).Visible = false;
                    }

                    // The layer is hidden before Dispose, so it stops drawing before its resources
                    // are released.
                    layer.Visible = false;

                    if(layer is IDisposable)
                    {
                        ((IDisposable)layer).Dispose();
                    }

                    // _layers is keyed by layer ID. The label layer's entry is removed only when
                    // it is present, so a missing entry does not matter.
                    _layers.Remove(layer.ID);
                    if(labelLayer != null && _layers.ContainsKey(labelLayer.Id))
                        _layers.Remove(labelLayer.Id);

                    // The label layer is disposed last, after both entries have left _layers.
                    if(labelLayer != null)
                    {
                        lastDisposable = labelLayer;
                        if(lastDisposable != null)
                        {
                            lastDisposable.Dispose();
                        }
                    }
                }
                else
                {
                    ret = MapUtilities.RemoveLayer(_esriMap, name);
                }
            }

            if(ret)
            {
                // This cleanup runs only after a successful delete. It raises the deleted
                // notification, forgets the name in _addedLayers and clears _serverLayerName if it
                // named this layer.
                OnLayerDeleted(layer);

                if(_addedLayers.ContainsKey(name))
                {
                    _addedLayers.Remove(name);
                }
                if(ret && name == _serverLayerName)
                {
                    _serverLayerName = null;
                }
                // When the ESRI layer collection is empty, _firstLayer is set back to true so the
                // next added layer is treated as the first one.
                if(_esriMap.Layers.Count == 0)
                {
                    _firstLayer = true;
                }
                // A set registered under the same name is deleted along with the layer. False is
                // passed as the second argument to DeleteSet.
                if(IsSet(name))
                {
                    DeleteSet(name, false);
                }
                if(_allowExecuteOperation.ContainsKey(layer))
                {
                    _allowExecuteOperation.Remove(layer);
                }
            }
            return ret;
        }

        /// <summary>
        /// Deletes by the layer's ID. Objects that are not an ESRI Layer are ignored.
        /// </summary>
        public void DeleteLayerInUI(object objlayer)
        {
            Layer layer = objlayer as Layer;
            if(layer != null)
            {
                DeleteLayer(layer.ID);
            }
        }

        /// <summary>
        /// Deletes by the layer's ID. Returns false for anything that is not an ESRI Layer, or when
        /// the named delete fails.
        /// </summary>
        public bool DeleteLayer(object objlayer)
        {
            bool ret = false;
            Layer layer = objlayer as Layer;
            if(layer != null)
            {
                ret = DeleteLayer(layer.ID);
            }
            return ret;
        }

        /// <summary>
        /// With mapSwitch false, every layer is deleted. With mapSwitch true, reprojected layers
        /// are kept, and every other layer is first added to _ignoreLayerRemoved and then deleted.
        /// For example, with A reprojected and B not, a map switch keeps A and deletes B.
        /// </summary>
        public void DeleteLayers(bool mapSwitch)
        {
            foreach(object l in GetLayers())
            {
                Layer layer = l as Layer;
                bool reprojected = _reprojectedLayers.Contains(layer);
                bool allowdelete2 = mapSwitch ? reprojected : false;
                if(!allowdelete2)
                {
                    if(mapSwitch)
                    {
                        _ignoreLayerRemoved.Add(layer);
                    }
                    DeleteLayer(l);
                }
            }
        }

        /// <summary>
        /// Converts the layer's Opacity to a transparency value with GeneralMapUtilities. Anything
        /// that is not a Layer reports 0.
        /// </summary>
        public double GetTransparency(object layer)
        {
            Layer l = layer as Layer;
            double result = 0;
            if(l != null)
            {
                result = GeneralMapUtilities.GetTransparency(l.Opacity);
            }
            return result;
        }

        /// <summary>
        /// The conversion is the inverse of the one in GetTransparency. Nothing is written and no
        /// event is raised when the opacity would not change. A labelable layer's label layer gets
        /// the same opacity. The property-changed event carries the Transparency type and the
        /// layer.
        /// </summary>
        public void SetTransparency(object layer, double transparency)
        {
            Layer l = layer as Layer;
            if(l != null)
            {
                double opacity = GeneralMapUtilities.GetOpacity(transparency);
                if(l.Opacity != opacity)
                {
                    l.Opacity = opacity;
                    ILabelableSetLayer lLayer = layer as ILabelableSetLayer;
                    if(lLayer != null)
                    {
                        (lLayer.LabelLayer as Layer).Opacity = opacity;
                    }

                    RaiseMapLayerPropertyChangedEvent(new ValueEventArgs<Velroren.Production.Gis.Data.Tuple>(
                        new Velroren.Production.Gis.Data.Tuple(LayerPropertyType.Transparency, layer)));
                }
            }
        }

        /// <summary>
        /// A layer can be labelled only when it is labelable and the set with its Id is not an
        /// EmptySet and has at least one field to label from.
        /// </summary>
        public bool CanLabel(object layer)
        {
            bool ret = false;
            ILabelableSetLayer lLayer = layer as ILabelableSetLayer;
            if(lLayer != null)
            {
                string id = (lLayer as Velroren.Production.Gis.Layer.IBasicLayer).Id;
                object set = this.GetSet(id);

                if(!(set is EmptySet))
                {
                    List<IField> fields = MapUtilities.GetSetFields(set);

                    if(fields != null && fields.Count > 0)
                    {
                        ret = true;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Labels count as displayed only when the layer's flag is on and a label renderer exists.
        /// The flag alone is not enough.
        /// </summary>
        public bool GetLabelDisplayed(object layer)
        {
            bool ret = false;
            ILabelableSetLayer lLayer = layer as ILabelableSetLayer;
            if(lLayer != null)
            {
                ret = lLayer.LabelDisplayed && Velroren.Production.Gis.ArcGisWpf.Renderer.RendererHelper.LabelRenderer(layer) != null;
            }

            return ret;
        }

        /// <summary>
        /// Returns true for any labelable layer, even when the value was already set. The
        /// property-changed event fires only when the flag actually changes.
        /// </summary>
        public bool SetLabelDisplayed(object layer, bool displayed)
        {
            bool ret = false;
            ILabelableSetLayer lLayer = layer as ILabelableSetLayer;
            if(lLayer != null)
            {
                if(lLayer.LabelDisplayed != displayed)
                {
                    lLayer.LabelDisplayed = displayed;
                    RaiseMapLayerPropertyChangedEvent(new ValueEventArgs<Velroren.Production.Gis.Data.Tuple>(
                        new Velroren.Production.Gis.Data.Tuple(LayerPropertyType.LabelDisplayed, layer)));
                }
                ret = true;
            }
            return ret;
        }

        public int GetSymbolSize(object layer)
        {
            return 20;
        }

        public int GetSymbolOutlineSize(object layer)
        {
            return 2;
        }

        public double GetLabelHaloSize(object layer)
        {
            return 2;
        }

        /// <summary>
        /// Returns 15 for layers that are none of the three graphic layer types handled here. For
        /// those three types, the size comes from the layer's label renderer.
        /// </summary>
        public int GetLabelSize(object layer)
        {
            int ret = 15;
            if(layer is ShapeRecordSetGraphicLayer)
            {
                ShapeRecordSetGraphicLayer sLayer = layer as ShapeRecordSetGraphicLayer;
                ret = Velroren.Production.Gis.Renderer.RendererHelper.GetLabelSize(sLayer.LabelRenderer);
            }
            else if(layer is SpatialFileGraphicLayer)
            {
                SpatialFileGraphicLayer sLayer = layer as SpatialFileGraphicLayer;
                ret = Velroren.Production.Gis.Renderer.RendererHelper.GetLabelSize(sLayer.LabelRenderer);
            }
            else if(layer is WrapperSetGraphicLayer)
            {
                WrapperSetGraphicLayer sLayer = layer as WrapperSetGraphicLayer;
                ret = Velroren.Production.Gis.Renderer.RendererHelper.GetLabelSize(sLayer.LabelRenderer);
            }
            return ret;
        }

        /// <summary>
        /// The size is changed inside the existing renderer. LabelRenderer is then assigned to
        /// itself so the layer's setter runs again after the change. Other layer types return
        /// false.
        /// </summary>
        public bool SetLabelSize(object layer, int size)
        {
            bool ret = false;
            if(layer is ShapeRecordSetGraphicLayer)
            {
                ShapeRecordSetGraphicLayer sLayer = layer as ShapeRecordSetGraphicLayer;
                ret = Velroren.Production.Gis.Renderer.RendererHelper.SetLabelSize(sLayer.LabelRenderer, size);
                sLayer.LabelRenderer = sLayer.LabelRenderer;
            }
            else if(layer is SpatialFileGraphicLayer)
            {
                SpatialFileGraphicLayer sLayer = layer as SpatialFileGraphicLayer;
                ret = Velroren.Production.Gis.Renderer.RendererHelper.SetLabelSize(sLayer.LabelRenderer, size);
                sLayer.LabelRenderer = sLayer.LabelRenderer;
            }
            else if(layer is WrapperSetGraphicLayer)
            {
                WrapperSetGraphicLayer sLayer = layer as WrapperSetGraphicLayer;
                ret = Velroren.Production.Gis.Renderer.RendererHelper.SetLabelSize(sLayer.LabelRenderer, size);
                sLayer.LabelRenderer = sLayer.LabelRenderer;
            }
            return ret;
        }

        public bool SetSymbolSize(object layer, int size)
        {
            return true;
        }

        public bool SetSymbolOutlineSize(object layer, int size)
        {
            return true;
        }

        public bool SetLabelHaloSize(object layer, double size)
        {
            return true;
        }

        /// <summary>
        /// Returns black for layers that are none of the three graphic layer types. For those
        /// types, the color comes from the label renderer.
        /// </summary>
        public System.Drawing.Color GetLabelColor(object layer)
        {
            System.Drawing.Color ret = System.Drawing.Color.Black;
            if(layer is ShapeRecordSetGraphicLayer)
            {
                ShapeRecordSetGraphicLayer sLayer = layer as ShapeRecordSetGraphicLayer;
                ret = Velroren.Production.Gis.Renderer.RendererHelper.GetLabelColor(sLayer.LabelRenderer);
            }
            else if(layer is SpatialFileGraphicLayer)
            {
                SpatialFileGraphicLayer sLayer = layer as SpatialFileGraphicLayer;
                ret = Velroren.Production.Gis.Renderer.RendererHelper.GetLabelColor(sLayer.LabelRenderer);
            }
            else if(layer is WrapperSetGraphicLayer)
            {
                WrapperSetGraphicLayer sLayer = layer as WrapperSetGraphicLayer;
                ret = Velroren.Production.Gis.Renderer.RendererHelper.GetLabelColor(sLayer.LabelRenderer);
            }
            return ret;
        }

        /// <summary>
        /// Same type dispatch as GetLabelColor, with black as the fallback, but reads the halo
        /// color.
        /// </summary>
        public System.Drawing.Color GetLabelHaloColor(object layer)
        {
            System.Drawing.Color ret = System.Drawing.Color.Black;
            if(layer is ShapeRecordSetGraphicLayer)
            {
                ShapeRecordSetGraphicLayer sLayer = layer as ShapeRecordSetGraphicLayer;
                ret = Velroren.Production.Gis.Renderer.RendererHelper.GetLabelHaloColor(sLayer.LabelRenderer);
            }
            else if(layer is SpatialFileGraphicLayer)
            {
                SpatialFileGraphicLayer sLayer = layer as SpatialFileGraphicLayer;
                ret = Velroren.Production.Gis.Renderer.RendererHelper.GetLabelHaloColor(sLayer.LabelRenderer);
            }
            else if(layer is WrapperSetGraphicLayer)
            {
                WrapperSetGraphicLayer sLayer = layer as WrapperSetGraphicLayer;
                ret = Velroren.Production.Gis.Renderer.RendererHelper.GetLabelHaloColor(sLayer.LabelRenderer);
            }
            return ret;
        }

        /// <summary>
        /// Returns Beige for layers that are not graphics layers. For a graphics layer, the color
        /// is read from its symbol renderer together with its legend items.
        /// </summary>
        public System.Drawing.Color GetSymbolColor(object layer)
        {
            System.Drawing.Color ret = System.Drawing.Color.Beige;
            if(IsLayerRendererAvailable(layer))
            {
                LegendItemCollection items = GetLayerLegend(layer);
                ret = Velroren.Production.Gis.ArcGisWpf.Renderer.RendererHelper.GetColor(MapUtilities.GetLayerSymbolRenderer(layer), items);
            }
            return ret;
        }

        /// <summary>
        /// For a graphics layer, the color is written into its symbol renderer together with its
        /// legend items. Other layers are left unchanged.
        /// </summary>
        public bool SetSymbolColor(object layer, System.Drawing.Color color)
        {
            bool ret = false;
            if(IsLayerRendererAvailable(layer))
            {
                LegendItemCollection items = GetLayerLegend(layer);
                Velroren.Production.Gis.ArcGisWpf.Renderer.RendererHelper.SetColor(MapUtilities.GetLayerSymbolRenderer(layer), color, items);
            }
            return ret;
        }

        /// <summary>
        /// Same as GetSymbolColor, with Beige as the fallback, but reads the outline color.
        /// </summary>
        public System.Drawing.Color GetSymbolOutlineColor(object layer)
        {
            System.Drawing.Color ret = System.Drawing.Color.Beige;
            if(IsLayerRendererAvailable(layer))
            {
                LegendItemCollection items = GetLayerLegend(layer);
                ret = Velroren.Production.Gis.ArcGisWpf.Renderer.RendererHelper.GetOutlineColor(MapUtilities.GetLayerSymbolRenderer(layer), items);
            }
            return ret;
        }

        /// <summary>
        /// Writes the outline color into a graphics layer's symbol renderer together with its
        /// legend items. Other layers are left unchanged.
        /// </summary>
        public bool SetSymbolOutlineColor(object layer, System.Drawing.Color color)
        {
            bool ret = false;
            if(IsLayerRendererAvailable(layer))
            {
                LegendItemCollection items = GetLayerLegend(layer);
                Velroren.Production.Gis.ArcGisWpf.Renderer.RendererHelper.SetOutlineColor(MapUtilities.GetLayerSymbolRenderer(layer), color, items);
            }
            return ret;
        }

        /// <summary>
        /// The symbol color getters and setters treat a layer as having a usable renderer only when
        /// it is a GraphicsLayer.
        /// </summary>
        private bool IsLayerRendererAvailable(object layer)
        {
            return layer is GraphicsLayer;
        }
        #endregion
    }
}
