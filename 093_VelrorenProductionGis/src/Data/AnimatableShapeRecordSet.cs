using System;
using System.Collections;
using System.Collections.Generic;

using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Holds the time steps of a shape animation: historical shape record sets keyed by their
    /// historical value, compared as integers or, for date steps, as dates. The set is its own
    /// cursor over the steps in key order; the fields, flags and extent are those of the steps.
    /// </summary>
    public class AnimatableShapeRecordSet : IAnimatableShapeRecordSet, IEnumerable, IEnumerator
    {
        private string _theSignature = "AnimatableShapeRecordSet: ";

        private List<string> _historicalKeys = new List<string>();
        private Hashtable _sortableSets = new Hashtable();
        private bool _historicalDate;
        private bool _tobesorted;

        /// <summary>
        /// -1 means "before the first step"; MoveNext must be called before Current returns anything.
        /// </summary>
        private int _position = -1;

        private ICoordinateSystem _crs = CoordinateSystem.GetWgs84();
        private IExtent _extent = new Extent();
        private List<IField> _fields = new List<IField>();
        private IField _keyField;
        private bool _flagged;
        private FontSymbol _flagSymbol;
        private bool _hyperLinked;
        private HyperLink _hyperLink = new HyperLink();

        public event EventHandler<IdentifierEventArgs> PositionChangedEvent;

        public AnimatableShapeRecordSet()
        {
            Id = "Unknown";
            Name = "UnknownName";
            Category = "Unknown";
            SetType = SetType.ANIMATIONSET;
            ZLevel = -1;
        }

        #region steps

        public void Add(IHistoricalSpatialSet set)
        {
            Add(set as IHistoricalShapeRecordSet);
        }

        /// <summary>
        /// Adds one step; a duplicate historical value throws. The first step gives the fields and
        /// the coordinate system, and every step widens the extent.
        /// </summary>
        public void Add(IHistoricalShapeRecordSet set)
        {
            if (set == null)
            {
                return;
            }
            string key = set.HistoricalValue;
            if (_sortableSets.ContainsKey(key))
            {
                throw new Exception(_theSignature + "--> Add ...Duplicated key " + key);
            }
            if (_historicalKeys.Count == 0)
            {
                _fields = set.Fields;
                _keyField = set.KeyField;
                if (set.Crs != null)
                {
                    _crs = set.Crs;
                }
            }
            _historicalDate = set.HistoricalByDate;
            _historicalKeys.Add(key);
            _sortableSets.Add(key, set);
            _tobesorted = true;
            UpdateExtent(set);
        }

        private void UpdateExtent(IExtent extent)
        {
            if (extent == null || !extent.IsValid())
            {
                return;
            }
            if (_historicalKeys.Count == 1 || !_extent.IsValid())
            {
                _extent = new Extent(_crs, extent.Minx, extent.Miny, extent.Maxx, extent.Maxy);
                return;
            }
            _extent = new Extent(_crs, Math.Min(_extent.Minx, extent.Minx), Math.Min(_extent.Miny, extent.Miny),
                Math.Max(_extent.Maxx, extent.Maxx), Math.Max(_extent.Maxy, extent.Maxy));
        }

        /// <summary>
        /// Puts the keys in time order: as integers, or as dates when the steps are dated.
        /// </summary>
        private void Sort()
        {
            if (_tobesorted)
            {
                _historicalKeys.Sort(Compare);
                _tobesorted = false;
            }
        }

        private int Compare(string x, string y)
        {
            if (!_historicalDate)
            {
                return Convert.ToInt32(x).CompareTo(Convert.ToInt32(y));
            }
            return DateTime.Compare(DateTime.Parse(x), DateTime.Parse(y));
        }

        public int Count
        {
            get { return _historicalKeys.Count; }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when no step has been added.
        /// </summary>
        public string FirstKey
        {
            get
            {
                Sort();
                return _historicalKeys[0];
            }
        }

        public string LastKey
        {
            get
            {
                Sort();
                return _historicalKeys[_historicalKeys.Count - 1];
            }
        }

        public string GetKey(int index)
        {
            Sort();
            return _historicalKeys[index];
        }

        public int GetIndex(string key)
        {
            Sort();
            return _historicalKeys.IndexOf(key);
        }

        public IHistoricalSpatialSet Get(int index)
        {
            if (index >= 0 && index < Count)
            {
                return Get(GetKey(index));
            }
            return null;
        }

        public IHistoricalSpatialSet Get(string key)
        {
            return key == null ? null : _sortableSets[key] as IHistoricalSpatialSet;
        }

        public bool HistoricalByDate
        {
            get { return _historicalDate; }
        }

        #endregion

        #region cursor

        public IEnumerator GetEnumerator()
        {
            return this;
        }

        /// <summary>
        /// The step at the cursor, or null when the cursor is on no step. Each read raises
        /// PositionChangedEvent with the step's key.
        /// </summary>
        public object Current
        {
            get
            {
                if (!IsPositioned() || _position >= Count)
                {
                    return null;
                }
                string key = GetKey(_position);
                if (PositionChangedEvent != null)
                {
                    PositionChangedEvent(this, new IdentifierEventArgs(key));
                }
                return _sortableSets[key];
            }
        }

        public int CurrentIndex
        {
            get { return _position; }
        }

        public bool IsPositioned()
        {
            return _position >= 0;
        }

        public void Reset()
        {
            Sort();
            _position = -1;
        }

        public bool MoveNext()
        {
            if (_position < Count)
            {
                _position++;
            }
            return _position < Count;
        }

        public bool MovePrevious()
        {
            if (_position >= 0)
            {
                _position--;
            }
            return _position >= 0;
        }

        public void MoveFirst()
        {
            _position = 0;
        }

        public void MoveLast()
        {
            _position = Count - 1;
        }

        /// <summary>
        /// A key that is not found moves to the first step, as in <see cref="AnimatableRasterSet" />.
        /// </summary>
        public void MoveKey(string key)
        {
            _position = Math.Max(0, GetIndex(key));
        }

        #endregion

        #region fields

        public List<IField> Fields
        {
            get { return _fields; }
        }

        public IField KeyField
        {
            get { return _keyField; }
            set { _keyField = value; }
        }

        public IField FindField(string name)
        {
            return _fields.Find(f => f.Name == name);
        }

        public List<IField> GetFields(FieldType fieldType)
        {
            return _fields.FindAll(f => f.Type == fieldType);
        }

        public List<string> GetFieldNames()
        {
            return _fields.ConvertAll(f => f.Name);
        }

        public List<string> GetStandardFieldNames()
        {
            return GetFieldNames();
        }

        public List<IField> TipFields { get; set; }

        public object SymbolRenderer { get; set; }

        public bool LabelDisplayed { get; set; }

        #endregion

        #region flags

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
        /// Flags and unflags are passed on to every step.
        /// </summary>
        public void Flag(IRecord record)
        {
            foreach (IHistoricalShapeRecordSet set in _sortableSets.Values)
            {
                set.Flag(record);
            }
        }

        public void UnFlag(IRecord record)
        {
            foreach (IHistoricalShapeRecordSet set in _sortableSets.Values)
            {
                set.UnFlag(record);
            }
        }

        public void Flag(FieldValue fieldValue)
        {
            foreach (IHistoricalShapeRecordSet set in _sortableSets.Values)
            {
                set.Flag(fieldValue);
            }
        }

        public void UnFlag(FieldValue fieldValue)
        {
            foreach (IHistoricalShapeRecordSet set in _sortableSets.Values)
            {
                set.UnFlag(fieldValue);
            }
        }

        public bool HyperLinked
        {
            get { return _hyperLinked; }
            set { _hyperLinked = value; }
        }

        public HyperLink HyperLink
        {
            get { return _hyperLink; }
        }

        #endregion

        #region identity and extent

        public string Id { get; set; }

        public string Name { get; set; }

        public string Category { get; set; }

        public SetType SetType { get; set; }

        public StorageType StorageType { get; set; }

        public bool Split
        {
            get { return false; }
        }

        public ShapeType ShapeType
        {
            get { return Count > 0 ? Get(0).ShapeType : ShapeType.UNKNOWN; }
        }

        public ICoordinateSystem Crs
        {
            get { return _crs; }
            set { _crs = value; }
        }

        public int ZLevel { get; set; }

        public IExtent Extent
        {
            get { return _extent; }
        }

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

        public double Minx
        {
            get { return _extent.Minx; }
            set { _extent.Minx = value; }
        }

        public double Miny
        {
            get { return _extent.Miny; }
            set { _extent.Miny = value; }
        }

        public double Maxx
        {
            get { return _extent.Maxx; }
            set { _extent.Maxx = value; }
        }

        public double Maxy
        {
            get { return _extent.Maxy; }
            set { _extent.Maxy = value; }
        }

        public bool IsValid()
        {
            return _extent != null && _extent.IsValid();
        }

        public IExtent ValidExtent
        {
            get { return _extent.ValidExtent; }
        }

        #endregion
    }
}
