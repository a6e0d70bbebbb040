/*
 * Kinds of operation the service creates and looks up. Values count up from zero in declaration
 * order, so inserting a member shifts every later value.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public enum OperationTypeEnum
    {

      NetworkSimOperation,
      PressureTempProfileOperation,
      SystemAnalysis,
      NodalAnalysis,
      ModelCalibration,
      ModelComparison,
      VFPTables,
      PeorforationAnalysis,
      GasliftResponse,
      GasliftDesign,
      GasliftDiagnostics,
      DeepestInjectionPoint,
      WellPerformanceCurvesOperation,
      NetworkOptimizerOperation,
      SystemPerformance,
      DataMatchingOperation,
      WellCalibrationOperation,
    };
}
