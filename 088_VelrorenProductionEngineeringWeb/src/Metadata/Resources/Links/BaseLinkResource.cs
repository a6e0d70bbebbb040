/*
 * Lazily builds and caches the shared base metadata that the link subclasses inheriting from this
 * class set as their Parent. It declares no operations and marks its return type as a hydra:Link.
 */
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    /// <summary>
    /// Base link resource class.
    /// </summary>
    public class BaseLinkResource : ResourceBase
    {
        private const string ClassName = "BaseLink";
        private static DomainObjectMetadata _metaDataBase;


        /// <summary>Gets the dynamically updated metadata.</summary>
        public static DomainObjectMetadata MetaDataBase
        {
            get
            {
                // Built on the first read and reused while the field is non-null, so every caller
                // gets the same base record.
                if (_metaDataBase == null)
                {
                    _metaDataBase = new DomainObjectMetadata(ClassName, typeof(BaseLinkResource).FullName, Enumerable.Empty<SupportedOperationMetadata>())
                    {
                        ReturnType = "hydra:Link"
                    };
                }

                return _metaDataBase;
            }
        }
    }
}
