/*
 * Turns a numeric attribute of each graphic into a marker whose size grows linearly with the
 * value, between the bubble definition's minimum and maximum sizes. The constructor copies the
 * definition's value range, algorithm name, size field and no-data settings into fields. It also
 * clones the definition's symbol twice and gives the second clone the definition's inverse colour
 * for negative values. GetSymbol reads the field value; GetProportionalSymbol either sends a
 * no-data value to its mapped symbol or sizes a clone through GetSize, and SymbolFactory converts
 * the result into an ArcGIS symbol. Both clones are resized in place on every call, so a size
 * holds only until the next call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Symbols;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.ArcGisWpf.Symbol;
using System.Windows.Media;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Renderer
{
    public class CustomBubbleRenderer : IRenderer
    {
        public static int ABSOLUTE = 0;
        public static int RELATIVE = 1;
        /// <summary>
        /// Selects the sizing formula in ComputeSymbolRatio and GetSize: RELATIVE interpolates
        /// between Minsize and Maxsize, while ABSOLUTE multiplies the offset value by a single
        /// ratio.
        /// </summary>
        private int STYLE = RELATIVE;
        private Velroren.Production.Gis.Renderer.BubbleRenderer _renderer;
        private Velroren.Production.Gis.Symbol.ISymbol _msymbol;
        private Velroren.Production.Gis.Symbol.ISymbol _mnsymbol;
        private ArrayList _values = new ArrayList();
        private Brush _defaultColor;
        private double _symbolRatio = 1;
        private double _normalizeFactor;
        private string _algorithm = "StandardAlgorithm";
        private Brush _color;
        private Brush _selectionColor;
        private object _layer;
        private FontSymbol _nullSymbol = null;
        private List<object> _noDataValues;
        private Dictionary<object, ISymbol> _noDataValueSymbols;
        private String _fieldName;
        private double _minValue;

        public CustomBubbleRenderer(Velroren.Production.Gis.Renderer.BubbleRenderer renderer)
        {
            SetRenderer(renderer);
            SetColor(renderer);
            SetNullSymbol();
        }

        /// <summary>
        /// Returns null when the field value counts as no-data and no symbol is mapped for it.
        /// </summary>
        public ESRI.ArcGIS.Client.Symbols.Symbol GetSymbol(Graphic graphic)
        {
            object val = MapUtilities.GetValue(graphic, _fieldName);
            ISymbol symbol = GetProportionalSymbol(val);
            if (symbol == null)
                return null;
            // The conversion happens straight away because the shared clone returned by
            // GetProportionalSymbol is resized again by the next call.
            object shapeSymbol = SymbolFactory.Create(symbol);                        
            SimpleMarkerSymbol sym = shapeSymbol as SimpleMarkerSymbol;
            return shapeSymbol as ESRI.ArcGIS.Client.Symbols.Symbol;
        }

        private void SetNullSymbol()
        {
            FontSymbol symbol = new FontSymbol();
            symbol.Color = System.Drawing.Color.Red;
            symbol.FontName = "ESRI Geometric Symbols";
            symbol.FontIndex = 64;
            symbol.Size = 10;
            _nullSymbol = symbol;
        }

        private void SetColor(BubbleRenderer renderer)
        {
            System.Drawing.Color color = renderer.Symbol.Color;
            _color = MapUtilities.GetBrush(color);
        }
        
        private void SetRenderer(BubbleRenderer renderer)
        {
            _renderer = renderer;
            _algorithm = renderer.Algorithm;
            // Only StandardAlgorithm takes the definition's minimum as the low end of the scale;
            // any other algorithm measures sizes from zero.
            _minValue = 0;
            if (_algorithm == "StandardAlgorithm")
            {
                _minValue = _renderer.Minvalue;
            }
            // Two clones are taken: _msymbol for ordinary values, and _mnsymbol, recoloured below,
            // for negative values under AbsoluteAlgorithm.
            _msymbol = ((ICloneable)_renderer.Symbol).Clone() as ISymbol;
            _mnsymbol = ((ICloneable)_renderer.Symbol).Clone() as ISymbol;

            _defaultColor = MapUtilities.GetBrush(_msymbol.Color);
            System.Drawing.Color color = renderer.GetInverseSymbolColor();
            _mnsymbol.Color = color;

            // When _minValue is zero or less, the offset becomes 1 minus the definition's
            // Minvalue; otherwise it keeps its default of 0. Example: StandardAlgorithm with
            // Minvalue -5 gives _minValue -5 and an offset of 6, so the lowest value normalizes to
            // 1.
            if (_minValue <= 0)
            {
                _normalizeFactor = (-_renderer.Minvalue ) + 1;
            }            
            ComputeSymbolRatio();
            _selectionColor = MapUtilities.GetBrush(System.Drawing.Color.Cyan);
            _noDataValues = renderer.NoDataValues;
            _noDataValueSymbols = renderer.NoDataValueSymbols;
            _fieldName = null;
            if (_renderer.SizeField != null)
            {
                _fieldName = _renderer.SizeField.Name;
            }
        }

        /// <summary>
        /// Example for RELATIVE: Minsize 4, Maxsize 20, Minvalue 0 and Maxvalue 100 give (20 - 4) /
        /// (100 - 0) = 0.16 points per unit. A range whose ends are equal leaves the ratio at 0, so
        /// every value gets Minsize, and a negative result is clamped to 0.
        /// </summary>
        private void ComputeSymbolRatio()
        {
            if (STYLE == RELATIVE)
            {
                _symbolRatio = 0;

                if (_renderer.Maxvalue != _renderer.Minvalue)
                {
                    _symbolRatio = (_renderer.Maxsize - _renderer.Minsize) / (_renderer.Maxvalue - _minValue);
                }
            }
            else
            {                
                // A value equal to _minValue normalizes to the divisor here, so under ABSOLUTE it
                // keeps the symbol's starting size.
                _symbolRatio = _msymbol.Size / GetNormalizedData(_minValue);
            }
            if (_symbolRatio < 0)
                _symbolRatio = 0;
        }

        private double GetNormalizedData(double data)
        {
            return data + _normalizeFactor;
        }       

        private ESRI.ArcGIS.Client.Symbols.Symbol GetSymbol(object symbolValue, int maxSize)
        {            
            ISymbol symbol = GetProportionalSymbol(symbolValue);
            object shapeSymbol;
            if(_renderer.HasColorGradient)
                shapeSymbol = SymbolFactory.Create(symbol, _renderer.ColorGradient, maxSize);            
            else            
            {
                shapeSymbol = SymbolFactory.Create(symbol, maxSize);

                SimpleMarkerSymbol sym = shapeSymbol as SimpleMarkerSymbol;
                if (sym != null)
                {
                    sym.Color = _color;
                }
            }            
            return shapeSymbol as ESRI.ArcGIS.Client.Symbols.Symbol;

        }

        private ISymbol GetProportionalSymbol(object ovalue)
        {
            ISymbol symbol;
            bool isNoData = IsNoDataValue(ovalue);            
            if ( ! isNoData )
            {
                double value = Convert.ToDouble(ovalue);
                int size = GetSize(value);                
                _msymbol.Size = size;
                symbol = _msymbol;
                // GetSize has already used the magnitude under AbsoluteAlgorithm, so -30 and 30
                // get the same size and differ only by the inverse colour of _mnsymbol.
                if (_algorithm == "AbsoluteAlgorithm")
                {
                    if (value < 0)
                    {
                        _mnsymbol.Size = size;
                        symbol = _mnsymbol;
                    }
                }
            }
            else
            {
                symbol = GetNoDataSymbol(ovalue);
            }
            return symbol;
        }

        private ISymbol GetNoDataSymbol(object ovalue)
        {
            ISymbol symbol = null;
            // A null value, or a value with no entry in the map, returns null, and GetSymbol then
            // returns null.
            if (ovalue != null && _noDataValueSymbols != null && _noDataValueSymbols.ContainsKey(ovalue))
            {
                symbol = _noDataValueSymbols[ovalue];
            }
            return symbol;
        }

        private bool IsNoDataValue(object ovalue)
        {
            bool isNoData = false;
            if (ovalue == DBNull.Value || ovalue == null)
                return true;

            if (_noDataValues != null)
            {
                foreach (object value in _noDataValues)
                {
                    // Equals on boxed values also compares their types, so a listed int 0 does not
                    // match a field value of double 0.0.
                    if (value.Equals(ovalue))
                    {
                        isNoData = true;
                        break;
                    }
                }
            }
            return isNoData;
        }

        /// <summary>
        /// Example under RELATIVE with Minsize 4, Maxsize 20 and a 0..100 range: a value of 50
        /// gives 4 + 0.16 × 50 = 12. Sizes of zero or less become 1, and fractions are truncated,
        /// so 12.9 becomes 12.
        /// </summary>
        private int GetSize(double value)
        {
            double symbolSize = _renderer.Minsize;

            if (_algorithm == "AbsoluteAlgorithm")
            {
                value = Math.Abs(value);
            }

            if (STYLE == ABSOLUTE)
            {
                value = GetNormalizedData(value);
                
                symbolSize = _symbolRatio * value;
                
            }
            else
            {
                // The ratio is recomputed on every call and stored back into _symbolRatio. This
                // path has no negative clamp, so a Maxvalue below _minValue shrinks sizes below
                // Minsize, and the floor below then lifts them to at least 1.
                _symbolRatio = 0;
                if (_renderer.Maxvalue != _minValue)
                {
                    _symbolRatio = (_renderer.Maxsize - _renderer.Minsize) / (_renderer.Maxvalue - _minValue);
                }
                symbolSize = _renderer.Minsize + (_symbolRatio * (value - _minValue));

            }
            if (symbolSize <= 0)
                symbolSize = 1;

            return (int)symbolSize;
        }


        internal object Layer
        {
            get
            {
                return _layer;
            }

            set
            {
                _layer = value;
            }
        }
    }
}
