/*
 * Pairs an ISymbol with an ITextSymbol and a free-form text value, and rebroadcasts changes from
 * both through its own OnSymbolChanged event. Size and Color are not stored here but read from and
 * written to the inner symbol, so Symbol must be assigned before either is used; writes raise SIZE
 * or COLOR. Changes raised by the inner symbol are forwarded with their original property type,
 * while replacing the text symbol, or any change it raises, is reported as TEXT.
 */
#region Uses

using System;
using System.Drawing;
using Velroren.Production.Gis.Data;

#endregion

namespace Velroren.Production.Gis.Symbol
{
    #region Cluster

    /// <summary>
    /// ClusterSymbol: symbol with text representation
    /// </summary>
    public class ClusterSymbol : IClusterSymbol
    {
        public static string SYMBOL = "Symbol";
        public static string TEXTSYMBOL = "TextSymbol";

        private ISymbol _symbol;
        private ITextSymbol _textSymbol;

        /// <summary>
        /// Symbol changed event
        /// </summary>
        public event EventHandler<ValueEventArgs<SymbolPropertyType>> OnSymbolChanged;

        /// <summary>
        /// Symbol
        /// </summary>
        public ISymbol Symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                _symbol = value;
                // Removing the handler before adding it keeps a single subscription when the same
                // symbol is assigned again. A null value fails here, and assigning a symbol raises
                // no change event of its own.
                _symbol.OnSymbolChanged -= _symbol_OnSymbolChanged;
                _symbol.OnSymbolChanged += _symbol_OnSymbolChanged;
            }
        }

        /// <summary>
        /// On symbol changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _symbol_OnSymbolChanged(object sender, ValueEventArgs<SymbolPropertyType> e)
        {
            RaiseSymbolChangedEvent(e.Value);
        }

       

        /// <summary>
        /// Text Symbol
        /// </summary>
        public ITextSymbol TextSymbol
        {
            get
            {
                return _textSymbol;
            }
            set
            {
                _textSymbol = value;
                // The TEXT event fires before the new text symbol is subscribed, and the value
                // must not be null because it is dereferenced next.
                RaiseSymbolChangedEvent(SymbolPropertyType.TEXT);
                
                _textSymbol.OnSymbolChanged -= _textSymbol_OnSymbolChanged;
                _textSymbol.OnSymbolChanged += _textSymbol_OnSymbolChanged;
            }
        }

        void _textSymbol_OnSymbolChanged(object sender, ValueEventArgs<SymbolPropertyType> e)
        {
            RaiseSymbolChangedEvent(SymbolPropertyType.TEXT);
        }

        private object _textValue;

        /// <summary>
        /// Text value
        /// </summary>
        public object TextValue
        {
            get
            {
                return _textValue;
            }
            set
            {
                _textValue = value;
            }
        }

        /// <summary>
        /// Clone the symbol
        /// </summary>
        public object Clone()
        {
            // Initializer order matters: Symbol is set first, so Size and Color write into the
            // cloned symbol, repeating the values it already holds. Both the symbol and the text
            // symbol must be non-null.
            return new ClusterSymbol() { Symbol = _symbol.Clone() as ISymbol, Size = Size, Color=Color, TextSymbol = _textSymbol.Clone() as ITextSymbol };
        }

        /// <summary>
        /// Symbol size
        /// </summary>
        public int Size
        {
            get
            {
                return _symbol.Size;
            }
            set
            {
                _symbol.Size = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.SIZE);
            }
        }

        private Color _color = Color.Black;

        /// <summary>
        /// Symbol color
        /// </summary>
        public Color Color
        {
            get
            {
                return _symbol.Color; 
            }
            set
            {
                _symbol.Color = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.COLOR);
            }
        }

        private void RaiseSymbolChangedEvent(SymbolPropertyType symbolPropertyType)
        {
           var v = new ValueEventArgs<SymbolPropertyType>(symbolPropertyType);
            var handler = OnSymbolChanged;
            if (handler != null) handler(this, v);
        }

    }
    #endregion
}
