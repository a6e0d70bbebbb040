/*
 * Returns the Application Insights connection string from an environment variable, falling back to
 * the built-in constant when the variable is unset, empty or whitespace.
 */
using Velroren.Production.Engineering.AppMetricsCommon;

namespace Velroren.Production.Engineering.AppMetrics
{
    internal static class TelemetryConfig
    {
        public static string GetConnectionString()
        {
            string cs = TelemetryUtility.GetEnvironmentVariable("VELROREN_PETREL_AM_APPLICATION_INSIGHTS_CONN_STRING");
            if (string.IsNullOrWhiteSpace(cs))
            {
                return Constants.TelemetryConnectionString;
            }
            return cs;
        }
    }
}
