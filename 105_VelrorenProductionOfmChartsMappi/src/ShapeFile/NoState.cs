/*
 * Ignores every line it receives and leaves all parser values unchanged.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class NoState : ShapeFileState
    {
        public override void Parse(IShapeParser context, string[] parts)
        {
            
        }
    }
}
