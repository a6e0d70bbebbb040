/*
 * Keeps a collection of shape records together with their shared geometry type, combined bounding
 * box, field schema and renderers, and raises events when records, selection, flags, renderers or
 * display properties change. Each Add takes a record through several steps in order: it detects
 * the shape field and shape type, raises the Z and M flags, adopts the record's coordinate system
 * if none is set, widens the extent, seeds the field schema from the first record, stores the
 * record in the base set and then raises the add event. The four bound fields start at opposite
 * infinities, so the first extent passed in replaces them outright. Renderers can contribute
 * schema fields only while the set is still uninitialized, which means before the first Add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Utilities;

namespace Velroren.Production.Gis.Data
{

    public class ShapeRecordSet: RecordSet, IShapeRecordSet
    {
        /// <summary>
        /// Opaque value with no behavior of its own here; Clone does not carry it to the copy.
        /// </summary>
        private object _custom;

        public object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }

        /// <summary>
        /// Starts as WGS84, so the null check in Add only adopts a record's coordinate system after
        /// Crs has been set to null.
        /// </summary>
        private ICoordinateSystem _crs=CoordinateSystem.GetWgs84();

        /// <summary>
        /// Maximums start at negative infinity and minimums at positive infinity, so any real
        /// coordinate compared in UpdateExtent wins on the first record.
        /// </summary>
        private double _maxx = MAXDEFAULT;
        private double _minx = MINDEFAULT;
        private double _maxy = MAXDEFAULT;
        private double _miny = MINDEFAULT;

        /// <summary>
        /// Not initialized here. Add detects the type only while this reads UNKNOWN, and the raster
        /// constructor sets POLYLINE for contour operations.
        /// </summary>
        private ShapeType _shapeType;

        private IExtent _extent = new Extent();

        private IField _shapeField = null;

        /// <summary>
        /// Each renderer has a main slot read by the properties and a dictionary keyed by map
        /// subtype. The property setters also write the STANDARD key.
        /// </summary>
        private object _symbolRenderer = null;
        private Dictionary<MapSubType, object> _symbolRendererList = new Dictionary<MapSubType, object>();

        private object _labelRenderer = null;
        private Dictionary<MapSubType, object> _labelRendererList = new Dictionary<MapSubType, object>();

        private object _selectionRenderer = null;
        private Dictionary<MapSubType, object> _selectionRendererList = new Dictionary<MapSubType, object>();
       
        private bool _displayLabel;

        private bool _flagged = false;

        private FontSymbol _flagSymbol = null;

        /// <summary>
        /// Replaced on every selection or deselection event, and becomes null when the event's set
        /// is not a ShapeRecordSet.
        /// </summary>
        private ShapeRecordSet _selectionSet = null;

        private List<IField> _fields = new List<IField>();

        private List<IField> _tipFields = new List<IField>();

        /// <summary>
        /// Accumulates fields named by IRendererFields renderers, deduplicated by name.
        /// </summary>
        private List<IField> _rendererFields = new List<IField>();

        private SetType _setType = SetType.SHAPERECORDSET;

        private RasterSet _rasterSet = null;

        private IRasterCreateOperation _rasterCreateOperation = null;

        private bool _zGrounded = false;

        /// <summary>
        /// Becomes true after the first Add. From then on AddRendererFieldObject does nothing, and
        /// later records no longer seed the schema.
        /// </summary>
        private bool _initialized = false;

        private bool _zaware = false;

        private bool _maware = false;

        public ShapeRecordSet()
        {
            
        }

        /// <summary>
        /// Builds an empty set that describes a raster product. Records are not created here, only
        /// the type, extent and bounds.
        /// </summary>
        public ShapeRecordSet(RasterSet rasterSet, IRasterCreateOperation rasterCreateOperation)
        {
            _rasterSet = rasterSet;
            _rasterCreateOperation = rasterCreateOperation;
            if (rasterCreateOperation is IRasterCreateContour)
            {
                // A contour operation yields lines. For any other operation the type stays unset
                // until the first Add detects it.
                _shapeType = ShapeType.POLYLINE;
            }
            if (_rasterSet != null)
            {
                // The extent is taken from the raster set. The bounds are copied only when it is
                // valid; otherwise they keep their infinite defaults, so the first Add still
                // replaces them.
                _extent = _rasterSet.Extent;
                if (_extent.IsValid())
                {
                    _minx = _extent.Minx;
                    _maxx = _extent.Maxx;
                    _miny = _extent.Miny;
                    _maxy = _extent.Maxy;
                }
            }
        }

        public RasterSet RasterSet
        {
            get { return _rasterSet; }
        }

        public IRasterCreateOperation RasterCreateOperation
        {
            get { return _rasterCreateOperation; }
        }
        #region Events

        public event EventHandler<RendererEventArgs> OnShapeRecordSetRendererChanged;
        public event EventHandler<RecordEventArgs> OnShapeRecordSetRecordAdded;
        public event EventHandler<RecordEventArgs> OnShapeRecordSetRecordSet;
        public event EventHandler<RecordEventArgs> OnShapeRecordSetRecordDeleted;

        public event EventHandler<RecordEventArgs> OnShapeRecordSetRecordFlagged;

        /// <summary>
        /// All raise helpers copy the delegate to a local before the null test, so an unsubscribe
        /// between the test and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void RaiseRendererEvent(RendererEventArgs args)
        {
            EventHandler<RendererEventArgs> evt = OnShapeRecordSetRendererChanged;

            if (evt != null)
            {
                evt(this, args);
            }

        }
        protected virtual void RaiseAddEvent(RecordEventArgs args)
        {
            EventHandler<RecordEventArgs> add_evt = OnShapeRecordSetRecordAdded;
            if (add_evt != null)
            {
                add_evt(this, args);               
            }
        }
        protected virtual void RaiseSetEvent(RecordEventArgs args)
        {
            EventHandler<RecordEventArgs> set_evt = OnShapeRecordSetRecordSet;
            if (set_evt != null)
            {
                set_evt(this, args);
            }
        }
        protected virtual void RaiseDeleteEvent(RecordEventArgs args)
        {
            EventHandler<RecordEventArgs> delete_evt = OnShapeRecordSetRecordDeleted;
            if (delete_evt != null)
            {
                delete_evt(this, args);
            }
        }
        
        public event EventHandler<ValueEventArgs<string>> OnPropertyChanged;

        public event EventHandler<RecordSetEventArgs> OnShapeRecordSetSelected;
        public event EventHandler<RecordSetEventArgs> OnShapeRecordSetUnSelected;
        public event EventHandler<RecordSetEventArgs> OnShapeRecordSetChanged;

        /// <summary>
        /// The selection set is stored even when nobody subscribes. The event fires only when there
        /// are subscribers and the args carry a non-null set.
        /// </summary>
        public virtual void RaiseShapeRecordSetSelectionEvent(RecordSetEventArgs args)
        {
            EventHandler<RecordSetEventArgs> evt = OnShapeRecordSetSelected;
            _selectionSet = args.RecordSet as ShapeRecordSet;
            if (evt != null)
            {
                if (args.RecordSet != null)
                { 
					int recordCount = args.RecordSet.Count;
                    evt(this, args);
                }
            }
        }
        /// <summary>
        /// Mirrors the selection path: it overwrites the stored selection set with the deselection
        /// args' set and then notifies.
        /// </summary>
        public virtual void RaiseShapeRecordSetDeSelectionEvent(RecordSetEventArgs args)
        {
            EventHandler<RecordSetEventArgs> evt = OnShapeRecordSetUnSelected;
            _selectionSet = args.RecordSet as ShapeRecordSet;
            if (evt != null)
            {
                if (args.RecordSet != null)
                {
					int recordCount = args.RecordSet.Count;
                    evt(this, args);
                }
            }
        }
        /// <summary>
        /// Unlike the selection raisers, this one reads args.RecordSet.Count without checking for
        /// null, so it needs a non-null RecordSet whenever there are subscribers.
        /// </summary>
        public virtual void RaiseShapeRecordSetChangedEvent(RecordSetEventArgs args)
        {
            EventHandler<RecordSetEventArgs> evt = OnShapeRecordSetChanged;
            if (evt != null)
            {
				int  recordCount = args.RecordSet.Count;
                evt(this, args);
            }
        }
        public virtual void RaiseShapeRecordSetRecordFlaggedEvent(RecordEventArgs args)
        {
            EventHandler<RecordEventArgs> evt = OnShapeRecordSetRecordFlagged;
            if (evt != null)
            {
                evt(this, args);
            }
        }


        #endregion 
        #region IShapeRecordSet Members

        /// <summary>
        /// Requires a record with a shape field that can be cast to ShapeRecord. The Z and M flags
        /// can only be switched on here, never off. The value returned by the base Add is both
        /// returned and passed as the event index.
        /// </summary>
        public virtual int  Add(IShapeRecord record)
        {
            if(record.ShapeField==null)
            {
                throw new Exception("ShapeRecordSet:Add --> Shape field is missing");
            }
            // The first record's shape field becomes the set's shape field. Later records with a
            // different shape field do not replace it.
            if (_shapeField == null)
            {
                _shapeField = record.ShapeField;
            }
            // The shape value is cast to IShape with no null check. A record whose shape field
            // holds null or a non-shape value throws here, while the shape type is still UNKNOWN.
            if (_shapeType == ShapeType.UNKNOWN)
            {
                IField field = record.ShapeField;
                IShape shape = (IShape)record.GetValue(field);
                _shapeType = shape.ShapeType;
                 // 3D geometry types mark the set as Z-aware even if the record itself does not
                 // report ZAware.
                 if(_shapeType==ShapeType.POINT3D||_shapeType==ShapeType.LINE3D||_shapeType==ShapeType.POLYGON3D)
                 { 
                    ZAware = true;
                 }
            }
            if (record.Measured)
            {
                this.Measured = true;
            }
            if (record.ZAware)
            {
                this.ZAware = true;
            }
            if (_crs == null)
            { 
                _crs = ((ShapeRecord)(record)).Crs;
            }
            ShapeRecord sr = (ShapeRecord)(record);
            // Widens the bounds by the record's extent. For example, bounds of x 0..10 plus a
            // record spanning x -5..3 give x -5..10.
            UpdateExtent(sr.Extent);
            if (!_initialized)
            {
                // Only the first record's fields seed the schema, and only when it has values. New
                // fields are appended through AddFields, which back-fills records already stored.
                if (record.Count > 0)
                { 
                    AddFields(record.Fields);
                }
                _initialized = true;
            }
			int count=base.Add(record);
			
            this.RaiseAddEvent(new RecordEventArgs(record, count));
			return count;
            
        }

        public void Update(List<IField> fields)
        {
            // Raises the changed event with this set and the given fields. No records are touched.
            RecordSetEventArgs args = new RecordSetEventArgs(this, fields);

            RaiseShapeRecordSetChangedEvent(args);
        }

        /// <summary>
        /// Overloads chain down to the five-argument Set. The defaults are no field names,
        /// optimized true and the event raised.
        /// </summary>
        public void Set(int index, IRecord record)
        {
            Set(index, record, true);
        }

        public void Set(int index, IRecord record, bool raiseSetEvent)
        {
            Set(index, record, null, true, raiseSetEvent);
        }

        public void Set(int index, IRecord record, List<string> fieldNames, bool optimized, bool raiseSetEvent)
        {
            // A negative index is ignored silently, with no replacement and no event. Other
            // out-of-range indexes are left to the base Set.
            if (index >= 0)
            {
                base.Set(index, record);

                if (raiseSetEvent)
                {
                    // FieldNames and Optimized ride on the event so listeners can limit their
                    // refresh to the named fields.
                    RecordEventArgs args = new RecordEventArgs(record, index);
                    args.FieldNames = fieldNames;
                    args.Optimized = optimized;
                    RaiseSetEvent(args);
                }
            }
        }

        public void Set(int index, IRecord record, List<string> fieldNames, bool optimized)
        {
            Set(index, record, fieldNames, optimized, true);
        }
        /// <summary>
        /// Reads the record before removing it, so the delete event can carry the removed record
        /// and its former index. Negative indexes are ignored.
        /// </summary>
        public override void DeleteAt(int index)
        {
            if (index >= 0)
            {
                IRecord deletedRec = this.Get(index);
                base.DeleteAt(index);

                RaiseDeleteEvent(new RecordEventArgs(deletedRec, index));
            }
        }

        /// <summary>
        /// Assigning stores the renderer in the STANDARD slot and raises a SYMBOL renderer event.
        /// Before the first Add it also merges the renderer's fields into the schema.
        /// </summary>
        public object SymbolRenderer
        {
            get
            {
                return _symbolRenderer;
            }
            set
            {
                _symbolRenderer = value;
                _symbolRendererList[MapSubType.STANDARD] = value;
                if (_symbolRenderer is IGroupRenderer)
                {
                    // Split only ever becomes true in this class. Assigning a non-group renderer
                    // later leaves it true.
                    _split = true;
                }
                RaiseRendererEvent(new RendererEventArgs(_symbolRenderer, RendererType.SYMBOL));
                AddRendererFieldObject(_symbolRenderer);
            }
        }

        /// <summary>
        /// These subtype setters ignore null and raise no event. Setting STANDARD through them
        /// leaves the main property value unchanged.
        /// </summary>
        public void SetSymbolRenderer(object renderer, MapSubType mapSubType)
        {
            if (renderer != null)
            {
                _symbolRendererList[mapSubType] = renderer;
            }
        }

        /// <summary>
        /// Returns null when no renderer has been registered for the subtype.
        /// </summary>
        public object GetSymbolRenderer(MapSubType mapSubType)
        {
            object renderer = null;
            _symbolRendererList.TryGetValue(mapSubType, out renderer);
            return renderer;
        }

        public void SetLabelRenderer(object renderer, MapSubType mapSubType)
        {
            if (renderer != null)
            {
                _labelRendererList[mapSubType] = renderer;
            }
        }

        public object GetLabelRenderer(MapSubType mapSubType)
        {
            object renderer = null;
            _labelRendererList.TryGetValue(mapSubType, out renderer);
            return renderer;
        }

        public void SetSelectionRenderer(object renderer, MapSubType mapSubType)
        {
            if (renderer != null)
            {
                _selectionRendererList[mapSubType] = renderer;
            }
        }

        public object GetSelectionRenderer(MapSubType mapSubType)
        {
            object selectionRenderer = null;
            _selectionRendererList.TryGetValue(mapSubType, out selectionRenderer);
            return selectionRenderer;
        }


        public object LabelRenderer
        {
            get
            {
                return _labelRenderer;
            }
            set
            {
                // Replaces the label renderer and notifies listeners with RendererType.LABEL, then
                // passes the symbol renderer to the field merge.
                _labelRenderer = value;
                _labelRendererList[MapSubType.STANDARD] = value;
                RaiseRendererEvent(new RendererEventArgs(_labelRenderer, RendererType.LABEL));
                AddRendererFieldObject(_symbolRenderer);
            }
        }

        public object SelectionRenderer
        {
            get
            {
                return _selectionRenderer;
            }
            set
            {
                // Replaces the selection renderer and notifies with RendererType.SELECTION. Like
                // the label setter, the field merge is given the symbol renderer.
                _selectionRenderer = value;
                _selectionRendererList[MapSubType.STANDARD] = value;
                RaiseRendererEvent(new RendererEventArgs(_selectionRenderer, RendererType.SELECTION));
                AddRendererFieldObject(_symbolRenderer);
            }
        }

        /// <summary>
        /// Read-only. The object is replaced whenever setExtent runs, so callers that hold an old
        /// reference will not see later growth.
        /// </summary>
        public IExtent Extent
        {
            get { return _extent; }
          
        }
		/// <summary>
		/// Only ever grows the bounds and never shrinks them, so deleting records leaves the extent
		/// as large as before. A null extent is skipped without rebuilding.
		/// </summary>
		private void UpdateExtent(IExtent extent)
        {
            if (extent != null)
            {
                if (extent.Maxx > _maxx)
                {
                    _maxx = extent.Maxx;
                }
                if (extent.Minx < _minx)
                {
                    _minx = extent.Minx;
                }
                if (extent.Maxy > _maxy)
                {
                    _maxy = extent.Maxy;
                }
                if (extent.Miny < _miny)
                {
                    _miny = extent.Miny;
                }
                setExtent();
            }
        }

        private void setExtent()
        {
            // Rebuilds the extent from the current bounds and coordinate system instead of
            // mutating the existing object.
            _extent = new Extent(_crs, _minx, _miny, _maxx, _maxy);
        }

        /// <summary>
        /// Widens the bounds to include one point. The z value is not used in the bounds.
        /// </summary>
        private void UpdateExtent(double x, double y, double z)
        {
            if (x> _maxx)
            {
                _maxx = x;
            }
            if (x < _minx)
            {
                _minx = x;
            }
            if (y > _maxy)
            {
                _maxy = y;
            }
            if (y < _miny)
            {
                _miny = y;
            }
            setExtent();
        }



        /// <summary>
        /// The corner setters write onto the current Extent object, so the next setExtent, such as
        /// from a later Add, discards their changes.
        /// </summary>
        public IPoint LowerLeft
        {
            get { return _extent.LowerLeft; }
            set { _extent.LowerLeft = value; }
        }

        public IPoint LowerRight
        {
            get { return _extent.LowerRight; }
            set { _extent.LowerRight = value; }
        }

        public IPoint UpperRight
        {
            get { return _extent.UpperRight; }
            set { _extent.UpperRight = value; }
        }

        public IPoint UpperLeft
        {
            get { return _extent.UpperLeft; }
            set { _extent.UpperLeft = value; }
        }

        public ShapeType ShapeType
        {
            get { return _shapeType; }
            set { _shapeType = value; }
        }

        public ICoordinateSystem Crs
        {
            get { return _crs; }
            // Updates the coordinate system on the current extent as well, so Extent reports the
            // new system without waiting for a rebuild.
            set { 
            
                _crs = value;
                _extent.Crs = _crs;
            }
        }

        /// <summary>
        /// Returns false when Extent is null; otherwise it defers to the extent's own validity
        /// check.
        /// </summary>
        public bool IsValid()
        {
            bool valid = true;
            IExtent extent = this.Extent;
            if (extent == null)
            {
                valid = false;
            }
            else
            {
                valid = extent.IsValid();
            }
            return valid;
        }

        /// <summary>
        /// Static fields are initialized before any instance is created, so the instance bound
        /// initializers above see these infinities.
        /// </summary>
        public static double MINDEFAULT = double.PositiveInfinity;
        public static double MAXDEFAULT = double.NegativeInfinity;


        private object _actualSet;
        public object ActualSet
        {
            get { return _actualSet; }
            set { _actualSet = value; }
        }

        /// <summary>
        /// Returns the real extent when valid. Otherwise, such as for an empty set whose bounds are
        /// still infinite, it returns the utility's adjusted extent.
        /// </summary>
        public IExtent ValidExtent
        {
            get
            {
                 if (this.IsValid())
                {
                    return this.Extent;
                }
                else
                {
                    return GeneralMapUtilities.AdjustExtent(this.Extent);
                }
            }
        }

        public List<IField> Fields
        {
            get { return _fields; }
        }
        /// <summary>
        /// Filters the schema by type in schema order. An empty list means no field of that type
        /// exists.
        /// </summary>
        public List<IField> GetFields(FieldType fieldType)
        {
            List<IField> fields = new List<IField>();
            foreach (IField field1 in _fields)
            {
                if (field1.Type == fieldType)
                {
                    fields.Add(field1);
                }
            }
            return fields;
        }
        /// <summary>
        /// Both transparency methods act only on the symbol taken from the symbol renderer. Label
        /// and selection renderers are not affected.
        /// </summary>
        public void SetTransparency(double transparency)
        {
            SymbolHelper.SetTransparency(SymbolHelper.Symbol(_symbolRenderer), transparency);
        }
        public double GetTransparency()
        {
            return SymbolHelper.GetTransparency(SymbolHelper.Symbol(_symbolRenderer));
        }
        public List<IField> TipFields
        {
            get { return _tipFields; }
            set { _tipFields = value; }
        }
        public bool Flagged
        {
            get { return _flagged; }
            set { _flagged = value; }
        }


        public FontSymbol FlagSymbol
        {
            get { return _flagSymbol; }
            set { _flagSymbol = value; }
        }

        /// <summary>
        /// The flag event encodes the action in Index: 1 flags and -1 unflags. These methods do not
        /// change the Flagged property.
        /// </summary>
        public void Flag(IRecord record)
        {
            RecordEventArgs evt = new RecordEventArgs();
            evt.Record = record;
            evt.Index = 1;
            RaiseShapeRecordSetRecordFlaggedEvent(evt);
        }

        public void UnFlag(IRecord record)
        {
            RecordEventArgs evt = new RecordEventArgs();
            evt.Record = record;
            evt.Index = -1;
            RaiseShapeRecordSetRecordFlaggedEvent(evt);

        }

        /// <summary>
        /// The same as the record overload, but it identifies the target by a field value instead
        /// of a record.
        /// </summary>
        public void Flag(FieldValue fieldValue)
        {
            RecordEventArgs evt = new RecordEventArgs();
            evt.FieldValue = fieldValue;
            evt.Index = 1;
            RaiseShapeRecordSetRecordFlaggedEvent(evt);
        }

        public void UnFlag(FieldValue fieldValue)
        {
            RecordEventArgs evt = new RecordEventArgs();
            evt.FieldValue = fieldValue;
            evt.Index = -1;
            RaiseShapeRecordSetRecordFlaggedEvent(evt);
        }


        public IField ShapeField
        {
            get { return _shapeField; }
        }

        public ShapeRecordSet SelectionSet
        {
            get { return _selectionSet; }
            set { _selectionSet = value; }
        }


        /// <summary>
        /// use default values to create entirely null, 0, 0, date now entry which can used to later set specific fields when
        /// adding new record
        /// </summary>
        /// <returns></returns>
        public ShapeRecord GetDefaultPreSetShapeRecord()
        {
            return GetPreSetShapeRecord(null, "Dummy", 0.0, 0, DateTime.Now);
        }
        public ShapeRecord GetDefaultPreSetShapeRecord(object shapeValue)
        {
            return GetPreSetShapeRecord(shapeValue, "Dummy", 0.0, 0, DateTime.Now);
        }
        /// <summary>
        /// Builds a detached record from the current schema and does not add it to the set. Each
        /// schema entry must be a concrete Field. For a schema of SHAPE, NAME (string) and AREA
        /// (double), the default call gives shape null, NAME "Dummy" and AREA 0.0. Fields of other
        /// types are left unset.
        /// </summary>
        public ShapeRecord GetPreSetShapeRecord(object shapeValue, string stringValue, double doubleValue, int intValue, DateTime dateValue)
        {
            ShapeRecord record = new ShapeRecord();
            if (_fields.Count != 0)
            {
                foreach (Field field in _fields)
                {
                    if (field.Type == FieldType.SHAPE)
                    {
                        record.SetValue(field, shapeValue);
                    }
                    else if (field.Type == FieldType.DATE)
                    {
                        record.SetValue(field, dateValue);
                    }
                    else if (field.Type == FieldType.DOUBLE)
                    {
                        record.SetValue(field, doubleValue);
                    }
                    else if (field.Type == FieldType.INT)
                    {
                        record.SetValue(field, intValue);
                    }
                    else if (field.Type == FieldType.STRING)
                    {
                        record.SetValue(field, stringValue);
                    }
                }
            }
            return record;
        }



        public List<IField> GetLabeledFields()
        {
            List<IField> fields = new List<IField>();
            // IRendererField is checked first. For an IRendererFields renderer, the renderer's own
            // Fields list is returned instead of a copy.
            if (_labelRenderer != null)
            {
                if (_labelRenderer is IRendererField)
                {
                    IRendererField rendererField = _labelRenderer as IRendererField;
                    fields.Add(rendererField.Field);
                }
                else if (_labelRenderer is IRendererFields)
                {
                    IRendererFields rendererFields = _labelRenderer as IRendererFields;
                    fields = rendererFields.Fields;
                }
            }
            return fields;
        }
        /// <summary>
        /// Does not stop at the first match, so if two fields share a name, the later one is
        /// returned. It returns null when none matches.
        /// </summary>
        public IField FindField(string name)
        {
            IField pfield = null;
            if (_fields.Count != 0)
            {
                foreach (IField field in _fields)
                {
                    if (field.Name == name)
                    {
                        pfield = field;
                    }
                }
            }
            return pfield;
        }

        public List<string> GetFieldNames()
        {
            List<string> names = new List<string>();
            if (_fields.Count != 0)
            {
                foreach (IField field in this.Fields)
                {
                        names.Add(field.Name);
                }
            }
            return names;
        }
        /// <summary>
        /// Every name except those of SHAPE-typed fields, in schema order.
        /// </summary>
        public List<string> GetStandardFieldNames()
        {
            List<string> names = new List<string>();
            if (_fields.Count != 0)
            {
                foreach (IField field in this.Fields)
                {
                    if (field.Type != FieldType.SHAPE)
                    {
                        names.Add(field.Name);
                    }
                }
            }
            return names;
        }

        public List<string> GetLabeledFieldNames()
        {
            List<string> names = new List<string>();
            List<IField> fields = GetLabeledFields();
            foreach (IField field in fields)
            {
                // Null entries are skipped, since a single-field renderer may report a null Field.
                if (field != null)
                {
                    names.Add(field.Name);
                }
            }
            return names;
        }

        public bool Measured
        {
            get
            {
                return _maware;
            }
            set
            {
                _maware = value;
            }
        }

        public bool ZAware
        {
            get
            {
                return _zaware;
            }
            set
            {
                _zaware = value;
            }
        }



        /// <summary>
        /// Nothing changes if the utility returns null. Otherwise the new renderer goes through the
        /// LabelRenderer setter, which raises the renderer event.
        /// </summary>
        public void SetLabeledFieldNames(List<string> labeledFieldNames)
        {
            
            object labelRenderer = GeneralMapUtilities.ChangeRendererLabels(this.Fields, labeledFieldNames, _labelRenderer, _shapeType);
            if (labelRenderer != null)
            {
                LabelRenderer = labelRenderer;
            }
        }


        /// <summary>
        /// Replaces the schema with the given fields, keeping the first field for each name.
        /// Existing records are not back-filled, and a null argument leaves the schema untouched.
        /// </summary>
        public void SetFields(List<IField> fields)
        {
            if (fields != null)
            {
                if (_fields.Count != 0)
                {
                    // A fresh list is created rather than cleared, so a list obtained earlier from
                    // Fields keeps its old contents.
                    _fields = new List<IField>(); ;
                }
                foreach (IField field in fields)
                {
                    //default true;
                    bool add = true;
                    IField existingFiled= _fields.Find(delegate(IField ff) { return (ff.Name == field.Name); });
                    if (existingFiled != null)
                    {
                        add = false;
                    }
                    if (add)
                    {
                        _fields.Add(field);
                    }
                }
            }
        }
        #endregion

        public double Minx
        {
            get
            {
                return _minx;
            }
            set
            {
                _minx = value;
            }
        }

         public double Miny
        {
            get
            {
                return _miny;
            }
            set
            {
                _miny = value;
            }
        }

         public double Maxx
         {
             get
             {
                 return _maxx;
             }
             set
             {
                 _maxx = value;
             }
         }

         public double Maxy
         {
             get
             {
                 return _maxy;
             }
             set
             {
                 _maxy = value;
             }
         }


         public SetType SetType
         {
             get
             {
                 return _setType;
             }
             set
             {
                 _setType = value;
             }
         }

         private bool _split=false;

         public bool Split
         {
             get
             {
                 return _split;
             }
         }

         /// <summary>
         /// Appends each field whose name is not yet in the schema, then sets that field's default
         /// value on every stored record. This relies on every stored record being a Record.
         /// </summary>
         public void AddFields(List<IField> newFields)
         {
             // Names are collected before the loop, so only fields already in the schema count as
             // existing.
             List<string> names=new List<string>();
             foreach(IField field2 in _fields)
             {
                 names.Add(field2.Name);
             }
             foreach (IField field in newFields)
             {
                 if (!names.Contains(field.Name))
                 {
                     _fields.Add(field);
                     for (int i = 0; i < this.Count; i++)
                     {
                         Record record = (Record)(this.Get(i));
                         record.SetValue(field, field.DefaultValue);
                     }
                 }
             }
         }

         /// <summary>
         /// -1 is the value until ZLevel is assigned.
         /// </summary>
         private int _zLevel=-1;

         public int ZLevel
         {
             get
             {
                 return _zLevel;
             }
             set
             {
                 _zLevel = value;
             }
         }

         /// <summary>
         /// Acts only before the first Add. Renderer fields are recorded both in RendererFields and
         /// in the main schema.
         /// </summary>
         private void AddRendererFieldObject(object renderer)
         {
             if (!_initialized)
             {
                 if (renderer is IRendererFields)
                 {
                     IRendererFields rf = renderer as IRendererFields;
                     AddRendererFields(rf.Fields);
                     AddFields(rf.Fields);
                 }
             }
         }
         private void AddRendererFields(List<IField> newFields)
         {
             List<string> names = new List<string>();
             foreach (IField field2 in _rendererFields)
             {
                 names.Add(field2.Name);
             }
             foreach (IField field in newFields)
             {
                 if (!names.Contains(field.Name))
                 {
                     _rendererFields.Add(field);
                 }
             }
         }
         public List<IField> RendererFields
         {
             get { return _rendererFields; }
             set { _rendererFields = value; }
         }



         /// <summary>
         /// Rebuilds a new set by passing this set's records to Add, so the copy derives its own
         /// extent, shape type and schema from them. Renderers are assigned after the records, so
         /// they add no fields when at least one record was copied.
         /// </summary>
         public object Clone()
         {
             ShapeRecordSet shapeRecordSet = new ShapeRecordSet();
             this.Reset();
             shapeRecordSet.Id = this.Id;
             shapeRecordSet.ParentId = this.ParentId;
             int count = this.Count;
             foreach (ShapeRecord sr in this)
             {
                 shapeRecordSet.Add(sr);
             }
             // Crs is set after the records. The copy's extent is therefore built first with its
             // default coordinate system, and the Crs setter then updates that extent.
             shapeRecordSet.Crs = this.Crs;
             shapeRecordSet.Id = this.Id;
             shapeRecordSet.Category=this.Category;
             shapeRecordSet.Flagged = this.Flagged;
             shapeRecordSet.FlagSymbol = this.FlagSymbol;
             shapeRecordSet.HyperLinked = this.HyperLinked;
             shapeRecordSet.KeyField = this.KeyField;
             shapeRecordSet.LabelDisplayed = this.LabelDisplayed;
             shapeRecordSet.LabelRenderer = this.LabelRenderer;
             shapeRecordSet.SelectionRenderer = this.SelectionRenderer;
             shapeRecordSet.SetType = this.SetType;
             shapeRecordSet.SymbolRenderer = this.SymbolRenderer;
             shapeRecordSet.TipFields = this.TipFields;
             shapeRecordSet.Editable = this.Editable;
             shapeRecordSet.StorageType = this.StorageType;

             shapeRecordSet.ScaledSymbol = this.ScaledSymbol;
             shapeRecordSet.GetSymbolScaleCallBack = this.GetSymbolScaleCallBack;
             return shapeRecordSet;
         }

         public bool ZGrounded
         {
             get
             {
                 return _zGrounded;
             }
             set
             {
                 _zGrounded = value;
             }
         }

         public static string PROPERTY_DISPLAYLABEL = "DisplayLabel";

         public virtual void RaisePropertyEvent(ValueEventArgs<string> args)
         {
             EventHandler<ValueEventArgs<string>> evt = OnPropertyChanged;
             if (evt != null)
             {
                 evt(this, args);
             }
         }
         public bool LabelDisplayed
         {
             get
             {
                 return _displayLabel;
             }
             // Raises the property event with DisplayLabel on every assignment, even when the
             // value does not change.
             set
             {
                 _displayLabel = value;
                 ValueEventArgs<string> args = new ValueEventArgs<string>(PROPERTY_DISPLAYLABEL);
                 RaisePropertyEvent(args);
             }
         }

      

        private bool _scaledSymbol=false;

        public bool ScaledSymbol
        {
            get { return _scaledSymbol; }
            set { _scaledSymbol = value; }
        }

        /// <summary>
        /// Clone copies this callback together with ScaledSymbol. Nothing in this class calls it.
        /// </summary>
        private GetSymbolScaleCallBack _getSymbolScaleCallBack;

        public GetSymbolScaleCallBack GetSymbolScaleCallBack
        {
            get { return _getSymbolScaleCallBack; }
            set { _getSymbolScaleCallBack = value; }
        }

    }

   
}
