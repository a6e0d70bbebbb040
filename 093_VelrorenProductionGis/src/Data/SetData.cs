using System;
using System.Collections.Generic;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Map;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Describes one spatial file layer: its identity, fields, renderers and display limits.
    /// Changes to renderers and to some display properties are pushed to listeners through events.
    /// </summary>
    public class SpatialFileSet : ISpatialFileSet
    {
        /// <summary>
        /// Sentinel meaning no Id has been given yet. The Path setter derives an Id only while _id
        /// still equals it.
        /// </summary>
        private const string NOID = "NoId";
        private SpatialFileType _fileType = SpatialFileType.UNKNOWN;
        private object _custom;
        private string _id = NOID;
        private bool _valid = true;
        private StorageType _storageType;
        private int _count;
        private ShapeType _shapeType;
        private string _path;
        private string _name = "NoName";
        private string _category = "NoCategory";
        /// <summary>
        /// Every set starts in WGS84 unless another coordinate system is assigned.
        /// </summary>
        private ICoordinateSystem _crs = CoordinateSystem.GetWgs84();
        private IExtent _extent;
        private object _symbolRenderer;
        private object _labelRenderer;
        private object _selectionRenderer;
        private List<IField> _tipFields = new List<IField>();
        private List<IField> _fields = new List<IField>();
        private IField _keyField;
        private IField _nameField;
        private int _maxItems = 5000;
        private int _expectedCount;  //The estimated number of items which should be read from this file.
        private double _toleranceReduction; //  Percentage reduction in default tolerance of 0.2 for this set's geometry (0.1 will provide 10%, 1.0 will provide 100%). 
        private int _zLevel = -1;
        private ShapeRecordSet _shapeRecordSet;
        private bool _displayLabel;

        /// <summary>
        /// These names are sent as the Value of OnPropertyChanged arguments, so listeners can tell
        /// which property changed by comparing against them.
        /// </summary>
        public static string PROPERTY_DISPLAYLABEL = "DisplayLabel";
        public static string PROPERTY_TOLERANCEREDUCTION = "ToleranceReduction";

        public event EventHandler<RendererEventArgs> OnRendererChanged;

        public event EventHandler<EventArgs> OnMaxItemsReached;

        public event EventHandler<ValueEventArgs<string>> OnPropertyChanged;

        #region ISpatialFileSet Members
        public delegate object SetSpatialFileSetRendererCallBack(ISpatialFileSet spatialFileSet, RendererType rendererType);

        private SetSpatialFileSetRendererCallBack _rendererCallBack = null;

        public SetSpatialFileSetRendererCallBack RendererCallBack
        {
            get { return _rendererCallBack; }
            set { _rendererCallBack = value; }
        }

        public string Path
        {
            get { return _path; }
            set
            {
                // _path is stored first because the check below reads it back through Path. The Id
                // comes from the file name only while it is still NoId. With no Id set, a path
                // ending in \data\roads.shp gives Id "roads.shp", and later paths do not change
                // it. A null path leaves the Id unchanged.
                _path = value;
                //Only if the Id is not set yet, we use the file name for Id.
                if ((_id == NOID) && (Path != null))
                    _id = System.IO.Path.GetFileName(_path);
            }
        }

        public object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }
        
        public SpatialFileType FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        #endregion

        #region ISet Members

        public SetType SetType
        {
            get { return SetType.SPATIALFILESET; }
            // The setter ignores its value; this type always reports SPATIALFILESET.
            set { }
        }

        public StorageType StorageType
        {
            get { return _storageType; }
            set { _storageType = value; }
        }

        public int Count
        {
            get { return _count; }
        }

        //It exists for the data loader to do the dirty job.
        public void SetCount(int count)
        {
            // No check is made on the value; Count reports whatever was last passed in.
            _count = count;
        }
        #endregion

        #region IIdentifier Members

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

        #region IShape Members

        public ShapeType ShapeType
        {
            get { return _shapeType; }
        }

        public ICoordinateSystem Crs
        {
            get { return _crs; }
            set { _crs = value; }
        }

        public IExtent Extent
        {
            get { return _extent; }
            set { _extent = value; }
        }

        public bool IsValid()
        {
            return _valid;
        }

        #endregion

        #region IRenderable Members

        public object SymbolRenderer
        {
            get { return _symbolRenderer; }
            set
            {
                // Every assignment raises OnRendererChanged, even when the same renderer or null
                // is set again. The same applies to all three renderer setters.
                _symbolRenderer = value;
                RaiseRendererEvent(new RendererEventArgs(_symbolRenderer, RendererType.SYMBOL));
            }
        }

        public object LabelRenderer
        {
            get { return _labelRenderer; }
            set
            {
                _labelRenderer = value;
                RaiseRendererEvent(new RendererEventArgs(_labelRenderer, RendererType.LABEL));
            }
        }

        public object SelectionRenderer
        {
            get { return _selectionRenderer; }
            set
            {
                _selectionRenderer = value;
                RaiseRendererEvent(new RendererEventArgs(_selectionRenderer, RendererType.SELECTION));
            }
        }

        protected virtual void RaiseRendererEvent(RendererEventArgs args)
        {
            // Copy to a temporary variable to be thread-safe. Since the map is not thread safe anyway, is this a necessary?
            EventHandler<RendererEventArgs> eventHandlerManager = OnRendererChanged;
            if (eventHandlerManager != null)
            {
                // Handlers run synchronously on the setter's thread and finish before the setter
                // returns.
                eventHandlerManager(this, args);
            }
        }
        
        #endregion

        #region ILabelable Members

        public List<IField> TipFields
        {
            get { return _tipFields; }
            set { _tipFields = value; }
        }

        #endregion
        #region IFieldable Members

        public List<IField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        #endregion        
        
        #region IFilable Members

        public void SetShapeType(ShapeType shapeType)
        {
            // This is the only way to change ShapeType, which has no public setter.
            _shapeType = shapeType;
        }
        #endregion

        #region IIdentifiable Members

        public IField KeyField
        {
            get { return _keyField; }
            set { _keyField = value; }
        }

        public IField NameField
        {
            get { return _nameField; }
            set { _nameField = value; }
        }

        #endregion

        /// <summary>
        /// Finds the field.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public IField FindField(string name)
        {
            IField field = null;
            // The loop does not stop at a match, so with duplicate names the last field wins, and
            // no match returns null. Names are compared ordinally and case-sensitively.
            foreach (IField f in _fields)
            {
                if (f.Name == name)
                    field = f;
            }
            return field;
        }

        /// <summary>
        /// Gets the labeled field names.
        /// </summary>
        /// <returns></returns>
        public List<string> GetLabeledFieldNames()
        {
            List<string> ret = new List<string>();
            List<IField> fields = GetLabeledFields();
            foreach (IField field in fields)
            {
                // GetLabeledFields can return null entries, for example from a single-field
                // renderer with no field set; those entries are skipped here.
                if (field != null)
                    ret.Add(field.Name);
            }
            return ret;
        }

        /// <summary>
        /// Gets the labeled fields.
        /// </summary>
        /// <returns></returns>
        public List<IField> GetLabeledFields()
        {
            List<IField> fields = new List<IField>();

            // A single-field renderer is tested first, so a renderer implementing both interfaces
            // yields only its one field. With no label renderer, or one of neither kind, the
            // result is an empty list.
            if (_labelRenderer != null)
            {
                IRendererField fieldRenderer = _labelRenderer as IRendererField;
                if (fieldRenderer != null)
                {
                    fields.Add(fieldRenderer.Field);
                }
                else
                {
                    IRendererFields compRenderer = _labelRenderer as IRendererFields;
                    if (compRenderer != null)
                    {
                        fields = compRenderer.Fields;
                    }
                }
            }
            return fields;
        }

        /// <summary>
        /// Gets or sets the max item number for display. Only used when the Map GeometryReductionType = MaxItems or Dynamic.
        /// </summary>
        /// <value>The max items.</value>
        public int MaxItems
        {
            get { return _maxItems; }
            set { _maxItems = value; }
        }

        /// <summary>
        /// Raises the max items reached event.
        /// </summary>
        /// <param name="sender">The sender is the SpatialFileSet which is read. </param>
        /// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void RaiseMaxItemsReachedEvent(object sender, EventArgs args)
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler<EventArgs> eventHandlerManager = OnMaxItemsReached;
            if (eventHandlerManager != null)
            {
                // The caller's sender is passed on unchanged instead of this set.
                eventHandlerManager(sender, args);
            }
        }
        
        /// <summary>
        /// Gets or sets the expected count, the number of items to be read.
        /// </summary>
        /// <value>The expected count.</value>
        public int ExpectedCount
        {
            get { return _expectedCount; }
            set { _expectedCount = value; }
        }

        /// <summary>
        /// Gets or sets the tolerance reduction. Percentage reduction in default tolerance of 0.2 for this set's geometry (0.1 will provide 10%, 1.0 will provide 100%). 
        /// </summary>
        /// <value>The tolerance reduction.</value>
        public double ToleranceReduction
        {
            get { return _toleranceReduction; }
            set 
            { 
                // Listeners get OnPropertyChanged with Value PROPERTY_TOLERANCEREDUCTION and an
                // empty Tag. This happens on every set, even when the value is unchanged.
                _toleranceReduction = value;
                ValueEventArgs<string> args = new ValueEventArgs<string>(SpatialFileSet.PROPERTY_TOLERANCEREDUCTION);
                RaisePropertyEvent(args);
            }
        }

        /// <summary>
        /// Gets or sets the ZLevel: lower value means higher up on the map.
        /// </summary>
        /// <value>The z level.</value>
        public int ZLevel
        {
            get { return _zLevel; }
            set { _zLevel = value; }
        }

        /// <summary>
        /// This is the set or records corresponding to this set. It is a list of arbitrary objects.
        /// </summary>
        /// <value>The set record set.</value>
        public ShapeRecordSet ShapeRecordSet
        {
            get { return _shapeRecordSet; }
            set { _shapeRecordSet = value; }
        }

        /// <summary>
        /// Raises the property event.
        /// </summary>
        /// <param name="args">The <see cref="ValueEventArgs&lt;T&gt;"/> instance containing the event data.</param>
        public virtual void RaisePropertyEvent(ValueEventArgs<string> args)
        {
            // Copy to a temporary variable to be thread-safe. Since the map is not thread safe anyway, is this a necessary?
            EventHandler<ValueEventArgs<string>> eventHandlerManager = OnPropertyChanged;
            if (eventHandlerManager != null)
            {
                eventHandlerManager(this, args);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SpatialFileSet"/> is LabelDisplayed.
        /// </summary>
        /// <value><c>true</c> if LabelDisplayed; otherwise, <c>false</c>.</value>
        public bool LabelDisplayed
        {
            get { return _displayLabel; }
            set 
            { 
                // Raises OnPropertyChanged with Value PROPERTY_DISPLAYLABEL, the same way
                // ToleranceReduction does.
                _displayLabel = value;
                ValueEventArgs<string> args = new ValueEventArgs<string>(SpatialFileSet.PROPERTY_DISPLAYLABEL);
                RaisePropertyEvent(args);
            }
        }

        /// <summary>
        /// Sets the labeled field names.
        /// </summary>
        /// <param name="labeledFieldNames">The labeled field names.</param>
        public void SetLabeledFieldNames(List<string> labeledFieldNames)
        {
            // The helper builds a renderer for the given names from the current one. A null result
            // keeps the current renderer and raises nothing. Otherwise the LabelRenderer setter is
            // used, so OnRendererChanged fires.
            Object newLabelRenderer = Velroren.Production.Gis.Utilities.GeneralMapUtilities.ChangeRendererLabels(this.Fields, labeledFieldNames, _labelRenderer, _shapeType);
            if (newLabelRenderer != null)
                this.LabelRenderer = newLabelRenderer;
        }


    }

    /// <summary>
    /// Attaches a fixed string to a code element. Without AttributeUsage it may target any element,
    /// once per element.
    /// </summary>
    public class StringValueAttribute : Attribute
    {

        private string _value;

        public StringValueAttribute(string value)
        {
            _value = value;
        }

        public string Value
        {
            get { return _value; }
        }

    }
}
