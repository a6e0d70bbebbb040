using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    /// <summary>
    /// Request type for calls that take no body. It declares no properties and no operations.
    /// </summary>
    public class EmptyRequestResource : ResourceBase 
    {
        private const string ClassName = "EmptyRequest";

        // The parent metadata will be initialzied when refering any property in this
        // class. The parent metadata is initialized after its first use.
        protected new static DomainObjectMetadata _metaData;
        
        private const string QueryString = null;

        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }
                // Only the description is set; no ApiId is given, so this type carries no version
                // suffix.
                _metaData = new DomainObjectMetadata(EmptyRequestResource.ClassName, typeof(EmptyRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>()) {
                    Description = "Empty body in requests"
                };

                return _metaData;
            }
        }
    }
}
