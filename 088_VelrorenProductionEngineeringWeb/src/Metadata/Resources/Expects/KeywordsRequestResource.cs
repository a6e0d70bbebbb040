using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    /// <summary>
    /// Request body for the keyword insert, holding a single property.
    /// </summary>
    public class KeywordsRequestResource : ResourceBase
    {
        // The name of the class
        private const string ClassName = "KeywordsRequest";

        // parameter list
        public const string RecalculateFlowpath = "RecalculateFlowpath";

        // The parent metadata will be initialzied when refering any property in this
        // class. The parent metadata is initialized after its first use.
        protected new static DomainObjectMetadata _metaData;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                // Built once with no operations; it is only referenced as an input type.
                _metaData = new DomainObjectMetadata(KeywordsRequestResource.ClassName, typeof(KeywordsRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>());

                // Declared with type Path, although the description reads as a yes or no choice.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = KeywordsRequestResource.RecalculateFlowpath,
                    ParentName = KeywordsRequestResource.ClassName,
                    Type = DomainObjectPropertyType.Path,
                    Target = typeof(KeywordsRequestResource).Name,
                    Description = "Whether or not to recalculate the flowpath for each well)"
                }, "");

                return _metaData;
            }
        }
    }
}
