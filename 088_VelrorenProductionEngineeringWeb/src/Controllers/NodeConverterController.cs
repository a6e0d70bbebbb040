/*
 * Converts an existing junction in the model into a well head, source or sink when a POST arrives,
 * then redirects the client to the new node. PostImpl reads the From and ToType request parameters
 * and resolves the From item. It insists that the item is a junction with at most one connection
 * whose both ends are attached to equipment. The target type is screened by
 * CheckConversionAllowed, mapped to a domain type through a dictionary keyed the same way, and
 * handed with the junction to JunctionConvertToHelper. Each explicit rejection records an error
 * entry on the shared status before throwing an HTTP error, so the caller gets both a status code
 * and a message.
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
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Properties;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class NodeConverterController : PipesimController
    {
        private readonly IControllerExtensions _controllerExtensions;
        private readonly IModelItemProvider _modelItemProvider;
        /// <summary>
        /// Supplies the class meta names used both to recognise a junction and to build the keys
        /// for the allowed target types.
        /// </summary>
        private readonly IDomainObjectMetadataProvider _provider;

        public NodeConverterController(IControllerExtensions controllerExtensions, IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider provider)
        {
            _controllerExtensions = controllerExtensions;
            _modelItemProvider = modelItemProvider;
            _provider = provider;
        }

        [HttpPost]
        [RequireLicense]
        public HttpResponseMessage Post()
        {
            // PostImpl is handed to the controller extensions' Try, which supplies the IStatus
            // that PostImpl reports into.
            return _controllerExtensions.Try(this, PostImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            // Keys are URL-encoded class meta names, so they compare with the encoded toType built
            // below in the same form. A name with a space in it, for instance, is encoded
            // identically on both sides and still matches.
            var equipmentTypeToClassNameMap = new Dictionary<string, Type>
            {
                {
                    HttpUtility.UrlEncode(_provider.GetDomainObject(typeof(WellHead).FullName).ClassMetaName),
                    typeof(WellHead)
                },
                {
                    HttpUtility.UrlEncode(_provider.GetDomainObject(typeof(Source).FullName).ClassMetaName), typeof(Source)
                },
                {HttpUtility.UrlEncode(_provider.GetDomainObject(typeof(Sink).FullName).ClassMetaName), typeof(Sink)}
            };

            status.SignalMessage("Extracting the request parameters (From,ToType)");
            var fromTo = Utility.ExtractFromAndToTypeParametersFromHttpRequest(status, Request);
            fromTo.ThrowIfFailed();

            // The From type is compared with the raw, unencoded junction meta name, whereas the
            // target type is compared later in encoded form.
            if (fromTo.Value.From.Type != _provider.GetDomainObject(typeof(Junction).FullName).ClassMetaName)
            {
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    StringResources.FromNodeNotAJunction,
                    string.Empty);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Resolution can yield null or an empty option, and both are answered with 404.
            var source = _modelItemProvider.ResolveModelItem(fromTo.Value.From, _provider, status);

            if (source == null || source.IsNone)
            {
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    StringResources.DomainObjectError,
                    string.Empty);
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            // The type parameter can say junction while the resolved object is something else, so
            // the cast is checked as well, giving 400 on a mismatch.
            var junction = source.Value as Junction;
            if (junction == null)
            {
                status.AddStatusEntry(
                   StatusEntryKind.Error,
                   DateTime.UtcNow,
                   Guid.Empty,
                   StringResources.FromNodeNotAJunction,
                   string.Empty);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Only connections with both a start and an end piece of equipment count. Where is
            // lazy, and ToList materialises it once to count: zero or one such connection passes,
            // while two or more give 400.
            var connections = junction.GetConnections()
                .Where(c => c.StartEquipment != null && c.EndEquipment != null);
            if (connections == null || connections.ToList().Count > 1)
            {
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    StringResources.JunctionConnectionsCountGreaterThanOne,
                    string.Empty);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }


            // Encoded so that it matches both the dictionary keys and the list checked in
            // CheckConversionAllowed.
            var toType = HttpUtility.UrlEncode(fromTo.Value.ToType);

            // Runs before the dictionary lookup. An empty target gives 404, and a target outside
            // the three convertible types gives 403.
            CheckConversionAllowed(toType, status);

            //if toType not in equipmentTypeToClassNameMap.Keys
            if (!equipmentTypeToClassNameMap.TryGetValue(toType, out var objectType))
            {
                var message = StringResources.ConversionBetweenA + " " + junction.Name + " " +
                              fromTo.Value.ToType + " " + StringResources.NotAllowed;
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    message,
                    string.Empty);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // ConvertTo returns an option. None means no new item was produced, and it is reported
            // as 400, naming the junction and the target type.
            var newItem = JunctionConvertToHelper.ConvertTo(junction, objectType, status);

            if (newItem.IsNone)
            {
                var message = StringResources.ConversionError + " " + junction.Name + " " + StringResources.To + " " +
                              fromTo.Value.ToType;
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    message,
                    string.Empty);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // A 302 Found with a relative Location sends the client to the new node. The link
            // joins the encoded target type and the new item's Id with '*', and the X specifier
            // writes an integer Id in uppercase hexadecimal, so an Id of 255 becomes FF.
            var response = Request.CreateResponse(HttpStatusCode.Found);
            //Set the url that will be used in the redirection
            var toReturn = $"Node?id={HttpUtility.UrlEncode(fromTo.Value.ToType)}*{newItem.Value.Id:X}";
             if (string.IsNullOrEmpty(toReturn))
            {
                return response;
            }

            status.SignalMessage($"Redirecting to {toReturn}");
            response.Headers.Location = new Uri(toReturn, UriKind.Relative);
            return response;
        }

        /// <summary>
        /// Builds the same three encoded meta names as the map in PostImpl and checks toType
        /// against them. It returns normally only when toType is one of them, and otherwise records
        /// an error and throws: 404 for an empty value and 403 for any other type.
        /// </summary>
        private void CheckConversionAllowed(string toType, IStatus status)
        {
            string[] junctionConvertableEquipment =
            {
                HttpUtility.UrlEncode(_provider.GetDomainObject(typeof(WellHead).FullName).ClassMetaName),
                HttpUtility.UrlEncode(_provider.GetDomainObject(typeof(Source).FullName).ClassMetaName),
                HttpUtility.UrlEncode(_provider.GetDomainObject(typeof(Sink).FullName).ClassMetaName)
            };

            if (string.IsNullOrEmpty(toType))
            {
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    StringResources.FromNodeNotAJunction,
                    string.Empty);
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            //If toType is part of junctionConvertableEquipment then return
            if (junctionConvertableEquipment.Contains(toType))
            {
                return;
            }

            var message = StringResources.ConversionTo + " " + toType + " " + StringResources.NotAllowed;
            status.AddStatusEntry(
                StatusEntryKind.Error,
                DateTime.UtcNow,
                Guid.Empty,
                message,
                string.Empty);
            throw new HttpResponseException(HttpStatusCode.Forbidden);
        }
    }
}
