/*
 * Contract for turning one domain object into a string-keyed dictionary for JSON output, with a
 * URL helper for links, a metadata provider for the object, and an IStatus passed along.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Encoding
{
    public interface IBasicEncoder
    {
    IStrictOption<Dictionary<string, object>> Encode(
        IDomainObject domainObject, 
        IUrlHelper urlHelper, 
        IStatus status,
        IDomainObjectMetadataProvider provider);
    }
}
