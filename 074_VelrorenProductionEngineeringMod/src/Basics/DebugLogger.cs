/*
 * Gates logging by feature: each log category maps to a feature name, and a message reaches
 * NuLogger only when FeatureAccessManager reports that feature available. Info, Error and Debug
 * all run the same check before writing.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public class DebugLogger
    {
        /// <summary>
        /// Every enum value needs an entry here, because the three log methods index the map
        /// directly and a missing key throws KeyNotFoundException.
        /// </summary>
        static Dictionary<LogInfoType, string> _logInfoMap = new Dictionary<LogInfoType, string>()
        {
            {LogInfoType.LogInfoDatabaseConversion, "PIPESIM_LOG_DATABASE_CONVERSION" },
            {LogInfoType.LogInfoDatabaseUpgrade, "PIPESIM_LOG_DATABASE_UPGRADE" },
            {LogInfoType.LogInfoWellEditor, "PIPESIM_LOG_WELL_EDITOR" },
            {LogInfoType.LogInfoDebug, "PIPESIM_LOG_DEBUG" },
        };

        // The operation services' log lines are written under the debug log's feature.
        static DebugLogger()
        {
            // Copies the debug entry's value after the initializer has run, so changing the debug
            // feature name there also moves operation service logging.
            _logInfoMap[LogInfoType.OperationService] = _logInfoMap[LogInfoType.LogInfoDebug];
        }

        public enum LogInfoType
        {
            LogInfoDatabaseConversion = 0,
            LogInfoDatabaseUpgrade = 1,
            LogInfoWellEditor = 2,
            LogInfoDebug = 3,
            OperationService = 4,
        }

        public static void Info(LogInfoType logInfoType, String message)
        {
            if (!FeatureAccessManager.FeatureAvailable(_logInfoMap[logInfoType]))
                return;

            NuLogger.Info(message);
        }

        public static void Error(LogInfoType logInfoType, String message, Exception ex)
        {
            if (!FeatureAccessManager.FeatureAvailable(_logInfoMap[logInfoType]))
                return;

            NuLogger.Error(message, ex);
        }

        public static void Debug(LogInfoType logInfoType, String message)
        {
            if (!FeatureAccessManager.FeatureAvailable(_logInfoMap[logInfoType]))
                return;

            NuLogger.Debug(message);
        }
    }
}
