/*
 * Keeps an ArcGIS graphics layer in step with a CustomRecordSet: each record becomes one Graphic
 * whose geometry comes from the set's ShapeFactory and whose attributes come from its
 * FieldsFactory and FieldValueFactory. Initialize copies the factories, builds the renderers on
 * the map control's dispatcher, and subscribes to the set's add, set and delete events. Those
 * events create, update or remove graphics and keep two lookups (record id to graphic, graphic to
 * source shape) in step with the drawn collection. Graphics live in the layer's own Graphics or,
 * for a virtual layer, in a separate collection. Dispose detaches the events and removes the layer
 * from the map by its id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;
using ESRI.ArcGIS.Client.Symbols;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.ArcGisWpf.Data;
using Velroren.Production.Gis.ArcGisWpf.Symbol;
using Velroren.Production.Gis.ArcGisWpf.Map;
using Velroren.Production.Gis.ArcGisWpf.Renderer;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// Selection goes through ISelectableGraphicLayer: selected graphics get _selectionSymbol, and
    /// each one raises the record set's selection event with the record id stored in its "Id"
    /// attribute.
    /// </summary>
    public class CustomRecordSetGraphicLayer: GraphicsLayer, ISelectableGraphicLayer, IBasicLayer, IDisposable
    {
        private CustomRecordSet _customSet;

        private string _tagValue;
        private string _tagName;
        private object _symbolRenderer;
        private object _labelRenderer;
        private object _selectionRenderer;
        private SetCollection _customSetCollection;
        protected IMap _map;
        private ShapeType _shapeType;
        private ShapeType _symbolType;

        private Velroren.Production.Gis.Data.Field _tipField;
        private List<IField> _tipFields;
        /// <summary>
        /// Name given to _tipField when the record set has at least one tip field.
        /// </summary>
        private string TIPFIELDNAME = "_Tips";
 
        private List<IField> _fields;
        private bool _validExtent;
        private ICoordinateSystem _crs;

        private ESRI.ArcGIS.Client.Symbols.Symbol _symbol;
        /// <summary>
        /// Stays true unless the symbol comes from a CustomFontSymbol marked not scalable; when
        /// false, ExtentChanged recomputes the point boundaries, which GetBoundary derives from the
        /// current EsriMap and the symbol size.
        /// </summary>
        private bool _scaleSymbol = true;
        private object _parent;
        private string _id;
        protected System.Windows.Controls.UserControl _userControl;
        /// <summary>
        /// When true, AddGraphic and RemoveGraphic use _virtualGraphicCollection instead of the
        /// layer's Graphics, but the lookups and Extent still cover those graphics.
        /// </summary>
        private bool _virtualLayer;
        /// <summary>
        /// -1 means no z index; AddRecord applies only values above zero.
        /// </summary>
        private int _zIndex = -1;

        /// <summary>
        /// Holds the graphics of a virtual layer in place of Graphics.
        /// </summary>
        private GraphicCollection _virtualGraphicCollection = new GraphicCollection();
        /// <summary>
        /// Graphic to the shape it was built from; ReDraw uses it to rebuild point boundaries, and
        /// DeleteGraphic removes entries from it.
        /// </summary>
        private Dictionary<Graphic, IShape> _graphicsByShape = new Dictionary<Graphic, IShape>();
        /// <summary>
        /// Record id to graphic; Count, Get and the set-event path use it to tell whether a record
        /// is already shown.
        /// </summary>
        private Dictionary<string, Graphic> _graphicsByRecordId = new Dictionary<string, Graphic>();

        private GetFieldsCallBack _getFields;
        private GetFieldValueCallBack _getFieldValue;
        private ShapeFactoryCallBack _getShape;
        private ESRI.ArcGIS.Client.Map _esriMap;
        private ESRI.ArcGIS.Client.Symbols.Symbol _selectionSymbol;

        /// <summary>
        /// Attribute name under which AddRecord stores each graphic's record id, next to the "Id"
        /// attribute written through _idField.
        /// </summary>
        internal static string SHAPERECORDID = "_SHAPERECORDID";
        /// <summary>
        /// Varchar "Id" attribute holding the record id; the selection methods read it back to
        /// raise selection events.
        /// </summary>
        private IField _idField;
        private bool _disposed = false;

        public new ESRI.ArcGIS.Client.Geometry.SpatialReference SpatialReference
        {
            get
            { 
                return base.SpatialReference;
            }
            set
            {
                base.SpatialReference = value;
            }
        }
        /// <summary>
        /// Leaves every field unset: nothing is subscribed and _map and _userControl are null, so
        /// the dispatcher-based methods need Initialize to have run first.
        /// </summary>
        public CustomRecordSetGraphicLayer()
        {

        }
        public CustomRecordSet CustomRecordSet
        {
            get
            {
                return _customSet;
            }
            set
            {
                _customSet = value;
            }
        }

        /// <summary>
        /// A zIndex above zero is applied to every graphic added later.
        /// </summary>
        public CustomRecordSetGraphicLayer(IMap map, CustomRecordSet customSet, SetCollection customSetCollection, string tagName, string tagValue, int zIndex)
        {
            _tagValue = tagValue;
            _tagName = tagName;
            _zIndex = zIndex;
            Initialize(map, customSet, customSetCollection);
        }
        public CustomRecordSetGraphicLayer(IMap map, CustomRecordSet customSet, SetCollection customSetCollection, string tagName, string tagValue, bool virtualLayer )
        {
            _virtualLayer = virtualLayer;
            _tagValue = tagValue;
            _tagName = tagName;
            Initialize(map, customSet, customSetCollection);
        }

        public CustomRecordSetGraphicLayer(IMap map, CustomRecordSet customSet, SetCollection customSetCollection)
        {
              Initialize(map,customSet, customSetCollection);
        }

        /// <summary>
        /// map must be a Map.Map, since both EsriMap and the map control are reached through that
        /// cast. The three factories are copied here because AddRecord and the event handlers call
        /// through these copies. The id is set through IBasicLayer so that GraphicsLayer.ID gets
        /// the same value.
        /// </summary>
        protected void Initialize(IMap map, CustomRecordSet customSet, SetCollection customSetCollection )
        {
            _map = map;
            _esriMap = (_map as Map.Map).EsriMap;
            _customSet = customSet;
              _getFields = _customSet.FieldsFactory;
              _getFieldValue = _customSet.FieldValueFactory;
              _getShape = _customSet.ShapeFactory;
             
            _customSetCollection = customSetCollection;
            _userControl = ((_map as Map.Map)._mapControl) as System.Windows.Controls.UserControl;
            (this as IBasicLayer).Id = customSet.Id;
            _idField = new Velroren.Production.Gis.Data.Field();
            _idField.Name = "Id";
            _idField.Type = FieldType.Varchar;
            AddCustomRecordSet(customSet);
        }

        /// <summary>
        /// Must run after _userControl and _customSet are set: SetRenderers invokes on
        /// _userControl's dispatcher, and the selection step reads _customSet.SelectionRenderer.
        /// </summary>
        protected void AddCustomRecordSet(CustomRecordSet customSet)
        {
            // Copies the current _shapeType; AddRecord later updates _shapeType per record, but
            // only a CustomFontSymbol changes _symbolType (to Point).
            _symbolType = _shapeType;
            SetRenderers(customSet.SymbolRenderer, customSet.LabelRenderer, customSet.SelectionRenderer);
            // Graphics use the map's spatial reference, and AddRecord builds geometries against
            // _map.Crs.
            this.SpatialReference = _esriMap.SpatialReference;


            _tipFields = customSet.TipFields;
            // A map tip is set only when the set lists tip fields; an empty or null list leaves
            // MapTip unchanged.
            if (_tipFields != null && _tipFields.Count > 0)
            {
                _tipField = new Velroren.Production.Gis.Data.Field();
                _tipField.Name = TIPFIELDNAME;
                _tipField.Type = Velroren.Production.Gis.Data.FieldType.Varchar;
                FrameworkElement mapTip= MapUtilities.AddMapTip(_tipFields) as FrameworkElement;
                MapTip = mapTip;
            }
            _customSet = customSet;
            SubscribeToSetEvents(customSet);
        }

        private void SubscribeToSetEvents(CustomRecordSet customSet)
        {
            customSet.OnRecordAdded += new System.EventHandler<RecordEventArgs>(HandleAddEvent);
            customSet.OnRecordSet += new System.EventHandler<RecordEventArgs>(HandleSetEvent);
            customSet.OnRecordDeleted += new System.EventHandler<RecordEventArgs>(HandleDeleteEvent);
        }
        private void HandleAddEvent(object sender, RecordEventArgs e)
        {
            AddRecord(e.Id);
        }
        /// <summary>
        /// Refreshes the record's field list from the factory, then keeps only the changed field
        /// names that FindField resolves; unknown names are skipped.
        /// </summary>
        private void HandleSetEvent(object sender, RecordEventArgs e)
        {
            string recordId = e.Id;
             if (_customSet.FieldsFactory == null)
                return;

            List<IField> fields = _getFields(recordId);
            _customSet.Fields = fields;
            List<IField> newFields = new List<IField>();
            // If the factory returns null, newFields stays an empty list rather than null, so no
            // attribute changes, though an unknown record is still added.
            if (fields != null)
            {
                IField field;
                foreach (string fieldName in e.FieldNames)
                {
                    field = _customSet.FindField(fieldName);
                    if (field != null)
                    {
                        newFields.Add(field);
                    }
                } 
            }
            SetGraphic(recordId, newFields);
        }
        
        /// <summary>
        /// Dispatcher.Invoke blocks the calling thread until SetGraphicInUI has run on the UI
        /// thread.
        /// </summary>
        protected void SetGraphic(string recordId, List<IField> fields)
        {
            _userControl.Dispatcher.Invoke(new Action<string, List<IField>>(this.SetGraphicInUI), DispatcherPriority.Normal, new object[] { recordId, fields });
        }
        /// <summary>
        /// A null list means reload every field of the record from the fields factory.
        /// </summary>
        protected void SetGraphicInUI(string recordId, List<IField> fields)
        {
            if (fields == null)
            {
                SetGraphicAttributes(recordId);
                return;
            }
            SetGraphicAttributes(recordId, fields);
        }

        /// <summary>
        /// Adds the record first if it is not tracked yet. Get still returns null when AddRecord
        /// rejected it on a field-type mismatch, and then nothing is set.
        /// </summary>
        protected void SetGraphicAttributes(string recordId, List<IField> fields)
        {
            if (!_graphicsByRecordId.ContainsKey(recordId))
            {
                AddRecord(recordId);
            }
            
            Graphic graphic = Get(recordId);
            if (graphic == null)
            {
                return;
            }

            // -1 means no redraw, 1 means recompute the bubble symbol, 2 means rebuild the
            // geometry. A later matched field overrides an earlier one: fields [Size, Shape], with
            // the bubble renderer sized by Size, give 1 then 2, so only the geometry is rebuilt.
            int action = -1;
            object value;
            bool fieldMatched; 
            foreach (IField field in fields)
            {
                value = _getFieldValue(recordId, field);

                if (_graphicsByRecordId.ContainsKey(recordId))
                {
                    // SetValue reports whether the graphic had an attribute of that name; only
                    // matched fields can trigger a redraw.
                    fieldMatched = MapUtilities.SetValue(graphic, field.Name, value);
                    if (fieldMatched)
                    {
                        if (_symbolRenderer is BubbleRenderer && (_symbolRenderer as BubbleRenderer).SizeField.Name == field.Name)
                        {
                            action = 1;
                        }
                        else if (field.Type == FieldType.Shape)
                        {
                            action = 2;
                        }
                    }
                }
            }

            if (action > 0)
            {
                UpdateGraphic(graphic, action);
            }
        }

        /// <summary>
        /// Runs under a lock on this layer so symbol or geometry changes and the remove/re-add
        /// happen together.
        /// </summary>
        private void UpdateGraphic(Graphic graphic, int action)
        {
            lock (this)
            {
                if (action == 1)
                {
                    // Action 1 is chosen only when _symbolRenderer is a BubbleRenderer, and the
                    // layer renderer built from it is expected to be a CustomBubbleRenderer.
                    SimpleMarkerSymbol newSymbol = (base.Renderer as CustomBubbleRenderer).GetSymbol(graphic) as SimpleMarkerSymbol;
                    graphic.Symbol = newSymbol;
                }
                else if (action == 2)
                {
                    // The shape value just written to the graphic's SHAPE attribute is turned into
                    // a new geometry in the map's coordinate system.
                    object shape = MapUtilities.GetValue(graphic, LayerFieldName.SHAPE);
                    Geometry newGeometry = GeometryFactory.Create(shape, _map.Crs);
                    graphic.Geometry = newGeometry;
                }
                UpdateGraphic(graphic);
            }
        }

        /// <summary>
        /// Removing and re-adding the graphic makes the layer draw it again; it moves to the end of
        /// its collection.
        /// </summary>
        private void UpdateGraphic(Graphic graphic)
        {
            RemoveGraphic(graphic);
            AddGraphic(graphic);
        }
        private void SetGraphicAttributes(string recordId)
        {
            SetGraphicAttributes(recordId, _getFields(recordId));
        }
        private void HandleDeleteEvent(object sender, RecordEventArgs e)
        {
            DeleteGraphic(e.Index, e.Record);
        }

        /// <summary>
        /// Any renderer type other than Symbol or Label is treated as a Selection renderer.
        /// </summary>
        private void HandleRendererEvent(object sender, RendererEventArgs e)
        {
            if (e.RendererType == RendererType.Symbol)
            {
                SymbolRenderer = e.Renderer;
            }
            else if (e.RendererType == RendererType.Label)
            {
                 LabelRenderer = e.Renderer;
             }
            else
            {
                SelectionRenderer = e.Renderer;
            }
         }

        /// <summary>
        /// The record id is the decimal string of the index (index 7 gives "7"), so only graphics
        /// whose record id has that form are found. Unknown ids leave everything unchanged, since
        /// Dictionary.Remove on a missing key does nothing.
        /// </summary>
        private void DeleteGraphic(int recordIndex, object record)
        {
            string recordId = Convert.ToString(recordIndex);
            Graphic graphic = Get(recordId);
            if (graphic != null)
            {
                RemoveGraphic(graphic);
                _graphicsByShape.Remove(graphic);
            }
            _graphicsByRecordId.Remove(recordId);
        }

        private object AddRecord(string recordId)
        { 
            // The field list from the first record is reused for every later record.
            if (_fields == null)
            {
                _fields = _getFields(recordId); 
            }
            // Marks the cached extent stale so the next Extent call recomputes it.
            _validExtent = false;
            Graphic graphic = new Graphic();
            MapUtilities.SetValue(graphic, SHAPERECORDID, recordId);
            IShape shape = _getShape(recordId);  
            _shapeType = shape.ShapeType;
              
            GraphicLayerUtilities.SetGraphicGeometry(graphic, -1, shape, _map.Crs);
             
            object value;
            FieldType ft;
            string ex;
            foreach (Velroren.Production.Gis.Data.Field field in _fields)
            {
                if (field.Type != FieldType.Shape)
                {
                    value = _getFieldValue(recordId,field);

                    // When the graphic already holds an attribute of this name, its value's type
                    // must match the field type. Otherwise an exception message is shown and null
                    // is returned before the graphic is added or tracked.
                    if (MapUtilities.HasFieldName(graphic, field.Name))
                    {
                        ft = TypeFactory.FieldType(MapUtilities.GetValue(graphic, field.Name));
                        if (field.Type != ft)
                        {
                            ex = "AddFeature --> Type of field " + field.Name + " does not match " + field.Type;
                            MapUtilities.ShowException(null, ex, true);
                            return null;
                        }
                    }

                    MapUtilities.SetValue(graphic, field.Name, value);
                }
            }

            // One symbol is created and shared by all graphics, except with a GraphicRenderer,
            // where each record gets a fresh symbol. A CustomFontSymbol is unwrapped to its inner
            // symbol and switches the layer to point handling.
            if (_symbol == null || _symbolRenderer is GraphicRenderer)
            {
                object symbol= SymbolFactory.CreateRendererSymbol(_symbolRenderer);
                CustomFontSymbol customSymbol= symbol as CustomFontSymbol;
                if (customSymbol != null)
                {
                    _scaleSymbol = customSymbol.Scalable;
                    symbol = customSymbol.Symbol;
                    _symbolType = ShapeType.Point;
                }
                _symbol = symbol as ESRI.ArcGIS.Client.Symbols.Symbol;
                
            }
            graphic.Symbol = _symbol;
            // For point symbols the geometry becomes a boundary sized by the symbol, built against
            // the current EsriMap; ReDraw rebuilds it when the extent changes.
            if (_symbolType == ShapeType.Point)
            {
                    double size=SymbolFactory.GetSize(_symbol);
                    Map.Map map = _map as Map.Map;
                    Geometry geometry= GeometryFactory.GetBoundary(map.EsriMap, shape, size);
                    graphic.Geometry = geometry;
            }
           
            // The tag attribute is written only when both the tag name and the tag value are set.
            if (TagValue != null && TagName != null)
            {
                MapUtilities.SetValue(graphic, TagName, TagValue);
            }
            MapUtilities.SetValue(graphic, _idField.Name, recordId);

            if (_zIndex>0)
            {
                graphic.SetZIndex(_zIndex);
            }
            GraphicLayerUtilities.StoreSymbol(graphic);
            
            // Dictionary.Add throws ArgumentException for a record id that is already tracked, so
            // each record id may be added only once.
            AddGraphic(graphic);
            Add(recordId, graphic, shape);
            return graphic;
        }

        private void AddGraphic(Graphic graphic)
        { 
            if (!_virtualLayer)
            {
                this.Graphics.Add(graphic);
            }
            else
            {
                _virtualGraphicCollection.Add(graphic);
            }
        }
        private void RemoveGraphic(Graphic graphic)
        { 
            if (!_virtualLayer)
            {
                this.Graphics.Remove(graphic);
            }
            else
            {
                _virtualGraphicCollection.Remove(graphic);
            }
        }
        /// <summary>
        /// Returns whichever collection currently holds the graphics, so callers see virtual and
        /// drawn layers alike.
        /// </summary>
        internal GraphicCollection GetGraphics()
        {
            if (_virtualLayer == true)
            {
                return _virtualGraphicCollection;
            }
            else
            {
                return Graphics;
            }
        }

        private void Add(string recordId, Graphic graphic, IShape shape)
        {
            _graphicsByShape.Add(graphic, shape);
            _graphicsByRecordId.Add(recordId, graphic);
        }

        /// <summary>
        /// Returns null for an unknown record id.
        /// </summary>
        private Graphic Get(string recordId)
        {
            Graphic graphic=null;
            if (_graphicsByRecordId.ContainsKey(recordId))
            {
                graphic = _graphicsByRecordId[recordId];
            }
            return graphic;
        }

        /// <summary>
        /// A redraw is needed only for non-scalable symbols, whose boundaries depend on the map;
        /// scalable symbols are left as they are.
        /// </summary>
        public void ExtentChanged()
        { 

            if (!_scaleSymbol)
            {
                ReDraw();
            }
        }
        private void ReDraw()
        {
            Map.Map map = _map as Map.Map;
            double size = SymbolFactory.GetSize(_symbol);
            Geometry  geometry=null;
            IShape shape;
            // Enumerates the dictionary keys; UpdateGraphic changes only the graphic collection,
            // not this dictionary, so the loop is not disturbed.
            foreach (Graphic graphic in _graphicsByShape.Keys)
            {
                geometry = null;
                shape = _graphicsByShape[graphic];
                
                if (_symbolType == ShapeType.Point)
                {
                    geometry = GeometryFactory.GetBoundary(map.EsriMap, shape, size);
                }
                 
                // Only point layers produce a new geometry, and a graphic is replaced only when
                // its extent actually changed, so unchanged graphics are not removed and re-added.
                if (geometry != null && geometry.Extent != null && !geometry.Extent.Equals(graphic.Geometry.Extent))
                {
                    graphic.Geometry = geometry;
                    UpdateGraphic(graphic);
                }
            } 
        }

        /// <summary>
        /// Symbol renderer first, then selection: the selection step builds its default symbol from
        /// _shapeType as it stands at this moment.
        /// </summary>
        private void SetRenderers(object symbolRenderer, object labelRenderer, object selectionRenderer)
        {
            SetSymbolRenderer(symbolRenderer);
            _symbolRenderer = symbolRenderer;
            SetSelectionRenderer(selectionRenderer);
            _selectionRenderer = selectionRenderer;
            SetLabelRenderer(labelRenderer);
            _labelRenderer = labelRenderer;

        }
        /// <summary>
        /// The setter rebuilds the layer renderer on the UI thread before storing the new value.
        /// </summary>
        public object SymbolRenderer
        {
            set
            {
                SetSymbolRenderer(value);
                _symbolRenderer = value;
            }
            get
            {
                return _symbolRenderer;
            }
        }

        /// <summary>
        /// Invoke runs RendererFactory.Create on the map control's UI thread and waits for it to
        /// finish.
        /// </summary>
        private void SetSymbolRenderer(object value)
        {
            _userControl.Dispatcher.Invoke(new Action<object>(this.SetSymbolRendererUI), DispatcherPriority.Normal, new object[]{value});
        }
        private void SetSymbolRendererUI(object value)
        {
             
            base.Renderer = RendererFactory.Create(value, this);
        }
        
        public object LabelRenderer
        {
            set
            {
                SetLabelRenderer(value);
                _labelRenderer = value;
            }
            get
            {
                return _labelRenderer;
            }
        }

        private void SetLabelRenderer(object value)
        {
            
        }
        public object SelectionRenderer
        {
            set
            {
                SetSelectionRenderer(value);
                _selectionRenderer = value;
            }
            get
            {
                return _selectionRenderer;
            }
        }

        private void SetSelectionRenderer(object value)
        {
            _userControl.Dispatcher.Invoke(new Action<object>(this.SetSelectionRendererUI), DispatcherPriority.Normal, new object[] { value });
        }

        /// <summary>
        /// The choice depends on the record set's own SelectionRenderer, not on value: when the set
        /// has none, a default symbol for _shapeType is used.
        /// </summary>
        private void SetSelectionRendererUI(object value)
        {
            if (_customSet.SelectionRenderer == null)
            {
                _selectionSymbol=    SymbolFactory.CreateDefaultSelectionSymbol(_shapeType);
            }
            else
            {
                _selectionSymbol = RendererFactory.Create(value, this) as ESRI.ArcGIS.Client.Symbols.Symbol;
            }
        }

        public Envelope Extent
        {
            get
            {
                return GetAreaOfInterest();
            }
        }

        /// <summary>
        /// GraphicLayerUtilities receives _validExtent by reference along with the current graphic
        /// collection, virtual or drawn.
        /// </summary>
        private Envelope GetAreaOfInterest()
        {
            Envelope extent =  GraphicLayerUtilities.GetAreaOfInterest(this.GetGraphics(), _crs, ref _validExtent);
            return extent;
        }

        #region ILayer Members

        public void Dispose()
        {
            UnSubscribe();
        }

        /// <summary>
        /// _disposed is set before any work, so the cleanup runs at most once even if it throws.
        /// Any exception, such as a failure in DeleteLayer, is caught and ignored.
        /// </summary>
        private void UnSubscribe()
        {
            try
            {
                if (!_disposed)
                {
                    _disposed = true;
                    if (_customSet != null)
                    {
                        _customSet.OnRecordAdded -= HandleAddEvent;
                        _customSet.OnRecordSet -= HandleSetEvent;
                        _customSet.OnRecordDeleted -= HandleDeleteEvent;
                    }
                    // Removes the layer from the map by the id set in Initialize.
                    IMapLayers mapLayers = _map as IMapLayers;
                    mapLayers.DeleteLayer(_id);
                }
            }
            catch (Exception)
            {
 
            }
          
        }

        public object Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        /// <summary>
        /// Counts tracked records, including those of a virtual layer.
        /// </summary>
        public int Count
        {
            get
            {
                return _graphicsByRecordId.Count;
            }
        }

        /// <summary>
        /// Keeps _id and GraphicsLayer.ID equal; UnSubscribe later deletes the layer by _id.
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
                ID=value;
            }
        }
        #endregion

        #region ILayerStringProcess Members

        public string TagValue
        {
            get
            {
                return _tagValue;
            }
            set
            {
                _tagValue = value;
            }
        }

        public string TagName
        {
            get
            {
                return _tagName;
            } 
            set
            {
                _tagName = value;
            }
        }

        public bool VirtualLayer
        {
            get
            {
                return _virtualLayer;
            }
            set
            {
                _virtualLayer = value;
            }
        }

        #endregion

        #region ISelectableLayer Members

        /// <summary>
        /// Applies the selection symbol to the given graphics, then raises one selection event per
        /// graphic, using the record id from its "Id" attribute.
        /// </summary>
        void ISelectableGraphicLayer.SelectGraphics(System.Collections.Generic.List<ESRI.ArcGIS.Client.Graphic> graphics, bool reverse)
        {
            GraphicLayerUtilities.SelectGraphics(graphics, _selectionSymbol);
            string recordId;
            RecordEventArgs recordEventArgs;
            foreach (Graphic graphic in graphics)
            {
                recordId = MapUtilities.GetValue(graphic, _idField.Name) as string;
                recordEventArgs = new RecordEventArgs();
                recordEventArgs.Id = recordId;
                _customSet.RaiseSelectionEvent(recordEventArgs);
            }

        }

        /// <summary>
        /// Works on the layer's Graphics only, so a virtual layer's graphics are not unselected
        /// here.
        /// </summary>
        void ISelectableGraphicLayer.UnSelectGraphics()
        {
            GraphicLayerUtilities.UnselectGraphics(this.Graphics.ToList<ESRI.ArcGIS.Client.Graphic>(), _selectionSymbol);

        }

        /// <summary>
        /// Unselects the given graphics, then re-adds every graphic in the layer and raises a
        /// selection event for each one. It iterates a copy because UpdateGraphic removes and
        /// re-adds items in Graphics.
        /// </summary>
        void ISelectableGraphicLayer.UnSelectGraphics(System.Collections.Generic.List<ESRI.ArcGIS.Client.Graphic> graphics)
        {
            GraphicLayerUtilities.UnselectGraphics(graphics, _selectionSymbol);
            List<ESRI.ArcGIS.Client.Graphic> listGraphics = new List<Graphic>(this.Graphics.ToList<ESRI.ArcGIS.Client.Graphic>());
            foreach (var graphic in listGraphics)
            {
                this.UpdateGraphic(graphic);
                string recordId = MapUtilities.GetValue(graphic, _idField.Name) as string;
                RecordEventArgs recordEventArgs = new RecordEventArgs();
                recordEventArgs.Id = recordId;
                _customSet.RaiseSelectionEvent(recordEventArgs);
            }
        }

        /// <summary>
        /// Only stored and returned; nothing else in this class reads it.
        /// </summary>
        public Graphic ActiveGraphic
        {
            get
            {
                return _activeGraphic;
            }
            set
            {
                _activeGraphic = value;
            }
        }

        #endregion

        /// <summary>
        /// Reads from the layer's Graphics, not from the virtual collection.
        /// </summary>
        public List<Graphic> GetSelectedGraphics()
        {
            return GraphicLayerUtilities.GetSelectedGraphics(this.Graphics);
        }
        private Graphic _activeGraphic;
    }
}
