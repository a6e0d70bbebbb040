using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Metadata.Core
{
    /// <summary>
    /// The class definition of a collection of things that can be queried and updated
    /// Get serialized to be part of the API discovery process.
    /// </summary>
    internal static class CollectionMetadata
    {
        public static Dictionary<string, object> CollectionClassDefinition
        {
            get
            {
                Dictionary<string, object> ret = new Dictionary<string, object>();

                //Note all other @id property values are in the Namespace/BaseApiUrl + Resources format.
                //We are defining Collection as [Namespace/]http://www.w3.org/ns/hydra/core#Collection

                ret.Add("@id", "http://www.w3.org/ns/hydra/core#Collection");
                ret.Add("@type", "hydra:Class");
                ret.Add("hydra:title", "Collection");
                ret.Add("description", "A collection of things");
                // The single supported property is hydra member, the standard link to the items in
                // a collection; required is left null rather than true or false.
                ret.Add("supportedProperty", new Dictionary<string, object>[] { new Dictionary<string, object> {
                    { "property", PrimitiveTypes.Member },
                    { "hydra:title", "members" },
                    { "label", "CollectionMeta" },
                    { "hydra:description", "The members of this collection" },
                    { "required", null },
                    { "readonly", false },
                    { "writeonly", false }
                }});
                return ret;
            }
        }
    }
}
