using Velroren.Production.Gis.Data;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Velroren.Production.Gis.Symbol
{
    /// <summary>
    /// Provide a capability to use any bitmap as a symbol.
    /// </summary>
    public class BitmapSymbol : IBitmapSymbol, ISymbol, ISymbolOverlays, ICloneable
    {
        private Bitmap _bitmap;
        private int _size;
        private double _transparency;
        private String _bitmapPath;
        private Object _source;
        private Color _color = Color.Black;
        private Color _transparentColor = Color.White;
        private bool _fill;
        private Object _custom;
        private List<ISymbol> _overlayedSymbols = new List<ISymbol>();

        /// <summary>
        /// Constructor
        /// </summary>
        public BitmapSymbol() { }

        /// <summary>
        /// If applicable, this bitmap will be filled.
        /// </summary>
        public bool Fill
        {
            get { return _fill; }
            set { _fill = value; }
        }

        #region IBitmapSymbol Members

        /// <summary>
        /// A client-defined object that is associated with the symbol. Only for use by clients of the symbol. 
        /// </summary>
        public Object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }

        /// <summary>
        /// Gets or sets the Bitmap.
        /// </summary>
        public Bitmap BitMap
        {
            get { return _bitmap; }
            set { _bitmap = value; }
        }

        /// <summary>
        /// Gets or sets the Bitmap path to be used for display.
        /// </summary>
        public String BitMapPath
        {
            get { return _bitmapPath; }
            set { _bitmapPath = value; }
        }
        /// <summary>
        /// Gets or sets the color of the bitmap that is treated as transparent.
        /// </summary>
        /// <remarks>
        /// Defaults to Color.White.</remarks>
        public Color TransparentColor
        {
            get { return _transparentColor; }
            set { _transparentColor = value; }
        }

        /// <summary>
        /// Gets or sets the  transparenct value of the bitmap. Valid values are 0.0 
        /// (opaque) to 1.0 (100% transparent).
        /// </summary>
        public double Transparency
        {
            get { return _transparency; }
            set
            {
                _transparency = value;
                // The event fires on every set, even when the value is unchanged, and no range
                // check is made against 0.0 to 1.0.
                RaiseSymbolChangedEvent(SymbolPropertyType.TRANSPARENCY);
            }
        }

        /// <summary>
        /// Gets or sets the size of the symbol. A symbol's size is specified in points, and 
        /// its size pertains to a symbol’s largest dimension.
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
        /// Gets or sets the symbol foreground color.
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
        #endregion

        #region Events
        /// <summary>
        /// The attribute targets the compiler-generated delegate field, so subscribers are left out
        /// when the symbol is serialized.
        /// </summary>
        [field: NonSerializedAttribute()]
        public event EventHandler<ValueEventArgs<SymbolPropertyType>> OnSymbolChanged;
        private void RaiseSymbolChangedEvent(SymbolPropertyType symbolPropertyType)
        {
            ValueEventArgs<SymbolPropertyType> e = new ValueEventArgs<SymbolPropertyType>(symbolPropertyType);
            // Copying the delegate to a local before the null check keeps a handler removed on
            // another thread from causing a null call.
            EventHandler<ValueEventArgs<SymbolPropertyType>> handler = OnSymbolChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        /// <summary>
        /// A list of overlayed symbols to be drawn as well.
        /// </summary>
        public List<ISymbol> OverlayedSymbols
        {
            get { return _overlayedSymbols; }
            set { _overlayedSymbols = value; }
        }

        /// <summary>
        /// Clone a Bitmap symbol
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            BitmapSymbol cloned = new BitmapSymbol();
            // The bitmap is copied into a new Bitmap so the clone and the original can be disposed
            // independently.
            cloned.BitMap = this.BitMap == null ? null : new Bitmap(this.BitMap);
            cloned.BitMapPath = this.BitMapPath;
            cloned.Color = this.Color;
            // Each overlay is cloned; an overlay whose Clone result is not an ISymbol is added as
            // null.
            foreach (var item in this.OverlayedSymbols)
            {
                cloned.OverlayedSymbols.Add(item.Clone() as ISymbol);
            }
            // Setting Color, Size and Transparency through the properties raises change events on
            // the new clone, but none can be heard yet because it has no subscribers.
            cloned.Size = this.Size;
            cloned.Transparency = this.Transparency;
            // Source and Custom are not copied, so a clone starts with both null.
            cloned.TransparentColor = this.TransparentColor;
            cloned.Fill = this.Fill;
            return cloned;
        }

        /// <summary>
        /// Allows you to carry information specific to the source use case, so rendering the symbol have a better appreciation for certain details.
        /// </summary>
        public Object Source
        {
            get { return _source; }
            set { _source = value; }
        }
    }
}
