using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    /// <summary>
    /// The entries found by a find request.
    /// </summary>
    public interface IFindResponse : IEnumerable<IFindResponseEntry>
    {
    }
}
