/*
 * Contract for validating either the whole model or chosen domain objects identified by id and
 * type, in a given unit system.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Controllers.Interfaces;
    using Metadata.Resources;
    using Model.StandardDomain;

    public interface IValidateResponse
    {
        IFallibleOption<ValidateResource> ValidateModel(IUrlHelper urlHelper, IStatus status, IDomainObjectMetadataProvider iDomainObjectMetadataProvider, string unitSystem);
        /// <summary>
        /// Unlike ValidateModel, this also needs a model item provider to resolve the listed
        /// objects.
        /// </summary>
        IFallibleOption<ValidateResource> ValidateItems(IUrlHelper urlHelper, IStatus status, IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider iDomainObjectMetadataProvider, IEnumerable<IdTypePair> domainObjects, string unitSystem);
    }
}
