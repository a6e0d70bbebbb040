using System;
using System.Drawing;
using Velroren.Production.Gis.Data;
using System.Drawing.Drawing2D;

namespace Velroren.Production.Gis.Symbol
{
    /// <summary>
    /// Represents a symbol that can fill a polygon feature.
    /// </summary>
    public class FillSymbol : ISymbol, ICloneable
    {
        /// <summary>
        /// The style starts at the first value of FillSymbolType, and the outline starts null,
        /// meaning no border LineSymbol until one is set.
        /// </summary>
        private FillSymbolType _style;
        private Color _color = Color.Blue;
        private LineSymbol _outline;
        private int _size = 10;
        private double _transparency;

        /// <summary>
        /// Constructor
        /// </summary>
        public FillSymbol() { }

        #region ISymbol Members

        /// <summary>
        /// Gets or sets the fill style.
        /// </summary>
        public FillSymbolType Type
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Gets or sets the size of the symbol.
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

        /// <summary>
        /// Gets or sets the fill color of the symbol.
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
        /// Gets or sets the interior fill style’s border.
        /// </summary>
        public LineSymbol Outline
        {
            get { return _outline; }
            set
            {
                _outline = value;
                // The event reports only that the reference was replaced; changes made later
                // inside the same LineSymbol are not raised here.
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
                // No check on range; 0 is opaque and 1.0 fully transparent.
                _transparency = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.TRANSPARENCY);
            }
        }

        #endregion

        #region Events
        [field: NonSerializedAttribute()]
        public event EventHandler<ValueEventArgs<SymbolPropertyType>> OnSymbolChanged;
        private void RaiseSymbolChangedEvent(SymbolPropertyType symbolPropertyType)
        {
            ValueEventArgs<SymbolPropertyType> e = new ValueEventArgs<SymbolPropertyType>(symbolPropertyType);
            EventHandler<ValueEventArgs<SymbolPropertyType>> handler = OnSymbolChanged;
            if (handler != null)  
            {
                handler(this, e);
            }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Clone a fill symbol
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            FillSymbol fs = new FillSymbol();
            fs.Color = this.Color;
            // The outline is shared, not cloned, so editing the clone's LineSymbol also changes
            // this symbol's border.
            fs.Outline = this.Outline;
            // The property setters raise change events on the new instance, which has no
            // subscribers yet.
            fs.Size = this.Size;
            fs.Transparency = this.Transparency;
            fs.Type = this.Type;
            return fs;
        }

        #endregion
    }
}
