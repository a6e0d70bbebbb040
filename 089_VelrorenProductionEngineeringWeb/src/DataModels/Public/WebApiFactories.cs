/*
 * Creates server-side nodes and the request objects used by the web API client. The three
 * CreateInstance overloads first check their input: when it is null or empty they signal an error
 * on the given status and return None. Otherwise they build a node-create or template resource
 * over the shared service and network facade and execute it with the service metadata. The
 * remaining methods only construct request objects, passing service settings or fixed options
 * where a request needs them.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Resources;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using System.Collections.Generic;
using System.Linq;
using static Velroren.Production.Common.Diagnostics.Status;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

// ReSharper disable CheckNamespace

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
// ReSharper restore CheckNamespace
{

	internal class WebApiFactories : IWebApiFactories
    {
        public WebApiFactories(IPipesimWebService service, INetworkFacade networkFacade)
        {
            _service = service;
            _networkFacade = networkFacade;
        }

        /// <summary>
        /// Creates a node of type t. If the resource returns None, an extra error naming the type
        /// id is signalled before None is returned. On success only the response's node is kept.
        /// </summary>
        public IStrictOption<IWebApiNode> CreateInstance(IWebApiType t, IStatus status)
        {
            if (t == null)
            {
                status.SignalError("Cannot create invalid type");
                return StrictOption.None<IWebApiNode>();
            }
            
            var nodeCreateResource = new NodeCreateResource(_service, t.Id, _networkFacade);
            var response = nodeCreateResource.Execute(_service.Metadata as IWebApiInternalMetadata, status);
            if (response.IsNone)
            {
                status.SignalError("Error creating type " + t.Id);
                return StrictOption.None<IWebApiNode>();
            }
            return StrictOption.Some(response.Value.WebApiNode);
        }

        /// <summary>
        /// Same flow as the type overload, but the resource is built from an existing node, and a
        /// failure message names that node's id.
        /// </summary>
        public IStrictOption<IWebApiNode> CreateInstance(IWebApiNode node, IStatus status)
        {
            if (node == null)
            {
                status.SignalError("Cannot create invalid node");
                return StrictOption.None<IWebApiNode>();
            }

            var nodeCreateResource = new NodeCreateResource(_service, node, _networkFacade);
            var response = nodeCreateResource.Execute(_service.Metadata as IWebApiInternalMetadata, status);
            if (response.IsNone)
            {
                status.SignalError("Error creating node " + node.Id);
                return StrictOption.None<IWebApiNode>();
            }
            return StrictOption.Some(response.Value.WebApiNode);
        }

        /// <summary>
        /// Sends all nodes in one template request. The input is listed only once, and reused as is
        /// when it is already an IList. A null or empty sequence is rejected before any request.
        /// The resource's result is returned unchanged, with no extra error signalled here.
        /// </summary>
        public IStrictOption<UnitType> CreateInstance(IEnumerable<IWebApiNode> nodes, IStatus status, bool replaceCollections = false)
        {
            var nodeList = nodes as IList<IWebApiNode> ?? nodes?.ToList();
            if (nodes == null || !nodeList.Any())
            {
                status.SignalError("Cannot create invalid nodes");
                return StrictOption.None<UnitType>();
            }
            var templateResource = new TemplateResource(_service, nodeList, _networkFacade, replaceCollections );
            var response = templateResource.Execute(_service.Metadata as IWebApiInternalMetadata, status);
            return response;
        }

        public ISimulationRequest CreateSimulationRequest()
        {
            // Seeds the request with the service's simulation parallelism; SetParallelism can
            // replace it later.
            return new SimulationRequest(_service.SimulationParallelism);
        }

        public IKeywordsRequest CreateKeywordsRequest()
        {
            return new KeywordsRequest(false);
        }

        public IDualStringRequest CreateDualStringRequest()
        {
            return new DualStringRequest();
        }

        public IClientValidationRequest CreateValidationRequest()
        {
            return new ClientValidationRequest();
        }

        public IWellExportRequest CreateMultiWellExportRequest(string exportWellsFolder)
        {
            return new WellExportRequest(exportWellsFolder, _service);
        }

        public IOptimizerRequestMessageRequest CreateOptimizerRequestMessageRequest(string exportFolder)
        {
             return new OptimizerRequestMessageRequest(exportFolder, OptimizerExportOptionsTypes.DataOnly, true);
        }

        public IModelSettingsRequest CreateModelSettingsRequest()
        {
            return new ModelSettingsRequest();
        }

        public IMultiWellsImportRequest CreateMultiWellImportRequest(string importWellsFolder)
        {
            return new MultiWellsImportRequest(importWellsFolder);
        }

        readonly IPipesimWebService _service;
        private readonly INetworkFacade _networkFacade;
    }
}
