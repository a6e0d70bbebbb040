/*
 * Turns a durable id into a relative link to the Node resource. The link's id query value is the
 * URL-encoded class name and the instance id in uppercase hexadecimal, joined by '*';
 * BoundaryConditionsGetter.GetNode reads this shape back.
 */
namespace Velroren.Production.Engineering.WebApi.Encoding
{
    using System;
    using System.Net;
    using System.Web;
    using System.Web.Http;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
    using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;

    internal static class IdentityEncoder
    {
         internal const string IdQueryKeyword = "id";

         internal const string TQueryKeyword = "t";

         public static IFallibleOption<string> Encode(
            IUrlHelper urlHelper,
            DurableId id,
            IDomainObjectMetadataProvider domainObjectMetadataProvider,
            IStatus status)
         {
             // An empty id, or one without an instance, has nothing to link to and fails with 404
             // before any parsing.
             if (id.IsEmpty || id.Instance == null)
             {
                 return FallibleOption.Failed<string>(new HttpResponseException(HttpStatusCode.NotFound));
             }

            var idType = Utility.ExtractTypeAndIdFromString(status, id.Instance);

            // A malformed instance string ends the call here through ThrowIfFailed, before any
            // metadata lookup.
            idType.ThrowIfFailed();

            var domainObject = domainObjectMetadataProvider.GetDomainObject(id);

            if (domainObject.IsSome)
            {
                // Convert.ToInt32 requires the id text to be a decimal Int32. For example, '26'
                // becomes hex '1A', and a class name 'Well' gives the query 'id=Well*1A' after the
                // Node link.
                var value = Convert.ToInt32(idType.Value.Id);
                var instanceIdHex = value.ToString("X");

                // To Url 
                var escapedInstanceIdHex = HttpUtility.UrlEncode(instanceIdHex);
                var escapedClassType = HttpUtility.UrlEncode(domainObject.Value.ClassMetaName);
                var url = string.Format("{0}?{1}={2}*{3}", urlHelper.ToRelativeLink("Node", null), IdQueryKeyword, escapedClassType, escapedInstanceIdHex);

                return FallibleOption.Some(url);
            }
            else
            {
                // An id the metadata provider does not know also yields 404.
                return FallibleOption.Failed<string>(new HttpResponseException(HttpStatusCode.NotFound));
            }
        }
    }
}
