// Stand-in for Telerik Reporting (Telerik.Reporting), which can't be had here: the measurement,
// style and selector types of Telerik.Reporting.Drawing. Values are kept; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    public enum UnitType
    {
        Pixel,
        Point,
        Pica,
        Inch,
        Mm,
        Cm,
    }

    /// <summary>A length with its unit; converts through inches (72 points to the inch).</summary>
    public struct Unit
    {
        public Unit(double value, UnitType type)
        {
            Value = value;
            Type = type;
        }

        public double Value { get; }

        public UnitType Type { get; }

        public static readonly Unit Zero = new Unit(0, UnitType.Inch);

        public static Unit Inch(double value) => new Unit(value, UnitType.Inch);

        public static Unit Point(double value) => new Unit(value, UnitType.Point);

        private static double PerInch(UnitType type)
        {
            switch (type)
            {
                case UnitType.Point: return 72.0;
                case UnitType.Pica: return 6.0;
                case UnitType.Pixel: return 96.0;
                case UnitType.Mm: return 25.4;
                case UnitType.Cm: return 2.54;
                default: return 1.0;
            }
        }

        public Unit ToUnit(UnitType type) => new Unit(Value / PerInch(Type) * PerInch(type), type);

        public static Unit operator *(Unit unit, double factor) => new Unit(unit.Value * factor, unit.Type);

        public static Unit operator +(Unit a, Unit b) => new Unit(a.Value + b.ToUnit(a.Type).Value, a.Type);

        public override string ToString() => Value + Type.ToString().ToLowerInvariant();
    }

    public struct PointU
    {
        public PointU(Unit x, Unit y)
        {
            X = x;
            Y = y;
        }

        public Unit X { get; }

        public Unit Y { get; }
    }

    public struct SizeU
    {
        public SizeU(Unit width, Unit height)
        {
            Width = width;
            Height = height;
        }

        public Unit Width { get; }

        public Unit Height { get; }
    }

    public class MarginsU
    {
        public MarginsU(Unit left, Unit right, Unit top, Unit bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public Unit Left { get; }

        public Unit Right { get; }

        public Unit Top { get; }

        public Unit Bottom { get; }
    }

    public enum BorderType
    {
        None,
        Solid,
        Dashed,
        Dotted,
        Double,
    }

    public enum HorizontalAlign
    {
        Left,
        Center,
        Right,
        Justify,
    }

    public enum VerticalAlign
    {
        Top,
        Middle,
        Bottom,
    }

    public class Font
    {
        public string Name { get; set; }

        public Unit Size { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool Underline { get; set; }

        public bool Strikeout { get; set; }
    }

    /// <summary>A value per side, with a default for the sides not set.</summary>
    public class SideValues<T> where T : struct
    {
        private T? _left, _right, _top, _bottom;

        public T Default { get; set; }

        public T Left { get => _left ?? Default; set => _left = value; }

        public T Right { get => _right ?? Default; set => _right = value; }

        public T Top { get => _top ?? Default; set => _top = value; }

        public T Bottom { get => _bottom ?? Default; set => _bottom = value; }
    }

    public class BorderStyle : SideValues<BorderType>
    {
    }

    public class BorderWidth : SideValues<Unit>
    {
    }

    public class Padding : SideValues<Unit>
    {
    }

    public class Style
    {
        public Font Font { get; } = new Font();

        public Color Color { get; set; }

        public Color BackgroundColor { get; set; }

        public BorderStyle BorderStyle { get; } = new BorderStyle();

        public BorderWidth BorderWidth { get; } = new BorderWidth();

        public Padding Padding { get; } = new Padding();

        public Unit LineWidth { get; set; }

        public HorizontalAlign TextAlign { get; set; }

        public VerticalAlign VerticalAlign { get; set; }

        public bool Visible { get; set; } = true;
    }

    public interface ISelector
    {
        bool Matches(ReportItemBase item);
    }

    /// <summary>Matches items of a type or of a type derived from it.</summary>
    public class TypeSelector : ISelector
    {
        public TypeSelector(Type type)
        {
            Type = type;
        }

        public Type Type { get; }

        public bool Matches(ReportItemBase item) => Type.IsInstanceOfType(item);
    }

    /// <summary>Matches items whose StyleName is this name.</summary>
    public class StyleSelector : ISelector
    {
        public StyleSelector(string styleName)
        {
            StyleName = styleName;
        }

        public string StyleName { get; }

        public bool Matches(ReportItemBase item) => item.StyleName == StyleName;
    }

    public class SelectorCollection : List<ISelector>
    {
    }

    public class StyleRule
    {
        public SelectorCollection Selectors { get; } = new SelectorCollection();

        public Style Style { get; } = new Style();
    }

    public class StyleSheet : List<StyleRule>
    {
    }
}
