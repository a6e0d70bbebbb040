/*
 * Contract for encoding a model item dictionary into a JSON-ready dictionary, drawing on the
 * context controller, URL helper, metadata provider and controller extensions.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Encoding
{
    public interface IBasicResourceEncoder
    {
        /// <summary>
        /// requiredProperties defaults to null, so callers may leave it out.
        /// </summary>
        IFallibleOption<Dictionary<string, object>> Encode(IContextController contextController, 
            IOdtDictionary odtDictionary, 
            IUrlHelper urlHelper,
            IDomainObjectMetadataProvider provider,
            IStatus status, IControllerExtensions controllerExtensions,
            List<string> requiredProperties = null);
    }
}
