using System;
using System.Collections.Generic;
using System.Collections;

using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Generic Record.
    /// </summary>
    public class Record : IRecord, IEnumerable, IEnumerator
    {

        #region >> Class Level Variables <<
        /// <summary>
        /// Count of fields.
        /// </summary>       
        int _count = 0;

        /// <summary>
        /// Hashtable (Key value pair) to hold the field-values.
        /// </summary>        
        Hashtable _fieldValuePairs = new Hashtable();

        /// <summary>
        /// Hashtable (Key value pair) to hold the name-field pairs.
        /// </summary>        
        Hashtable _nameFieldPairs = new Hashtable(); 
        #endregion << Class Level Variables >>

        #region >> Fields Access <<
        /// <summary>
        /// Collection of field set information in record.
        /// </summary>
        protected List<IField> _fields = new List<IField>();

        /// <summary>
        /// Enumeration position.
        /// </summary>
        int _position = -1;
        #endregion >> Fields Access <<

        #region >> Record Constructors <<
        /// <summary>
        /// Default constructor.
        /// </summary>       
        public Record()
        {            
        }
        #endregion << Record Constructors >>

        #region >> Public Methods <<
        /// <summary>
        /// Internal add field method.
        /// </summary>
        /// <param name="field">Field that needs to be added in this record.</param>
        public virtual void AddField(IField field)
        {
            // Check if the field exists or not.
            if (_fields.Contains(field))
            {
                // Contains relies on the field's Equals. A different field object with the same
                // name passes this check, and Hashtable.Add then throws ArgumentException on the
                // name.
                throw new Exception("AddField --> Field " + field.Name + " duplicated");
            }

            // Increment count and add field.
            _count++;
            _fields.Add(field);
            // No value entry is made here. GetValue returns null for this field until SetValue is
            // called.
            _nameFieldPairs.Add(field.Name, field);            
        }

        /// <summary>
        /// Find a field with the provided name.
        /// </summary>
        /// <param name="name">Name to be searched.</param>
        /// <returns>Field that has the requested name. If not found then null is returned.</returns>
        public IField FindField(string name)
        {     
            // For full blown record for deep loading             
            return (IField)_nameFieldPairs[name] as IField;            
        }

        /// <summary>
        /// Set the provided value for the given field in this record.        
        /// </summary>
        /// <param name="field">Field where value needs to be set.</param>
        /// <param name="value">Value for the field.</param>
        public void SetValue(IField field, object value)
        {
            // Check if field is available.
            if (field != null)
            {
                // Check if this filed exist.
                IField f = GetInternalField(field);

                // Fields are matched by name. A different field object with an existing name
                // updates the value stored under the field that was registered first.
                if (f == null)
                {
                    _count++;
                    _fields.Add(field);
                    _fieldValuePairs.Add(field, value);
                    _nameFieldPairs.Add(field.Name, field);
                }
                else
                {   
                        // The value stays keyed by the stored field instance, not by the one
                        // passed in.
                        _fieldValuePairs[f] = value;                    
                } 
            }
        }

        /// <summary>
        /// Internal function to find the field that is equal or not.
        /// </summary>
        /// <param name="field">Field to be searched.</param>
        /// <returns>Null if not found, otherwise returns the field object.</returns>
        private IField GetInternalField(IField field)
        {
            IField retValue = null;
            if (field != null)
            {               
                // The lookup is by Name only, so any field object carrying the same name resolves
                // to the stored one.
                retValue = FindField(field.Name);
            }
            return retValue;
        }

        /// <summary>
        /// Internal class.
        /// </summary>
        public class HashRecord : Hashtable
        {
            public HashRecord()
            {
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// Get the value for the provided field.
        /// </summary>
        /// <param name="field">Field to be searched.</param>
        /// <returns>Value having the value.</returns>
        public object GetValue(IField field)
        {
            object value = null;

            // Check if field is available.
            if (field != null)
            {               
                IField fieldInternal = GetInternalField(field);

                if (fieldInternal != null)
                {
                    // The Hashtable returns null for a missing key, so a field that was added but
                    // never set reads as null.
                    value = _fieldValuePairs[fieldInternal];
                }
            }
            return value;
        }


        /// <summary>
        /// Get the pair of field and its values.
        /// </summary>        
        public  FieldValue GetFieldValue(IField field)
        {
            // For an unknown field, or a null field, this still returns a FieldValue, with a null
            // value.
            FieldValue value = new FieldValue(field, GetValue(field));
            return value;
        }

        /// <summary>
        /// Equivalent to the above function.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public FieldValue GetFieldValue(string fieldName)
        {
            IField field = FindField(fieldName);
            return GetFieldValue(field);
          }

        #endregion << Public Methods >>

        #region >> Properties <<
        /// <summary>
        /// Count of fields.
        /// </summary>
        public int Count
        {
            get
            {
                return _count;
            }
        }

    
        /// <summary>
        /// Internal match method.
        /// </summary>        
        /// <param name="irecord">Record object to compare.</param>
        /// <returns>True if matchs else false.</returns>
        public bool Match(IRecord irecord)
        {
            bool value = true;
            // The counts must match. A count covers fields added by AddField and by SetValue
            // alike.
            if (_count != irecord.Count)
            {
                return false;
            }
            else
            {
                // The other record must be a Record. Anything else becomes null here, and Reset
                // then throws NullReferenceException.
                Record record = irecord as Record;
                IEnumerator e = (IEnumerator)record;
                // This walks the other record's shared cursor, which is reset here and left past
                // the end afterwards.
                e.Reset();
                while (e.MoveNext())
                {
                    // An entry that is not a Field becomes null. GetValue(null) is null on both
                    // sides, so such entries always match.
                    Field field = e.Current as Field;
                    object valueProvided = record.GetValue(field);
                    // This record resolves the field by name, so records built from different
                    // field objects still compare field by field.
                    object ownValue = this.GetValue(field);

                    // Two nulls count as equal. Exactly one null counts as a mismatch.
                    if ((valueProvided == null) && (ownValue == null))
                    {
                        continue;
                    }
                    else
                    {
                        if ((valueProvided != null) && (ownValue != null))
                        {
                            // Values compare with their own Equals, so whether two shapes match
                            // depends on the shape types.
                            if (!valueProvided.Equals(ownValue))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return value;
        }

        #endregion >> Properties <<

        #region << IEnumerator >>

        /// <summary>
        /// Get the current object at the specific position.
        /// </summary>
        public object Current
        {
            get
            {
                // Call MoveNext first. At -1 or past the end, the list indexer throws.
                return _fields[_position];
            }
        }

        /// <summary>
        /// Move the indexer to the next object.
        /// </summary>
        /// <returns>True if the object in next position is available.</returns>
        public bool MoveNext()
        {
            _position++;
            if (_position < _fields.Count)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reset the position to first object.
        /// </summary>
        public void Reset()
        {
            _position = -1;
        }

        /// <summary>
        /// Get IEnumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return _fields.GetEnumerator();
        }



        #endregion << IEnumerator >> 



        #region << IRecordEdit>
        /// <summary>
        /// Field collection.
        /// </summary>
        public virtual List<IField> Fields
        {
            get { return _fields; }
        } 
        #endregion << IRecordEdit >>

        #region << Operator Methods >>
        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            Record r = obj as Record;
            if (r == null)
            {
                return false;
            }

            else
            {
                // Equality means equal field counts and equal values per field name, as decided by
                // Match.
                return (Match(r));    
            }
        }

        public bool Equals(Record r)
        {
            if (r == null)
            {
                return false;
            }
            return (Match(r));
        }

        public override int GetHashCode()
        {
            int iretvalue = _count;
            return iretvalue;
        } 
        #endregion << Operator Methods >>

        #region Object Members

        /// <summary>
        /// Show the values in this record.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Each field adds " FieldName='n' Value='v'" with a leading space. An empty record
            // gives an empty string, and a null value shows as ''.
            string retvalue = "";
            foreach (Field field in _fields)
            {
                string name = field.Name;
                object value = GetValue(field);
                string valueString = "";
                if (value != null)
                {
                    valueString = value.ToString();

                    if (value is Point)
                    {
                        Point p = value as Point;
                         valueString = p.ToString();
                    }
                    else if (value is PolyLine)
                    {
                        PolyLine line = value as PolyLine;
                        valueString = line.ToString();
                    }
                }
                retvalue += " FieldName='" + name + "'" +  " Value='" + valueString + "'";
            }
            return retvalue;
        }
        #endregion
    }
}
