/*
 * Stores the justification number from the second token; a value that is not an integer leaves the
 * previous one unchanged.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class JustificationState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            int justification;
            if (int.TryParse(parts[1], out justification))
            {
                context.CurrentJustification = justification;
            }
        }
    }
}
