/*
 * Describes how a point marker is drawn: shape, size, fill colour, transparency, outline and a
 * screen offset, plus an opaque Custom slot. Setters for outline, outline colour, transparency,
 * size and colour each raise OnSymbolChanged naming what changed. Type, offsets and Custom are
 * stored without notification. Clone builds a new PointSymbol from the current values.
 */
using System;
using System.Drawing;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Utilities;

namespace Velroren.Production.Gis.Symbol
{
    public class PointSymbol : IPointSymbol
    {
        private double _transparency;
        /// <summary>
        /// Defaults give a red square with a black outline.
        /// </summary>
        private PointSymbolType _type = PointSymbolType.SQUARE;
        private bool _outline = true;
        private Color _outlineColor = Color.Black;
        /// <summary>
        /// Size starts at zero, unlike the line symbols, which start at width one, so a point is
        /// zero-sized until Size is set.
        /// </summary>
        private int _size;
        private Color _color = Color.Red;
        private object _custom;
        private double _xoffset;
        private double _yoffset;
        
        public event EventHandler<ValueEventArgs<SymbolPropertyType>> OnSymbolChanged;

        public PointSymbol()
        {
        }

        /// <summary>
        /// Custom holds any object for callers, raises no change event and is not read anywhere in
        /// this class.
        /// </summary>
        public object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }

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
        /// No change event is raised when the marker shape changes.
        /// </summary>
        public PointSymbolType Type
        {
            get { return _type; }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Every assignment raises SIZE, even if the value is unchanged.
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
        /// The delegate is captured in a local before the null test so that an unsubscribe racing
        /// the call cannot turn it into a null invocation.
        /// </summary>
        private void RaiseSymbolChangedEvent(SymbolPropertyType symbolPropertyType)
        {
            var args = new ValueEventArgs<SymbolPropertyType>(symbolPropertyType);
            var evt = OnSymbolChanged;
            if (evt != null) evt(this, args);
        }

        #region ICloneable Members

        /// <summary>
        /// The copy is built through the public setters, so the new symbol fires change events
        /// during construction, but it has no subscribers yet. Custom is not copied and starts at
        /// its default on the clone.
        /// </summary>
        public object Clone()
        {
            PointSymbol ps = new PointSymbol
                                 {
                                     Color = Color, 
                                     Size = Size, 
                                     Transparency = Transparency, 
                                     Type = Type,
                                     Outline = Outline,
                                     OutlineColor = OutlineColor,
                                     XOffset = XOffset,
                                     YOffset = YOffset
                                 };
            return ps;
        }

        #endregion

        /// <summary>
        /// The offsets raise no change event. They are copied by Clone, and any value is accepted,
        /// positive or negative.
        /// </summary>
        public double XOffset
        {
            get { return _xoffset; }
            set { _xoffset = value; }
        }

        public double YOffset
        {
            get { return _yoffset; }
            set { _yoffset = value; }
        }

    }
}
