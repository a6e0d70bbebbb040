/*
 * Reads all properties of one node from the server and builds a WebApiNode from the reply, using
 * the relative identity kept by NodeResourceBase.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using System;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
    internal class NodePropertiesResource : NodeResourceBase<IWebApiNode>
    {
        private readonly IPipesimWebService _service;

        public NodePropertiesResource(IPipesimWebService service, Uri identity, INetworkFacade networkFacade)
            : base(identity, networkFacade)
        {
            _service = service;
        }

        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.NodeResourceGetAllPropertiesOperationId; }
        }

        protected override IStrictOption<IWebApiNode> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
          
            IWebApiNode responseNode;
            try
            {
                // Unlike the create resources, this call also passes the node identity and the
                // response metadata into the node.
                responseNode = new Server.TypeSystemImpl.WebApiNode(_service, identity, responseContent, status, metadata);
            }
            catch (Exception ex)
            {
                // The failure is written to status as the exception message before None is
                // returned, so callers can see why the read failed.
                status.SignalError(ex.Message);
                return StrictOption.None<IWebApiNode>();
            }

            return StrictOption.Some(responseNode);
        }
    }
}
