using System.Windows;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    /// <summary>
    /// FontWeightState
    /// </summary>
    public class FontWeightState : ShapeFileState
    {
        /// <summary>
        /// Parses the specified parts.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="parts">The parts.</param>
        public override void Parse(IShapeParser context, string[] parts)
        {
            int ifontWeight;
            // A non-integer argument leaves the previous font weight in place. A missing argument
            // throws.
            if (int.TryParse(parts[1], out ifontWeight))
            {
                context.CurrentFontWeight = ifontWeight;
            }
        }
    }
}
