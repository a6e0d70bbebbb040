/*
 * Transforms a source into a target, given the current target, and returns the resulting target.
 */
namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public interface IConditionalTransform<in SourceType, TargetType>
    {
        TargetType Execute( SourceType source, TargetType target );
    }
}
