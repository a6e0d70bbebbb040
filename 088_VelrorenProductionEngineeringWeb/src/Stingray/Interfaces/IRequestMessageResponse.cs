/*
 * Encodes an optimizer request message resource for the operation picked by the id and type pair,
 * from the request body, using the URL helper. The result comes back in a fallible option.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IRequestMessageResponse
    {
        IFallibleOption<OptimizerRequestMessageResource> Encode(
            IUrlHelper urlHelper, IStatus status,
            IdTypePair idTypePair, IDomainObjectMetadataProvider iDomainObjectMetadataProvider,
            OptimizerRequestMessageRequestBody requestBody);
    }
}
