/*
 * Reads a calibration parameter from JSON in one of two shapes. A map with ParameterKey supplies
 * the key, the initial value and both bounds. A map with only Name uses the name as the key and
 * sets all three numbers to 0. With neither token, ParameterKey stays null and the numbers stay 0.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public class CalibrationParameterFactorResponse: ICalibrationParameterFactorResponse
    {
        public CalibrationParameterFactorResponse(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");

            if (json.TokenExists("ParameterKey"))
            {
                ParameterKey = json.Get<string>("ParameterKey");
                InitialValue = json.Get<double>("InitialValue");
                MaxValue = json.Get<double>("MaxValue");
                MinValue = json.Get<double>("MinValue");
            } 
            else if (json.TokenExists("Name"))
            {
                ParameterKey = json.Get<string>("Name");
                InitialValue = 0;
                MaxValue = 0;
                MinValue = 0;
            }
        }
        public double InitialValue { get; }
        public double MaxValue { get; }
        public double MinValue { get; }
        public string ParameterKey { get; }
    }
}
