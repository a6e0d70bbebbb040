/*
 * Applies results to the operation named by the id and type pair, with the metadata provider
 * passed in to resolve it. The outcome comes back as an HTTP status code.
 */
using System.Net;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IApplyResultsResponse
    {
        HttpStatusCode Apply(
            IStatus status,
            IdTypePair idTypePair,
            IDomainObjectMetadataProvider iDomainObjectMetadataProvider);
    }
}
