/*
 * Sets the line color index; when it is 99, the third token is kept as the hex color that
 * GetColorFromIndex will parse. A non-integer index changes nothing.
 */
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class LineColorState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            int colorIndex;
            if (int.TryParse(parts[1], out colorIndex))
            {
                context.CurrentColor = colorIndex;
                if (colorIndex == 99)
                {
                    context.CurrentHexColor = parts[2];
                }
            }
        }
    }
}
