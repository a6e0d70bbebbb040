/*
 * Wraps one test parameter name read from a JSON facade; Name stays null when the Name token is
 * absent rather than defaulting to an empty string.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public class TestParameterNameResponse : ITestParameterNameResponse
    {
        public TestParameterNameResponse(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");

            if (json.TokenExists("Name"))
            {
                Name = json.Get<string>("Name");
            }
        }

        public string Name { get; }
    }
}
