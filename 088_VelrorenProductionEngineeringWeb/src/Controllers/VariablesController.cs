using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// The variables catalogue (VariablesResource): the output variables a simulation can report,
    /// as the host's variables response lists them.
    /// </summary>
    public class VariablesController : PipesimController
    {
        private readonly IVariablesResponse _variablesResponse;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public VariablesController(IVariablesResponse variablesResponse, IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder,
            IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _variablesResponse = variablesResponse;
            _provider = provider;
            _encoder = encoder;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
        }

        [HttpGet]
        [RequireLicense]
        public HttpResponseMessage Get()
        {
            return _controllerExtensions.Try(this, GetImpl);
        }

        internal HttpResponseMessage GetImpl(IStatus status)
        {
            return _controllerExtensions.EncodeMessage(this, _variablesResponse.Get(), status, _provider, _encoder, _contextController);
        }
    }
}
