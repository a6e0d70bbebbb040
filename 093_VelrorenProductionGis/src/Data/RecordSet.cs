using System;
using System.Collections;
using System.Collections.Generic;

namespace Velroren.Production.Gis.Data
{
    public class RecordSet : IRecordSet, IEnumerable, IEnumerator
    {
        private static string UNKNOWN = "Unknown";

        public RecordSet()
        {
        }

        private Object GetMinValue(Field field)
        {
            this.UpdateMinMax(field);
            return GetMinByType(field.Type);
        }

        private Object GetMaxValue(Field field)
        {
            this.UpdateMinMax(field);
            return GetMaxByType(field.Type);
        }

        private Object GetMinByType(FieldType type)
        {
            if (type == FieldType.DOUBLE)
                return _dmin;
            else if (type == FieldType.INT)
                return _imin;
            else
                return null;
        }

        private Object GetMaxByType(FieldType type)
        {
            if (type == FieldType.DOUBLE)
                return _dmax;
            else if (type == FieldType.INT)
                return _imax;
            else
                return null;
        }

        /// <summary>
        /// Every record is scanned on each call, so the cost grows with the record count.
        /// </summary>
        private void UpdateMinMax(IField field)
        {
            FieldType ft = field.Type;
            foreach (IRecord record in _records)
            {
                Object v = record.GetValue(field);
                UpdateMinMax(v, ft);
            }
        }

        /// <summary>
        /// Values only widen the stored extremes and are never reset here. Extremes from earlier
        /// calls and from other fields of the same type therefore remain in the result.
        /// </summary>
        private void UpdateMinMax(Object v, FieldType type)
        {
            if (type == FieldType.DOUBLE)
            {
                // An int value is widened to double. A null value is skipped. Any other value counts
                // as 0, so it can pull the range towards zero.
                if (v == null)
                    return;
                double d = 0;
                if (v is int)
                    d = (int)v;
                else if (v is double)
                    d = (double)v;
                if (d > _dmax)
                    _dmax = d;
                if (d < _dmin)
                    _dmin = d;
            }
            else if (type == FieldType.INT)
            {
                // This is an unboxing cast, so a null or non-int value throws InvalidCastException
                // or NullReferenceException.
                int i = (int)v;
                if (i > _imax)
                    _imax = i;
                if (i < _imin)
                    _imin = i;
            }
            else
                throw new Exception("Field type " + type);
        }

        /// <summary>
        /// Removed all records from the set.
        /// </summary>
        public void ClearAll()
        {
            _records.Clear();
            // _uniqueId is not reset, so ids given after clearing continue from the last one. For
            // example, after adding ids 0 to 2 and clearing, the next Add returns 3.
            _uniqueIds.Clear();
            _fields.Clear();
            _count = 0;
        }

        /// <summary>
        /// Add record.
        /// </summary>
        public virtual int Add(IRecord record)
        {
            // Ids start at 0 and rise by one per added or inserted record. They are never reused
            // after a delete, so an id stays valid only for its own record.
            int uid = _uniqueId;
            
            _records.Add(record);
            _uniqueIds.Add(uid);
            // The set takes its field list from the first record added. Later records are not
            // checked against it.
            if (_fields.Count == 0)
            {
                _fields = record.Fields;
            }
            _count++;
            _uniqueId++;

            return uid;
        }

        /// <summary>
        /// Delete record.
        /// </summary>
        public virtual void Delete(IRecord record)
        {
            // The record is looked up with Equals, so the first record equal to it is deleted, not
            // necessarily the same instance.
            int uid = this.GetUniqueId(record);
            if (uid >= 0)
                this.DeleteAt(uid);
        }

        /// <summary>
        /// Find a field by name
        /// </summary>
        /// <param name="name">Name of field</param>
        /// <returns>Field or null</returns>
        public IField FindField(string name)
        {
            IField res = null;
            foreach (IField f in _fields)
            {
                // There is no break here, so if two fields share a name, the last one wins.
                if (f.Name == name)
                {
                    res = f;
                }
            }
            return res;
        }

        /// <summary>
        /// Gets the field names.
        /// </summary>
        public List<string> GetFieldNames()
        {
            List<string> names = new List<string>();
            if (_fields != null)
                foreach (IField f in this.Fields)
                {
                    names.Add(f.Name);
                }
            return names;
        }

        /// <summary>
        /// Insert a record replacing an existing.
        /// </summary>
        public void InsertAt(int uniqueId, IRecord record)
        {
            if (uniqueId < 0)
                return;
            int index = _uniqueIds.IndexOf(uniqueId);
            if (index >= 0)
            {
                // The new record goes before the record holding uniqueId and gets a fresh id. The
                // existing record keeps its id and moves one place on.
                _records.Insert(index, record);
                _uniqueIds.Insert(index, _uniqueId);
                _uniqueId++;
                _count++;
            }
        }

        /// <summary>
        /// Set a record replacing an existing.
        /// </summary>
        public void Set(int uniqueId, IRecord record)
        {
            if (uniqueId < 0)
                return;
            int index = _uniqueIds.IndexOf(uniqueId);
            if (index >= 0)
            {
                // The replacement takes over the old record's id; no new id is drawn.
                _records[index] = record;
            }
        }

        /// <summary>
        /// Return record matching specified field value.
        /// </summary>
        public IRecord Find(FieldValue fieldValue)
        {
            IField field = fieldValue.Field;
            Object match = fieldValue.Value;

            foreach (IRecord record in _records)
            {
                Object v = record.GetValue(field);
                // The static Equals is used, so a record with a null value for the field is
                // compared without throwing.
                if (Object.Equals(v, match))
                    return record;
            }

            return null;
        }

        /// <summary>
        /// Get the record by unique id.
        /// </summary>
        public IRecord Get(int uniqueId)
        {
            // An unknown id throws rather than returning null, unlike Find.
            int index = _uniqueIds.IndexOf(uniqueId);
            if (index >= 0)
            {
                try
                {
                    IRecord record = (IRecord)_records[index];
                    return record;
                }
                catch (Exception e)
                {
                    throw new Exception("Get --> " + e.Message);
                }
            }

            else
            {
                throw new Exception("Get --> Index is negative");
            }
        }

        /// <summary>
        /// Get the unique id of a matching record.
        /// </summary>
        public int GetUniqueId(IRecord match)
        {
            int index = 0;
            foreach (IRecord record in _records)
            {
                if (record.Equals(match))
                {
                    // The result is the id at the same position as the first equal record, or -1
                    // if none is equal.
                    return (int)this._uniqueIds[index];
                }
                ++index;
            }
            return -1;
        }

        private int GetIndex(IRecord match)
        {
            int index = 0;
            foreach (IRecord record in _records)
            {
                if (record.Equals(match))
                {
                    return index;
                }
                ++index;
            }
            return -1;
        }

        /// <summary>
        /// Only the double range is set. Both arguments must be boxed doubles, or the cast throws.
        /// </summary>
        public void SetMinMaxValues(Object min, Object max)
        {
             _dmax = (double)max;
             _dmin = (double)min;
        }

        /// <summary>
        /// Get the min and max values of a field.
        /// </summary>
        public void GetMinMaxValues(IField field, out Object min, out Object max)
        {
            try
            {
                UpdateMinMax(field);
            }
            catch(Exception ex )
            {
                throw ex;
            }
           
            // The types that UpdateMinMax accepts are DOUBLE and INT. Any other type throws there,
            // so the null branch of these lookups is not reached from here.
            min = GetMinByType(field.Type);
            max = GetMaxByType(field.Type);
        }

        #region properties

        /// <summary>
        /// Get count.
        /// </summary>
        public int Count
        {
            // This count is kept by hand in Add, InsertAt, DeleteAt and ClearAll. It equals
            // _records.Count as long as only these methods change the lists.
            get { return _count; }
        }

        public virtual void DeleteAt(int uniqueId)
        {
            int index = _uniqueIds.IndexOf(uniqueId);
            if (index >= 0)
            {
                _records.RemoveAt(index);
                _uniqueIds.RemoveAt(index);
                _count--;
            }
        }

        /// <summary>
        /// Gets or sets the datasource's Keyfield
        /// </summary>
        public IField KeyField
        {
            get
            {
                return this._keyField;
            }
            set
            {
                this._keyField = value;
            }
        }

        /// <summary>
        /// Gets or sets the datasource's name field
        /// </summary>
        public IField NameField
        {
            get
            {
                return this._nameField;
            }
            set
            {
                this._nameField = value;
            }
        }

        /// <summary>
        /// Gets or sets datasource parent
        /// </summary>
        public string ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        public bool Match(IRecord iRecord)
        {
            // The set is its own enumerator, so this walk moves the shared position. Any
            // enumeration in progress is restarted and left at its end.
            IEnumerator enumerator = (IEnumerator)this;
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                // A record that is not a Record reaches Match as null.
                Record r = enumerator.Current as Record;
                if (iRecord.Match(r))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unique Id of Recordset.
        /// </summary>
        public string Id
        {
            set
            {
                this._id = value;
                // A parent id still holding the default gets the set's own id. For example, with
                // ParentId "Unknown", setting Id to "roads" also makes ParentId "roads".
                if (this._parentId.Contains(RecordSet.UNKNOWN))
                {
                    this._parentId = this._id;
                }
            }
            get
            {
                return this._id;
            }
        }

        /// <summary>
        /// Name of Recordset.
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// Category of Recordset.
        /// </summary>
        public string Category
        {
            get
            {
                return this._category;
            }
            set
            {
                this._category = value;
            }
        }

        public Object Current
        {
            // Reading this before MoveNext, or after it has returned false, throws because the
            // position is out of range.
            get { return _records[_position]; }
        }

        #endregion properties

        #region iterate

        /// <summary>
        /// Get next.
        /// </summary>
        public bool MoveNext()
        {
            // After Reset the position is -1, so the first call moves to index 0.
            _position++;
            if (_position < 0)
                _position = 0;
            if (_position < _records.Count)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reset.
        /// </summary>
        public void Reset()
        {
            _position = -1;
        }

        /// <summary>
        /// Return enumerator.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // No new enumerator is made, but the position is reset. A foreach gets the same
            // shared position, so two loops cannot run at once.
            this.Reset();
            return this;
        }

        /// <summary>
        /// Fields.
        /// </summary>
        public virtual List<IField> Fields
        {
            get { return _fields; }
        }

        /// <summary>
        /// Gets standard field names.
        /// </summary>
        public List<string> GetStandardFieldNames()
        {
            return GetFieldNames();
        }

        #endregion iterate

        #region text

        /// <summary>
        /// Returns a summary of the records.
        /// </summary>
        public override string ToString()
        {
            string s = "";
            int count = this.Count;
            IEnumerator enumerator = (IEnumerator)this;
            enumerator.Reset();
            int index = 0;
            while (enumerator.MoveNext())
            {
                Record r = enumerator.Current as Record;

                // Numbering is by position in the set, not by unique id.
                s += "Record number=" + index + "\n";
                s += r.ToString();
                ++index;
            }
            // The position is reset again so that a later foreach starts from the first record.
            enumerator.Reset();

            return s;
        }

        #endregion text

        #region implementation

        #region private variables

        /// <summary>
        /// Records and their unique ids are parallel lists. Each position in _records pairs with
        /// the same position in _uniqueIds, so every insert or removal must touch both at the same
        /// index.
        /// </summary>
        private ArrayList _records = new ArrayList();
        private ArrayList _uniqueIds = new ArrayList();
        /// <summary>
        /// The extremes start at the opposite infinities or int limits so that the first value seen
        /// replaces both. Until some value has been seen, the min is greater than the max.
        /// </summary>
        private double _dmax = Double.NegativeInfinity;
        private double _dmin = Double.PositiveInfinity;
        private int _imax = Int32.MinValue;
        private int _imin = Int32.MaxValue;
        private int _uniqueId = 0;
        private int _count = 0;
        private string _id = UNKNOWN;
        private string _parentId = UNKNOWN;
        private string _category = UNKNOWN;
        private int _position = -1;
        private List<IField> _fields = new List<IField>();
        private IField _keyField;
        private IField _nameField;

        #endregion private variables

        #region iduser

        /// <summary>
        /// Name.
        /// </summary>
        private string _name = "UnknownName";

        #endregion iduser

        private bool _editable;
        private bool _hyperLinked;
        private SetType _setType;
        private StorageType _storageType;
        private HyperLink _hyperLink = new HyperLink();
        #endregion implementation

        #region IRecordSet Members

        /// <summary>
        /// Gets the fields of a given type
        /// </summary>
        public List<IField> GetFields(FieldType fieldType)
        {
            List<IField> fieldTypes = new List<IField>();
            if (_fields != null)
                foreach (IField f in _fields)
                {
                    if (f.Type == fieldType)
                        fieldTypes.Add(f);
                }
            return fieldTypes;
        }


        #endregion

        #region IRecordSet Members

        /// <summary>
        /// Gets Editable Recordset
        /// </summary>
        public bool Editable
        {
            get
            {
                return this._editable;
            }
            set
            {
                this._editable = value;
            }
        }

        public bool HyperLinked
        {
            get
            {
                return this._hyperLinked;
            }
            set
            {
                this._hyperLinked = value;
            }
        }

        /// <summary>
        /// Gets the HyperLink for the set
        /// </summary>
        public HyperLink HyperLink
        {
            get
            {
                return this._hyperLink;
            }
        }

        /// <summary>
        /// Gets or sets the type of the set: point,line,area..
        /// </summary>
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

        /// <summary>
        /// Get the type - topological, file, remote, spatial cache
        /// </summary>
        public StorageType StorageType
        {
            get
            {
                return _storageType;
            }
            set
            {
                _storageType = value;
            }
        }

        #endregion
    }
}
