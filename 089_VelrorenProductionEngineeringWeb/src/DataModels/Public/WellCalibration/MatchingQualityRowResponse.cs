/*
 * Reads one row of a matching-quality table, holding measured, original-model, calibrated and
 * normalized values with their differences. Each numeric field is optional on its own:
 * GetNullableDouble turns missing, NaN or unparsable values into null. The row's variable
 * description, when present and non-null, is parsed into a SimpleVariableInfo wrapped in Some.
 */
using System;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public class MatchingQualityRowResponse : IMatchingQualityRowResponse
    {
        public MatchingQualityRowResponse(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");

            // Name and Unit stay null when their tokens are absent.
            if (json.TokenExists("Name"))
            {
                Name = json.Get<string>("Name");
            }

            if (json.TokenExists("Unit"))
            {
                Unit = json.Get<string>("Unit");
            }

            Measured = GetNullableDouble(json, "Measured");
            OriginalModel = GetNullableDouble(json, "OriginalModel");
            OriginalModelDiff = GetNullableDouble(json, "OriginalModelDiff");
            Calibrated = GetNullableDouble(json, "Calibrated");
            CalibratedDiff = GetNullableDouble(json, "CalibratedDiff");
            Normalized = GetNullableDouble(json, "Normalized");
            NormalizedDiff = GetNullableDouble(json, "NormalizedDiff");

            Variable = StrictOption.None<IVariableInfo>(); // Default to None()
            if (json.TokenExists("Variable"))
            {
                IJsonMapFacade variableJson = json.Get("Variable");
                // A Variable token holding null leaves the default None in place.
                if (variableJson != null)
                {
                    Variable = StrictOption.Some<IVariableInfo>(new SimpleVariableInfo(variableJson));
                }
            }
        }

        /// <summary>
        /// Traces: missing key gives null; a JSON null makes value ?? NaN equal NaN, giving null;
        /// NaN gives null; 1.5 gives 1.5; a FormatException from Get gives null, while other
        /// exceptions propagate.
        /// </summary>
        private static double? GetNullableDouble(IJsonMapFacade json, string key)
        {
            if (!json.TokenExists(key)) return null;

            try
            {
                var value = json.Get<double?>(key);
                return double.IsNaN(value ?? double.NaN) ? null : value;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        public string Name { get; }
        public string Unit { get; }
        public double? Measured { get; }
        public double? OriginalModel { get; }
        public double? OriginalModelDiff { get; }
        public double? Calibrated { get; }
        public double? CalibratedDiff { get; }
        public double? Normalized { get; }
        public double? NormalizedDiff { get; }

        public IStrictOption<IVariableInfo> Variable { get; }
    }
}
