/*
 * Keeps one shared measured-data provider for the whole process. Initialize swaps the default
 * empty provider for a ModelCalibrationMeasuredDataProvider only when the operation is a model
 * calibration with at least one flowline measurement and survey data switched on; otherwise the
 * current instance is left as it is. GetSurveyDataProvider returns the last instance set, so
 * Initialize must run first for calibration data to be seen.
 */
using System.Collections.Generic;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal static class GlobalSensitivitySurveyDataProvider
    {
        public static void Initialize(Velroren.Production.Engineering.Model.StandardDomain.Operation operation)
        {
            var modelCalibrationOp = operation as ModelCalibrationOperation;
            
            if (modelCalibrationOp != null && 
                modelCalibrationOp.FlowlineMeasuredData.Any() && 
                modelCalibrationOp.UseFlSurveyData)
            {
                instance = new ModelCalibrationMeasuredDataProvider(modelCalibrationOp);
            }
        }

        public static IMeasuredDataProvider GetSurveyDataProvider()
        {
            return instance;
        }

        /// <summary>
        /// Starts as the empty provider and is only ever replaced by a new instance, so readers
        /// never get null.
        /// </summary>
        private static IMeasuredDataProvider instance = new NullSurveyDataProvider();

        /// <summary>No measured data: the flowlines of an operation that is no model calibration.</summary>
        private sealed class NullSurveyDataProvider : IMeasuredDataProvider
        {
            public IEnumerable<IMeasuredDatumProvider> GetMeasuredData(Flowline flowline) => Enumerable.Empty<IMeasuredDatumProvider>();
        }
    }
}
