/*
 * Keeps a separate graphics layer of text labels in step with a reference layer's graphics. The
 * constructor hooks the reference layer's Graphics collection and the map's ExtentChanging event.
 * Each added reference graphic gets one label graphic that points back to it through a
 * "RefGraphic" attribute and is indexed by record id. The label renderer supplies the text symbol,
 * label field, offset and placement, and the label text is also copied into a "SYSTEM_n" alias
 * attribute whose name is given to SymbolFactory.TextMarker. Reposition works in screen pixels and
 * drops labels whose box overlaps one already placed. Labels are hidden while clustering is on or
 * the feature count exceeds the renderer's limit.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using ESRI.ArcGIS.Client.Symbols;
using System.Collections.Specialized;
using System.Collections;
using System.Windows;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.ArcGisWpf.Data;
using Velroren.Production.Gis.Renderer;
using System.Windows.Controls;
using ESRI.ArcGIS.Client.Graphics;
using Velroren.Production.Gis.ArcGisWpf.Symbol;
using System.Windows.Threading;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// Labels are separate graphics in this layer, and the constructor turns off hit testing so the
    /// layer takes no mouse hits.
    /// </summary>
    public class LabelGraphicLayer : ESRI.ArcGIS.Client.GraphicsLayer, ILabelGraphicLayer, IBasicLayer, IDisposable
    {
        /// <summary>
        /// Builds an unattached layer: no map, reference layer or renderer is set and no events are
        /// hooked.
        /// </summary>
        public LabelGraphicLayer()
        {
            
        }

        /// <summary>
        /// The order matters: _esriMap, _labelableLayer and the field name must be set before the
        /// LabelRenderer setter runs, because it calls Label(true), which reads them. map must be a
        /// Map.Map, and refLayer must implement ILabelableSetLayer because its LabelDisplayed is
        /// read without a null check.
        /// </summary>
        public LabelGraphicLayer(IMap map, IBasicLayer refLayer, string idFieldName, object labelRenderer)
        {
            // Removing the handler before adding it leaves a single subscription on the
            // dispatcher. The removal does nothing when the handler is not yet attached.
            Dispatcher.UnhandledException -= Dispatcher_UnhandledException;
            Dispatcher.UnhandledException += Dispatcher_UnhandledException;
            _map = map;
            _esriMap = (_map as Map.Map).EsriMap;
            _refLayer = refLayer;
            _idFieldName = idFieldName;

            _labelableLayer = refLayer as ILabelableSetLayer;
            // _graphicLayer may be null when the reference is not a GraphicsLayer. In that case
            // Subscribe skips the collection hook and no labels are created from additions.
            _graphicLayer = refLayer as GraphicsLayer;

            Subscribe();

            // The assignment goes through the explicit IBasicLayer.Id so that both _id and the
            // base ID change. For example, a reference "Roads" gives "Labels_Roads".
            if (_refLayer.Id != null)
            {
                (this as IBasicLayer).Id = "Labels_" + _refLayer.Id;
            }

            // Visibility starts out matching the reference layer.
            _labelDisplayed = _labelableLayer.LabelDisplayed;

            // The setter resolves fields, symbols and placement, then runs a forced pass over this
            // layer's Graphics, which is still empty here. Graphics already in the reference layer
            // are not copied; labels appear only for later Add notifications.
            LabelRenderer = labelRenderer;

            IsHitTestVisible = false;

            // The wrapper check comes first and returns, so only one clusterer handler is hooked.
            WrapperSetGraphicLayer wrapperSpatialGraphicLayer = refLayer as WrapperSetGraphicLayer;
            SpatialFileGraphicLayer spatialLayer = refLayer as SpatialFileGraphicLayer;
            if (wrapperSpatialGraphicLayer != null)
            {
                wrapperSpatialGraphicLayer.OnClustererChanged -= wrapperSetGraphicLayer_OnClustererChanged;
                wrapperSpatialGraphicLayer.OnClustererChanged += wrapperSetGraphicLayer_OnClustererChanged;
                return;
            }

            if (spatialLayer != null)
            {
                spatialLayer.OnClustererChanged -= spatialFileGraphicLayer_OnClustererChanged;
                spatialLayer.OnClustererChanged += spatialFileGraphicLayer_OnClustererChanged;
            }
        }

        /// <summary>
        /// Assigning only replaces _refLayer. The subscriptions, _graphicLayer and _labelableLayer
        /// made in the constructor stay as they are.
        /// </summary>
        public IBasicLayer RefLayer { get { return _refLayer; } set { _refLayer = value; } }
        /// <summary>
        /// When a clusterer appears, the labels are cleared and _cluster makes IsLabelCountOk
        /// return false, so no labels are placed. Removing the clusterer only lifts that block, and
        /// labels return on the next labeling pass.
        /// </summary>
        void wrapperSetGraphicLayer_OnClustererChanged(object sender, Velroren.Production.Gis.Data.ValueEventArgs<object> e)
        {
            WrapperSetGraphicLayer wrapper = _refLayer as WrapperSetGraphicLayer;
            if (wrapper.Clusterer != null)
            {
                ClearLabels();
                _cluster = true;
            }
            else
            {
                _cluster = false;
            }            
        }

        /// <summary>
        /// Does the same as the wrapper handler, for a spatial file reference layer.
        /// </summary>
        void spatialFileGraphicLayer_OnClustererChanged(object sender, Velroren.Production.Gis.Data.ValueEventArgs<object> e)
        {
            SpatialFileGraphicLayer wrapper = _refLayer as SpatialFileGraphicLayer;
            if (wrapper.Clusterer != null)
            {
                ClearLabels();
                _cluster = true;
            }
            else
            {
                _cluster = false;
            }
        }

        /// <summary>
        /// Because _adjustPosition starts out true, both hooks are added unless the field has been
        /// changed before this call.
        /// </summary>
        private void Subscribe()
        {
            if (_graphicLayer != null)
            {
                _graphicLayer.Graphics.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Graphics_CollectionChanged);              
            }

            if (_adjustPosition)
            {
                _esriMap.ExtentChanging += new EventHandler<ESRI.ArcGIS.Client.ExtentEventArgs>(_esriMap_ExtentChanging);                
            }
        }


        /// <summary>
        /// Removal with a new delegate instance works because delegates compare equal by target and
        /// method. The extent handler is removed unconditionally, and removing a handler that was
        /// never added does nothing.
        /// </summary>
        private void UnSubscribe()
        {
            if (_graphicLayer != null)
            {
                _graphicLayer.Graphics.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Graphics_CollectionChanged);
            }

            _esriMap.ExtentChanging -= new EventHandler<ESRI.ArcGIS.Client.ExtentEventArgs>(_esriMap_ExtentChanging);
        }

        void Graphics_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The resolution is recorded before labels are added, so a later non-forced Label()
            // call repositions only after the map's resolution actually changes.
            _resolution = _esriMap.Resolution;
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                AddGraphics(e.NewItems);
                return;
            }

            // Replace, Move and Reset actions fall through without touching the labels.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                RemoveGraphics(e.OldItems);
                return;
            }
        }

        /// <summary>
        /// For each removed reference graphic, finds its label through the record id and removes
        /// it. The last call passes the reference graphic itself: its id key is dropped from the
        /// index if it is still present, and it is removed from this layer only if it is there.
        /// </summary>
        public void RemoveGraphics(IList graphicsList)
        {
            foreach (var obj in graphicsList)
            {
                Graphic graphic = obj as Graphic;
                string graphicIdValue = MapUtilities.GetValue(graphic, _idFieldName) as string;

                if (graphicIdValue != null)
                {
                    if (_graphicsByRecordId.ContainsKey(graphicIdValue))
                    {
                        RemoveGraphic(_graphicsByRecordId[graphicIdValue]);
                    }
                }

                RemoveGraphic(graphic);
            }
        }

        /// <summary>
        /// For each added reference graphic, any existing label with the same record id is removed
        /// first, so each id maps to exactly one label. Without that step, Dictionary.Add in
        /// AddGraphic would throw on the duplicate key, for example when id "42" is added twice.
        /// </summary>
        public void AddGraphics(IList graphicsList)
        {
            foreach (var obj in graphicsList)
            {
                Graphic graphic = obj as Graphic;
                if (_graphicLayer is WrapperSetGraphicLayer)
                {
                    // On a WrapperSetGraphicLayer, graphics whose SPLITVERTEX value equals the
                    // name of PointType.start or PointType.end get no label at all.
                    string splitVertex = MapUtilities.GetValue(graphic, LayerFieldName.SPLITVERTEX) as string;
                
                    if (splitVertex != null && (splitVertex == PointType.start.ToString() || splitVertex == PointType.end.ToString()))
                    {
                        continue;
                    }
                }

                string graphicIdValue = MapUtilities.GetValue(graphic, _idFieldName) as string;

                if (graphicIdValue != null)
                {
                    if (_graphicsByRecordId.ContainsKey(graphicIdValue))
                    {
                        RemoveGraphic(_graphicsByRecordId[graphicIdValue]);
                    }
                }

                AddGraphic(graphic);
            }
        }

        /// <summary>
        /// Creates a label graphic and always adds it to Graphics, so later passes can move it. It
        /// is given a position only when labels are shown, the count check passes, it has no
        /// conflict, the text is non-null and the text differs from the no-data value. Otherwise
        /// its geometry stays null.
        /// </summary>
        private void AddGraphic(Graphic refGraphic)
        {
            // This local shadows the field with the same map, taken again from _map.
            ESRI.ArcGIS.Client.Map _esriMap = (_map as Map.Map).EsriMap;

            Graphic graphic = new Graphic();
            // Label(bool) and UpdateLabel(string) depend on this back reference to find the source
            // graphic.
            MapUtilities.SetValue(graphic, "RefGraphic", refGraphic);

            // Gives the point itself, or the center of the extent for polygons and polylines. Any
            // other geometry gives null.
            MapPoint refPoint = GetRefPoint(refGraphic);
            string recordId = MapUtilities.GetValue(refGraphic, _idFieldName) as string;

            ESRI.ArcGIS.Client.Symbols.Symbol symbol;
            string labelFieldName;
            object noDataValue;
            GetGraphicInfo(refGraphic, out symbol, out labelFieldName, out noDataValue);

            graphic.Symbol = symbol;

            // Values are copied first, so the alias attribute below is filled only if the copy did
            // not already supply it.
            MapUtilities.CopyValues(refGraphic, graphic);

            // The label field must already be registered in _localizationFieldNameMapping by the
            // renderer setter, or the indexer throws KeyNotFoundException.
            if (labelFieldName!=null && MapUtilities.GetValue(graphic, _localizationFieldNameMapping[labelFieldName]) == null)
            {
                MapUtilities.SetValue(graphic, _localizationFieldNameMapping[labelFieldName], MapUtilities.GetValue(refGraphic, labelFieldName));
            }

            string label = null;
            if (labelFieldName != null)
            {
                object o = MapUtilities.GetValue(refGraphic, labelFieldName);
                if (o != null)
                {
                    label = o.ToString();
                }
            }

            if (_labelDisplayed && IsLabelCountOk())
            {
                bool conflicting = false;
                // Without a text symbol, no offset or conflict test is applied, and the label sits
                // on the raw anchor point.
                if (_textSymbol != null)
                {
                    refPoint = Reposition(graphic, refGraphic, _esriMap, refPoint, label, false, out conflicting);
                }
                // The no-data test compares strings. For example, a NoDataValue of -9999 and a
                // label "-9999" leave the label without geometry, so it is hidden.
                if (!conflicting && label != null && (noDataValue == null || noDataValue.ToString() != label))
                {
                    graphic.Geometry = refPoint;
                    // Marks that at least one label is placed, so ClearLabels has work to do.
                    _needToClearLabels = true;
                }
                else
                {
                    graphic.Geometry = null;
                }
            }
            else
            {
                graphic.Geometry = null;
            }

            Graphics.Add(graphic);

            // Only graphics with a string id are indexed and tracked for attribute changes, and
            // UpdateLabel(string) can find only those.
            if (recordId != null)
            {
                _graphicsByRecordId.Add(recordId, graphic);
                refGraphic.AttributeValueChanged += new EventHandler<DictionaryChangedEventArgs>(graphic_AttributeValueChanged);
            }
        }

        /// <summary>
        /// Mirrors an attribute change on a reference graphic onto its label as a string. When the
        /// key is a mapped label field, the alias is also set with the raw value. For example, a
        /// change to "NAME" mapped to "SYSTEM_9" updates both attributes. A null new value is
        /// ignored, so the label keeps its old value.
        /// </summary>
        void graphic_AttributeValueChanged(object sender, ESRI.ArcGIS.Client.Graphics.DictionaryChangedEventArgs e)
        {
            Graphic refGraphic = sender as Graphic;
            string recordId = MapUtilities.GetValue(refGraphic, _idFieldName) as string;
            object labelFieldNameValue = MapUtilities.GetValue(refGraphic, e.Key);
            if (labelFieldNameValue != null)
            {
                string id = labelFieldNameValue.ToString();
                if (_graphicsByRecordId.ContainsKey(recordId))
                {
                    Graphic graphic = _graphicsByRecordId[recordId];
                    MapUtilities.SetValue(graphic, e.Key, id);
                    if (_localizationFieldNameMapping.ContainsKey(e.Key))
                    {
                        MapUtilities.SetValue(graphic, _localizationFieldNameMapping[e.Key], labelFieldNameValue);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the label's map point for the current scale. The offset is chosen by geometry
        /// type, with polygons using the point offset. Half the symbol size is added so the text
        /// clears the marker. For Right placement with an anchor at screen (100,200), symbol size
        /// 10 (so size 5), offset 3 and text size 12 (so xOffset 6), p becomes (108,194). The
        /// label's box is then tested against boxes placed earlier in the same pass.
        /// </summary>
        private MapPoint Reposition(Graphic graphic, Graphic refGraphic, ESRI.ArcGIS.Client.Map _esriMap, MapPoint mapPoint, string label, bool ignoreConflict, out bool conflicting)
        {
            conflicting = false;

            double offset = 0;
            Geometry refGeometry = refGraphic.Geometry;
            bool isPoint = refGeometry is MapPoint ? true : false;
            bool isLine = refGeometry is Polyline ? true : false;
            bool isPolygon = refGeometry is Polygon ? true : false;
            if (isPoint)
            {
                offset = _pointOffset;
            }
            else if (isLine)
            {
                offset = _lineOffset;
            }
            else if (isPolygon)
            {
                offset = _pointOffset;
            }           

            double size = 0;
            if (refGraphic.Symbol != null)
            {
                // The symbol comes from the graphic itself or, failing that, from the reference
                // layer's renderer. With neither, size stays 0.
                size = NativeSymbolHelper.GetSize(refGraphic.Symbol) / 2;
            }
            else
            {
                GraphicsLayer refGraphicsLayer = _refLayer as GraphicsLayer;
                if (refGraphicsLayer != null && refGraphicsLayer.Renderer != null)
                {
                    size = NativeSymbolHelper.GetSize(refGraphicsLayer.Renderer.GetSymbol(refGraphic)) / 2;
                }
            }

            // Working in pixels keeps the offset, marker size and text measurement in one unit at
            // any zoom.
            System.Windows.Point p = _esriMap.MapToScreen(mapPoint);

            double textWidth = 0;
            double textHeight = 0;
            if (label != null)
            {
                // The text is measured so that left-side and centered placements can shift by its
                // full or half width.
                System.Windows.Media.FormattedText ft = SymbolFactory.FormatText(label, _textSymbol, -1);
                textWidth = ft.Width;
                textHeight = ft.Height;
            }

            // This is integer division of the text size, so a size of 13 gives 6.
            int xOffset = _textSymbol.Size / 2;
            if (isPoint)
            {
                if (_pointPosition == PointPlacement.Right)
                {
                    p.X = p.X + (size + offset);
                    p.Y = p.Y - xOffset;
                }
                else if (_pointPosition == PointPlacement.Left)
                {
                    p.X = p.X - (size + offset + textWidth);
                    p.Y = p.Y - xOffset;
                }
                else if (_pointPosition == PointPlacement.Top)
                {
                    p.Y = p.Y + (size + offset);
                }
                else if (_pointPosition == PointPlacement.Bottom)
                {
                    p.Y = p.Y - (size + offset + xOffset * 2);
                }
                else if (_pointPosition == PointPlacement.TopLeft)
                {
                    p.X = p.X - (size + offset + textWidth);
                    p.Y = p.Y + (size + offset);
                }
                else if (_pointPosition == PointPlacement.TopRight)
                {
                    p.X = p.X + (size + offset);
                    p.Y = p.Y + (size + offset);
                }
                else if (_pointPosition == PointPlacement.BottomLeft)
                {
                    p.X = p.X - (size + offset + textWidth);
                    p.Y = p.Y - (size + offset);
                }
                else if (_pointPosition == PointPlacement.BottomRight)
                {
                    p.X = p.X + (size + offset);
                    p.Y = p.Y - (size + offset + xOffset*2);
                }
                else if (_pointPosition == PointPlacement.Center)
                {
                    // Center places the text across the anchor, ignores the marker size and adds
                    // only the offset.
                    p.X = p.X + (offset - textWidth / 2);
                    p.Y = p.Y - xOffset;
                }
            }
            else if (isLine)
            {
                // Lines get the same shift on both axes, size plus offset.
                p.X = p.X + (size + offset);
                p.Y = p.Y - (size + offset);
            }
            else
            {
                p.X = p.X + (size + offset);
                p.Y = p.Y - (xOffset);
            }

            // The point is converted back to map units, so it is valid only for the current scale.
            // This is why extent changes trigger relabeling.
            mapPoint = _esriMap.ScreenToMap(p);

            // Conflict Detection is expensive so we may try and turn this off
            if (label != null && !ignoreConflict)
            {
                // The corner opposite p lies one text width to the right and one text height up,
                // since screen Y grows downward.
                System.Windows.Point beginPoint = new System.Windows.Point((p.X + textWidth), (p.Y - textHeight));
                MapPoint endPoint = _esriMap.ScreenToMap(beginPoint);
                Envelope envelope = new Envelope(mapPoint, endPoint);
                // The first box in a pass is always accepted. After that, the first label in
                // Graphics order wins any overlap.
                if (_labelConflictsEnvelope.Count == 0)
                {
                    _labelConflictsEnvelope.Add(envelope);
                }
                else
                {
                    foreach (Envelope conflictsEnvelope in _labelConflictsEnvelope)
                    {
                        if (conflictsEnvelope.Intersects(envelope))
                        {
                            conflicting = true;
                            break;
                        }
                    }

                    // Only labels that are not in conflict add their box, so a hidden label never
                    // blocks another one.
                    if (!conflicting)
                    {
                        _labelConflictsEnvelope.Add(envelope);
                    }
                }
            }

            return mapPoint;
        }

        /// <summary>
        /// Runs on every extent change. Label() acts only while labels are displayed, and
        /// Label(true) repositions every label on each call.
        /// </summary>
        void _esriMap_ExtentChanging(object sender, ExtentEventArgs e)
        {
            Label();
        }

        /// <summary>
        /// For polylines the extent center can lie off the line itself, for example on an L-shaped
        /// line.
        /// </summary>
        private MapPoint GetRefPoint(Graphic refGraphic)
        {
            MapPoint point = null;
            if (refGraphic.Geometry is MapPoint)
            {
                point = refGraphic.Geometry as MapPoint;
            }
            else if (refGraphic.Geometry is Polygon)
            {
                Polygon refPolygon = refGraphic.Geometry as Polygon;
                point = refPolygon.Extent.GetCenter();
            }
            else if (refGraphic.Geometry is Polyline)
            {
                Polyline refPolyline = refGraphic.Geometry as Polyline;
                point = refPolyline.Extent.GetCenter();
            }

            return point;
        }

        /// <summary>
        /// Labels carry their reference's attributes through CopyValues, so the label's own id
        /// attribute is the key used to unindex it.
        /// </summary>
        private void RemoveGraphic(Graphic graphic)
        {
            string id = MapUtilities.GetValue(graphic, _idFieldName) as string;
            if (id != null)
            {
                _graphicsByRecordId.Remove(id);
            }

            Graphics.Remove(graphic);
        }

        /// <summary>
        /// Keeps _id and the base layer ID equal, so the layer can be found by either one.
        /// </summary>
        string IBasicLayer.Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                base.ID = value;
            }
        }

        IMap _map;
        string _id;

        IBasicLayer _refLayer;
        object _labelRenderer;
        GraphicsLayer _graphicLayer;

        ILabelableSetLayer _labelableLayer;
        bool _labelDisplayed;
        ESRI.ArcGIS.Client.Symbols.Symbol _pointSymbol;
        ESRI.ArcGIS.Client.Symbols.Symbol _lineSymbol;

        string _idFieldName;
        string _pointLabelFieldName;
        string _lineLabelFieldName;

        /// <summary>
        /// Maps a record id to its single label graphic. Entries are added in AddGraphic and
        /// removed in RemoveGraphic.
        /// </summary>
        private Dictionary<string, Graphic> _graphicsByRecordId = new Dictionary<string, Graphic>();

        private bool _adjustPosition = true;

        ESRI.ArcGIS.Client.Map _esriMap;
        /// <summary>
        /// Map resolution at the last labeling pass. Label(bool) compares against it to skip work
        /// when nothing changed.
        /// </summary>
        double _resolution;

        /// <summary>
        /// Shared by point and line labels and set from the renderer in SetLabelRenderer.
        /// Reposition reads its Size.
        /// </summary>
        Velroren.Production.Gis.Symbol.TextSymbol _textSymbol;

        double _pointOffset;
        double _lineOffset;

        private PointPlacement _pointPosition = PointPlacement.Right;
        private LinePlacement _linePosition = LinePlacement.Above;

        private PointLabelRenderer _pointLabelRenderer;
        private LineLabelRenderer _lineLabelRenderer;

        /// <summary>
        /// Map-space boxes of labels placed in the current pass. They are cleared at the start of
        /// each full pass.
        /// </summary>
        private List<Envelope> _labelConflictsEnvelope = new List<Envelope>();

        private bool _needToClearLabels = false;
        /// <summary>
        /// Maps a source label field name to its "SYSTEM_n" alias attribute on the label graphics.
        /// </summary>
        private Dictionary<string, string> _localizationFieldNameMapping = new Dictionary<string, string>();
        /// <summary>
        /// A pool of alias names, filled by SetupLocalization and consumed with Pop.
        /// </summary>
        private Stack<string> _availableFieldNames = new Stack<string>();
        private bool _cluster = false;
        /// <summary>
        /// Set when the renderer has a positive LabelCount, which turns on the count limit in
        /// IsLabelCountOk.
        /// </summary>
        private bool _needTocheckCount = false;

        /// <summary>
        /// Each assignment reruns the full setup. Fields set by an earlier renderer of the other
        /// kind keep their values.
        /// </summary>
        public object LabelRenderer
        {
            get
            {
                return _labelRenderer;
            }
            set
            {
                _labelRenderer = value;
                SetLabelRenderer();

            }
        }

        /// <summary>
        /// Returns false while clustered. When the count limit is on and the reference implements
        /// ISpatialCount, it returns false for a count of zero or more than LabelCount. For
        /// example, with a limit of 500, a count of 800 gives false, 300 gives true and 0 gives
        /// false. A reference without ISpatialCount always passes.
        /// </summary>
        private bool IsLabelCountOk()
        {
            bool result = true;
            if (_cluster)
            {
                return false;
            }

            if (_needTocheckCount)
            {
                ISpatialCount refLayer = _graphicLayer as ISpatialCount;
                if (refLayer != null)
                {
                    if (refLayer.SpatialCount > 0)
                    {
                        ILabelProperties labelProperties = _labelRenderer as ILabelProperties;
                        if (refLayer.SpatialCount > labelProperties.LabelCount)
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Registers the label field alias, builds the text marker symbol and reads placement. It
        /// then forces a labeling pass and refreshes the layer only when that pass reports that the
        /// count check passed.
        /// </summary>
        private void SetLabelRenderer()
        {
            ILabelProperties labelProperties = _labelRenderer as ILabelProperties;
            if (labelProperties != null && labelProperties.LabelCount > 0)
            {
                _needTocheckCount = true;
            }

            PointLabelRenderer pointLabelRenderer = _labelRenderer as PointLabelRenderer;
            LineLabelRenderer lineLabelRenderer = _labelRenderer as LineLabelRenderer;

            if (pointLabelRenderer != null)
            {

                _pointLabelRenderer = pointLabelRenderer;
                if (_pointLabelRenderer.Field != null)
                {
                    SetPointLabelFieldName();

                    _textSymbol = _pointLabelRenderer.Symbol as Velroren.Production.Gis.Symbol.TextSymbol;
                    if (_textSymbol != null)
                    {
                        // The marker is built with the alias field name, not the source field
                        // name.
                        _pointSymbol = SymbolFactory.TextMarker(_textSymbol, _localizationFieldNameMapping[_pointLabelFieldName], -1);
                    }
                }
            }

            if (lineLabelRenderer != null)
            {
                _lineLabelRenderer = lineLabelRenderer;
                if (_lineLabelRenderer.Field != null)
                {

                    SetLineLabelFieldName();

                    _textSymbol = _lineLabelRenderer.Symbol as Velroren.Production.Gis.Symbol.TextSymbol;
                    if (_textSymbol != null)
                    {
                        _lineSymbol = SymbolFactory.TextMarker(_textSymbol, _localizationFieldNameMapping[_lineLabelFieldName], -1);
                    }
                }
            }

            if (pointLabelRenderer != null || lineLabelRenderer != null)
            {
                SetTextPosition();

                // Label(true) returns false when the count check fails. In that case the labels
                // are cleared and no refresh happens.
                bool labelResult = Label(true);
                if (labelResult) this.Refresh();
            }
        }

        /// <summary>
        /// Fills the pool once with SYSTEM_0 to SYSTEM_9. Pop returns the last name pushed, so the
        /// first field mapped gets SYSTEM_9.
        /// </summary>
        private void SetupLocalization()
        {
            if (_availableFieldNames.Count == 0)
            {
                for (int i = 0; i < 10; i++)
                {
                    _availableFieldNames.Push("SYSTEM_" + i);
                }
            }
        }

        /// <summary>
        /// A field name is mapped only once, so repeated renderer assignments for the same field
        /// reuse its alias.
        /// </summary>
        private void SetLineLabelFieldName()
        {
            SetupLocalization();

            _lineLabelFieldName = _lineLabelRenderer.Field.Name;
            if (!_localizationFieldNameMapping.ContainsKey(_lineLabelFieldName) && _availableFieldNames.Peek() != null)
            {
                _localizationFieldNameMapping.Add(_lineLabelFieldName, _availableFieldNames.Pop());
            }
        }

        private void SetPointLabelFieldName()
        {
            SetupLocalization();

            _pointLabelFieldName = _pointLabelRenderer.Field.Name;
            if (!_localizationFieldNameMapping.ContainsKey(_pointLabelFieldName) && _availableFieldNames.Peek() != null)
            {
                _localizationFieldNameMapping.Add(_pointLabelFieldName, _availableFieldNames.Pop());
            }
        }

        /// <summary>
        /// Copies offset and placement from whichever renderers are set. Reposition reads these
        /// values.
        /// </summary>
        private void SetTextPosition()
        {
            if (_pointLabelRenderer != null)
            {
                _pointOffset = _pointLabelRenderer.Offset;
                _pointPosition = _pointLabelRenderer.PointPlacementPriority;
            }

            if (_lineLabelRenderer != null)
            {
                _lineOffset = _lineLabelRenderer.Offset;
                _linePosition = _lineLabelRenderer.LinePlacementPriority;
            }
        }

        /// <summary>
        /// Applies the change here first, then writes it to the reference layer only when the two
        /// values differ.
        /// </summary>
        public bool LabelDisplayed
        {
            get
            {
                return _labelDisplayed;
            }
            set
            {
                bool previousLabelDisplayed = _labelDisplayed;

                _labelDisplayed = value;
                SetLabelDisplayed(previousLabelDisplayed);

                if (_labelableLayer.LabelDisplayed != _labelDisplayed)
                {
                    _labelableLayer.LabelDisplayed = _labelDisplayed;
                }
            }
        }

        /// <summary>
        /// Acts only on a real change. Hiding clears the label symbols, and showing forces a full
        /// labeling pass. When the reference is not an ILabelableSetLayer, nothing happens.
        /// </summary>
        private void SetLabelDisplayed(bool previousLabelDisplayed)
        {
            if (_labelDisplayed != previousLabelDisplayed)
            {
                ILabelableSetLayer refLayer = _refLayer as ILabelableSetLayer;

                if (refLayer == null)
                {
                    return;
                }

                if (previousLabelDisplayed)
                {
                    ClearLabels();
                }
                else
                {
                    this.Label(true);
                }
            }
        }

        /// <summary>
        /// Hides labels by nulling their symbols and keeps their geometry. UpdateLabel restores the
        /// symbol from GetGraphicInfo. The flag skips the loop when nothing has been placed since
        /// the last clear.
        /// </summary>
        private void ClearLabels()
        {
            if (_needToClearLabels)
            {
                foreach (Graphic graphic in this.Graphics)
                {
                    graphic.Symbol = null;
                }
                _needToClearLabels = false;
            }
        }

        /// <summary>
        /// This is the extent-change path, and it does nothing while labels are hidden.
        /// </summary>
        private void Label()
        {
            if (_labelDisplayed)
            {
                Label(true);
            }
        }

        /// <summary>
        /// Repositions every label when the resolution changed or force is true. This happens only
        /// while the reference layer reports labels displayed and _adjustPosition is set. The box
        /// list is cleared so the pass starts fresh. The method returns true when the count check
        /// passes. Otherwise it clears the labels and returns false.
        /// </summary>
        internal bool Label(bool force)
        {
            if (IsLabelCountOk())
            {
                if (_resolution != _esriMap.Resolution || force)
                {
                    //Only work if adjust position is true
                    if (_labelableLayer.LabelDisplayed && _adjustPosition)
                    {
                        _labelConflictsEnvelope.Clear();
                        foreach (Graphic graphic in this.Graphics)
                        {
                            object refObj = MapUtilities.GetValue(graphic, "RefGraphic");

                            // Every label made by AddGraphic has a back reference, so a missing
                            // one ends the whole loop rather than skipping a single label.
                            if (refObj == null)
                            {
                                //may be clusterer is used, exit to save time
                                break;
                            }

                            Graphic refGraphic = refObj as Graphic;
                            UpdateLabel(graphic, refGraphic);
                        }
                    }
                    _resolution = _esriMap.Resolution;
                }

                return true;
            }

            ClearLabels();
            return false;
        }



        /// <summary>
        /// Relabels one record by id, with conflict checks turned off. Unknown ids and labels
        /// without a back reference are ignored.
        /// </summary>
        public void UpdateLabel(string id)
        {
            if (!_labelDisplayed)
            {
                return;
            }

            if (_graphicsByRecordId.ContainsKey(id))
            {
                var graphic = _graphicsByRecordId[id];
                object refObj = MapUtilities.GetValue(graphic, "RefGraphic");
                if (refObj != null)
                {
                    Graphic refGraphic = refObj as Graphic;
                    UpdateLabel(graphic, refGraphic, true);
                }
            }
        }

        private void UpdateLabel(Graphic graphic, Graphic refGraphic)
        {
            UpdateLabel(graphic, refGraphic, false);
        }

        private void UpdateLabel(Graphic graphic, Graphic refGraphic, bool ignoreConflict)
        {
            Geometry refGraphicGeometry = refGraphic.Geometry;
            // Labels whose reference has no geometry or lies outside the current extent are left
            // unchanged, with their previous geometry and symbol.
            if (refGraphicGeometry == null || !_esriMap.Extent.Intersects(refGraphicGeometry.Extent))
            {
                return;
            }

            ESRI.ArcGIS.Client.Symbols.Symbol symbol;
            string labelFieldName;
            object noDataValue;
            GetGraphicInfo(refGraphic, out symbol, out labelFieldName, out noDataValue);            

            // The symbol is set before the field check, which restores labels hidden by
            // ClearLabels.
            graphic.Symbol = symbol;

            MapPoint refPoint = GetRefPoint(refGraphic);

            if (labelFieldName == null)
            {
                return;
            }

            // Fills the alias only when it is empty on the label and the source has a value. Later
            // changes arrive through graphic_AttributeValueChanged.
            if (MapUtilities.GetValue(graphic, _localizationFieldNameMapping[labelFieldName]) == null && MapUtilities.GetValue(refGraphic, labelFieldName) != null)
            {
                MapUtilities.SetValue(graphic, _localizationFieldNameMapping[labelFieldName], MapUtilities.GetValue(refGraphic, labelFieldName));
            }            

            object lf = MapUtilities.GetValue(refGraphic, labelFieldName);
            // When the source value is null, the label keeps whatever geometry it had before.
            if (lf != null)
            {
                string label = lf.ToString();

                // This is true when the label text equals the no-data value, and in that case the
                // label is hidden.
                bool noDataValueIsNothing = noDataValue != null && noDataValue.ToString() == label;

                if (ignoreConflict)
                {
                    // Clearing drops every recorded box, so later placements in AddGraphic are
                    // compared only against labels placed after this.
                    _labelConflictsEnvelope.Clear();
                }

                bool conflicting;
                MapPoint mapPoint = Reposition(graphic, refGraphic, _esriMap, refPoint, label, ignoreConflict, out conflicting);

                if (!conflicting && !noDataValueIsNothing)
                {
                    graphic.Geometry = mapPoint;
                    _needToClearLabels = true;
                }
                else
                {
                    graphic.Geometry = null;
                }
            }
        }

        /// <summary>
        /// Polygons share the point settings. Any other geometry type returns all nulls, which
        /// makes AddGraphic hide the label and UpdateLabel return early.
        /// </summary>
        private void GetGraphicInfo(Graphic refGraphic, out ESRI.ArcGIS.Client.Symbols.Symbol symbol, out string labelFieldName, out object noDataValue)
        {
            symbol=null;
            labelFieldName = null;
            noDataValue = null;
            if (refGraphic.Geometry is MapPoint)
            {
                symbol = _pointSymbol;
                labelFieldName = _pointLabelFieldName;
                if (_pointLabelRenderer != null)
                {
                    noDataValue = _pointLabelRenderer.NoDataValue;
                }
            }
            else if (refGraphic.Geometry is Polyline)
            {
                symbol = _lineSymbol;
                labelFieldName = _lineLabelFieldName;
                if (_lineLabelRenderer != null)
                {
                    noDataValue = _lineLabelRenderer.NoDataValue;
                }
            }
            else if (refGraphic.Geometry is Polygon)
            {
                symbol = _pointSymbol;
                labelFieldName = _pointLabelFieldName;
                if (_pointLabelRenderer != null)
                {
                    noDataValue = _pointLabelRenderer.NoDataValue;
                }
            }
        }

        /// <summary>
        /// Marks an exception handled only when MapUtilities.IsIgnorableException accepts it. The
        /// dispatcher serves the whole UI thread, so this handler also sees exceptions raised
        /// outside this layer.
        /// </summary>
        private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (e != null && MapUtilities.IsIgnorableException(e.Exception))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unhooks the dispatcher, collection and extent handlers. The label graphics in this layer
        /// are left in place.
        /// </summary>
        public void Dispose()
        {
            this.Dispatcher.UnhandledException -= Dispatcher_UnhandledException;
            UnSubscribe();
        }
    }
}
