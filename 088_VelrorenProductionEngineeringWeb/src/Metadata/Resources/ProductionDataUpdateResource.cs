/*
 * Packages the outcome of a production data update as a dictionary-backed resource: a success
 * flag, a study name, and three collections of message, log and property resources. The static
 * MetaData property builds this schema once and caches it. Its three collection properties name
 * the schemas of their element resources by reading each element type's own MetaData, which builds
 * and caches that schema on first use. Reading this MetaData therefore also forces the message,
 * log and property schemas to exist, and their builders run before this one finishes.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;


namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Production data update results.
    /// </summary>
    public class ProductionDataUpdateResource : ResourceBase
    {

        private const string ClassName = "ProductionDataUpdate";

        private const string Messages = "Messages";
        private const string Logs = "Logs";
        private const string Properties = "Properties";
        private const string Succeeded = "Succeeded";
        private const string StudyName = "StudyName";

        /// <summary>
        /// GetUri turns this into "/api/ProductionDataUpdate?id={id}".
        /// </summary>
        private const string QueryString = "id={id}";


        #region Public Overrides
        public ProductionDataUpdateResource(bool success, string studyName, IEnumerable<ProductionDataUpdateMessageResource> messages, 
             IEnumerable<ProductionDataUpdateLogResource> logs, IEnumerable<ProductionDataUpdatePropertyResource> properties)
        {
            // Each value is stored under the key constant that MetaData publishes. The bool is
            // boxed into the object-valued dictionary, and the collections are stored as given
            // without being enumerated here.
            Add(Succeeded, success);
            Add(StudyName, studyName);
            Add(Messages, messages);
            Add(Logs, logs);
            Add(Properties, properties);
        }

        #endregion

        /// <summary>
        /// Protected rather than private, so derived classes can reach this same static cache.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Provides the definition of the ProductionDataUpdateResource resource.
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                // Once built, the cached object is returned unchanged on every later read.
                if (_metaData != null)
                    return _metaData;

                var supportedOperations = new[]
                {
                    new SupportedOperationMetadata(ClassName,
                        "Updates the model with latest production dta",
                        SupportedOperationMetadata.OperationType.POST,
                        DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName, QueryString))
                };

                _metaData = new DomainObjectMetadata(ClassName,
                    typeof(ProductionDataUpdateResource).FullName, supportedOperations)
                {
                    Description = "Get the status of a production data update "
                };

                // Object-typed property whose element schema is named by the message resource's
                // ClassMetaName. Reading ProductionDataUpdateMessageResource.MetaData here builds
                // that schema if it is not cached yet.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Messages,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.Object,
                    CustomType = ProductionDataUpdateMessageResource.MetaData.ClassMetaName,
                    Target = typeof(ProductionDataUpdateMessageResource).Name,
                    Description = "Messages."
                });

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Logs,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.Object,
                    CustomType = ProductionDataUpdateLogResource.MetaData.ClassMetaName,
                    Target = typeof(ProductionDataUpdateLogResource).Name,
                    Description = "Logs."
                });

                // Points at the per-property schema from ProductionDataUpdatePropertyResource.
                // That schema's property names are the same keys that class's constructor stores.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Properties,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.Object,
                    CustomType = ProductionDataUpdatePropertyResource.MetaData.ClassMetaName,
                    Target = typeof(ProductionDataUpdatePropertyResource).Name,
                    Description = "Logs."
                });

                // Declared Bool to match the boxed bool the constructor stores under Succeeded.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Succeeded,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.Bool,
                    Target = typeof(ProductionDataUpdatePropertyResource).Name,
                    Description = "Success/Failure of the production data update."
                });

                // Declared String to match the study name the constructor stores under the same
                // key.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = StudyName,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.String,
                    Target = typeof(ProductionDataUpdatePropertyResource).Name,
                    Description = "Name of the production data update study."
                });

                return _metaData;
            }
        }
    }
}
