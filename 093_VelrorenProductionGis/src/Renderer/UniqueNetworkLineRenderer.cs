/*
 * Extends the unique-value renderer with settings for network lines: a default point symbol, a
 * symbol and value for M, and a flag for labelling points that starts true. It also keeps a map
 * from a value string to the list of fields tied to that value.
 */
using System.Collections.Generic;

using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Renderer
{
    public class UniqueNetworkLineRenderer : UniqueRenderer
    {
  
        PointSymbol _defaultPointSymbol;
        PointSymbol _mPointSymbol;
        double _mValue;

        bool _labelPoints = true;

        Dictionary<string, List<IField>> _valueFields = new Dictionary<string, List<IField>>();

        public PointSymbol DefaultPointSymbol
        {
            get
            {
                return _defaultPointSymbol;
            }
            set
            {
                _defaultPointSymbol = value;
            }
        }

        public PointSymbol MPointSymbol
        {
            get
            {
                return _mPointSymbol;
            }
            set
            {
                _mPointSymbol = value;
            }
        }

        public double M
        {
            get
            {
                return _mValue;
            }
            set
            {
                _mValue = value;
            }
        }

        public bool LabelPoints
        {
            get
            {
                return _labelPoints;
            }
            set
            {
                _labelPoints = value;
            }
        }

        /// <summary>
        /// Uses the indexer rather than Add, so a repeated value replaces its earlier list instead
        /// of throwing. The caller's own list is stored, so later changes to it show through.
        /// </summary>
        public void AddSymbolFields(string value, List<IField> fields)
        {
            _valueFields[value] = fields;
        }

        public Dictionary<string, List<IField>> ValueFields
        {
            get { return _valueFields; }
            set { _valueFields = value; }
        }
    }
}
