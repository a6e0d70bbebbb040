/*
 * Calls the optimizer request-message operation and unpacks the reply into a response object. That
 * object holds the message as a dictionary and as a JSON map, plus a second string field. The
 * operation URI has its "$OptimizerRequestMessage" marker stripped and is merged into the resource
 * URL by the base class helper. The body is fixed at construction.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Optimizer
{
   internal class OptimizerRequestMessageResource : ResourceBase<IOptimizerRequestMessageResponse>
   {
      private Uri _operationUri;

      public OptimizerRequestMessageResource(INetworkFacade networkFacade, Uri operationUri, HttpContent body)
         : base(networkFacade)
      {
         // Every occurrence of the marker is removed and the result becomes a relative URI, so
         // "run$OptimizerRequestMessage" becomes "run"; other URIs are kept unchanged.
         if (operationUri.ToString().Contains("$OptimizerRequestMessage"))
         {
            operationUri = new Uri(operationUri.ToString().Replace("$OptimizerRequestMessage", ""), UriKind.Relative);
         }
         _operationUri = operationUri;
         RequestContent = body;
      }

      protected override Uri ResourcePersistentIdentifier
      {
         get { return ServerProtocol.OptimizerRequestMessageId; }
      }

      protected override Uri OperationPersistentIdentifier
      {
         get { return ServerProtocol.OptimizerRequestMessagePersistentId; }
      }

      protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
      {
         Uri result = InjectQueryInResourceUrlHelper(proposedResourceUrl, _operationUri, status);
         return result;
      }

      /// <summary>
      /// A get-only override assigned once in the constructor, so every access returns the same
      /// body instance.
      /// </summary>
      protected override HttpContent RequestContent { get; }

      protected override IStrictOption<IOptimizerRequestMessageResponse> ConstructResponse(
         IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
      {
         // "RequestMessage" is turned into text and parsed as JSON into a dictionary, while
         // "RequestMessageX64" is kept only as its string form.
         var rawRequestMessage = responseContent.Get("RequestMessage");
         var rawRequestMessageX64 = responseContent.Get("RequestMessageX64");

         var stringRequestMessage = rawRequestMessage.ToString();
         var requestMessageX64String = rawRequestMessageX64.ToString();

         var timeVar = JsonConvert.DeserializeObject<Dictionary<String, Object>>(stringRequestMessage);

         var requestMessageResponse = new OptimizerRequestMessageResponse(timeVar, requestMessageX64String);

         return requestMessageResponse.Some();
      }
   }

   internal class OptimizerRequestMessageResponse : IOptimizerRequestMessageResponse
   {
      /// <summary>
      /// Keeps the parsed dictionary as given and also re-serializes it into a JSON map, so Values
      /// and Json describe the same content.
      /// </summary>
      public OptimizerRequestMessageResponse(Dictionary<string, object> values, string x64)
      {
         Values = values;
         var serializedValues = JsonConvert.SerializeObject(values);
         Json = new JsonMapImpl(serializedValues);
         MessageX64 = x64;
      }

      public IJsonMapFacade Json { get; }

      public Dictionary<string, object> Values { get; }

      public string MessageX64 { get; }
   }
}
