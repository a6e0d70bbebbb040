/*
 * Describes how a line is drawn: width, colour, transparency, dash type, halo and a list of
 * symbols overlaid on it. Most appearance setters raise OnSymbolChanged with the property that
 * changed, so a listener can redraw. Type, OverlayedSymbols and Custom are set silently. Clone
 * copies the core appearance into a fresh instance through those same setters.
 */
using System;
using System.Drawing;
using Velroren.Production.Gis.Data;
using System.Collections.Generic;

namespace Velroren.Production.Gis.Symbol
{
    public class LineSymbol : ILineSymbol, ISymbolOverlays
    {
        private double _transparency;
        private int _width = 1;
        private LineSymbolType _type = LineSymbolType.SOLID;
        private Color _color = Color.Black;
        /// <summary>
        /// This is read once per instance when the field initialiser runs, so changing it affects
        /// only symbols created afterwards.
        /// </summary>
        public static double DEFAULTHALOSIZE = 2;
        
        /// <summary>
        /// Starts empty and is replaced, not copied, by the OverlayedSymbols setter.
        /// </summary>
        private List<ISymbol> _overlayedSymbols = new List<ISymbol>();

        // halo
        private Color _haloColor = Color.White;
        private bool _halo = false;
        private double _haloSize = DEFAULTHALOSIZE;
        private object _custom;

        public event EventHandler<ValueEventArgs<SymbolPropertyType>> OnSymbolChanged;

        public LineSymbol()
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
        /// Unlike the other appearance setters, this one raises no change event, so listeners are
        /// not told about a new dash type.
        /// </summary>
        public LineSymbolType Type
        {
            get { return _type; }
            set
            {
                _type = value;
            }
        }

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
        /// The handler is copied to a local before the null check, so a listener that unsubscribes
        /// between the check and the call cannot cause a null invocation.
        /// </summary>
        private void RaiseSymbolChangedEvent(SymbolPropertyType symbolPropertyType)
        {
            var args = new ValueEventArgs<SymbolPropertyType>(symbolPropertyType);
            var evt = OnSymbolChanged;
            if (evt != null) evt(this, args);
        }

        #region ICloneable Members

        /// <summary>
        /// HaloColor, Halo, HaloSize and Custom are not copied, so the clone starts with the field
        /// defaults for them. OverlayedSymbols is assigned by reference, so both symbols share one
        /// list, and adding to either list shows up in both.
        /// </summary>
        public object Clone()
        {
            LineSymbol ls = new LineSymbol
                                {
                                    Color = Color, 
                                    Size = Size, 
                                    Transparency = Transparency, 
                                    Type = Type,
                                    OverlayedSymbols = OverlayedSymbols
                                };

            return ls;
        }

        #endregion

        #region ISymbolOverlays Members

        /// <summary>
        /// The setter accepts any list, null included, and raises no event.
        /// </summary>
        public List<ISymbol> OverlayedSymbols
        {
            get { return _overlayedSymbols; }
            set { _overlayedSymbols = value; }
        }

        #endregion

        public Color HaloColor
        {
            get { return _haloColor; }
            set
            {
                _haloColor = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.HALOCOLOR);
            }
        }

        public bool Halo
        {
            get { return _halo; }
            set
            {
                _halo = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.HALO);
            }
        }

        public double HaloSize
        {
            get { return _haloSize; }
            set
            {
                _haloSize = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.HALOSIZE);
            }
        }

        public object Custom
        {
            get { return _custom ; }
            set { _custom = value; }
        }

    }
}
