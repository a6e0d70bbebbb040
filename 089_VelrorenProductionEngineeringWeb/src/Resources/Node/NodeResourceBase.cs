/*
 * Base for requests addressed to a single node given by a relative identity. It fixes the resource
 * identifier to NodeResourceId and copies the query part of that identity onto the request URL.
 */
using Velroren.Production.Common.Diagnostics;
using System;
using Velroren.Production.Common.Radix;
using System.Web;
using JetBrains.Annotations;
using Velroren.Production.Engineering.WebApiClient.Server;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
    internal abstract class NodeResourceBase<T> : ResourceBase<T>
    {
        [NotNull]
        protected Uri identity;

        protected NodeResourceBase([NotNull] Uri identity, INetworkFacade networkFacade):base(networkFacade)
        {
            // Absolute identities are refused here and again in InjectQueryInResourceUrl, since
            // subclasses can reassign the protected field.
            Preconditions.ArgumentPredicate(!identity.IsAbsoluteUri, "identity");

            this.identity = identity;
        }

        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.NodeResourceId; }
        }

        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {

            if (identity.IsAbsoluteUri)
            {
                status.SignalError(string.Format("The identity '{0}' of the object is not relative", identity));
                return null;
            }

            // Uri.Query is only valid on absolute URIs, so the identity is resolved against a
            // fixed absolute base and only the resulting query is kept. For Model/W1?name=W1 the
            // request URL gets the query name=W1, replacing any query it already had.
            Uri temp = new Uri("http://example.com");
            var concat = new Uri(temp, identity);
            string query = concat.Query;

            global::System.Collections.Specialized.NameValueCollection outQuery = HttpUtility.ParseQueryString(query);

            UriBuilder builder = new UriBuilder(proposedResourceUrl);
    
            builder.Query = outQuery.ToString();
            return builder.Uri;
        }
    }
}
