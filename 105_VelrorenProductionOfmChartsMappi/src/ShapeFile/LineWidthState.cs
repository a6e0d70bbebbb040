/*
 * Stores the line width, raised to at least 1, so 0 or -3 become 1; unparsable text changes
 * nothing.
 */
using System;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class LineWidthState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            int lineWidth;
            if (int.TryParse(parts[1], out lineWidth))
            {
                context.CurrentLineWidth = Math.Max(1, lineWidth);
            }
        }
    }
}
