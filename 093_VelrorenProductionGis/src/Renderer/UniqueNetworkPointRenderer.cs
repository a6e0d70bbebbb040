/*
 * Extends the unique-value renderer so each value also carries a rotation type, held in a
 * hashtable keyed by value. The field list starts with a double field named _Angle, whose initial
 * value is 1000.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Renderer
{
    /// <summary>
    /// Summary description for UniqueNetworkPointRenderer.
    /// </summary>
   
    public class UniqueNetworkPointRenderer : UniqueRenderer, IUniqueNetworkPointRenderer
    {
        int _count;
        Hashtable _valueTable = new Hashtable();

        IField _angleField = new Field();
        List<IField > _fields = new List<IField>();

        public UniqueNetworkPointRenderer()
        {
            _angleField.Name = "_Angle";
            _angleField.Type = FieldType.DOUBLE;
            _angleField.InitialValue = 1000d;
            _fields.Add(_angleField);
        }

        /// <summary>
        /// The check uses this class's rotation table, so a value already given a rotation type,
        /// even through AddRotationType alone, skips the base symbol too. A repeated value keeps
        /// its first symbol.
        /// </summary>
        public override void AddSymbol(object value, object symbol)
        {
            if (!_valueTable.Contains(value))
            {
                base.AddSymbol(value, symbol);
                AddRotationType(value, RotationType.STATIC);
                _count++;
            }
        }

        public void AddRotationType(object value, RotationType type)
        {
            if (_valueTable.Contains(value))
            {
                _valueTable.Remove(value);
                _count--;
            }
            _valueTable.Add(value, type);
            _count++;
        }

        /// <summary>
        /// Tests for null first because Hashtable.Contains throws on a null key. Null or unknown
        /// values fall back to STATIC.
        /// </summary>
        public RotationType GetRotationType(object value)
        {
            if (value != null && _valueTable.Contains(value))
                return (RotationType)_valueTable[value];
            else
                return RotationType.STATIC;
        }

        public List<IField > Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }
    }

}
