/*
 * Holds the settings of a chart renderer that sizes a symbol from a field value. The settings are
 * the size field and mode, an outline symbol, pixel and value bounds, index-paired lists of chart
 * fields and symbols, and legend options. No drawing happens here: the class only stores values
 * behind properties and list methods. Clone builds a new renderer, copies each scalar setting,
 * then re-adds fields and symbols pair by pair, so the copy shares the same field and symbol
 * objects rather than duplicating them.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;


namespace Velroren.Production.Gis.Renderer
{
    /// <summary>
    /// scales a symbol transparently by the amount in a field property of each shape
    /// </summary>
    public class ChartRenderer : IChartRenderer, IFieldsRenderer, ISymbolsRenderer, IRatioRenderer, IBasicRenderer, IRatioLegend, ICoreRenderer, ICloneable
    {

        private Symbol.ISymbol _symbol;
        private IField _sizefield;
        private SizeModeType _sizeMode;
        private bool _useCoreRenderer = false;

        //minimum radius of pie in pixels
        private int _minsize = MINSIZE;
        /// <summary>
        /// Pixel bounds start from the static MINSIZE and MAXSIZE (5 and 30). Static initializers
        /// run before any instance is built, so every new renderer starts with these values.
        /// </summary>
        private int _maxsize = MAXSIZE;
        /// <summary>
        /// The value bounds default to negative and positive infinity, so the value range starts
        /// open at both ends.
        /// </summary>
        private double _minvalue = double.NegativeInfinity;
        private double _maxvalue = double.PositiveInfinity;

        /// <summary>
        /// Fields and symbols are kept in two separate untyped lists. Clone reads them as pairs by
        /// index, taking the symbol at position i together with the field at position i.
        /// </summary>
        private System.Collections.ArrayList _fields = new System.Collections.ArrayList();
        private System.Collections.ArrayList _symbols = new System.Collections.ArrayList();


        //the number of sizes to use in the size field in the renderer legend
        private int _legendCount = 2;

        //should the legend render the size value in the label
        private bool _legendSizeInLabel = true;

        public ChartRenderer() { }


        ///field holding the sizes for each entry in the pie chart
        public IField SizeField
        {
            get
            {
                return _sizefield;
            }
            set
            {
                _sizefield = value;
            }
        }

        public SizeModeType SizeMode
        {
            get
            {
                return _sizeMode;
            }
            set
            {
                _sizeMode = value;
            }
        }

        /// <summary>
        /// symbol to use as the outline of the renderer
        /// </summary>
        public Velroren.Production.Gis.Symbol.ISymbol Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        //minimum radius of pie in pixels
        public int Minsize
        {
            get { return _minsize; }
            set { _minsize = value; }
        }

        public int Maxsize
        {
            get { return _maxsize; }
            set { _maxsize = value; }
        }

        public double Minvalue
        {
            get { return _minvalue; }
            set { _minvalue = value; }
        }

        public double Maxvalue
        {
            get { return _maxvalue; }
            set { _maxvalue = value; }
        }

        public void AddField(Data.IField field)
        {
            _fields.Add(field);
            if (field == null)
            { throw new Exception("Field  null"); }

        }
        public void RemoveField(Data.IField field)
        {
            _fields.Remove(field);
        }
        /// <summary>
        /// FieldCount and SymbolCount are counted separately, and nothing in this class keeps them
        /// equal.
        /// </summary>
        public int FieldCount
        {
            get { return _fields.Count; }
        }

        public void AddSymbol(Velroren.Production.Gis.Symbol.ISymbol symbol)
        {
            _symbols.Add(symbol);
        }
        public void RemoveSymbol(Velroren.Production.Gis.Symbol.ISymbol symbol)
        {
            _symbols.Remove(symbol);
        }
        public int SymbolCount
        {
            get { return _symbols.Count; }
        }

        /// <summary>
        /// The ArrayList indexer throws ArgumentOutOfRangeException for an index outside
        /// 0..FieldCount-1. The as-cast yields null for any entry that is not an IField.
        /// </summary>
        public IField GetField(int index)
        {
            return _fields[index] as IField;
        }

        public Velroren.Production.Gis.Symbol.ISymbol GetSymbol(int index)
        {
            return _symbols[index] as Velroren.Production.Gis.Symbol.ISymbol;
        }
        public int LegendCount
        {
            get
            {
                return _legendCount;
            }
            set
            {
                _legendCount = value;
            }
        }
        public bool LegendSizeInLabel
        {
            get
            {
                return _legendSizeInLabel;
            }
            set
            {
                _legendSizeInLabel = value;
            }
        }
        public bool UseCoreRenderer
        {
            get
            {
                return _useCoreRenderer;
            }
            set
            {
                _useCoreRenderer = value;
            }
        }

        public object Clone()
        {
            ChartRenderer pieCategoricalMarkerRenderer = new ChartRenderer();
            // Scalar settings are copied through the public setters. SizeField and Symbol are
            // assigned as references, so changes made to those objects show up in both renderers.
            pieCategoricalMarkerRenderer.Minsize = Minsize;
            pieCategoricalMarkerRenderer.Minvalue = Minvalue;
            pieCategoricalMarkerRenderer.SizeField = SizeField;
            pieCategoricalMarkerRenderer.SizeMode = SizeMode;
            pieCategoricalMarkerRenderer.Symbol = Symbol;
            pieCategoricalMarkerRenderer.LegendCount = LegendCount;
            pieCategoricalMarkerRenderer.LegendSizeInLabel = LegendSizeInLabel;
            pieCategoricalMarkerRenderer.Maxsize = Maxsize;
            pieCategoricalMarkerRenderer.Maxvalue = Maxvalue;
            pieCategoricalMarkerRenderer.UseCoreRenderer = UseCoreRenderer;



            // The loop runs over the field count and reads the symbol at the same index, so the
            // source must hold at least as many symbols as fields.
            for (int i = 0; i < this.FieldCount; i++)
            {
                Data.IField field = GetField(i);
                pieCategoricalMarkerRenderer.AddField(field);

                Symbol.ISymbol symbol = GetSymbol(i);
                pieCategoricalMarkerRenderer.AddSymbol(symbol);

            }
            return pieCategoricalMarkerRenderer;
        }

        /// <summary>
        /// Default pixel radii for new renderers. These fields are static and not readonly, so a
        /// change here affects every renderer created afterwards.
        /// </summary>
        private static int MINSIZE = 5; //in pixels
        private static int MAXSIZE = 30; //in pixels

    }

}
