using System;
using System.Collections.Generic;
using System.Drawing;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Symbol
{
    /// <summary>
    /// Point symbol drawn as one glyph of a font, chosen by its index; setters for size, color and
    /// transparency raise OnSymbolChanged, as in <see cref="PointSymbol" />.
    /// </summary>
    public class FontSymbol : IFontSymbol
    {
        private int _size;
        private Color _color = Color.Black;
        private double _transparency;

        public event EventHandler<ValueEventArgs<SymbolPropertyType>> OnSymbolChanged;

        public string FontName { get; set; }

        public int FontIndex { get; set; }

        public List<ISymbol> OverlayedSymbols { get; set; }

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

        public double Transparency
        {
            get { return _transparency; }
            set
            {
                _transparency = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.TRANSPARENCY);
            }
        }

        private void RaiseSymbolChangedEvent(SymbolPropertyType symbolPropertyType)
        {
            var evt = OnSymbolChanged;
            if (evt != null) evt(this, new ValueEventArgs<SymbolPropertyType>(symbolPropertyType));
        }

        public object Clone()
        {
            return new FontSymbol
            {
                FontName = FontName,
                FontIndex = FontIndex,
                Size = Size,
                Color = Color,
                Transparency = Transparency,
                OverlayedSymbols = OverlayedSymbols == null ? null : new List<ISymbol>(OverlayedSymbols)
            };
        }
    }
}
