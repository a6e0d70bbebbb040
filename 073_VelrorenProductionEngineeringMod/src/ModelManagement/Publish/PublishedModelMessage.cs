/*
 * Json.NET-bound implementation of a published model description, reading lowercase property
 * names.
 */
using Velroren.Production.Engineering.Model.Cloud.ModelManagement.Download;

using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish
{
  internal class PublishedModelMessage : IPublishedModelMessage
  {
    /// <summary>
    /// Json.NET cannot create an interface instance by itself, so this property uses a converter
    /// typed with PublishedCaseMessage; Project uses one typed with PublishedProjectMessage.
    /// </summary>
    [JsonProperty(PropertyName = "case")]
    [JsonConverter(typeof(ConcreteConverter<PublishedCaseMessage>))]
    public IPublishedCaseMessage Case { get; set; }

    [JsonProperty(PropertyName = "project")]
    [JsonConverter(typeof(ConcreteConverter<PublishedProjectMessage>))]
    public IPublishedProjectMessage Project { get; set; }

    [JsonProperty(PropertyName = "name")]
    public string Name { get; set; }

    [JsonProperty(PropertyName = "id")]
    public string Id { get; set; }
  }
}
