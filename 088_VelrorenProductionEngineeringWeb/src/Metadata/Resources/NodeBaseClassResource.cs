/*
 * Provides a named metadata description, NodeBase, with no operations and no properties. Other
 * resources use it as a type name, for example as the item type of the multiple-well import list.
 * It is built on the first read of MetaData and cached in a static field.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Resource for Node Base
    /// </summary>
    public class NodeBaseClassResource : ResourceBase
    {
        private static DomainObjectMetadata _metaData;


        public const string ClassName = "NodeBase";

        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                    return _metaData;

                // An empty array, so the description advertises no operations.
                var operations = new SupportedOperationMetadata[] { };

                _metaData = new DomainObjectMetadata(NodeBaseClassResource.ClassName, typeof(NodeBaseClassResource).FullName, operations)
                {
                    Description = "Description of the NodeBase."
                };
             
                return _metaData;

            }
        }
    }
}
