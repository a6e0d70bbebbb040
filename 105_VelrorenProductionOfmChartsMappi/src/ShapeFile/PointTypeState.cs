/*
 * Stores the point type number; a value that is not an integer leaves the previous type in place.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class PointTypeState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            int pointType;
            if (int.TryParse(parts[1], out pointType))
            {
                context.CurrentPointType = pointType;
            }
        }
    }
}
