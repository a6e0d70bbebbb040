using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    /// <summary>
    /// FontStyleState
    /// </summary>
    public class FontStyleState : ShapeFileState
    {
        /// <summary>
        /// Parses the specified parts.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="parts">The parts.</param>
        public override void Parse(IShapeParser context, string[] parts)
        {
            int ifontStyle;
            // A non-integer argument leaves the previous font style in place. A missing argument
            // throws.
            if (int.TryParse(parts[1], out ifontStyle))
            {
                context.CurrentFontStyle = ifontStyle;
            }
        }
    }
}
