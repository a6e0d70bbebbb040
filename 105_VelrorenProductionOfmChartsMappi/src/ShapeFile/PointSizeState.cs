/*
 * Stores the marker size, raised to at least 1; the marker extends this many scaled units on each
 * side of the point.
 */
using System;
using System.Linq;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class PointSizeState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            int pointSize;
            if (int.TryParse(parts[1], out pointSize))
            {
                context.CurrentPointSize = Math.Max(1, pointSize);
            }
        }
    }
}
