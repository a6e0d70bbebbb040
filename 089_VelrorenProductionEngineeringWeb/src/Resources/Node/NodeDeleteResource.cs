/*
 * Issues the delete operation for the node whose URI is given to the base class. The reply content
 * is not read; the method signals a status message and reports success as a unit value, since a
 * delete yields nothing to keep.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
   internal class NodeDeleteResource : NodeResourceBase<UnitType>
   {
      public NodeDeleteResource(Uri identity, INetworkFacade networkFacade)
         : base(identity, networkFacade)
      {
      }

      protected override Uri OperationPersistentIdentifier
      {
         get { return ServerProtocol.NodeResourceDeleteOperationId; }
      }

      protected override IStrictOption<UnitType> ConstructResponse(IJsonMapFacade responseContent,
         IStatus status, IWebApiInternalMetadata metadata)
      {
         // Any reply that reaches this point is treated as success without being inspected.
         status.SignalMessage("Generating web client delete node");
         return new UnitType().Some();
      }
   }
}
