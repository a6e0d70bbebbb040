namespace Velroren.Production.Engineering.AppMetrics
{
    internal static class Constants
    {
        /// <summary>
        /// When this variable is true, the events are also written to the app log folder.
        /// </summary>
        public const string TelemetryWriteLocal = "AE_FILE_LOGGING";

        /// <summary>
        /// Values of VELROREN_PETREL_AM_APP_EVENT_SERVER that choose the telemetry target.
        /// </summary>
        public const string VelrorenEnvName = "Velroren";
        public const string PerfEnvName = "Perf";
        public const string ExperimentalEnvName = "Experimental";

        /// <summary>
        /// No connection string ships; VELROREN_PETREL_AM_APPLICATION_INSIGHTS_CONN_STRING gives one.
        /// </summary>
        public const string TelemetryConnectionString = "";
    }
}
