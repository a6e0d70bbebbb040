using System;
using System.Drawing;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Symbol
{
    /// <summary>
    /// Provides the ability to draw different kinds of graphs.
    /// </summary>
    public class ChartSymbol : IPieChartSymbol, IStackedBarSymbol, IBarChartSymbol, IChartSymbol, I3DSymbol, ISymbol, ICloneable
    {
        /// <summary>
        /// Defaults: a red pie of size 10 with a one-point black outline and vertical bars 7 points
        /// wide.
        /// </summary>
        private Color _color = Color.Red;
        private ChartSymbolType _type = ChartSymbolType.PIE;
        private int _size = 10;
        private double _transparency;
        private bool _outline = true;
        private Color _outlineColor = Color.Black;
        private int _outlineSize = 1;
        private int _barSize = 7;
        private bool _barVertical = true;
        /// <summary>
        /// Left at 0 until set and not changed by the symbol itself; when several symbols draw one
        /// chart layer, each needs the same value.
        /// </summary>
        private double _maxValue;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChartSymbol() { }

        #region ISymbol Members

        /// <summary>
        /// Gets or sets the type of the chart
        /// this symbol instance uses.
        /// </summary>
        public ChartSymbolType Type
        {
            get { return _type; }
            // Type, BarSize, VerticalBar, MaxValue and the 3D properties raise no change event, so
            // listeners are not told when they change.
            set { _type = value; }
        }

        /// <summary>
        /// Gets or sets the size of the symbol. A symbol's size is specified in points, and its size pertains to a symbol’s largest dimension. 
        /// </summary>
        public int Size
        {
            get { return _size; }
            set
            {
                _size = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.SIZE);
            }
        }

        #endregion


        /// <summary>
        /// Gets or sets the symbol foreground color. Square color for legend.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.COLOR);
            }
        }
        /// <summary>
        /// Gets or sets if the outline color should be displayed or not.
        /// </summary>
        public bool Outline
        {
            get { return _outline; }
            set
            {
                _outline = value;
                // Only the flag changes here; OutlineColor and OutlineSize keep their values while
                // the outline is hidden.
                RaiseSymbolChangedEvent(SymbolPropertyType.OUTLINE);
            }
        }
        /// <summary>
        /// Gets or sets the transparency. 0-1.0. 0=Opaque, 1.0=0 Opacity
        /// </summary>
        public double Transparency
        {
            get { return _transparency; }
            set
            {
                _transparency = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.TRANSPARENCY);
            }
        }
        /// <summary>
        /// Gets or sets the color of the outlines.
        /// </summary>
        public Color OutlineColor
        {
            get { return _outlineColor; }
            set
            {
                _outlineColor = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.OUTLINECOLOR);
            }
        }
        /// <summary>
        /// Gets or sets the size of the Outline in points
        /// </summary>
        public int OutlineSize
        {
            get { return _outlineSize; }
            set
            {
                _outlineSize = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.OUTLINESIZE);
            }
        }

        /// <summary>
        /// Gets or sets the size of the bar in points.
        /// </summary>
        public int BarSize
        {
            get { return _barSize; }
            set { _barSize = value; }
        }

        /// <summary>
        /// Gets or sets the orientation of the bar
        /// </summary>
        public bool VerticalBar
        {
            get { return _barVertical; }
            set { _barVertical = value; }
        }

        /// <summary>
        /// Gets or sets the maximum value that exists across all the values for a given chart layer.
        /// </summary>
        public double MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                _maxValue = value;
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Clone a chart symbol
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MaxValue, Display3D, XOffset and YOffset are copied along with the other settings,
            // so a clone keeps the same 3D effect and MaxValue.
            ChartSymbol cs = new ChartSymbol();
            cs.Color = this.Color;
            cs.Outline = this.Outline;
            cs.OutlineColor = this.OutlineColor;
            cs.OutlineSize = this.OutlineSize;
            cs.Size = this.Size;
            cs.Transparency = this.Transparency;
            cs.Type = this.Type;
            cs.BarSize = this.BarSize;
            cs.VerticalBar = this.VerticalBar;
            cs.MaxValue = this.MaxValue;
            cs.Display3D = this.Display3D;
            cs.XOffset = this.XOffset;
            cs.YOffset = this.YOffset;
            return cs;
        }

        #endregion

        #region Events
        /// <summary>
        /// Subscribers are not serialized with the symbol and have to be attached again after
        /// deserializing.
        /// </summary>
        [field: NonSerializedAttribute()]
        public event EventHandler<ValueEventArgs<SymbolPropertyType>> OnSymbolChanged;
        private void RaiseSymbolChangedEvent(SymbolPropertyType symbolPropertyType)
        {
            ValueEventArgs<SymbolPropertyType> e = new ValueEventArgs<SymbolPropertyType>(symbolPropertyType);
            // The handler is read into a local first so a concurrent unsubscribe between the check
            // and the call cannot cause a null call.
            EventHandler<ValueEventArgs<SymbolPropertyType>> handler = OnSymbolChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        /// <summary>
        /// These 3D values are read only by the renderer; nothing here checks that the offsets suit
        /// the chart size.
        /// </summary>
        private bool _display3D;
        private double _xoffset;
        private double _yoffset;

        /// <summary>
        /// Display Chart as 3D
        /// </summary>
        public bool Display3D
        {
            get
            {
                return _display3D;
            }
            set
            {
                this._display3D = value;
            }
        }

        /// <summary>
        /// X offset of the 3D effect
        /// </summary>
        public double XOffset
        {
            get
            {
                return _xoffset;
            }
            set
            {
                this._xoffset = value;
            }
        }

        /// <summary>
        /// Y offset of the 3D effect.
        /// </summary>
        public double YOffset
        {
            get
            {
                return _yoffset;
            }
            set
            {
                this._yoffset = value;
            }
        }
    }
}
