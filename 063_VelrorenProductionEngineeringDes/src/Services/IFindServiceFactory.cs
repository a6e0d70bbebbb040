using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>Hands out the find service of a network.</summary>
    public interface IFindServiceFactory
    {
        IFindService Create(Network network);
    }
}
