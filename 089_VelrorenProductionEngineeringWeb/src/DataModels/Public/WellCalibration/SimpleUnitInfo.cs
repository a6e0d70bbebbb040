/*
 * Builds a unit description from a JSON facade, reading identifier, symbols, name and description,
 * with an empty string for each missing token.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    internal class SimpleUnitInfo : IUnitInfo
    {
        public string Id { get; }
        public string Symbol { get; }
        public string DisplaySymbol { get; }
        public string Name { get; }
        public string Description { get; }
        public double Offset { get; }
        public double Scale { get; }
        public IMeasurementInfo MeasurementInfo { get; }

        public SimpleUnitInfo(IJsonMapFacade json)
        {
            Id = json.TokenExists("@id") ? json.Get<string>("@id") : string.Empty;
            Symbol = json.TokenExists("Symbol") ? json.Get<string>("Symbol") : string.Empty;
            // DisplaySymbol falls back to the already-read Symbol, so when both tokens are missing
            // it is empty.
            DisplaySymbol = json.TokenExists("DisplaySymbol") ? json.Get<string>("DisplaySymbol") : Symbol;
            Name = json.TokenExists("Name") ? json.Get<string>("Name") : string.Empty;
            Description = json.TokenExists("Description") ? json.Get<string>("Description") : string.Empty;
            // Offset and Scale are fixed at 0 and 1 whatever the JSON holds, and MeasurementInfo
            // is left null.
            Offset = 0.0;
            Scale = 1.0;
            MeasurementInfo = null;
        }
    }
}
