/*
 * Fetches a model's calculated variables from the web service and turns the JSON reply into a
 * CalculatedVariablesClientResponse. The endpoint comes from the resource and operation
 * identifiers, and InjectQueryInResourceUrl adds the operation URI held since construction.
 * ConstructResponse then walks the "CalculatedVariables" array and copies each token that is
 * present into a new CalculatedVariable. Link-valued tokens resolve their "@type" through the
 * service's metadata type store, so the resulting links belong to that same service. A missing or
 * null array gives an empty list rather than None.
 */
using System;
using System.Collections.Generic;

using JetBrains.Annotations;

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
    /// <summary>
    /// The calculated variables client resource.
    /// </summary>
    internal class CalculatedVariablesClientResource : ResourceBase<ICalculatedVariablesClientResponse>
    {
        /// <summary>
        /// Set once by the constructor and passed to the query helper every time a URL is built, so
        /// it fixes which operation's variables are requested.
        /// </summary>
        private readonly Uri _operationUri;
        /// <summary>
        /// Used for two things: type lookups through its metadata type store, and as the owner of
        /// every WebApiLink created while parsing.
        /// </summary>
        private readonly IPipesimWebService _service;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculatedVariablesClientResource"/> class.
        /// </summary>
        /// <param name="service">
        /// The service.
        /// </param>
        /// <param name="networkFacade">
        /// The network facade.
        /// </param>
        /// <param name="operationUri">
        /// The operation uri.
        /// </param>
        public CalculatedVariablesClientResource(IPipesimWebService service, INetworkFacade networkFacade, Uri operationUri)
            : base(networkFacade)
        {
            _operationUri = operationUri;
            _service = service;
        }

        /// <summary>
        /// Injects the query in resource url.
        /// </summary>
        /// <param name="proposedResourceUrl">
        /// The proposed resource url.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <returns>
        /// The <see cref="Uri"/>.
        /// </returns>
        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            // Combines the proposed URL with _operationUri through the base helper; status is
            // passed along so the helper can report problems instead of throwing.
            var queryInResourceUrl = InjectQueryInResourceUrlHelper(proposedResourceUrl, _operationUri, status);
            return queryInResourceUrl;
        }

        /// <summary>
        /// Gets the resource persistent identifier.
        /// </summary>
        protected override Uri ResourcePersistentIdentifier
        {
            get
            {
                return ServerProtocol.CalculatedVariablesId;
            }
        }

        /// <summary>
        /// Gets the operation persistent identifier.
        /// </summary>
        protected override Uri OperationPersistentIdentifier
        {
            get
            {
                return ServerProtocol.CalculatedVariablesPostOperationId;
            }
        }

        /// <summary>
        /// The construct response.
        /// </summary>
        /// <param name="responseContent">
        /// The response content.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="metadata">
        /// The metadata.
        /// </param>
        /// <returns>
        /// The <see cref="IStrictOption"/>.
        /// </returns>
        protected override IStrictOption<ICalculatedVariablesClientResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // A null facade is the only case that signals an error and returns None; every other
            // path below returns Some.
            if (responseContent == null)
            {
                status.SignalError("The facaded response is null. Further processing impossible");
                return StrictOption.None<ICalculatedVariablesClientResponse>();
            }

            // The list starts empty and wrapped in Some, so callers always get a list, even when
            // the reply holds no variables.
            var inputResponse = new CalculatedVariablesClientResponse
                                    {
                                        CalculatedVariables =
                                            StrictOption.Some(new List<ICalculatedVariable>())
                                    };

            // When the token is absent, the empty-list response is returned unchanged.
            if (!responseContent.TokenExists("CalculatedVariables"))
            {
                return StrictOption.Some(inputResponse);
            }

            var calculatedVariables = responseContent.Get("CalculatedVariables");

            // A token that exists but reads as null is treated the same as an absent one.
            if (calculatedVariables == null)
            {
                return StrictOption.Some(inputResponse);
            }

            // Each array element becomes one CalculatedVariable; a property whose token is absent
            // is simply not assigned here.
            var calculatedVariablesEnumerable = calculatedVariables.Enumerate();
            foreach (var calculatedVariable in calculatedVariablesEnumerable)
            {
                var response = new CalculatedVariable();

                // Populate basic properties
                if (calculatedVariable.TokenExists("@id"))
                {
                    // The token's string form is stored, wrapped in Some; the same is done for
                    // "@type", "HydraProperty", "Name" and "DisplayName" below.
                    response.Id = StrictOption.Some(calculatedVariable.Get("@id").ToString());
                }

                if (calculatedVariable.TokenExists("@type"))
                {
                    response.Type = StrictOption.Some(calculatedVariable.Get("@type").ToString());
                }

                if (calculatedVariable.TokenExists("HydraProperty"))
                {
                    response.HydraProperty = StrictOption.Some(calculatedVariable.Get("HydraProperty").ToString());
                }

                if (calculatedVariable.TokenExists("Name"))
                {
                    response.Name = StrictOption.Some(calculatedVariable.Get("Name").ToString());
                }

                if (calculatedVariable.TokenExists("DisplayName"))
                {
                    response.DisplayName = StrictOption.Some(calculatedVariable.Get("DisplayName").ToString());
                }

                // Handle BaseObject (WebApiLink)
                if (calculatedVariable.TokenExists("BaseObject"))
                {
                    // The nested object's "@type" and "@id" are read as strings and turned into
                    // relative URIs; new Uri throws if a string is null or not a valid relative
                    // URI, and the exception escapes ConstructResponse.
                    var baseObjectToken = calculatedVariable.Get("BaseObject");
                    var baseObjectType = new Uri(
                        baseObjectToken.Get<string>("@type"),
                        UriKind.Relative);
                    // The resolved type is stored in the link, so following the link later knows
                    // what kind of object it points to.
                    var baseObject = _service.Metadata.TypeStore.GetWebApiType(baseObjectType);
                    var baseObjectLink = new WebApiLink(
                        _service,
                        new Uri(
                            baseObjectToken.Get<string>("@id"),
                            UriKind.Relative),
                        baseObject);
                    response.BaseObject = StrictOption.Some(baseObjectLink);
                }

                // Handle PropertyOwner (WebApiLink)
                if (calculatedVariable.TokenExists("PropertyOwner"))
                {
                    // Same steps as BaseObject: resolve "@type" through the type store, then wrap
                    // "@id" and the type in a link owned by _service.
                    var propertyOwnerToken = calculatedVariable.Get("PropertyOwner");
                    var propertyOwnerType = new Uri(
                        propertyOwnerToken.Get<string>("@type"),
                        UriKind.Relative);
                    var propertyOwner = _service.Metadata.TypeStore.GetWebApiType(propertyOwnerType);
                    var propertyOwnerLink = new WebApiLink(
                        _service,
                        new Uri(
                            propertyOwnerToken.Get<string>("@id"),
                            UriKind.Relative),
                        propertyOwner);
                    response.PropertyOwner = StrictOption.Some(propertyOwnerLink);
                }

                // Handle Measurement
                if (calculatedVariable.TokenExists("Measurement"))
                {
                    // Only the measurement's "@id" is copied; no other field of the nested object
                    // is read.
                    var measurementToken = calculatedVariable.Get("Measurement");
                    var measurementClient = new MeasurementClient()
                                                {
                                                    Id = StrictOption.Some(measurementToken.Get("@id").ToString())
                                                };
                    response.Measurement = StrictOption.Some(measurementClient);
                }

                // The list was created as Some above, so each parsed variable is appended here in
                // the order of the reply array.
                if (inputResponse.CalculatedVariables.IsSome)
                {
                    inputResponse.CalculatedVariables.Value.Add(response);
                }
            }

            return StrictOption.Some(inputResponse);
        }
    }

    /// <summary>
    /// The calculated variables client response.
    /// </summary>
    public class CalculatedVariablesClientResponse : ICalculatedVariablesClientResponse
    {
        /// <summary>
        /// Gets or sets the calculated variables.
        /// </summary>
        public IStrictOption<ICollection<ICalculatedVariable>> CalculatedVariables { get; set; }
    }
}
