/*
 * FindRelatedNode adds to a caller-owned dictionary of related nodes keyed by string rather than
 * returning them. UrlHelper is settable, so it can be supplied after construction.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces {
    public interface INodeOperation {    
        IUrlHelper UrlHelper { get; set; }

        void FindRelatedNode(IDomainObject domainObject, Dictionary<string, Dictionary<string,object>> compiledRelatedNodes);
        void SetEncodedDomainObjects(IEnumerable<Dictionary<string,object>> encodedObjects);
    }
}
