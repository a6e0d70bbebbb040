/*
 * Describes a point symbol drawn as a barrel: the usual point styling of colour, size,
 * transparency and outline, plus a border colour, a barrel colour, x and y offsets and a list of
 * colours. The point-style setters store the value and then raise OnSymbolChanged tagged with the
 * property that changed, so one handler can tell a colour change from a size change. Type and the
 * barrel-specific setters store silently. Clone builds an independent copy, including its own
 * Colors list.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Gis.Data;
using System.Drawing;

namespace Velroren.Production.Gis.Symbol
{
    public class BarrelSymbol : IBarrelSymbol
    {
        public event EventHandler<EventArgs> OnColorChanged;
        public event EventHandler<EventArgs> OnSizeChanged;
        public event EventHandler<EventArgs> OnTransparencyChanged;
        public event EventHandler<EventArgs> OnOutlineChanged;
        public event EventHandler<EventArgs> OnOutlineColorChanged;
        public event EventHandler<EventArgs> OnOutlineSizeChanged;
        /// <summary>
        /// Carries a SymbolPropertyType naming the changed property; this is the event the setters
        /// raise.
        /// </summary>
        public event EventHandler<ValueEventArgs<SymbolPropertyType>> OnSymbolChanged;

        private Color _color = Color.Red;
        private int _size = 10;
        private double _transparency = 0.0;
        private bool _outline = true;
        private Color _outlineColor = Color.Black;
        private int _outlineSize = 1;
        private PointSymbolType _type = PointSymbolType.CUSTOM;

        private Color _borderColor = Color.Black;
        private Color _barrelColor = Color.Gray;
        private double _xoffset = 0.0;
        private double _yoffset = 0.0;
        /// <summary>
        /// Starts empty and non-null; the Colors setter can replace it with any list, including
        /// null, which would make Clone throw when it iterates.
        /// </summary>
        private List<Color> _colors = new List<Color>();


        #region IBarrelSymbol Members

        /// <summary>
        /// Like the other barrel-specific properties, stores without raising OnSymbolChanged, so
        /// listeners hear nothing about these changes.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
            }
        }

        public Color BarrelColor
        {
            get
            {
                return _barrelColor;
            }
            set
            {
                _barrelColor = value;
            }
        }

        public double XOffset
        {
            get
            {
                return _xoffset;
            }
            set
            {
                _xoffset = value;
            }
        }

        public double YOffset
        {
            get
            {
                return _yoffset;
            }
            set
            {
                _yoffset = value;
            }
        }

        /// <summary>
        /// Returns and accepts the list itself rather than a copy, so edits from either side change
        /// this symbol without raising any event.
        /// </summary>
        public List<Color> Colors
        {
            get
            {
                return _colors;
            }
            set
            {
                _colors = value;
            }
        }

        #endregion

        #region IPointSymbol Members

        #region Outline
        public bool Outline
        {
            get
            {
                return _outline;
            }
            set
            {
                _outline = value;
                // The change event fires even when the new value equals the old one.
                RaiseSymbolChangedEvent(SymbolPropertyType.OUTLINE);
            }
        }
        #endregion Outline

        #region Transparency
        public double Transparency
        {
            get
            {
                return _transparency;
            }
            set
            {
                _transparency = value;
                // Any double is stored; no range is enforced here.
                RaiseSymbolChangedEvent(SymbolPropertyType.TRANSPARENCY);
            }
        }
        #endregion Transparency

        #region OutlineColor
        public Color OutlineColor
        {
            get
            {
                return _outlineColor;
            }
            set
            {
                _outlineColor = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.OUTLINECOLOR);
            }
        }
        #endregion OutlineColor

        #region OutlineSize
        public int OutlineSize
        {
            get
            {
                return _outlineSize;
            }
            set
            {
                _outlineSize = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.OUTLINESIZE);
            }
        }
        #endregion OutlineSize


        #region Type
        public PointSymbolType Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Raises no event, so OnSymbolChanged handlers miss a type change.
                _type = value;
            }
        }
        #endregion Type

        #region Size
        public int Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
                // Stored unchecked; zero or negative sizes are kept.
                RaiseSymbolChangedEvent(SymbolPropertyType.SIZE);
            }
        }
        #endregion Size

        #region Color
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
                RaiseSymbolChangedEvent(SymbolPropertyType.COLOR);
            }
        }
        #endregion //Color

        #endregion IPointSymbol Members

        #region Event raisers

        /// <summary>
        /// Builds the argument object even when nobody is subscribed; the delegate is copied to a
        /// local so an unsubscribe between the check and the call cannot leave it null.
        /// </summary>
        private void RaiseSymbolChangedEvent(SymbolPropertyType symbolPropertyType)
        {
            ValueEventArgs<SymbolPropertyType> args = new ValueEventArgs<SymbolPropertyType>(symbolPropertyType);
            EventHandler<ValueEventArgs<SymbolPropertyType>> handler = OnSymbolChanged;
            if (handler != null)
                handler(this, args);
        }
        /// <summary>
        /// Each per-property raiser reads its own event the same way and forwards the caller's
        /// arguments unchanged.
        /// </summary>
        protected virtual void RaiseTransparencyEvent(EventArgs args)
        {
            EventHandler<EventArgs> handler = OnTransparencyChanged;
            if (handler != null)
                handler(this, args);
        }

        protected virtual void RaiseColorEvent(EventArgs args)
        {
            EventHandler<EventArgs> handler = OnColorChanged;
            if (handler != null)
                handler(this, args);
        }

        protected virtual void RaiseSizeEvent(EventArgs args)
        {
            EventHandler<EventArgs> handler = OnSizeChanged;
            if (handler != null)
                handler(this, args);
        }

        protected virtual void RaiseOutlineColorEvent(EventArgs args)
        {
            EventHandler<EventArgs> handler = OnOutlineColorChanged;
            if (handler != null)
                handler(this, args);
        }

        protected virtual void RaiseOutlineSizeEvent(EventArgs args)
        {
            EventHandler<EventArgs> handler = OnOutlineSizeChanged;
            if (handler != null)
                handler(this, args);
        }

        protected virtual void RaiseOutlineEvent(EventArgs args)
        {
            EventHandler<EventArgs> handler = OnOutlineChanged;
            if (handler != null)
                handler(this, args);
        }

        #endregion Event raisers

        #region ICloneable Members

        /// <summary>
        /// Copy through the public setters, which raises OnSymbolChanged on the new symbol, but it
        /// has no subscribers yet, so nothing is notified. XOffset and YOffset are copied as well.
        /// </summary>
        public object Clone()
        {
            // A fresh symbol starts from the field defaults and an empty Colors list, which the
            // loop below fills.
            BarrelSymbol symbol = new BarrelSymbol();
            symbol.Color = this.Color;
            symbol.Size = this.Size;
            symbol.Transparency = this.Transparency;
            symbol.Type = this.Type;
            symbol.Outline = this.Outline;
            symbol.OutlineColor = this.OutlineColor;
            symbol.OutlineSize = this.OutlineSize;

            // These four properties have plain setters, so copying them raises nothing even on a
            // subscribed object.
            symbol.BarrelColor = this.BarrelColor;
            symbol.BorderColor = this.BorderColor;
            symbol.XOffset = this.XOffset;
            symbol.YOffset = this.YOffset;

            // Copying element by element gives the clone its own list; since Color is a value
            // type, later edits to either list or its entries do not reach the other.
            foreach (Color color in this.Colors)
            {
                symbol.Colors.Add(color);
            }

            return symbol;
        }

        #endregion ICloneable Members
    }
}
