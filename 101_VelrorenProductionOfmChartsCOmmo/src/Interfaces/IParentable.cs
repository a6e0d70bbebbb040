/*
 * Gives an object an untyped parent reference that can be read or replaced.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IParentable
    {
        object Parent { get; set; }
    }
}
