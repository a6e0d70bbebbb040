/*
 * Reads one row of the tuning-parameter table: a parameter's initial and optimized values, with
 * their differences and normalized forms. Numeric fields go through GetNullableDouble, which is
 * the same as in MatchingQualityRowResponse. Name and Unit stay null when absent, and Variable is
 * None unless a non-null Variable object is present.
 */
using System;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public class TuningParameterRowResponse : ITuningParameterRowResponse
    {
        public TuningParameterRowResponse(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");

            // Only present tokens are read, so a missing Name or Unit leaves the property null.
            if (json.TokenExists("Name"))
            {
                Name = json.Get<string>("Name");
            }

            if (json.TokenExists("Unit"))
            {
                Unit = json.Get<string>("Unit");
            }

            Initial = GetNullableDouble(json, "Initial");
            Optimized = GetNullableDouble(json, "Optimized");
            OptimizedDiff = GetNullableDouble(json, "OptimizedDiff");
            Normalized = GetNullableDouble(json, "Normalized");
            NormalizedDiff = GetNullableDouble(json, "NormalizedDiff");

            Variable = StrictOption.None<IVariableInfo>(); // Default to None()
            if (json.TokenExists("Variable"))
            {
                IJsonMapFacade variableJson = json.Get("Variable");
                if (variableJson != null)
                {
                    Variable = StrictOption.Some<IVariableInfo>(new SimpleVariableInfo(variableJson));
                }
            }
        }

        /// <summary>
        /// Key missing gives null; a JSON null becomes NaN through the ?? and so null; NaN gives
        /// null; 2.0 gives 2.0; a FormatException from Get gives null, while other exceptions
        /// propagate.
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
        public double? Initial { get; }
        public double? Optimized { get; }
        public double? OptimizedDiff { get; }
        public double? Normalized { get; }
        public double? NormalizedDiff { get; }

        public IStrictOption<IVariableInfo> Variable { get; }
    }
}
