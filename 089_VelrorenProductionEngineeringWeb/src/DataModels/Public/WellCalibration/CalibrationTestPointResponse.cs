/*
 * Reads one calibration test point, a numeric value and its parameter key, from a JSON facade.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public class CalibrationTestPointResponse : ICalibrationTestPointResponse
    {
        public CalibrationTestPointResponse(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, nameof(json));
            // The JSON keys are taken from the property names through nameof, so renaming a
            // property changes the key that is read.
            DoubleValue = json.Get<double>(nameof(DoubleValue));
            ParameterKey = json.Get<string>(nameof(ParameterKey));
        }

        public double DoubleValue { get; }
        public string ParameterKey { get; }
    }
}
