/*
 * Stores the font index from the second token; a value that is not an integer leaves the previous
 * index unchanged.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class FontState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            int fontIndex;
            if (int.TryParse(parts[1], out fontIndex))
            {
                context.CurrentFont = fontIndex;
            }
        }
    }
}
