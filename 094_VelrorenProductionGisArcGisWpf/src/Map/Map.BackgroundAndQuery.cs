namespace Velroren.Production.Gis.ArcGisWpf.Map
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using ESRI.ArcGIS.Client;
    using Velroren.Production.Gis.ArcGisWpf.Data;
    using Velroren.Production.Gis.ArcGisWpf.Layer;
    using Velroren.Production.Gis.ArcGisWpf.Shape;
    using Velroren.Production.Gis.ArcGisWpf.Symbol;
    using Velroren.Production.Gis.ArcGisWpf.Utilities;
    using Velroren.Production.Gis.Data;
    using Velroren.Production.Gis.Shape;

    /// <summary>
    /// The map's scale, background settings, record and network selection, and queries over the
    /// features a set layer shows.
    /// </summary>
    internal partial class Map
    {
        private const double ScreenDotsPerInch = 96d;
        private const double InchesPerMeter = 39.3701d;
        private const double MetersPerDegree = 111319.49d;

        private bool _needBackground;
        private MapLazyLoadStategy _lazyLoadStategy = MapLazyLoadStategy.NONE;
        private MoveLayerPositionType _addBackgroundType = MoveLayerPositionType.BOTTOM;
        private bool _selectAddMode;

        #region IMap

        /// <summary>
        /// The map scale (1 : Scale) at a 96 dpi screen, from the map resolution in map units per
        /// pixel; degrees count as their length at the equator.
        /// </summary>
        public double Scale
        {
            get { return _esriMap.Resolution * ScaleFactor(); }
            set { _esriMap.ZoomToResolution(value / ScaleFactor()); }
        }

        private double ScaleFactor()
        {
            double factor = ScreenDotsPerInch * InchesPerMeter;
            if (_mapUnit != null && _mapUnit.Unit == Unit.DEGREE)
            {
                factor *= MetersPerDegree;
            }
            return factor;
        }

        public void Switch(MapSubType type)
        {
        }

        /// <summary>
        /// The records of the set that its layer shows in the current extent.
        /// </summary>
        public ShapeRecordSet DisplayedSubSet(ShapeRecordSet shapeRecordSet)
        {
            return Query(shapeRecordSet, CurrentExtent) as ShapeRecordSet;
        }

        #endregion

        #region IMapBackground

        public bool NeedBackground
        {
            get { return _needBackground; }
            set { _needBackground = value; }
        }

        public MapLazyLoadStategy LazyLoadStategy
        {
            get { return _lazyLoadStategy; }
            set { _lazyLoadStategy = value; }
        }

        public MoveLayerPositionType AddBackgroundType
        {
            get { return _addBackgroundType; }
            set { _addBackgroundType = value; }
        }

        /// <summary>
        /// A background is one base map layer, added in one step.
        /// </summary>
        public int BackgroundMaximumSteps
        {
            get { return 1; }
        }

        /// <summary>
        /// Base map services are asked without a time limit of their own.
        /// </summary>
        public void BackgroundTimeout(double timeOut)
        {
        }

        /// <summary>
        /// Adds the first base map layer of the loaded map description.
        /// </summary>
        public void AddBackground()
        {
            if (_baseMapLayerNames.Count > 0)
            {
                AddBackground(_baseMapLayerNames[0]);
            }
        }

        public void AddBackground(BackgroundStepIncrementedCallBack callBack)
        {
            AddBackground();
            if (callBack != null)
            {
                callBack();
            }
        }

        /// <summary>
        /// Adds the named base map service (or map service description) unless the map has it.
        /// </summary>
        public void AddBackground(string name)
        {
            if (name != null && !HasLayer(name))
            {
                AddServerLayer(name);
            }
        }

        public void AddBackground(string name, BackgroundStepIncrementedCallBack callBack)
        {
            AddBackground(name);
            if (callBack != null)
            {
                callBack();
            }
        }

        /// <summary>
        /// Replaces the base map by the named map file or map service.
        /// </summary>
        public void SetBackground(string name)
        {
            Load(null, name, false);
        }

        #endregion

        #region IMapAction

        public bool SelectAddMode
        {
            get { return _selectAddMode; }
            set { _selectAddMode = value; }
        }

        public void SelectByQuery(IShapeRecordSet shapeRecordSet, FieldValue queryValue)
        {
            SelectByFieldValue(shapeRecordSet as IFieldSelectableSet, queryValue, false);
        }

        public void UnSelectByQuery(IShapeRecordSet shapeRecordSet, FieldValue queryValue)
        {
            UnSelectByFieldValue(shapeRecordSet as IFieldSelectableSet, queryValue);
        }

        public void UnSelect(IShapeRecordSet shapeRecordSet, IShapeRecord shapeRecord)
        {
            if (shapeRecordSet != null && shapeRecord != null)
            {
                string index = Convert.ToString(shapeRecordSet.GetUniqueId(shapeRecord));
                UnSelectByFieldValue(shapeRecordSet as IFieldSelectableSet, new FieldValue(new Field { Name = LayerFieldName.ID }, index));
            }
        }

        /// <summary>
        /// Flashes the record where it is drawn for a moment.
        /// </summary>
        public void Flash(IShapeRecordSet shapeRecordSet, IShapeRecord shapeRecord)
        {
            Flash(shapeRecordSet as ISet, shapeRecord, true);
        }

        public void Select(INetworkSet networkSet)
        {
            SelectNetworkElements(networkSet, null, null, true);
        }

        public void Select(INetworkSet networkSet, IEdge edge, bool flash)
        {
            SelectNetworkElements(networkSet, NetworkSet.EdgeIdField, new[] { edge.Id }, true);
        }

        public void Select(INetworkSet networkSet, IJunction junction, bool flash)
        {
            SelectNetworkElements(networkSet, NetworkSet.JunctionIdField, new[] { junction.Id }, true);
        }

        /// <summary>
        /// Selects the edges and junctions of the list.
        /// </summary>
        public void Select(INetworkSet networkSet, ArrayList list, bool flash)
        {
            SelectNetworkElements(networkSet, list, true);
        }

        public void UnSelect(INetworkSet networkSet)
        {
            SelectNetworkElements(networkSet, null, null, false);
        }

        public void UnSelect(INetworkSet networkSet, IEdge edge)
        {
            SelectNetworkElements(networkSet, NetworkSet.EdgeIdField, new[] { edge.Id }, false);
        }

        public void UnSelect(INetworkSet networkSet, IJunction junction)
        {
            SelectNetworkElements(networkSet, NetworkSet.JunctionIdField, new[] { junction.Id }, false);
        }

        public void UnSelect(INetworkSet networkSet, ArrayList list)
        {
            SelectNetworkElements(networkSet, list, false);
        }

        private void SelectNetworkElements(INetworkSet networkSet, ArrayList list, bool select)
        {
            List<string> edgeIds = new List<string>();
            List<string> junctionIds = new List<string>();
            foreach (object item in list)
            {
                if (item is IEdge)
                {
                    edgeIds.Add(((IEdge)item).Id);
                }
                else if (item is IJunction)
                {
                    junctionIds.Add(((IJunction)item).Id);
                }
            }
            SelectNetworkElements(networkSet, NetworkSet.EdgeIdField, edgeIds, select);
            SelectNetworkElements(networkSet, NetworkSet.JunctionIdField, junctionIds, select);
        }

        /// <summary>
        /// Marks the network layer's graphics whose id field holds one of the ids (all graphics
        /// when idField is null) with the default selection symbol of their shape, or gives them
        /// back their own symbol.
        /// </summary>
        private void SelectNetworkElements(INetworkSet networkSet, IField idField, ICollection<string> ids, bool select)
        {
            NetworkSetGraphicGroupLayer layer = networkSet == null ? null : GetLayer(networkSet.Id) as NetworkSetGraphicGroupLayer;
            if (layer == null || (select && !CanExecuteOperation(OperationType.SelectFeature, layer)))
            {
                return;
            }
            foreach (Graphic graphic in layer.Graphics)
            {
                if (idField == null || ids.Contains(MapUtilities.GetValue(graphic, idField.Name) as string))
                {
                    List<Graphic> graphics = new List<Graphic> { graphic };
                    if (select)
                    {
                        GraphicLayerUtilities.SelectGraphics(graphics, SymbolFactory.CreateDefaultSelectionSymbol(TypeFactory.ShapeType(graphic.Geometry)));
                    }
                    else
                    {
                        GraphicLayerUtilities.UnselectGraphics(graphics, graphic.Symbol);
                    }
                }
            }
        }

        public ISpatialSet Query(ISpatialSet spatialSet)
        {
            return Query(spatialSet, CurrentExtent);
        }

        /// <summary>
        /// The records of a shape record set whose graphics on its layer meet the extent, as a new
        /// set with the same key field; null for any other set or a set not on the map.
        /// </summary>
        public ISpatialSet Query(ISpatialSet spatialSet, IExtent extent)
        {
            ShapeRecordSet shapeRecordSet = spatialSet as ShapeRecordSet;
            ShapeRecordSetGraphicLayer layer = spatialSet == null ? null : GetLayer(spatialSet.Id) as ShapeRecordSetGraphicLayer;
            if (shapeRecordSet == null || layer == null || extent == null)
            {
                return null;
            }
            ShapeRecordSet result = new ShapeRecordSet();
            result.Id = shapeRecordSet.Id;
            result.KeyField = shapeRecordSet.KeyField;
            foreach (Graphic graphic in GraphicLayerUtilities.FindIntersectingGraphics(_esriMap, layer, GeometryFactory.Envelope(extent, _crs)))
            {
                string id = MapUtilities.GetValue(graphic, LayerFieldName.ID) as string;
                if (id != null)
                {
                    result.Add(shapeRecordSet.Get(Convert.ToInt32(id)) as IShapeRecord);
                }
            }
            return result;
        }

        #endregion

        /// <summary>
        /// A record picked on a wrapper set layer reports that layer as the selected one.
        /// </summary>
        private void wrapperSetGraphicLayer_OnRecordSelected(object sender, RecordEventArgs e)
        {
            RaiseMapLayerSelectedEvent(new StringEventArgs(GetLayerName(sender)));
        }

        #region IMapLayers

        /// <summary>
        /// The names of all fields of the layer's set, the standard and the labeled ones.
        /// </summary>
        public List<string> GetFieldNames(object layer)
        {
            List<string> names = GetStandardFieldNames(layer);
            foreach (string name in GetLabeledFieldNames(layer))
            {
                if (!names.Contains(name))
                {
                    names.Add(name);
                }
            }
            return names;
        }

        #endregion
    }
}
