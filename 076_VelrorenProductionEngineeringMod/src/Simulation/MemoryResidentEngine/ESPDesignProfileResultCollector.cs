/*
 * Collects depth profiles for an ESP design. AddContext must run first, and it binds the result
 * names ELEV, TEMP and PRES to the Elevation, Temperature and Pressure lists of the
 * ESPDesignResult. AddProfileResult then appends one item per value to the bound list. System
 * results are dropped, and so are profile results with unknown names.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    [ExcludeFromCodeCoverage]
    internal class ESPDesignProfileResultCollector :ESPDesignResultCollector
    {
		/// <summary>
		/// Null until AddContext runs, so an earlier AddProfileResult call throws
		/// NullReferenceException from the lookup.
		/// </summary>
		private Dictionary<string, List<ESPDesignResultItem<double>>> variableResults ;
        public override void AddContext(ESPDesignResult context)
        {
            base.AddContext(context);
            // Rebuilt on each AddContext call, so the map refers to the lists that the latest
            // context returned at that moment.
            variableResults = new Dictionary<string, List<ESPDesignResultItem<double>>>()
            {
                { "ELEV" , this.ESPDesignResult.Elevation},
                { "TEMP" , this.ESPDesignResult.Temperature},
                { "PRES" , this.ESPDesignResult.Pressure}
            };
        }
        public override void AddSystemResult(int caseIndex, string resultName, string description, string variableKey, string unitMeasurement, double data)
        {
            return;//Do nothing
        }

        /// <summary>
        /// Names are matched case-sensitively on resultName, and an empty values array adds
        /// nothing. Example: PRES with [10, 12] adds two items that share caseIndex, variableKey
        /// and unit.
        /// </summary>
        public override void AddProfileResult(int caseIndex, string resultName, string variableKey, string unitMeasurement, double[] values)
        {
            if (!IsVariableExist(resultName))
            {
                return;// Do nothing;
            }
            var resultList = GetVariableResult(resultName);
            foreach (double d in values)
            {
                var result = new ESPDesignResultItem<double>(caseIndex, resultName, variableKey, unitMeasurement, d);
                resultList.Add(result);
            }
            
        }
        private bool IsVariableExist(string variable)
        {
            return (GetVariableResult(variable) != null);
        }

        private List<ESPDesignResultItem<double>> GetVariableResult(string variable)
        {
            List<ESPDesignResultItem<double>> result;
            variableResults.TryGetValue(variable, out result);
            return result;
        }
    }
}
