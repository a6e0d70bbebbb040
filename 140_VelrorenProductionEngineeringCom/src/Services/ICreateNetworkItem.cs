using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>Creates network items of one type.</summary>
    public interface ICreateNetworkItem
    {
        ModelItemType ModelItemType { get; }

        ModelItem CreateNetworkItem(Network network);
    }

    /// <summary>Hands out the creator of each type of network item.</summary>
    public interface ICreateNetworkItemFactory
    {
        ICreateNetworkItem Create(ModelItemType type);
    }
}
