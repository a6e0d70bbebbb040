using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Returns the sensitivity variables of the operation the request names
    /// (SensitivityVariables?operation=Node?id=...), with the measurements of the production unit
    /// catalog.
    /// </summary>
    public class SensitivityVariablesController : VariablesControllerBase
    {
        private readonly ISensitivityVariablesResponse _sensitivityResponse;
        private readonly IProductionUnitsService _productionService;
        private readonly IUnitsApiFacade _unitsApiFacade;

        public SensitivityVariablesController(IBasicResourceEncoder resourceEncoder, ISensitivityVariablesResponse sensitivityResponse,
            IDomainObjectMetadataProvider provider, IContextController contextController, IControllerExtensions controllerExtensions,
            IProductionUnitsService productionService, IUnitsApiFacade unitsApiFacade)
            : base(resourceEncoder, provider, contextController, controllerExtensions)
        {
            _sensitivityResponse = sensitivityResponse;
            _productionService = productionService;
            _unitsApiFacade = unitsApiFacade;
        }

        [HttpPost]
        [RequireLicense]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try(this, PostImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            var measurementsByName = GetMeasurementsByName(_productionService, _unitsApiFacade);
            var encoding = _sensitivityResponse.Encode(GetIdTypePair(status), _provider, status, measurementsByName);
            encoding.ThrowIfFailed();

            return GetResponse(encoding.Value, status);
        }
    }
}
