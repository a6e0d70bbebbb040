/*
 * Contract for a controller that serves JSON-LD context documents, either one by id or the whole
 * set, and builds the top-level context map with links from a URL helper.
 */
using System.Collections.Generic;
using System.Net.Http;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers.Interfaces {
    public interface IContextController {
        // GET /context/{something}
        HttpResponseMessage Get(string id);
        // GET /context
        HttpResponseMessage Get();
        Dictionary<string, object> TopLevelContext(IUrlHelper urlHelper);
    }
}
