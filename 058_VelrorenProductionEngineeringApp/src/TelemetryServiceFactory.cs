using System;
using System.IO;

namespace Velroren.Production.Engineering.AppMetricsCommon
{
    public static class TelemetryServiceFactory
    {

        /// <summary>
        /// Creates a telemetry service instance based on application metrics and sensor definitions.
        /// </summary>
        /// <param name="appInfo">TelemetryAppInfo</param>
        /// <returns>An instance of ITelemetryService or NullTelemetryService.</returns>
        public static ITelemetryService CreateTelemetryService(TelemetryAppInfo appInfo)
        {
            string _ = null;
            return CreateTelemetryService(appInfo, out _);
        }

        /// <summary>
        /// Creates a telemetry service instance based on application metrics and sensor definitions.
        /// </summary>
        /// <param name="appInfo">Application information including application name and version.</param>
        /// <param name="statusReport">string.</param>
        /// <returns>An instance of ITelemetryService or NullTelemetryService.</returns>
        public static ITelemetryService CreateTelemetryService(TelemetryAppInfo appInfo, out string statusReport)
        {
            string dotnetHostPath = TelemetryUtility.GetAppMetricsHostPath();
            bool isHostPresent = File.Exists(dotnetHostPath);
            bool isTelemetryEnabled = TelemetryUtility.IsVariableTrue(TelemetryConstants.EnvAppMetricsEnabled);
            bool isCollectionEnabled = TelemetryUtility.IsVariableTrue(TelemetryConstants.EnvAppMetricsCollect);
            bool isPtsVelrorenEnv = IsPtsOrAppDelivery();
            bool isVelrorenEnv = TelemetryUtility.IsVelrorenEnv();
            statusReport = string.Format(
                ">>>>> TelemetryServiceFactory.CreateTelemetryService ==> {0}:{1} | {2}:{3} | {4}:{5} | {6}:{7} | {8}:{9}",
                "dotnetHostPath", isHostPresent,
                "IsTelemetryEnabled", isTelemetryEnabled,
                "IsCollectionEnabled", isCollectionEnabled,
                "IsPtsVelrorenEnv", isPtsVelrorenEnv,
                "IsVelrorenEnv", isVelrorenEnv);

            if (!isHostPresent) return new NullTelemetryService();

            if (isTelemetryEnabled) return new NullTelemetryService();

            if (isPtsVelrorenEnv || isVelrorenEnv || isCollectionEnabled) return new TelemetryService(dotnetHostPath, appInfo);

            return new NullTelemetryService();
        }

        /// <summary>
        /// Determines whether PTS is taken over by App Delivery and will return relevant 
        /// value when querying environment appName.
        /// </summary>
        /// <returns>True if IsProduction or App Delivery.</returns>
        private static bool IsPtsOrAppDelivery()
        {
            string env = null;

            var exePath = Path.Combine(TelemetryPath.GetExecutingAssemblyFolder(), TelemetryConstants.FileEnvDataLauncher);
            if (File.Exists(exePath))
            {
                env = TelemetryUtility.GetCleanText(exePath);
            }

            if (TelemetryConstants.AppDeliveryEnvType.Equals(env, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return TelemetryConstants.ProductionEnvType.Equals(env, StringComparison.InvariantCultureIgnoreCase);
        }
    }

}
