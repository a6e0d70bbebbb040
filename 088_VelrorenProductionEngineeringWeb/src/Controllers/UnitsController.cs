using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// The units, measurements and unit systems of the model (UnitCollectionResource).
    /// </summary>
    public class UnitsController : PipesimController
    {
        private readonly IUnitResponse _unitResponse;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public UnitsController(IUnitResponse unitResponse, IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder,
            IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _unitResponse = unitResponse;
            _provider = provider;
            _encoder = encoder;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
        }

        [HttpGet]
        [RequireLicense]
        public HttpResponseMessage Get()
        {
            return _controllerExtensions.Try(this, status => _controllerExtensions.EncodeMessage(this, _unitResponse.Get(), status, _provider, _encoder, _contextController));
        }
    }
}
