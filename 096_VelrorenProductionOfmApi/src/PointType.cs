using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents point types for data plotting.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "This enum has many scattered values.")]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "This enum is a list of options, not a set of flags.")]
    public enum PointType 
    {
        /// <summary>
        /// Members are numbered by position, from None at 0 to FilledRightArrow at 34, and the
        /// filled shapes start at FilledCircle, 23. Inserting or reordering a member shifts every
        /// later value.
        /// </summary>
        None,
        Circle,
        UpTriangle,
        DownTriangle,
        Square,
        Star,
        Diamond,
        Cross,
        Minus,
        VerticalBar,
        Slash,
        Backslash,
        HourGlass,
        Plus,
        Star2,
        Antenna1,
        Antenna2,
        LeftTriangle,
        RightTriangle,
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        FilledCircle,
        FilledSquare,
        FilledUpTriangle,
        FilledDownTriangle,
        FilledLeftTriangle,
        FilledRightTriangle,
        FilledStar,
        FilledDiamond,
        FilledUpArrow,
        FilledDownArrow,
        FilledLeftArrow,
        FilledRightArrow,
        /// <summary>
        /// The names the Ofm common charts use: the plain and filled shapes above under their
        /// other names, then the shapes only they name, numbered on from 35.
        /// </summary>
        BlackCircle = FilledCircle,
        BlackDownTriangle = FilledDownTriangle,
        BlackLeftTriangle = FilledLeftTriangle,
        BlackSquare = FilledSquare,
        OpenCircle = Circle,
        OpenSquare = Square,
        BlackStarDown = 35,
        BlackStarUp,
        CircleCross,
        CircleDown,
        CircleVerticalMinus,
        CircleVerticalPlus,
        CircleXMinus,
        CircleXPlus,
        CircleXVerticalMinus,
        CircleXVerticalPlus,
        DownOpenTriangle,
        DownTriangleMinus,
        DownTriangleMinusJoin,
        DownTrianglePlus,
        LeftOpenTriangle,
        LeftTriangleMinus,
        LeftTrianglePlus,
        OpenStarDown,
        OpenStarUp,
        PlusStar,
        RightOpenTriangle,
        StarDown,
        StarUp,
        WellSymbol
    };
}
