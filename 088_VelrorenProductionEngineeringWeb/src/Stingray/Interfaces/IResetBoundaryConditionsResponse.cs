/*
 * Encodes a reset boundary conditions resource for the operation given by the id and type pair,
 * with the URL helper and metadata provider passed in.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IResetBoundaryConditionsResponse
    {
        IFallibleOption<ResetBoundaryConditionsResource> Encode(
            IdTypePair idTypePair,
            IDomainObjectMetadataProvider provider,
            IUrlHelper urlHelper,
            IStatus status);
    }
}
