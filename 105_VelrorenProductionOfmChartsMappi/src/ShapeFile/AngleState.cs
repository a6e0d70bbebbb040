/*
 * Reads the rotation angle from the second token and truncates it toward zero, so "45.9" becomes
 * 45; an unparsable value keeps the previous angle.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class AngleState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            double angle;
            if (double.TryParse(parts[1], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out angle))
            {
                context.CurrentAngle = (int)angle;
            }
        }
    }
}
