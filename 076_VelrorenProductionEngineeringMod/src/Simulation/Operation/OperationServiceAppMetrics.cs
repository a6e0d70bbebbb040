/*
 * Reports the start and finish of simulation operations to a telemetry service.
 * LogOperationStarted turns the operation's runtime type into a display name, sends it as the
 * operation name property and returns the task from AppMetricsLogger. That task must later be
 * passed to LogOperationFinished to close the same activity. Both methods use the service from
 * ServiceDirectory when none is passed in.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velroren.Production.Engineering.AppMetricsCommon;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.AppMetrics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    public class OperationServiceAppMetrics
    {
        /// <summary>
        /// The lookup is by exact runtime type, so subclasses of the listed operation types have no
        /// entry.
        /// </summary>
        private static readonly IDictionary<Type, string> _operationTypeNameMap = new Dictionary<Type, string>
        {
            {typeof(NetworkSimOperation), CoreStrings.NetworkSimulation},
            {typeof(SystemPerformanceOperation), CoreStrings.SystemPerformance},
            {typeof(PressureTempProfileOperation), CoreStrings.PTProfile},
            {typeof(NodalAnalysisOperation), CoreStrings.NodalAnalysis},
            {typeof(SystemAnalysisOperation), CoreStrings.SystemAnalysis},
            {typeof(DataComparisonOperation), CoreStrings.TaskDataComparison},
            {typeof(DataMatchingOperation), CoreStrings.TaskDataMatching},
            {typeof(VFPTablesOperation), CoreStrings.VFPTable},
            {typeof(WellCurvesOperation), CoreStrings.WellCurvesTask},
            {typeof(GLDiagnosticsOperation), CoreStrings.GasliftDiagnosticsTask_Label},
            {typeof(ESPDesignOperation), CoreStrings.ESPDesign},
            {typeof(WellOptimizerOperation), CoreStrings.WellOptimization},
            {typeof(GLDipOperation), CoreStrings.GasliftDeepestInjectionPointTask_Label},
            {typeof(GLResponseOperation), CoreStrings.GasliftResponseTask_Label},
            {typeof(GLDesignOperation), CoreStrings.GasliftDesignTask_Label},
            {typeof(PerforationAnalysisOperation), CoreStrings.PerforationAnalysis},
            {typeof(WellCalibrationOperation), CoreStrings.TaskWellCalibration},
        };

        public static Task<Guid> LogOperationStarted(IOperationExtension operation, ITelemetryService telemetryService = null)
        {
            // The indexer throws KeyNotFoundException for any type not listed above, and a null
            // operation throws on GetType before any telemetry is sent.
            var operationName = _operationTypeNameMap[operation.GetType()];

            Dictionary<string, string> properties = new Dictionary<string, string>();
            properties.Add(TelemetryConstants.OperationName, operationName);

            if (telemetryService == null)
            {
                telemetryService = ServiceDirectory.GetService<ITelemetryService>();
            }

            // The returned task identifies the started activity and is the handle that
            // LogOperationFinished expects.
            return AppMetricsLogger.LogActivityStarted(telemetryService, operationName, properties);
        }

        /// <summary>
        /// operationAppMetricsTask should be the task returned by LogOperationStarted for the same
        /// operation.
        /// </summary>
        public static void LogOperationFinished(Task<Guid> operationAppMetricsTask, ITelemetryService telemetryService = null)
        {
            if (telemetryService == null)
            {
                telemetryService = ServiceDirectory.GetService<ITelemetryService>();
            }

            AppMetricsLogger.LogActivityFinished(telemetryService, operationAppMetricsTask);
        }
    }
}
