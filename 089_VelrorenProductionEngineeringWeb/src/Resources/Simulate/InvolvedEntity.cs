/*
 * Reads an entity reference's "@id" and "@type" from JSON into optional strings, where a null or
 * empty value becomes None.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    public class InvolvedEntity : IInvolvedEntity
    {
        public InvolvedEntity(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");

            // Both values are read without a TokenExists check, so an absent token is handled
            // however IJsonMapFacade.Get handles it.
            var id = json.Get<string>("@id");
            Id = string.IsNullOrEmpty(id) ? StrictOption.None<string>() : StrictOption.Some(id);

            var type = json.Get<string>("@type");
            Type = string.IsNullOrEmpty(type) ? StrictOption.None<string>() : StrictOption.Some(type);
        }

        public IStrictOption<string> Type { get; set; }

        public IStrictOption<string> Id { get; set; }
    }
}
