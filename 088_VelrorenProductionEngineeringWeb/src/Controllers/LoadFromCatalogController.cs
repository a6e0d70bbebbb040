/*
 * Handles a POST that refreshes a model node from the equipment catalog. The node reference in the
 * request is resolved to a model item and checked against a fixed set of supported equipment
 * types. The item is then updated through the catalog manager, and the response is a resource
 * carrying a Node URL for it. Each failed check throws an HttpResponseException: 404 when the node
 * is missing, of an unsupported type or unresolvable, and 400 when it resolves but is not a
 * ModelItem or the update returns nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Properties;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class LoadFromCatalogController : PipesimController
    {
        private readonly IControllerExtensions _controllerExtensions;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly ICatalogManager _catalogManager;
        private readonly IModelItemProvider _modelItemProvider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        /// <summary>
        /// PopulateSupportedTypes fills this set lazily on the first POST this instance handles. It
        /// holds metadata class names, not CLR type names, of the eligible equipment.
        /// </summary>
        private readonly HashSet<string> _supportedTypes = new HashSet<string>();

        public LoadFromCatalogController(IControllerExtensions controllerExtensions,
            IDomainObjectMetadataProvider provider,
            ICatalogManager catalogManager,
            IModelItemProvider modelItemProvider,
            IBasicResourceEncoder encoder,
            IContextController contextController)
        {
            _controllerExtensions = controllerExtensions;
            _provider = provider;
            _catalogManager = catalogManager;
            _modelItemProvider = modelItemProvider;
            _encoder = encoder;
            _contextController = contextController;
        }

        [RequireLicense]
        [HttpPost]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try(this, PostImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            status.SignalMessage("Extracting node from the request");
            var idTypePair = Utility.ExtractDomainObjectFromHttpRequest(status, Request);
            // A request without a recognisable node yields 404 without any status entry.
            if (idTypePair.IsNone)
            {
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            PopulateSupportedTypes();

            // The type from the request is compared as an exact, case-sensitive string with the
            // metadata class names collected above.
            if (!_supportedTypes.Contains(idTypePair.Value.Type))
            {
                status.AddStatusEntry(StatusEntryKind.Error,
                    DateTime.UtcNow, Guid.Empty,
                    StringResources.OnlyEspNodesAreEligible);
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            IStrictOption<IOdtDictionary> optionalDomainObject = _modelItemProvider.ResolveModelItem(idTypePair.Value, _provider, status);
            
            // A null return and an empty option are both treated as a missing node and answered
            // with 404.
            if (optionalDomainObject == null || optionalDomainObject.IsNone)
            {
                status.AddStatusEntry(StatusEntryKind.Error,
                    DateTime.UtcNow, Guid.Empty,
                    StringResources.DomainObjectError);
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            // A resolved item that is not a ModelItem cannot be passed to UpdateFromCatalog, so it
            // is rejected with 400 and the NodeNotEsp message.
            var modelItem = optionalDomainObject.Value as ModelItem;
            if (modelItem == null)
            {
                status.AddStatusEntry(StatusEntryKind.Error,
                    DateTime.UtcNow, Guid.Empty,
                    StringResources.NodeNotEsp);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Only IsNone is checked on the update result; its value is not used further.
            var loadFromCatalogResult = _catalogManager.UpdateFromCatalog(modelItem, status);
            if (loadFromCatalogResult.IsNone)
            {
                status.AddStatusEntry(StatusEntryKind.Error,
                    DateTime.UtcNow, Guid.Empty,
                    StringResources.ErrorUpdatingFromCatalog);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // The Id is converted to Int32 and written as uppercase hexadecimal after an asterisk,
            // with the type URL-encoded. For example, type "A B" with id 255 gives Node?id=A+B*FF.
            var sourceDataUrl = string.Format("Node?id={0}*{1:X}", HttpUtility.UrlEncode(idTypePair.Value.Type), Convert.ToInt32(idTypePair.Value.Id));

            var successMessage = FallibleOption.Some(new LoadFromCatalogResource(sourceDataUrl));

            if (successMessage.IsSome)
                return _controllerExtensions.EncodeMessage(this, successMessage, status, _provider, _encoder, _contextController);

            status.AddStatusEntry(StatusEntryKind.Error,
                DateTime.UtcNow, Guid.Empty,
                StringResources.LoadFromCatalogResourceMetadataError);
            throw new HttpResponseException(HttpStatusCode.BadRequest); //This is backup and should not reach here
        }

        private void PopulateSupportedTypes()
        {
            // The set is filled only once per controller instance, and later calls return at once
            // because it is already non-empty.
            if (_supportedTypes.Any())
                return;

            // Each entry asks the metadata provider for the domain object registered under the CLR
            // full name and stores its ClassMetaName, the form that the request's id-type pair
            // type is compared against.
            _supportedTypes.Add(_provider.GetDomainObject(typeof(ESP).FullName).ClassMetaName);
            _supportedTypes.Add(_provider.GetDomainObject(typeof(PCP).FullName).ClassMetaName);
            _supportedTypes.Add(_provider.GetDomainObject(typeof(Compressor).FullName).ClassMetaName);
            _supportedTypes.Add(_provider.GetDomainObject(typeof(GenericPump).FullName).ClassMetaName);
            _supportedTypes.Add(_provider.GetDomainObject(typeof(FlowControlValve).FullName).ClassMetaName);
        }
    }
}
