using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

#nullable disable

namespace Velroren.Production.Engineering.WebApiCommon
{
    /// <summary>
    /// Common Constants used by PipeSim and GAP web API.
    /// </summary>
    public class CommonConstants
    {
        #region Constants
        /// <summary>
        /// Prefix tag for dynamic variable.
        /// </summary>
        public const string DynamicVariablePrefix = "Dynamic";

        /// <summary>
        /// Operation tag constant
        /// </summary>
        public const string OperationTag = "Operation";

        /// <summary>
        /// Parameters tag constant
        /// </summary>
        public const string ParametersTag = "Parameters";

        /// <summary>
        /// Calibration parameter names field tag
        /// </summary>
        public const string CalibrationParameterNamesTag = "CalibrationParameterNames";

        /// <summary>
        /// Test Parameter names field tag
        /// </summary>
        public const string TestParameterNamesTag = "TestParameterNames";

        /// <summary>
        /// Test data tag constants
        /// </summary>
        public const string TestDataTag = "TestData";

        /// <summary>
        /// Test Object ID tag constant
        /// </summary>
        public const string TestObjectIdTag = "TestObjectId";

        /// <summary>
        /// Name property tag constants.
        /// </summary>
        public const string NamePropertyTag = "Name";

        /// <summary>
        /// Parameter key tag constants.
        /// </summary>
        public const string ParameterKeyTag = "ParameterKey";

        /// <summary>
        /// Test data points tag constants.
        /// </summary>
        public const string TestDataPointsTag = "TestDataPoints";

        /// <summary>
        /// Parameter factors tag constants.
        /// </summary>
        public const string ParameterFactorsTag = "ParameterFactors";

        /// <summary>
        /// Calibrate constants tag.
        /// </summary>
        public const string CalibratePropertyTag = "Calibrate";
        /// <summary>
        /// Date property tag.
        /// </summary>
        public const string DatePropertyTag = "Date";
        /// <summary>
        /// Is active property tag.
        /// </summary>
        public const string IsActivePropertyTag = "IsActive";
        /// <summary>
        /// Comments property tag.
        /// </summary>
        public const string CommentsPropertyTag = "Comments";
        /// <summary>
        /// Create well test data tag
        /// </summary>
        public const string CreateWellTestDataTag = "CreateWellTestData";

        /// <summary>
        /// Publish Calibration tag
        /// </summary>
        public const string PublishCalibrationTag = "PublishCalibration";

        /// <summary>
        /// ResetBoundaryConditions tag
        /// </summary>
        public const string ResetBoundaryConditionsTag = "ResetBoundaryConditions";

        /// <summary>
        /// GetTerminator tag
        /// </summary>
        public const string GetTerminatorsTag = "GetTerminators";

        /// <summary>
        /// Terminator tag
        /// </summary>
        public const string TerminatorsTag = "Terminators";

        /// <summary>
        /// Test name tag constant.
        /// </summary>
        public const string TestNameTag = "TestName";

        /// <summary>
        /// IsNormalized tag constant.
        /// </summary>
        public const string IsNormalizedTag = "IsNormalized";

        /// <summary>
        /// Measurement tag constant.
        /// </summary>
        public const string MeasurementPropertyTag = "Measurement";

        /// <summary>
        /// Normalized case name constant.
        /// </summary>
        public const string NormalizedCaseName = "Normalized";

        /// <summary>
        /// CalibrationResult tag constants.
        /// </summary>
        public const string CalibrationResultsTag = "CalibrationResults";

        /// <summary>
        /// Cases tag constants.
        /// </summary>
        public const string CasesTag = "Cases";
        /// <summary>
        /// CaseName tag constants.
        /// </summary>
        public const string CaseNameTag = "CaseName";
        /// <summary>
        /// MatchingQuality tag constants.
        /// </summary>
        public const string MatchingQualityTag = "MatchingQuality";

        /// <summary>
        /// TuningParameters tag constants.
        /// </summary>
        public const string TuningParametersTag = "TuningParameters";

        /// <summary>
        /// Unit tag constants.
        /// </summary>
        public const string UnitTag = "Unit";

        /// <summary>
        /// Measured tag constants.
        /// </summary>
        public const string MeasuredTag = "Measured";

        /// <summary>
        /// OriginalModel tag constants.
        /// </summary>
        public const string OriginalModelTag = "OriginalModel";
        /// <summary>
        /// OriginalModelDiff tag constants.
        /// </summary>
        public const string OriginalModelDiffTag = "OriginalModelDiff";

        /// <summary>
        /// Calibrated tag constants.
        /// </summary>
        public const string CalibratedTag = "Calibrated";

        /// <summary>
        /// CalibratedDiff tag constants.
        /// </summary>
        public const string CalibratedDiffTag = "CalibratedDiff";

        /// <summary>
        /// Normalized tag constants.
        /// </summary>
        public const string NormalizedTag = "Normalized";

        /// <summary>
        /// NormalizedDiff tag constants.
        /// </summary>
        public const string NormalizedDiffTag = "NormalizedDiff";

        /// <summary>
        /// Initial tag constants.
        /// </summary>
        public const string InitialTag = "Initial";

        /// <summary>
        /// Optimized tag constants.
        /// </summary>
        public const string OptimizedTag = "Optimized";

        /// <summary>
        /// OptimizedDiff tag constants.
        /// </summary>
        public const string OptimizedDiffTag = "OptimizedDiff";

        /// <summary>
        /// Variable tag constant.
        /// </summary>
        public const string VariableTag = "Variable";

        /// <summary>
        /// File profile input data tag constant
        /// </summary>
        public const string ProfileDataTag = "ProfileData";

        /// <summary>
        /// Operation query string constant
        /// </summary>
        public const string OperationQueryString = "operation=Node?id={id}&type=";

        /// <summary>
        /// Well calibration date format
        /// </summary>
        public const string WellCalibrationDateFormat = "dd-MMM-yyyy";

        #endregion
    }
}
