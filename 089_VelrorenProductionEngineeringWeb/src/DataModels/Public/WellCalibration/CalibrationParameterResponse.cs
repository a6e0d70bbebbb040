/*
 * Adds the Calibrate flag to the fields the base response reads from the same JSON. The flag is
 * false when the Calibrate token is absent.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Json;


namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public class CalibrationParameterResponse:TestParameterNameResponse, ICalibrationParameterResponse
    {
        public CalibrationParameterResponse(IJsonMapFacade json)
            : base(json) 
        {
            Preconditions.ArgumentNotNull(json, "json");
            if (json.TokenExists("Calibrate"))
            {
                Calibrate = json.Get<bool>("Calibrate");
            }
        }
        public bool Calibrate { get; }
    }
}
