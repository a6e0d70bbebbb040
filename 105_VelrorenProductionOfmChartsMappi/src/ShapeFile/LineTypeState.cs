/*
 * Stores the line-type number that GetLineTypeFromIndex maps later; an unparsable value keeps the
 * previous one.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class LineTypeState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            int lineType;
            if (int.TryParse(parts[1], out lineType))
            {
                context.CurrentLineType = lineType;
            }
        }
    }
}
