using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem
{
    /// <summary>
    /// Type of a property that holds a list of nodes of type T.
    /// </summary>
    public interface IWebApiList<T> : IReadOnlyList<T>
    {
    }
}
