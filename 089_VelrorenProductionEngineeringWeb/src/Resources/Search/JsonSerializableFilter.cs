/*
 * Carries filter clauses that Json.NET writes under the key 'Where' as an array of name-value
 * objects.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Search
{
    using global::System.Collections.Generic;
    using Newtonsoft.Json;

    internal class JsonSerializableFilter
    {
        [JsonProperty(PropertyName = "Where")]
        public IEnumerable<Dictionary<string, object>> Filter { get; set; }
    }
}
