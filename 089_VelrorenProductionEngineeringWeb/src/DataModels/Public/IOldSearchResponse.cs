/*
 * Result of Filter and List: the model items the server found.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    public interface IOldSearchResponse
    {
        IEnumerable<IOldWebApiModelItem> Objects { get; }
    }
}
