namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    using System;
    using System.Net;

    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
    using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

    /// <summary>
    /// A payload class for include data on the LoadFromCatalog.
    /// </summary>
    public class LoadFromCatalogResource : ResourceBase
    {
        /// <summary>
        /// Link Relation ($ prefix ensures the HttpRouteLink extended function is used):
        /// /System/Node/LoadFromCatalogResource,
        /// Hypermedia link defined between desired resource(s) and the
        /// document resource, "Document".
        /// </summary>
        public const string LoadFromCatalog = RootRelation + ClassName;

        /// <summary>
        /// Cached after first access and shared by all instances.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        private const string ClassName = "LoadFromCatalog";

        private const string QueryString = "node={id}";

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadFromCatalogResource" /> class.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        public LoadFromCatalogResource(string id)
        {
            // A null id throws before any redirect is set up.
            Preconditions.ArgumentNotNull(id, "id");

            // Answers with 303 See Other, so the client follows Location with a GET rather than
            // reading a body.
            Code = HttpStatusCode.SeeOther;
            // The id must be a relative URI string; an absolute or malformed value makes the Uri
            // constructor throw.
            HeaderLocation = new Uri(id, UriKind.Relative);
        }

        /// <summary>
        /// Gets the metadata for the LoadFromCatalog resource.
        /// </summary>
        /// <value>
        /// The metadata.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // Takes an empty request body; the node comes only from the {id} placeholder in
                // the URI.
                SupportedOperationMetadata[] operations =
                {
                    new SupportedOperationMetadata(
                        ClassName,
                        "Set ESP/FCV node values based on catalog entries",
                        SupportedOperationMetadata.OperationType.POST,
                        DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName, QueryString)) { InputType = EmptyRequestResource.MetaData.ClassMetaName }
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(LoadFromCatalogResource).FullName, operations)
                {
                    Description = "Set ESP/FCV node values based on catalog entries"
                };
                return _metaData;
            }
        }
    }
}
