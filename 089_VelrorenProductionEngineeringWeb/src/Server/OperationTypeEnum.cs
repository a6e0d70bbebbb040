namespace Velroren.Production.Engineering.WebApiClient.Server
{
    /// <summary>
    /// These are the operation types supported by HSM
    /// </summary>
    public enum OperationTypeEnum
    {
        /// <summary>
        /// Member names may be sent as operation identifiers, so renaming or removing one could
        /// break requests that use the existing names.
        /// </summary>
        PressureTempProfileOperation,
        NetworkSimOperation,
        NodalAnalysis, // Its called WellSolve operation in HSM
        WellPerformanceCurvesOperation, //Its called WellPerformance Curves in HSM
        SystemAnalysis,
        /// <summary>
        /// Both this member and NetworkOptimizerOperation stay so that requests using the older
        /// names are still accepted.
        /// </summary>
        GasliftDiagnostics, //currently this has been renamed as LiveOptimizationOperation. We can continue to support the old values until we get full consensus.
        NetworkOptimizerOperation, //currently this has been renamed as LiveOptimizationOperation. We can continue to support the old values until we get full consensus.
        VFPTables,
        SystemPerformance,
        DataMatchingOperation,
        WellCalibrationOperation
    }
}
