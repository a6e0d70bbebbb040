/*
 * Reads the sensitivity variables of an operation from the server and turns each JSON entry into a
 * SensitivityVariable. The constructor stores the operation URI, which InjectQueryInResourceUrl
 * adds to the resource URL. It also stores the service, whose type store resolves the @type of
 * linked objects and which is handed to each WebApiLink. ConstructResponse then walks the
 * SensitivityVariables array and copies only the tokens that are present.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
	internal class SensitivityVariablesClientResource : ResourceBase<ISensitivityVariablesClientResponse>
	{
		private readonly Uri _operationUri;
		private readonly IPipesimWebService _service;

		public SensitivityVariablesClientResource(IPipesimWebService service,  INetworkFacade networkFacade, Uri operationUri) : base(networkFacade)
		{
			_operationUri = operationUri;
			_service = service;
		}

		/// <summary>
		/// Gives the base helper the operation URI from the constructor, so the request URL depends
		/// on which operation this instance was made for.
		/// </summary>
		protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
		{
			var uri = InjectQueryInResourceUrlHelper(proposedResourceUrl, _operationUri, status);
			return uri;
		}

		protected override Uri ResourcePersistentIdentifier => ServerProtocol.SensitivityVariablesId;
		protected override Uri OperationPersistentIdentifier => ServerProtocol.SensitivityVariablesPostOperationId;

		protected override IStrictOption<ISensitivityVariablesClientResponse> ConstructResponse(IJsonMapFacade responseContent,
			IStatus status,
			IWebApiInternalMetadata metadata)
		{
			// A null map is the only case reported on status and the only one that returns None;
			// every other path returns Some.
			if (responseContent == null)
			{
				status.SignalError("The facaded response is null. Further processing impossible");
				return StrictOption.None<ISensitivityVariablesClientResponse>();
			}

			// The collection is created up front, so a reply with no SensitivityVariables token,
			// or a null one, still yields Some with an empty list.
			var response = new SensitivityVariablesClientResponse()
			{
				SensitivityVariables = StrictOption.Some<ICollection<ISensitivityVariable>>(new List<ISensitivityVariable>()),
			};

			if (responseContent.TokenExists("SensitivityVariables"))
			{
				var sensvars = responseContent.Get("SensitivityVariables");
				if (sensvars != null)
				{
					foreach (var wv in sensvars.Enumerate())
					{
						var sensiVar = new SensitivityVariable();
						// String tokens are copied through ToString on the token, so each field
						// holds the token's text form; an absent token leaves its property null.
						if (wv.TokenExists("@id"))
						{
							sensiVar.Id = StrictOption.Some(wv.Get("@id").ToString());
						}

                        if (wv.TokenExists("@type"))
                        {
                            sensiVar.Type = StrictOption.Some(wv.Get("@type").ToString());
                        }

						if (wv.TokenExists("HydraProperty"))
						{
							sensiVar.HydraProperty = StrictOption.Some(wv.Get("HydraProperty").ToString());
						}
						if (wv.TokenExists("Name"))
						{
							sensiVar.Name = StrictOption.Some(wv.Get("Name").ToString());
						}
						if (wv.TokenExists("DisplayName"))
						{
							sensiVar.DisplayName = StrictOption.Some(wv.Get("DisplayName").ToString());
						}
						if (wv.TokenExists("VariableType"))
						{
							sensiVar.VariableType = StrictOption.Some(wv.Get("VariableType").ToString());
						}
						// Builds a link rather than fetching the object: the @type string is
						// looked up in the service's type store, and @id becomes the link's
						// relative URI. Both strings must parse as relative URIs or the Uri
						// constructor throws.
						if (wv.TokenExists("BaseObject"))
						{
							var wvBaseObject = wv.Get("BaseObject");
							var type = new Uri(wvBaseObject.Get<string>("@type"), UriKind.Relative);
							IWebApiType webApiType = _service.Metadata.TypeStore.GetWebApiType(type);
							var assignLink = new WebApiLink(_service, new Uri(wvBaseObject.Get<string>("@id"), UriKind.Relative), webApiType);
							sensiVar.BaseObject = StrictOption.Some(assignLink);
						}

						if (wv.TokenExists("PropertyOwner"))
						{
							var wvPropertyOwner = wv.Get("PropertyOwner");
							var propertyOwner = new Uri(wvPropertyOwner.Get<string>("@type"), UriKind.Relative);
							IWebApiType webApiType = _service.Metadata.TypeStore.GetWebApiType(propertyOwner);
							var assignLink = new WebApiLink(_service, new Uri(wvPropertyOwner.Get<string>("@id"), UriKind.Relative), webApiType);
							sensiVar.PropertyOwner = StrictOption.Some(assignLink);
						}

						// Only the measurement's @id is kept; no other measurement data is read
						// here.
						if (wv.TokenExists("Measurement"))
						{
							var wvm = wv.Get("Measurement");
							var measure = new MeasurementClient()
							{
								Id = StrictOption.Some(wvm.Get("@id").ToString())
							};
							sensiVar.Measurement = StrictOption.Some(measure);
						}

						if (response.SensitivityVariables.IsSome)
						{
							response.SensitivityVariables.Value.Add(sensiVar);
						}
					}
				}
			}

			return StrictOption.Some(response);
		}
	}
}
