/*
 * Stores the fill flag; 0 makes later moves start polylines and points outline-only, while any
 * other value makes them filled.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class LineFillState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            int lineFill;
            if (int.TryParse(parts[1], out lineFill))
            {
                context.CurrentFill = lineFill;
            }
        }
    }
}
