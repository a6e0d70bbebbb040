/*
 * Holds an app name and version that are set once in the constructor and never change. Null inputs
 * become empty strings, so neither property returns null.
 */
namespace Velroren.Production.Engineering.AppMetricsCommon
{
    public class TelemetryAppInfo
    {
        readonly string appName;
        readonly string appVersion;

        public TelemetryAppInfo(string appName, string appVersion)
        {
            this.appName = GetEmptyIfNull(appName);
            this.appVersion = GetEmptyIfNull(appVersion);
        }

        public string AppVersion
        {
            get
            {
                return this.appVersion;
            }
        }

        public string AppName
        {
            get
            {
                return this.appName;
            }
        }

        static string GetEmptyIfNull(string value)
        {
            // Both null and an empty string map to string.Empty, so in effect only null is
            // replaced.
            return string.IsNullOrEmpty(value) ? string.Empty : value;
        }
    }
}
