/*
 * Declares one settable FluidLink reference and no other members.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICompletionModel
    {
        FluidLink FluidLink { get; set; }
    }
}
