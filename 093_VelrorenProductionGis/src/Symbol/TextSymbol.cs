using System;
using System.Drawing;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Symbol
{
    /// <summary>
    /// Label text style: font, style, size, color and an optional halo. Setting the size or the
    /// color raises OnSymbolChanged.
    /// </summary>
    public class TextSymbol : ITextSymbol
    {
        private int _size;
        private Color _color = Color.Black;

        public event EventHandler<ValueEventArgs<SymbolPropertyType>> OnSymbolChanged;

        public string FontName { get; set; }

        /// <summary>
        /// The map control keeps here the template text it last built the symbol from.
        /// </summary>
        public object Custom { get; set; }

        public LabelFontStyle FontStyle { get; set; }

        public bool Halo { get; set; }

        public double HaloSize { get; set; }

        public Color HaloColor { get; set; } = Color.White;

        public int Size
        {
            get { return _size; }
            set
            {
                _size = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.SIZE);
            }
        }

        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.COLOR);
            }
        }

        private void RaiseSymbolChangedEvent(SymbolPropertyType symbolPropertyType)
        {
            var evt = OnSymbolChanged;
            if (evt != null) evt(this, new ValueEventArgs<SymbolPropertyType>(symbolPropertyType));
        }

        public object Clone()
        {
            return new TextSymbol
            {
                FontName = FontName,
                FontStyle = FontStyle,
                Halo = Halo,
                HaloSize = HaloSize,
                HaloColor = HaloColor,
                Size = Size,
                Color = Color
            };
        }
    }
}
