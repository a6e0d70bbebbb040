/*
 * Serves a licensed POST that returns calculated variables for one operation. It gathers
 * measurements keyed by name from the production units service and the units facade, and resolves
 * the operation's id and type from the request. Both go to the calculated-variables encoder, and
 * the encoded value becomes the response through helpers inherited from VariablesControllerBase.
 * The constructor hands the resource encoder, metadata provider, context controller and controller
 * extensions to that base class. The base class supplies the _provider and _controllerExtensions
 * members used here, since this class does not declare them.
 */
using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using System.Collections.Generic;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class CalculatedVariablesController : VariablesControllerBase
    {
        private readonly Velroren.Production.Engineering.Model.Infrastructure.OceanServices.IProductionUnitsService _productionService;
        private readonly IUnitsApiFacade _unitsApiFacade;
        /// <summary>
        /// This is separate from the general resource encoder given to the base class: this one
        /// builds the calculated-variables data from the operation and the measurements.
        /// </summary>
        private readonly ICalculatedVariablesResponse _encoder;

        public CalculatedVariablesController
        (
            Velroren.Production.Engineering.WebApi.Encoding.IBasicResourceEncoder resourceEncoder,
            ICalculatedVariablesResponse encoder,
            IDomainObjectMetadataProvider provider,
            IContextController contextController,
            IControllerExtensions controllerExtensions,
            Velroren.Production.Engineering.Model.Infrastructure.OceanServices.IProductionUnitsService productionService,
            IUnitsApiFacade unitsApiFacade
        )
            : base(resourceEncoder, provider, contextController, controllerExtensions)
        {
            _productionService = productionService;
            _unitsApiFacade = unitsApiFacade;
            _encoder = encoder;
        }

          /// <summary>
          /// Controller method to provide encodable data containing Calculated Variables for the specified operation.
          /// </summary>
          [HttpPost]
          [RequireLicense]
          public HttpResponseMessage Post()
          {
              // PostImpl takes only the status that Try supplies, and records its messages and
              // errors there.
              return _controllerExtensions.Try<HttpResponseMessage>(this, PostImpl);
          }

          internal HttpResponseMessage PostImpl(IStatus status)
          {
              // The encoder looks up values by the measurements' names.
              var measurementsByName = GetMeasurementsByName(_productionService, _unitsApiFacade);
              
              // The id-type pair comes from an inherited helper that is given the same status, so
              // its messages are recorded with the rest of this request.
              IdTypePair idType = GetIdTypePair(status);

              // The encoding combines the operation, the metadata provider and the name-keyed
              // measurements, and ThrowIfFailed is called on it before any response is built.
              var encoding = _encoder.Encode(idType, _provider, status, measurementsByName);
              encoding.ThrowIfFailed();
              
              // Only the encoded value is passed on, together with the same status, to the
              // inherited response builder.
              return GetResponse(encoding.Value, status);
          }
    }
}
