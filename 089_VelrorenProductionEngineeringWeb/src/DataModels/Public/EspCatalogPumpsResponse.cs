/*
 * Holds a sequence of catalogue pumps; the given sequence is stored by reference, and covariance
 * lets it be exposed as IEspCatalogPumpResponse items.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    public class EspCatalogPumpsResponse : IEspCatalogPumpsResponse
    {
        public EspCatalogPumpsResponse(IEnumerable<EspCatalogPumpResponse> espPumps)
        {
            EspCatalogPumpsResponses = espPumps;
        }

        public IEnumerable<IEspCatalogPumpResponse> EspCatalogPumpsResponses { get; }
    }
}
