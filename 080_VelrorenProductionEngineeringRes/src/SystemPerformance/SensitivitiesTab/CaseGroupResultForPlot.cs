/*
 * Holds one plot point: an X value plus Y values keyed by property name, read back through
 * GetYValueFromProperty.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Results.SystemPerformance.SensitivitiesTab
{
    public class CaseGroupResultForPlot
    {
        public double XValue { get; set; }

        public Dictionary<string, double> YValuesForProperty = new Dictionary<string, double>();

        public double GetYValueFromProperty(string propertyName)
            {
                if (string.IsNullOrEmpty(propertyName))
                {
                    return double.NaN;
                }

            // A name with no entry leaves yValue at its default, so the result is 0, while a null
            // or empty name gives NaN.
            YValuesForProperty.TryGetValue(propertyName, out double yValue);
            return yValue;
            }
    }
}
