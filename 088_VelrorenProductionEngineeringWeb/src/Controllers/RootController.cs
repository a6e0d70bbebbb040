using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// The API's entry point: the link to each resource, with the JSON-LD context that names
    /// them (RootResource).
    /// </summary>
    public class RootController : PipesimController
    {
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public RootController(IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
        }

        [HttpGet]
        [RequireLicense]
        public HttpResponseMessage Get()
        {
            return _controllerExtensions.Try(this, status => _controllerExtensions.JsonLdEncode(this, RootResource.GetRootResource(_contextController, _controllerExtensions, Url)));
        }
    }
}
