/*
 * Serves the ESP pump catalog in answer to a GET. Each pump from the catalog data service is
 * wrapped, together with its curve points, in resource objects, and the resulting collection goes
 * to the shared EncodeMessage helper to build the response. The work runs inside the controller
 * extensions' Try wrapper, which supplies the status object that GetImpl reports progress to.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class EspPumpsController : PipesimController
    {
        private readonly IControllerExtensions _controllerExtensions;
        /// <summary>
        /// Unlike the other dependencies, which arrive through the constructor, the catalog service
        /// is fetched from the service directory when the controller instance is created.
        /// </summary>
        private readonly ICatalogDataService _catalogDataService = ServiceDirectory.GetService<ICatalogDataService>();
        private readonly Model.StandardDomain.IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;

        public EspPumpsController(IControllerExtensions controllerExtensions,
            Model.StandardDomain.IDomainObjectMetadataProvider provider,
            IBasicResourceEncoder encoder,
            IContextController contextController)
        {
            _controllerExtensions = controllerExtensions;
            _provider = provider;
            _encoder = encoder;
            _contextController = contextController;
        }

        [RequireLicense]
        [HttpGet]
        public HttpResponseMessage Get()
        {
            return _controllerExtensions.Try(this, GetImpl);
        }

        /// <summary>
        /// The option is always built with Some here, so this method never hands EncodeMessage a
        /// failed or empty option of its own making.
        /// </summary>
        internal HttpResponseMessage GetImpl(IStatus status)
        {
            status.SignalMessage("Extracting the ESP pumps from catalog");
            IFallibleOption<EspCatalogPumpsResource> espPumpsResource =
                FallibleOption.Some(GetEspCatalogPumpResource());
            return _controllerExtensions.EncodeMessage(this, espPumpsResource, status, _provider, _encoder, _contextController);
        }

        private EspCatalogPumpsResource GetEspCatalogPumpResource()
        {
            return new EspCatalogPumpsResource(GetEspCatalogPumpResources());
        }

        /// <summary>
        /// This method and GetCurvePointResources are both iterators, so the catalog query and the
        /// curve-point reads run only when something enumerates the sequence, which may be as late
        /// as encoding.
        /// </summary>
        private IEnumerable<EspPumpResource> GetEspCatalogPumpResources()
        {
            // ToList materialises the whole catalog result before the first pump is yielded.
            List<IImplESPPump> espPumpsResult = _catalogDataService.Get<IImplESPPump>(false, true).ToList();
            foreach (IImplESPPump espPump in espPumpsResult)
            {
                yield return new EspPumpResource(espPump, GetCurvePointResources(espPump));
            }
        }

        private IEnumerable<EspCurvePointResource> GetCurvePointResources(IImplESPPump espPump)
        {
            foreach (IImplESPCurvePoint espCurvePoint in espPump.GetCurvePoints())
            {
                yield return new EspCurvePointResource(espCurvePoint);
            }
        }
    }
}
