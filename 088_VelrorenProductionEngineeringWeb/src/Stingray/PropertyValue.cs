using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.JsonPatch;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// The property and new value of one patch entry: the property is the entry's path without
    /// its leading "/", the value a plain value (string, number, boolean, null) or, for a link
    /// property of the item's metadata, the JSON object of the link ({"@id": ...}) or null.
    /// </summary>
    public class PropertyValue
    {
        public PropertyValue(PatchEntry entry, IStatus status, DomainObjectMetadata metaObject)
        {
            if (entry == null)
            {
                status.SignalError("The patch entry could not be read");
                return;
            }

            Property = entry.Path.TrimStart('/');
            var token = entry.Value?["value"];
            var property = metaObject?.GetProperty(Property);
            IsLink = token is JObject || (property != null && property.Type == DomainObjectPropertyType.LinkType);
            ObjectValue = token is JValue value ? value.Value : (object)(token as JObject);
        }

        public string Property { get; }

        public object ObjectValue { get; }

        public bool IsLink { get; }
    }
}
