/*
 * Wraps an arbitrary data object as a map record set whose contents come from delegates the owner
 * assigns. NextRecordCallBack walks record ids, FieldsFactory and FieldValueFactory supply schema
 * and values, and the shape, legend, map-tip, split and draw callbacks serve rendering. The set
 * itself holds only metadata such as extent, coordinate system, renderers, hidden records and
 * split-up settings, and it turns most changes into events. Renderer assignments raise
 * OnRendererChanged, record operations raise the OnRecord events, and split-up and label settings
 * raise OnPropertyChanged. Counting and field discovery both walk records through
 * NextRecordCallBack, so Count stays zero until that callback is set, and Fields stays empty
 * unless it is set or a list is assigned.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Utilities;
using Velroren.Production.Gis.Layer;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Symbol;
using System.ComponentModel;

namespace Velroren.Production.Gis.Data
{
    public class WrapperSet : Velroren.Production.Gis.Data.IWrapperSet, IExtent, IShape, ICustomRecordSet, IFieldSelectableSet, IFieldSet, ISet, ISelectableSet, IIdentifier, ISelectedRecordSetEvent, IRecordManager, ILabelableSet, ISymbolScalableSet
    {
        /// <summary>
        /// Placeholder for id, name and category until the constructor or the setters replace them.
        /// </summary>
        private static string UNKNOWN = "Unknown";
        /// <summary>
        /// With these defaults an unset bound pair has Minx greater than Maxx, since any finite
        /// value lies below MINDEFAULT and above MAXDEFAULT.
        /// </summary>
        public static double MINDEFAULT = double.PositiveInfinity;
        public static double MAXDEFAULT = double.NegativeInfinity;

        protected string _id = WrapperSet.UNKNOWN;
        private string _name = WrapperSet.UNKNOWN;
        private string _category = WrapperSet.UNKNOWN;
        private object _symbolRenderer;
        private object _selectionRenderer;
        private object _labelRenderer;
        /// <summary>
        /// Per-geometry renderers live apart from the single SymbolRenderer, SelectionRenderer and
        /// LabelRenderer, and nothing in this class reads them back.
        /// </summary>
        private Dictionary<ShapeType, object> _symbolRendererByType = new Dictionary<ShapeType, object>();
        private Dictionary<ShapeType, object> _selectionRendererByType = new Dictionary<ShapeType, object>();
        private Dictionary<ShapeType, object> _labelRendererByType = new Dictionary<ShapeType, object>();
        /// <summary>
        /// Rebuilt from scratch by GetCount on every Count read and bumped by Add, so an Add
        /// increment survives only until the next Count read.
        /// </summary>
        private int _count;
        private ShapeFactoryCallBack _shapeFactory;
        private GetFieldsCallBack _fieldsFactory;
        private GetFieldValueCallBack _fieldsValueFactory;
        private object _dataSet;
        private ShapeType _shapeType;
        private RendererDrawCallBack _rendererDrawCallBack;
        private NextRecordCallBack _nextRecordCallBack;
        private MapTipCallBack _mapTipCallBack;
        private SplittableCallBack _splittableCallBack;
        private GetLegendCallBack _legendFactory;
        /// <summary>
        /// Ids hidden through SetVisibility(false); a record counts as visible unless its id is
        /// listed here.
        /// </summary>
        private List<string> _notVisible = new List<string>();
        /// <summary>
        /// Cache behind Fields; a null or empty list means the schema has not been discovered yet.
        /// </summary>
        private List<IField> _fields = new List<IField>();
        private List<IField> _tipFields = new List<IField>();
        private SetType _setType = SetType.CUSTOMSET;
        private StorageType _storageType = StorageType.DISK;
        private bool _editable = true;
        private bool _displayLabel;

        /// <summary>
        /// The Crs setter pushes its value onto _extent, but this initial value is not copied onto
        /// the initial _extent here.
        /// </summary>
        private ICoordinateSystem _crs = CoordinateSystem.GetWgs84();
        private double _maxx = WrapperSet.MAXDEFAULT;
        private double _minx = WrapperSet.MINDEFAULT;
        private double _maxy = WrapperSet.MAXDEFAULT;
        private double _miny = WrapperSet.MINDEFAULT;
        /// <summary>
        /// Independent of _minx, _miny, _maxx and _maxy; setting either one leaves the other
        /// unchanged.
        /// </summary>
        private IExtent _extent = new Extent();
        private IField _idField;
        private int _iconifiedSize = -1;
        /// <summary>
        /// Split-up defaults of 100 feet and 1000 items, replaced through SplitInit or the SplitUp
        /// properties.
        /// </summary>
        private UnitValue _splitUpUnitValue = new UnitValue(Unit.FOOT, 100);
        private int _splitUpMaxItems = 1000;
        private int _zLevel = -1;
        public int IconifiedSize
        {
            get { return _iconifiedSize; }
            set { _iconifiedSize = value; }
        }

        #region Constructors

        /// <summary>
        /// Stores the wrapped object and id, and builds a default key description: a string field
        /// named "Id".
        /// </summary>
        public WrapperSet(object dataSet, string id) 
        { 
            _dataSet = dataSet;
            _id = id;
            _idField = new Field();
            (_idField as IField).Name = "Id";
            (_idField as IField).Type = FieldType.STRING;
        }

        public IField IdField
        {
            get { return _idField; }
            set { _idField = value; }
        }

        public object DataSet
        {
        	get { return _dataSet; }
        	set { _dataSet = value; }
        }

        public RendererDrawCallBack RendererDrawCallBack
        {
            get { return _rendererDrawCallBack; }
            set { _rendererDrawCallBack = value; }
        }

        public NextRecordCallBack NextRecordCallBack
        {
            get { return _nextRecordCallBack; }
            set { _nextRecordCallBack = value; }
        }

        public MapTipCallBack MapTipCallBack
        {
            get { return _mapTipCallBack; }
            set { _mapTipCallBack = value; }
        }

        public SplittableCallBack SplittableCallBack
        {
            get { return _splittableCallBack; }
            set { _splittableCallBack = value; }
        }

        public SetType SetType
        {
            get { return _setType; }
            set { _setType = value; }
        }

        public StorageType StorageType
        {
            get { return _storageType; }
            set { _storageType = value; }
        }

        #endregion

        #region ICustomRecordSet Members

        /// <summary>
        /// Not cached: every read walks all records again through NextRecordCallBack.
        /// </summary>
        public int Count
        {
            get { return GetCount(); }
        }

        #endregion

        /// <summary>
        /// Starts the callback with true for the first record, then calls it with false until it
        /// returns null. Ids equal to "bogus" are walked but not counted. For example, the sequence
        /// "a", "bogus", "b", null gives 2. If no callback is set the result is 0.
        /// </summary>
        private int GetCount()
        {
            _count = 0;
            if(_nextRecordCallBack != null)
            {
                string recordId = _nextRecordCallBack(this, true);
                while(recordId != null)
                {
                    if(recordId != "bogus")
                    _count++;
                    recordId = _nextRecordCallBack(this, false); 
                }
            }
            return _count;
        }

        #region Identifier Members

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
        	get { return _name; }
        	set { _name = value; }
        }

        public string Category
        {
        	get { return _category; }
        	set { _category = value; }
        }

        #endregion

        #region Extent Members

        public IPoint LowerLeft
        {
            get { return _extent.LowerLeft ; }
            set { _extent.LowerLeft = value ; }
        }

        public IPoint LowerRight
        {
            get { return _extent.LowerRight; }
            set { _extent.LowerRight = value ; }
        }

        public IPoint UpperRight
        {
            get { return _extent.UpperRight ; }
            set { _extent.UpperRight = value ; }
        }

        public IPoint UpperLeft
        {
            get { return _extent.UpperLeft ; }
            set { _extent.UpperLeft = value ; }
        }

        /// <summary>
        /// These four bounds are plain stored values; they neither read from nor write to Extent.
        /// </summary>
        public double Minx
        {
            get { return _minx; }
            set { _minx = value; }
        }

        public double Miny
        {
            get { return _miny; }
            set { _miny = value; }
        }

        public double Maxx
        {
            get { return _maxx; }
            set { _maxx = value; }
        }

        public double Maxy
        {
            get { return _maxy; }
            set { _maxy = value; }
        }

        /// <summary>
        /// A null Extent is invalid; otherwise the extent decides for itself.
        /// </summary>
        public bool IsValid()
        {
            bool isValid = true;
            IExtent extent = this.Extent;
            if (extent == null)
            {
                isValid = false;
            }
            else
            {
                isValid = extent.IsValid();
            }
            return isValid;
        }

        public IExtent Extent
        {
            get { return _extent; }
            set { _extent = value; }
        }

        /// <summary>
        /// Returns Extent unchanged when it is valid; otherwise returns whatever
        /// GeneralMapUtilities.AdjustExtent builds from it, which includes the case of a null
        /// Extent.
        /// </summary>
        public IExtent ValidExtent
        {
            get
            {
                if (IsValid())
                    return this.Extent;
                return GeneralMapUtilities.AdjustExtent(this.Extent);
            }
        }

        #endregion

        #region Shape Members

        public ShapeType ShapeType
        {
            get { return _shapeType; }
            set { _shapeType = value; }
        }

        /// <summary>
        /// Also stamps the new system onto the current extent, so Extent and Crs agree after each
        /// assignment; a later Extent assignment is not re-stamped.
        /// </summary>
        public ICoordinateSystem Crs
        {
            get { return _crs; }
            set { 
                _crs = value;
                if (_extent != null)
                {
                    _extent.Crs = _crs;
                }
            }
        }

        /// <summary>
        /// Raises the SYMBOL change first, then subscribes to the renderer's own PropertyChanged if
        /// it has one. The remove-before-add keeps a repeated assignment of the same renderer from
        /// subscribing twice and so doubling every later event.
        /// </summary>
        public object SymbolRenderer
        {
            get { return _symbolRenderer; }
            set 
            { 
                _symbolRenderer = value;
                RaiseRendererEvent(new RendererEventArgs(_symbolRenderer, RendererType.SYMBOL));
                if(_symbolRenderer != null)
                {
                    INotifyPropertyChanged notifyPropertyChanged = _symbolRenderer as INotifyPropertyChanged;
                    if (notifyPropertyChanged != null)
                    {
                        notifyPropertyChanged.PropertyChanged -= new PropertyChangedEventHandler(notifyPropertyChanged_PropertyChanged);
                        notifyPropertyChanged.PropertyChanged += new PropertyChangedEventHandler(notifyPropertyChanged_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards a symbol renderer's internal property change as a SYMBOL renderer event that
        /// carries the property name, with Renderer reset to the currently assigned symbol
        /// renderer.
        /// </summary>
        void notifyPropertyChanged_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RendererEventArgs args = new RendererEventArgs(_symbolRenderer, RendererType.SYMBOL, e.PropertyName);
            args.Renderer = this.SymbolRenderer;
            RaiseRendererEvent(args);
        }

        #region Per Geometry type rendering

        /// <summary>
        /// Indexer assignment adds or replaces the entry for that shape type. Unlike the
        /// single-renderer properties, this raises no event.
        /// </summary>
        public void SetSymbolRenderer(ShapeType shapeType, object renderer)
        {
            _symbolRendererByType[shapeType] = renderer;
        }

        public Dictionary<ShapeType, object> SymbolRenderers { get { return _symbolRendererByType; } }

        public void SetSelectionRenderer(ShapeType shapeType, object renderer)
        {
            _selectionRendererByType[shapeType] = renderer;
        }

        public Dictionary<ShapeType, object> SelectionRenderers { get { return _selectionRendererByType; } }

        public void SetLabelRenderer(ShapeType shapeType, object renderer)
        {
            _labelRendererByType[shapeType] = renderer;
        }

        public Dictionary<ShapeType, object> LabelRenderers { get { return _labelRendererByType; } }
        
        #endregion

        /// <summary>
        /// Raises a LABEL change on each assignment, including null. Unlike SymbolRenderer, it does
        /// not listen for the renderer's internal property changes.
        /// </summary>
        public object LabelRenderer
        {
        	get { return _labelRenderer; }
            set 
            { 
                _labelRenderer = value;
                RaiseRendererEvent(new RendererEventArgs(_labelRenderer, RendererType.LABEL));
            }
        }

        public event EventHandler<RendererEventArgs> OnRendererChanged;

        /// <summary>
        /// A no-op when nobody subscribes; virtual so subclasses can intercept or extend renderer
        /// notifications.
        /// </summary>
        protected virtual void RaiseRendererEvent(RendererEventArgs args)
        {
            if (OnRendererChanged != null)
                OnRendererChanged(this, args);
        }

        /// <summary>
        /// Raises a SELECTION change on each assignment, with no PropertyChanged subscription.
        /// </summary>
        public object SelectionRenderer
        {
            get { return _selectionRenderer; }
            set 
            { 
                _selectionRenderer = value;
                RaiseRendererEvent(new RendererEventArgs(_selectionRenderer, RendererType.SELECTION));
            }
        }

        #endregion

        #region IFieldSet Members

        public List<IField> TipFields
        {
            get { return _tipFields; }
            set { _tipFields = value; }
        }

        /// <summary>
        /// Assigning null or an empty list makes the next read rediscover the fields from the first
        /// record.
        /// </summary>
        public List<IField> Fields
        {
            get { return GetFields(); }
            set { _fields = value; }
        }

        /// <summary>
        /// Discovery only runs when the cache is empty and both NextRecordCallBack and
        /// FieldsFactory are set. It asks for the first record id, passing DataSet as the
        /// callback's first argument, and copies that record's fields. The result is cached even
        /// when empty, but an empty cache is retried on the next call.
        /// </summary>
        private List<IField> GetFields()
        {
            if (_fields == null || _fields.Count == 0)
            {
                List<IField> fields = new List<IField>();
                if (this.NextRecordCallBack != null && this.FieldsFactory != null)
                {
                    string firstRecId = this.NextRecordCallBack(DataSet, true);
                    if (firstRecId != null)
                    {
                        foreach (IField recField in this.FieldsFactory(firstRecId))
                            fields.Add(recField);
                    }
                }
                _fields = fields;
            }
            return _fields;
        }
        /// <summary>
        /// Scans the whole list without stopping, so when names repeat the last match is returned.
        /// Returns null when nothing matches; the comparison is exact and case-sensitive.
        /// </summary>
        public IField FindField(string name)
        {
            IField field = null;
            if (Fields.Count != 0)
            {
                foreach (IField af in Fields)
                {
                    if (af.Name == name)
                    {
                        field = af;
                    }
                }
            }
            return field;
        }

        /// <summary>
        /// Null entries from GetLabeledFields, such as a single-field renderer with no field, are
        /// skipped.
        /// </summary>
        public List<string> GetLabeledFieldNames()
        {
            List<string> fieldNames = new List<string>();
            foreach (IField field in GetLabeledFields())
            {
                if(field != null)
                    fieldNames.Add(field.Name);
            }
            return fieldNames;
        }

        /// <summary>
        /// A single-field label renderer gives a one-item list. A multi-field renderer gives its
        /// own Fields list instance, so callers changing it change the renderer. Any other
        /// renderer, or none, gives an empty list.
        /// </summary>
        public List<IField> GetLabeledFields()
        {
            List<IField> fields = new List<IField>();
            if (_labelRenderer != null)
            {
                IRendererField rendererFieldLabel = _labelRenderer as IRendererField;
                if (rendererFieldLabel != null)
                {
                    fields.Add(rendererFieldLabel.Field);
                }
                else
                {
                    IRendererFields rendererFieldsLabel = _labelRenderer as IRendererFields;
                    if (rendererFieldsLabel != null)
                    {
                        fields = rendererFieldsLabel.Fields;
                    }
                }
            }
            return fields;
        }
        #endregion

        #region IDataStore

        public ShapeFactoryCallBack ShapeFactory
        {
            get { return _shapeFactory; }
            set { _shapeFactory = value; }
        }

        public GetFieldsCallBack FieldsFactory
        {
            get { return _fieldsFactory; }
            set { _fieldsFactory = value; }
        }

        public GetFieldValueCallBack FieldValueFactory
        {
        	get { return _fieldsValueFactory ; }
        	set { _fieldsValueFactory = value ; }
        }

        #endregion

        #region ISelectionStyle

        public GetLegendCallBack LegendFactory
        {
            get { return _legendFactory; }
            set { _legendFactory = value; }
        }

        #endregion

        #region IRecordManager Members

        /// <summary>
        /// Implement raise Selected, UnSelect, Added, Set, Deleted, VisiblityChanged events.
        /// </summary>
        public event EventHandler<RecordEventArgs> OnRecordSelected;
        public event EventHandler<RecordEventArgs> OnRecordUnSelected;
        public event EventHandler<RecordEventArgs> OnRecordHighlighted;
        public event EventHandler<RecordEventArgs> OnRecordUnHighlighted;
        public event EventHandler<RecordEventArgs> OnRecordAdded;
        public event EventHandler<RecordEventArgs> OnRecordSet;
        public event EventHandler<RecordEventArgs> OnRecordDeleted;
        public event EventHandler<ValueEventArgs<object>> OnRecordVisibilityChanged;

        /// <summary>
        /// Handlers may fill args.Index, which is returned as the new record's position; the local
        /// count is bumped only after the handlers ran.
        /// </summary>
        public int Add(string recordId)
        {
            RecordEventArgs args = new RecordEventArgs();
            args.Id = recordId;
            RaiseRecordManagerEvent(args, OnRecordAdded);
            _count++;
            return args.Index;
        }

        public void Delete(string recordId)
        {
            RecordEventArgs args = new RecordEventArgs();
            args.Id = recordId;
            RaiseRecordManagerEvent(args, OnRecordDeleted);
        }

        /// <summary>
        /// Only the names of the changed fields travel in the event, not their values. A null list
        /// throws when it is enumerated.
        /// </summary>
        public void Set(string recordId, List<IField> fields)
        {
            List<string> fieldNames = new List<string>();
            foreach (IField field in fields)
                fieldNames.Add(field.Name);

            RecordEventArgs args = new RecordEventArgs();
            args.Id = recordId;
            args.FieldNames = fieldNames;
            RaiseRecordManagerEvent(args, OnRecordSet);
        }

        /// <summary>
        /// No selection state is stored here; the selection exists only in whoever handles these
        /// events.
        /// </summary>
        public void Select(string recordId, bool on)
        {
            RecordEventArgs args = new RecordEventArgs();
            args.Id = recordId;

            if(on)
                RaiseRecordManagerEvent(args, OnRecordSelected);
            else
                RaiseRecordManagerEvent(args, OnRecordUnSelected);
        }

        public void Highlight(string recordId, bool on)
        {
            RecordEventArgs args = new RecordEventArgs();
            args.Id = recordId;

            if(on)
                RaiseRecordManagerEvent(args, OnRecordHighlighted);
            else
                RaiseRecordManagerEvent(args, OnRecordUnHighlighted);
        }

        /// <summary>
        /// Empty here, so group visibility has no effect unless a subclass overrides it.
        /// </summary>
        public virtual void SetGroupVisibility(string groupId, bool visible)
        {
        }

        /// <summary>
        /// The event fires before the hidden list is updated, so a handler calling IsVisible still
        /// sees the old state. The Contains checks keep each id listed at most once, and showing an
        /// id that was never hidden changes nothing.
        /// </summary>
        public void SetVisibility(string recordId, bool visible)
        {
            ValueEventArgs<object> valueEventArgs = new ValueEventArgs<object>(recordId, visible);
            RaiseRecordManagerEvent(valueEventArgs, OnRecordVisibilityChanged);

            if (!visible)
            {
                if (!_notVisible.Contains(recordId))
                    _notVisible.Add(recordId);
            }
            else
            {
                if (_notVisible.Contains(recordId))
                    _notVisible.Remove(recordId);
            }
        }

        /// <summary>
        /// Every id is visible by default, including ids this set has never seen.
        /// </summary>
        public bool IsVisible(string recordId)
        {
            return !_notVisible.Contains(recordId);
        }

        /// <summary>
        /// Empty hook for subclasses that need to react to a single field edit.
        /// </summary>
        public virtual void Edited(string recordId, FieldValue fieldValue)
        {

        }

        /// <summary>
        /// Both overloads are a null-safe invoke that passes this set as sender; the caller picks
        /// which event is fired.
        /// </summary>
        protected virtual void RaiseRecordManagerEvent(ValueEventArgs<object> args, EventHandler<ValueEventArgs<object>> handler)
        {
            if (handler != null)
                handler(this, args);
        }

        protected virtual void RaiseRecordManagerEvent(RecordEventArgs args, EventHandler<RecordEventArgs> handler)
        {
            if (handler != null)
                handler(this, args);
        }

        public int ZLevel
        {
            get { return _zLevel; }
            set { _zLevel = value; }
        }

        #endregion

        public bool Editable
        {
            get { return _editable; }
            set { _editable = value; }
        }

        #region ISelectableSet Members

        public event EventHandler<ValueEventArgs<List<string>>> OnItemSelected;
        public event EventHandler<ValueEventArgs<List<string>>> OnItemDeSelected;
        public event EventHandler<ValueEventArgs<List<string>>> OnItemAdded;
        public event EventHandler<ValueEventArgs<List<string>>> OnItemSet;
        public event EventHandler<ValueEventArgs<List<string>>> OnItemDeleted;

        /// <summary>
        /// These helpers fire the list-based item events; they are protected or public virtual so
        /// subclasses and owners can raise or intercept them.
        /// </summary>
        protected virtual void RaiseAddEvent(ValueEventArgs<List<string>> args)
        {
            if (OnItemAdded != null)
                OnItemAdded(this, args);
        }

        protected virtual void RaiseSetEvent(ValueEventArgs<List<string>> args)
        {
            if (OnItemSet != null)
                OnItemSet(this, args);
        }

        protected virtual void RaiseDeleteEvent(ValueEventArgs<List<string>> args)
        {
            if (OnItemDeleted != null)
                OnItemDeleted(this, args);
        }

        public virtual void RaiseSelectionEvent(ValueEventArgs<List<string>> args)
        {
            if (OnItemSelected != null)
                OnItemSelected(this, args);
        }

        public virtual void RaiseDeSelectionEvent(ValueEventArgs<List<string>> args)
        {
            if (OnItemDeSelected != null)
                OnItemDeSelected(this, args);
        }

        #endregion

        #region IWrapperSet Members

        private IField _keyField;
        public IField KeyField
        {
            get { return _keyField; }
            set { _keyField = value; }
        }

        #endregion

        /// <summary>
        /// Reads the cached _fields directly, so unlike Fields it does not trigger discovery and
        /// may see an empty or null list.
        /// </summary>
        public List<IField> GetFields(FieldType fieldType)
        {
            return GeneralMapUtilities.GetFields(_fields, fieldType);
        }

        /// <summary>
        /// The null check is on the cache, but iteration goes through Fields. A non-null empty
        /// cache therefore still triggers discovery, while a null cache returns no names.
        /// </summary>
        public List<string> GetFieldNames()
        {
            List<string> names = new List<string>();
            if(_fields != null)
            {
                foreach (IField f in this.Fields)
                {
                    names.Add(f.Name);
                }
            }
            return names;
        }

        /// <summary>
        /// There is no separate notion of standard fields here; it returns the same names as
        /// GetFieldNames.
        /// </summary>
        public List<string> GetStandardFieldNames()
        {
            return GetFieldNames();
        }

        private bool _splitUp = false;
        public bool SplitUp
        {
            get { return _splitUp; }
            // Raises the SplitUp property event on every assignment, even when the value is
            // unchanged.
            set { _splitUp = value; RaisePropertyEvent(new ValueEventArgs<string>(PROPERTY_SPLITUP)); }
        }

        /// <summary>
        /// The unit value is always replaced, but maxitems is kept only when positive. For example,
        /// SplitInit(v, 0) keeps the current limit (1000 by default). One combined SplitUpInit
        /// event is raised instead of separate unit-value and max-items events.
        /// </summary>
        public void SplitInit(UnitValue unitValue, int maxitems)
        {
            _splitUpUnitValue = unitValue;
            if(maxitems > 0)
                _splitUpMaxItems = maxitems;
            RaisePropertyEvent(new ValueEventArgs<string>(PROPERTY_SPLITUPINIT));
        }

        /// <summary>
        /// Names carried in OnPropertyChanged arguments so listeners can tell which setting
        /// changed.
        /// </summary>
        public static string PROPERTY_DISPLAYLABEL = "DisplayLabel";
        public static string PROPERTY_SPLITUPUNITVALUE = "SplitUpUnitValue";
        public static string PROPERTY_SPLITUPMAXITEMS = "SplitUpMaxItems";
        public static string PROPERTY_SPLITUPINIT = "SplitUpInit";
        public static string PROPERTY_SPLITUP = "SplitUp";
        public static string PROPERTY_LOADED = "Loaded";

        #region IWrapperSet Members

        public UnitValue SplitUpUnitValue
        {
            get
            {
                return _splitUpUnitValue;
            }
            set
            {
                _splitUpUnitValue = value;
                RaisePropertyEvent(new ValueEventArgs<string>(PROPERTY_SPLITUPUNITVALUE));
            }
        }

        /// <summary>
        /// Unlike SplitInit, this setter accepts any value, zero and negative included.
        /// </summary>
        public int SplitUpMaxItems
        {
            get
            {
                return _splitUpMaxItems;
            }
            set
            {
                _splitUpMaxItems = value;
                RaisePropertyEvent(new ValueEventArgs<string>(PROPERTY_SPLITUPMAXITEMS));
            }
        }

        public event EventHandler<ValueEventArgs<string>> OnPropertyChanged;

        public virtual void RaisePropertyEvent(ValueEventArgs<string> args)
        {
            if (OnPropertyChanged != null)
            {
                OnPropertyChanged(this, args);
            }
        }

        /// <summary>
        /// Raises DisplayLabel on every assignment; it only records the flag and does not touch
        /// LabelRenderer.
        /// </summary>
        public bool LabelDisplayed
        {
            get
            {
                return _displayLabel;
            }
            set
            {
                _displayLabel = value;
                RaisePropertyEvent(new ValueEventArgs<string>(PROPERTY_DISPLAYLABEL));
            }
        }

        #endregion

        #region IWrapperSet Members


        private bool _scaledSymbol = false;
        /// <summary>
        /// Changes raise no property event, unlike the split-up and label settings.
        /// </summary>
        public bool ScaledSymbol
        {
            get
            {
                return _scaledSymbol;
            }
            set
            {
                _scaledSymbol = value;
            }
        }

        private GetSymbolScaleCallBack _getSymbolScaleCallBack;
        public GetSymbolScaleCallBack GetSymbolScaleCallBack
        {
            get
            {
                return _getSymbolScaleCallBack;
            }
            set
            {
                _getSymbolScaleCallBack = value;
            }
        }

        #endregion

        #region IWrapperSet Members

        /// <summary>
        /// GeneralMapUtilities.ChangeRendererLabels builds a label renderer from the current
        /// Fields, the wanted names, the current label renderer and the shape type. A non-null
        /// result goes through the LabelRenderer setter, so a LABEL renderer event fires; a null
        /// result leaves the existing renderer in place.
        /// </summary>
        public void SetLabeledFieldNames(List<string> labeledFieldNames)
        {
            object renderer = GeneralMapUtilities.ChangeRendererLabels(Fields, labeledFieldNames, _labelRenderer, _shapeType);
            if(renderer != null)
                LabelRenderer = renderer;
        }
        #endregion

    }
}
