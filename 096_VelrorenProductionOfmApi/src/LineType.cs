using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents line type for points.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "This enum has many scattered values.")]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "This enum is a list of options, not a set of flags.")]
    public enum LineType 
    {
        /// <summary>
        /// Points not plotted
        /// </summary>
        None = 0,
        /// <summary>
        /// Continuous connecting of the points to each other
        /// </summary>
        Solid = 1,
        /// <summary>
        /// Dotted connecting of the points to each other
        /// </summary>
        Dotted = 2,
        /// <summary>
        /// Dashed connecting of the points to each other
        /// </summary>
        Dashed = 3,
        /// <summary>
        /// DashDot connecting of the points to each other
        /// </summary>
        DashDot = 4,
        /// <summary>
        /// DashDotDot connecting of the points to each other
        /// </summary>
        DashDotDot = 5,
        /// <summary>
        /// The names the Ofm common charts use for Dashed and Dotted.
        /// </summary>
        Dash = Dashed,
        Dot = Dotted
    };

}
