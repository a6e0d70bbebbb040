/*
 * Sets the outline color index used for box, ellipse and polygon edges. Index 99 keeps the third
 * token as the hex outline color, and a non-integer index changes nothing.
 */
using System.Windows.Markup;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class OutlineLineColorState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            int colorIndex;
            if (int.TryParse(parts[1], out colorIndex))
            {
                context.CurrentOutlineColor = colorIndex;
                if (colorIndex == 99)
                {
                    context.CurrentHexOutlineColor = parts[2];
                }
            }
        }
    }
}
