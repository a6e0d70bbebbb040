using System.Collections.Generic;
using System.Net.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Base of the controllers that return the variables of an operation: the operation named by
    /// the request, and the JSON-LD response for a variables resource.
    /// </summary>
    public abstract class VariablesControllerBase : PipesimController
    {
        protected readonly IBasicResourceEncoder _resourceEncoder;
        protected readonly IDomainObjectMetadataProvider _provider;
        protected readonly IContextController _contextController;
        protected readonly IControllerExtensions _controllerExtensions;

        protected VariablesControllerBase(IBasicResourceEncoder resourceEncoder, IDomainObjectMetadataProvider provider, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _resourceEncoder = resourceEncoder;
            _provider = provider;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
        }

        protected IdTypePair GetIdTypePair(IStatus status)
        {
            var operation = Utility.ExtractOperationFromHttpRequest(status, Request);
            operation.ThrowIfFailed();
            return operation.Value;
        }

        /// <summary>
        /// The measurements of the production unit catalog by name, which the variables are
        /// encoded with; a variable whose unit is not in the catalog has no entry.
        /// </summary>
        protected static Dictionary<string, MeasurementInfo> GetMeasurementsByName(IProductionUnitsService productionService, IUnitsApiFacade unitsApiFacade)
        {
            // The unit set must be built before the facade call, which maps those units to
            // measurements by name.
            return unitsApiFacade.GetUnits(productionService, Catalog.GetUnits(productionService)).MeasurementsByName;
        }

        protected HttpResponseMessage GetResponse(ResourceBase resource, IStatus status)
        {
            return _controllerExtensions.EncodeMessage(this, FallibleOption.Some(resource), status, _provider, _resourceEncoder, _contextController);
        }
    }
}
