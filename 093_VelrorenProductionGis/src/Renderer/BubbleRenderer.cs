/*
 * Holds the settings for drawing point features as size-scaled bubbles: a symbol, a pixel size
 * range, a data value range, a field that drives size, legend options, a colour gradient and
 * per-value NoData symbols. BubbleRenderer only stores these values. Its size and value setters
 * raise change events so listeners can react, and its colour helpers derive a contrasting colour
 * by shifting each RGB channel by half its range. BubbleColorRenderer adds a distinct-value colour
 * table, keeping colours, insertion order and optional legend labels in three collections that
 * SetColor fills together and GetColor, GetValues and GetLabel read.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Data;

using System.Drawing;
using System.Collections;

namespace Velroren.Production.Gis.Renderer
{
    public class BubbleRenderer : IBubbleRenderer, IDistinctValuesRenderer
    {
        /// <summary>
        /// Default pixel bounds copied into each instance's _minsize and _maxsize; being static and
        /// not readonly, a change to them affects only renderers constructed afterwards.
        /// </summary>
        private static int MINSIZE = 5;
        private static int MAXSIZE = 30;

        /// <summary>
        /// Names meant for Algorithm, which defaults to STANDARDALGORITHM; the property itself
        /// stores any string without checking it against these.
        /// </summary>
        public const string ABSOLUTEALGORITHM = "AbsoluteAlgorithm";
        public const string STANDARDALGORITHM = "StandardAlgorithm";

        private int _minsize = MINSIZE;
        private int _maxsize = MAXSIZE;
        /// <summary>
        /// Infinite starting values mark the range as unset; reading Minvalue or Maxvalue before
        /// any assignment returns these infinities, and the setters translate them back to the size
        /// bounds.
        /// </summary>
        private double _minvalue = Double.PositiveInfinity;
        private double _maxvalue = Double.NegativeInfinity;

        private int _legendCount = 2;
        private bool _legendSizeInLabel = true;

        /// <summary>
        /// Non-null from construction and separate from _hasColorRamp, a flag that starts false and
        /// is set independently of this gradient.
        /// </summary>
        private ColorGradient _colorRamp = new ColorGradient();
        
        private string _legendUnit = "";
        private string _algorithm = STANDARDALGORITHM;
        
        private ISymbol _symbol;
        private IField _sizefield;

        //Data containing NoData values that needs to be rendered differently
        private bool _hasColorRamp;
        /// <summary>
        /// Both stay null until a caller assigns them, so readers must check for null.
        /// </summary>
        private List<Object> _noDataValues;
        private Dictionary<Object, ISymbol> _noDataValueSymbols;


        #region IRatioRenderer Members

        public string Algorithm
        {
            get
            {
                return _algorithm;
            }
            set
            {
                _algorithm = value;
            }
        }

        public ColorGradient ColorGradient
        {
            get
            {
                return _colorRamp;
            }
            set
            {
                _colorRamp = value;
            }
        }

        public bool HasColorGradient
        {
            get
            {
                return _hasColorRamp;
            }
            set
            {
                _hasColorRamp = value;
            }
        }

        #endregion IRatioRenderer Members

        #region Event handling
        public event EventHandler<EventArgs> OnMaximumSizeChanged;
        public event EventHandler<EventArgs> OnMinimumSizeChanged;
        public event EventHandler<EventArgs> OnMaximumValueChanged;
        public event EventHandler<EventArgs> OnMinimumValueChanged;

        protected virtual void RaiseMaximumSizeEvent(EventArgs args)
        {
            // Copying the delegate to a local before the null check keeps a concurrent unsubscribe
            // from leaving the call on a null reference; the other three raisers follow the same
            // pattern.
            EventHandler<EventArgs> handler = OnMaximumSizeChanged;
            if (handler != null)
                handler(this, args);
        }
        protected virtual void RaiseMinimumSizeEvent(EventArgs args)
        {
            EventHandler<EventArgs> handler = OnMinimumSizeChanged;
            if (handler != null)
                handler(this, args);
        }
        protected virtual void RaiseMaximumValueEvent(EventArgs args)
        {
            EventHandler<EventArgs> handler = OnMaximumValueChanged;
            if (handler != null)
                handler(this, args);
        }
        protected virtual void RaiseMinimumValueEvent(EventArgs args)
        {
            EventHandler<EventArgs> handler = OnMinimumValueChanged;
            if (handler != null)
                handler(this, args);
        }
        #endregion Event handling

        #region IBubbleRenderer

        #region Symbol
        public ISymbol Symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                _symbol = value;
            }
        }
        #endregion Symbol
        #region Minsize
        public int Minsize
        {
            get
            {
                return _minsize;
            }
            set
            {
                _minsize = value;
                // Fires on every assignment, even an unchanged value, and passes null as the event
                // arguments, as do the other three range setters; nothing keeps Minsize below
                // Maxsize.
                RaiseMinimumSizeEvent(null);
            }
        }
        #endregion Minsize
        #region Maxsize
        public int Maxsize
        {
            get
            {
                return _maxsize;
            }
            set
            {
                _maxsize = value;
                RaiseMaximumSizeEvent(null);
            }
        }
        #endregion //Maxsize
        #region Minvalue
        public double Minvalue
        {
            get
            {
                return _minvalue;
            }
            set
            {
                _minvalue = value;
                // Positive infinity, the unset marker, is replaced by the current Minsize: with
                // Minsize 5, assigning Double.PositiveInfinity leaves Minvalue at 5.0. The event
                // fires after the replacement, so handlers read the stored value.
                if (value == Double.PositiveInfinity) {
                    _minvalue = _minsize;
                }
                RaiseMinimumValueEvent(null);
            }
        }
        #endregion //Minvalue
        #region Maxvalue
        public double Maxvalue
        {
            get
            {
                return _maxvalue;
            }
            set
            {
                _maxvalue = value;
                // Negative infinity likewise becomes the current Maxsize, 30.0 with the default
                // bound; any other value, NaN included, is stored as given.
                if (value == Double.NegativeInfinity) {
                    _maxvalue = _maxsize;
                }
                RaiseMaximumValueEvent(null);
            }
        }
        #endregion //Maxvalue

        #region SizeField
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
        #endregion

        #endregion

        #region IRatioLegend
        
        #region LegendCount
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
        #endregion
        #region LegendSizeInLabel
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
        #endregion
        #region LegendUnit
        public string LegendUnit
        {
            get
            {
                return _legendUnit;
            }
            set
            {
                _legendUnit = value;
            }
        }
        #endregion
        #region NoDataValue

        /// <summary>
        /// Gets or sets the values in the ColorRamp that needs to be rendered differently as they hold no value
        /// </summary>
        public List<Object> NoDataValues
        {
            get
            {
                return _noDataValues;
            }
            set
            {
                _noDataValues = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the symbols that should be rendered for the NoData values
        /// </summary>
        public Dictionary<Object, ISymbol> NoDataValueSymbols
        {
            get
            {
                return _noDataValueSymbols;
            }
            set
            {
                _noDataValueSymbols = value;
            }
        }

        #endregion

        #endregion IRatioLegend

        public Color GetInverseSymbolColor()
        {
            Color inverseColor;

            // Reads _symbol, so Symbol must be assigned first or this throws
            // NullReferenceException. Alpha is kept and each channel moves by 128 modulo 256: R
            // 200 becomes 72, R 0 becomes 128.
            Color currentColor = _symbol.Color;
                inverseColor = Color.FromArgb(currentColor.A, (_symbol.Color.R + 128) % 256, (_symbol.Color.G + 128) % 256, (_symbol.Color.B + 128) % 256);
            return inverseColor;
        }

        /// <summary>
        /// Same half-range shift for any colour, with no renderer instance needed; unlike 255 minus
        /// the channel, 128 maps to 0 and 127 maps to 255.
        /// </summary>
        public static Color GetInverseColor(Color color)
        {
            return Color.FromArgb(color.A, (color.R + 128) % 256, (color.G + 128) % 256, (color.B + 128) % 256);

        }

    }

    /// <summary>
    /// Adds a distinct-value colour lookup to the bubble settings; within this class only SetColor
    /// writes the three collections, but GetValues hands out _values itself.
    /// </summary>
    public class BubbleColorRenderer : BubbleRenderer
    {
        private string _colorField;
        /// <summary>
        /// Holds Color.Empty, the default for the struct, until assigned.
        /// </summary>
        private Color _selectionColor;

        private Hashtable _colorTable = new Hashtable();
        private Hashtable _legendValues = new Hashtable();
        private ArrayList _values = new ArrayList();

        public BubbleColorRenderer()
        {
        }

        #region ColorField
        public string ColorField
        {
            get
            {
                return _colorField;
            }
            set
            {
                _colorField = value;
            }
        }
        #endregion ColorField

        #region SelectionColor
        public Color SelectionColor
        {
            get
            {
                return _selectionColor;
            }
            set
            {
                _selectionColor = value;
            }
        }
        #endregion

        #region DistinctColorValues
        public void SetColor(Object value, Color color, string legendLabel)
        {
            // A value already present is ignored entirely, so the first colour and label win;
            // Hashtable rejects a null key with ArgumentNullException.
            if (!_colorTable.Contains(value))
            {
                _colorTable.Add(value, color);
                // _values records insertion order, which the Hashtable does not keep.
                _values.Add(value);
                // Without a label, GetLabel later returns null for this value.
                if (legendLabel != null)
                {
                    _legendValues.Add(value, legendLabel);
                }
            }
        }

        public Color GetColor(Object value)
        {
            // Values never passed to SetColor come back as yellow rather than failing.
            Color color = Color.Yellow;
            if (_colorTable.Contains(value))
            {
                color = (Color)_colorTable[value];
            }
            else
            {
                color = Color.Yellow;
            }
            return color;
        }

        public ArrayList GetValues()
        {
            // Returns the live list, not a copy, so changes by a caller alter the order and
            // membership seen by later callers without touching the colour table.
            return _values;
        }

        public string GetLabel(Object value)
        {
            // The Hashtable indexer yields null for a missing key, and the as cast yields null for
            // a non-string entry.
            return _legendValues[value] as string;
        }
        #endregion DistinctColorValues
    }
}
