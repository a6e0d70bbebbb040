/*
 * Stores a font size parsed with invariant culture, so "12.5" and "1,200" both parse; text that
 * does not parse leaves the previous size in place.
 */
using System.Globalization;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class FontSizeState: ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            double fontSize;
            if (double.TryParse(parts[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fontSize))
            {
                context.CurrentFontSize = fontSize;
            }
        }
    }
}
