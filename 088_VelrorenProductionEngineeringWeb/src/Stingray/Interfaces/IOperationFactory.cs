/*
 * Creates an operation of a given type for a study and an involved node, each passed as a fallible
 * id and type pair, together with a nodal point position, a collision policy and a name. The
 * encoder, context controller, controller extensions and Web API routing UrlHelper are also passed
 * in. The result comes back as an operation factory resource in a fallible option.
 */
using System.Web.Http.Routing;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IOperationFactory
    {
        IFallibleOption<OperationFactoryResource> CreateOperation(
            IFallibleOption<IdTypePair> studyIdTypePairs,
            IFallibleOption<IdTypePair> involvedNodeIdTypePairs,
            OperationTypeEnum operationType,
            WellNodalPointPosition position,
            CollisionPolicyEnum collisionPolicy,
            string name,
            IDomainObjectMetadataProvider provider,
            IStatus status,
            IBasicResourceEncoder encoder,
            IContextController contextController,
            IControllerExtensions controllerExtensions,
            UrlHelper url);
    }
}
