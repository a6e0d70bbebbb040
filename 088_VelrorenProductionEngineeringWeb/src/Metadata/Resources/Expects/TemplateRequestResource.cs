namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

    /// <summary>
    /// The TemplateRequest resource.
    /// </summary>
    public class TemplateRequestResource : ResourceBase
    {
        /// <summary>
        /// The class name.
        /// </summary>
        private const string ClassName = "TemplateRequest";

        /// <summary>
        /// url that points to the template to create this new equipment from.
        /// </summary>
        private const string Template = "Template";

        /// <summary>
        /// The name of the flag that, when used in the request will cause every collection that is the inverse of a parent link specified in the request to be emptied before adding the items specified in this request.
        /// </summary>
        private const string ReplaceCollections = "ReplaceCollections";

        /// <summary>
        /// The name of the flag that, when used in the request will cause the added response body to have a value tailored for reporting duplicates.
        /// </summary>
        private const string WithCreationReport = "WithCreationReport";

        /// <summary>
        /// The meta data.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Gets the metadata
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // Reading NodeBaseClassResource.MetaData builds that metadata first if it is not
                // cached.
                _metaData = new DomainObjectMetadata(ClassName, typeof(TemplateRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>());
                // The template is embedded as a node object and identifies the template to create
                // the new item from.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                                          {
                                              Name = Template,
                                              ParentName = ClassName,
                                              Type = DomainObjectPropertyType.EMBEDDED_OBJECT,
                                              CustomType = NodeBaseClassResource.MetaData.ClassMetaName,
                                              Target = typeof(NodeBaseClassResource).Name,
                                              Description = "Template."
                                          });

                // When true, every collection that is the inverse of a parent link given in the
                // request is emptied before the new items are added.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                                          {
                                              Name = ReplaceCollections,
                                              Type = DomainObjectPropertyType.BOOLEAN,
                                              Description = "When set to true, every collection that is the inverse of a parent link specified in the request shall be cleared of its previous contents.",
                                              ParentName = ClassName
                                          });

                // When true, the response body describes the created nodes in a form meant for
                // reporting duplicates.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                                          {
                                              Name = WithCreationReport,
                                              Type = DomainObjectPropertyType.BOOLEAN,
                                              Description = "When set to true, the reponse of will cotain a body with the nodes created.",
                                              ParentName = ClassName
                                          });

                return _metaData;
            }
        }
    }
}
