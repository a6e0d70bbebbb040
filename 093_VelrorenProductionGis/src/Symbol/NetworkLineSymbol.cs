/*
 * Describes a network-style line: width, colour, transparency, type, an outline drawn around it,
 * and an optional colour gradient. Setters for width, colour, transparency and the three outline
 * properties raise OnSymbolChanged with a tag naming the property, letting subscribers redraw.
 * Type and Gradient change silently. Clone produces an independent symbol with the same look,
 * except that the gradient object is shared.
 */
using System;
using System.Drawing;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Utilities;
using Velroren.Production.Gis.Renderer;

namespace Velroren.Production.Gis.Symbol
{
    public class NetworkLineSymbol : ILineSymbol, IGradientLineSymbol 
    {
        private int _width = 1;
        private double _transparency;
        /// <summary>
        /// The type defaults to NETWORK here, unlike the SOLID default of LineSymbol.
        /// </summary>
        private LineSymbolType _type = LineSymbolType.NETWORK;
        private Color _color = Color.Black;

        /// <summary>
        /// The outline is on by default, white and three units wide, so with the default width of
        /// one it is wider than the line it surrounds.
        /// </summary>
        private bool _outline = true;
        private Color _outlineColor = Color.White;
        private int _outlineSize = 3;

        /// <summary>
        /// Null until Gradient is assigned; nothing in this class creates a default gradient.
        /// </summary>
        private ColorGradient _colorGradient;

        public event EventHandler<ValueEventArgs<SymbolPropertyType>> OnSymbolChanged;

        public NetworkLineSymbol()
        {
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

        /// <summary>
        /// The setter raises no change event, so a listener is not told when the type switches.
        /// </summary>
        public LineSymbolType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                
            }
        }

        /// <summary>
        /// Any int is stored, including zero or negative widths.
        /// </summary>
        public int Size
        {
            get { return _width; }
            set
            {
                _width = value;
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

        
        /// <summary>
        /// Toggling the outline raises OUTLINE even when the new value equals the old one, because
        /// no comparison is made.
        /// </summary>
        public bool Outline
        {
            get { return _outline; }
            set
            {
                _outline = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.OUTLINE);
            }
        }

        public Color OutlineColor
        {
            get { return _outlineColor; }
            set
            {
                _outlineColor = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.OUTLINECOLOR);
            }
        }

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
        /// Copies the delegate to a local first so a concurrent unsubscribe cannot null it between
        /// the check and the call.
        /// </summary>
        private void RaiseSymbolChangedEvent(SymbolPropertyType symbolPropertyType)
        {
            var args = new ValueEventArgs<SymbolPropertyType>(symbolPropertyType);
            var evt = OnSymbolChanged;
            if (evt != null) evt(this, args);
        }

        #region ICloneable Members

        /// <summary>
        /// Outline, OutlineColor and OutlineSize are copied along with the other appearance
        /// properties. Gradient is assigned by reference, so both symbols
        /// share one ColorGradient.
        /// </summary>
        public object Clone()
        {
            // Event subscriptions are not carried over; the new instance starts with no
            // OnSymbolChanged listeners, so the events its setters fire here reach nobody.
            NetworkLineSymbol ns = new NetworkLineSymbol
                                       {
                                           Color = Color,
                                           Size = Size,
                                           Transparency = Transparency,
                                           Type = Type,
                                           Outline = Outline,
                                           OutlineColor = OutlineColor,
                                           OutlineSize = OutlineSize,
                                           Gradient = Gradient
                                       };

            return ns;
        }

        #endregion

        #region IGradientLineSymbol Members

        /// <summary>
        /// Setting a gradient raises no change event, unlike the outline and colour setters.
        /// </summary>
        public ColorGradient Gradient
        {
            get { return _colorGradient; }
            set { _colorGradient = value; }
        }

        #endregion
    }


}
