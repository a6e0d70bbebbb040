using Velroren.Production.Gis.Data;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Provides data for the recordset change event.
    /// </summary>
    public class RecordSetEventArgs : EventArgs
    {
        /// <summary>
        /// Without a field list given to the constructor, both lists stay null until the first
        /// AddField call, so FieldsChanged and FieldTypesChanged return null rather than an empty
        /// list when no field was added.
        /// </summary>
        private List<IField> _fieldsChanged;
        private List<FieldType> _fieldTypesChanged;
        private IRecordSet _recordSet;

        /// <summary>
        /// Constructor
        /// </summary>
        public RecordSetEventArgs() { }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="recordSet"></param>
        public RecordSetEventArgs(IRecordSet recordSet)
        {
            this._recordSet = recordSet;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="recordSet"></param>
        /// <param name="fieldsChanged"></param>
        public RecordSetEventArgs(IRecordSet recordSet, List<IField> fieldsChanged)
        {
            this._recordSet = recordSet;
            // The given list is kept as is, not copied; a later AddField appends to the caller's
            // list. FieldTypesChanged is filled with the unique types of these fields.
            this._fieldsChanged = fieldsChanged;
            if (fieldsChanged != null)
            {
                foreach (IField field in fieldsChanged)
                {
                    if (field != null)
                        AddFieldType(field.Type);
                }
            }
        }

        /// <summary>
        /// Information about the recordset that changed
        /// </summary>
        public IRecordSet RecordSet
        {
            get { return _recordSet; }
            set { _recordSet = value; }
        }

        /// <summary>
        /// A list of fields that changed
        /// </summary>
        public List<IField> FieldsChanged
        {
            get { return _fieldsChanged; }
        }

        /// <summary>
        /// A list of unique field types that have changed.
        /// </summary>
        public List<FieldType> FieldTypesChanged
        {
            get { return _fieldTypesChanged; }
        }

        /// <summary>
        /// Add a field the list of fields that have changed
        /// </summary>
        /// <param name="field"></param>
        public void AddField(IField field)
        {
            // Null fields are ignored silently.
            if (field != null)
            {
                if (_fieldsChanged == null)
                    _fieldsChanged = new List<IField>();
                // A field already in the list is skipped, so its type is not counted again; two
                // different fields of the same type add that type once.
                if (!_fieldsChanged.Contains(field))
                {
                    _fieldsChanged.Add(field);
                    AddFieldType(field.Type);
                }
            }
        }

        private void AddFieldType(FieldType ff)
        {
            if (_fieldTypesChanged == null)
                _fieldTypesChanged = new List<FieldType>();
            if (!_fieldTypesChanged.Contains(ff))
            {
                _fieldTypesChanged.Add(ff);
            }
        }
    }
}
