/*
 * Base for each line handler: Parse reads a token array and updates the given parser.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public abstract class ShapeFileState
    {
        public abstract void Parse(IShapeParser context, string[] parts);
    }
}
