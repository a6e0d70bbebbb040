/*
 * Gives an object a read-only string Id as its identity.
 */
namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IIdentifiable
    {
        string Id { get; }
    }
}
