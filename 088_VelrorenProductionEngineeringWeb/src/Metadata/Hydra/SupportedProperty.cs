using Newtonsoft.Json;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Metadata.Hydra
{
    /// <summary>
    /// Supported api property with element description
    /// </summary>
    internal class SupportedProperty
    {
        /// <summary>
        /// Gets or sets the repository unique identifier.
        /// </summary>
        /// <value>
        /// The repository unique identifier.
        /// </value>
        [JsonProperty(PropertyName = "@id")]
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [JsonProperty(PropertyName = "@type")]
        public string Type { get; set; }
        /// <summary>
        /// Gets or sets the range.
        /// Scheme type is the object description
        /// </summary>
        /// <value>
        /// The range.
        /// </value>
        [JsonProperty(PropertyName = "range")]
        public string Range { get; set; }
        /// <summary>
        /// Gets or sets the label.
        /// Scheme label
        /// </summary>
        /// <value>
        /// The label.
        /// </value>
        [JsonProperty(PropertyName = "label")]
        public string Label { get; set; }
        /// <summary>
        /// Gets or sets the domain.
        /// api operations that supported by repository object
        /// </summary>
        /// <value>
        /// The domain.
        /// </value>
        [JsonProperty(PropertyName = "domain")]
        public IEnumerable<string> Domain { get; set; }
        /// <summary>
        /// Gets or sets the description.
        /// Repository resource description
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
    }
}
