/*
 * Event arguments that collect a list of distinct fields with one of them marked as the key field;
 * setting KeyField also adds that field to the list.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Gis.Data
{
    public class FieldListEventArgs : EventArgs
    {
        private List<IField> _fields;
        private IField _keyField;

        public FieldListEventArgs()
        {
        }

        /// <summary>
        /// The list is created on the first non-null field; null fields and fields already present
        /// by Equals are ignored.
        /// </summary>
        public void AddField(IField field)
        {
            if (field != null)
            {
                if (_fields == null)
                {
                    _fields = new List<IField>();
                }
                if (!_fields.Contains(field))
                {
                    _fields.Add(field);
                }
            }
        }

        public IField KeyField
        {
            get { return _keyField; }
            set
            {
                _keyField = value;
                AddField(_keyField);
            }
        }
    }
}
