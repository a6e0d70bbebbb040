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
                instance = new GlobalSensitivityFlSurveyDataProvider(modelCalibrationOp);
            }
        }

        public static ISurveyDataProvider GetSurveyDataProvider()
        {
            return instance;
        }

        private static ISurveyDataProvider instance = new NullSurveyDataProvider();
    }
}
