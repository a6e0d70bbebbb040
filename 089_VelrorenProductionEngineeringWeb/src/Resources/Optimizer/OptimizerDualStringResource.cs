/*
 * Calls the optimizer dual-string operation with a request body supplied by the caller and returns
 * an empty response object. The operation URI has its "$DualString" marker removed and is later
 * merged into the resource URL by the base class helper. The reply content is not read.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Net.Http;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Optimizer
{
   internal class OptimizerDualStringResource : ResourceBase<IOptimizerDualStringResponse>
   {
      private Uri _operationUri;
      private HttpContent _requestBody;

      public OptimizerDualStringResource(INetworkFacade networkFacade, Uri operationUri, HttpContent body)
         : base(networkFacade)
      {
         // Removes every occurrence of the marker and rebuilds the URI as relative, so
         // "run$DualString" becomes "run"; a URI without the marker is kept as given, whatever its
         // kind.
         if (operationUri.ToString().Contains("$DualString"))
         {
            operationUri = new Uri(operationUri.ToString().Replace("$DualString", ""), UriKind.Relative);
         }
         _operationUri = operationUri;
         _requestBody = body;
      }

      protected override HttpContent RequestContent
      {
         // Returns the same HttpContent instance on every access, exactly as handed to the
         // constructor.
         get { return _requestBody; }
      }

      protected override Uri ResourcePersistentIdentifier
      {
         get { return ServerProtocol.OptimizerDualStringId; }
      }

      protected override Uri OperationPersistentIdentifier
      {
         get { return ServerProtocol.OptimizerDualStringPersistentId; }
      }

      protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
      {
         Uri result = InjectQueryInResourceUrlHelper(proposedResourceUrl, _operationUri, status);
         return result;
      }

      protected override IStrictOption<IOptimizerDualStringResponse> ConstructResponse(
          IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
      {
         status.SignalMessage("Generating web client DualString node");
         return new OptimizerDualStringResponse().Some();
      }
   }
}
