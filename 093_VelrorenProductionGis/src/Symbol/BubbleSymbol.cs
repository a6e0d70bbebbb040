using System;
using System.Drawing;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Symbol
{
    /// <summary>
    /// Round point symbol sized by a value, with an outline of its own width; setters for the
    /// drawn properties raise OnSymbolChanged, as in <see cref="PointSymbol" />.
    /// </summary>
    public class BubbleSymbol : IPointSymbol
    {
        private int _size;
        private Color _color = Color.Red;
        private bool _outline = true;
        private Color _outlineColor = Color.Black;
        private int _outlineSize = 1;
        private double _transparency;

        public event EventHandler<ValueEventArgs<SymbolPropertyType>> OnSymbolChanged;

        /// <summary>
        /// The map control keeps here the template text it last built the symbol from.
        /// </summary>
        public object Custom { get; set; }

        public PointSymbolType Type { get; set; } = PointSymbolType.CIRCLE;

        public double XOffset { get; set; }

        public double YOffset { get; set; }

        public int Size
        {
            get { return _size; }
            set { _size = value; Raise(SymbolPropertyType.SIZE); }
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; Raise(SymbolPropertyType.COLOR); }
        }

        public bool Outline
        {
            get { return _outline; }
            set { _outline = value; Raise(SymbolPropertyType.OUTLINE); }
        }

        public Color OutlineColor
        {
            get { return _outlineColor; }
            set { _outlineColor = value; Raise(SymbolPropertyType.OUTLINECOLOR); }
        }

        public int OutlineSize
        {
            get { return _outlineSize; }
            set { _outlineSize = value; Raise(SymbolPropertyType.OUTLINESIZE); }
        }

        public double Transparency
        {
            get { return _transparency; }
            set { _transparency = value; Raise(SymbolPropertyType.TRANSPARENCY); }
        }

        private void Raise(SymbolPropertyType symbolPropertyType)
        {
            var evt = OnSymbolChanged;
            if (evt != null) evt(this, new ValueEventArgs<SymbolPropertyType>(symbolPropertyType));
        }

        public object Clone()
        {
            return new BubbleSymbol
            {
                Type = Type,
                XOffset = XOffset,
                YOffset = YOffset,
                Size = Size,
                Color = Color,
                Outline = Outline,
                OutlineColor = OutlineColor,
                OutlineSize = OutlineSize,
                Transparency = Transparency
            };
        }
    }
}
