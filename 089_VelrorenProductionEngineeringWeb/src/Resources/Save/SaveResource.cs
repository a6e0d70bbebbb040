/*
 * Asks the server to save to a location named by the request and reads back the saved file's name
 * and size. The body is a JSON object with a single "Url" entry. A null reply is reported through
 * the status and yields an empty option rather than a response.
 */
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Save
{
   internal class ClientSaveResource : ResourceBase<ISaveResponse>
   {
      private readonly ISaveRequest _saveRequest;

      public ClientSaveResource(ISaveRequest saveRequest, INetworkFacade networkFacade)
         : base(networkFacade)
      {
         _saveRequest = saveRequest;
      }

      protected override Uri ResourcePersistentIdentifier
      {
         get { return ServerProtocol.SavePersistentId; }
      }

      protected override Uri OperationPersistentIdentifier
      {
         get { return ServerProtocol.SaveResourceOperationPersistentId; }
      }

      protected override IStrictOption<ISaveResponse> ConstructResponse(IJsonMapFacade responseContent,
         IStatus status, IWebApiInternalMetadata metadata)
      {
         if (responseContent == null)
         {
            status.SignalError("The facaded response is null. Further processing impossible");
            return StrictOption.None<ISaveResponse>();
         }

         return new SaveResponse(responseContent).Some();
      }

      protected override HttpContent RequestContent
      {
         get
         {
            // Only SaveFileURL is sent. The StringContent is built on each access and no content
            // type is set here, so it keeps StringContent's default text/plain.
            var jsonSerializableSaveRequest = new Dictionary<string, string>
                                              { { "Url", _saveRequest.SaveFileURL } };

            string requestContent = JsonConvert.SerializeObject(jsonSerializableSaveRequest);
            var request = new StringContent(requestContent);

            return request;
         }
      }
   }

   internal class SaveResponse : ISaveResponse
   {
      /// <summary>
      /// An instance exists only if the constructor finished, so both fields always hold reply
      /// values and these initial values are never observed.
      /// </summary>
      private readonly double _filesize = 0;
      private readonly string _filename = string.Empty;

      public SaveResponse(IJsonMapFacade members)
      {
         _filename = members.Get<String>("FileName");
         // Double.Parse uses the invariant culture and throws if FileSize is missing or not a
         // number, so a bad reply fails here rather than giving a zero size.
         _filesize = Double.Parse(members.Get<String>("FileSize"), CultureInfo.InvariantCulture);
      }

      public string FileName
      {
         get { return _filename; }
      }

      public double FileSize
      {
         get { return _filesize; }
      }
   }
}
