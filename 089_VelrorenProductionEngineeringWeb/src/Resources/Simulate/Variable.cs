/*
 * Reads the optional '@id' and '@type' strings of a JSON object into a variable description.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.Json;

    /// <inheritdoc />
    public class Variable : IVariable
    {
        public Variable(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, nameof(json));

            // A key that is missing, or read as a null or empty string, gives None; for an object
            // with only '@type' set to 'X', Id is None and Type is Some('X').
            var id = string.Empty;
            if (json.TokenExists("@id"))
            {
                id = json.Get<string>("@id");
            }

            this.Id = string.IsNullOrEmpty(id) ? StrictOption.None<string>() : StrictOption.Some(id);

            var type = string.Empty;
            if (json.TokenExists("@type"))
            {
                type = json.Get<string>("@type");
            }

            this.Type = string.IsNullOrEmpty(type) ? StrictOption.None<string>() : StrictOption.Some(type);
        }

        /// <inheritdoc />
        public IStrictOption<string> Type { get; set; }

        /// <inheritdoc />
        public IStrictOption<string> Id { get; set; }
    }
}
