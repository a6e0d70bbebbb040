/*
 * Declares the property descriptors of a well calibration operation. Its own settings come first,
 * covering process and fluid type, pressure and temperature weight factors, the heat transfer
 * override, flow correlation and heat transfer options. From Model onward it repeats, member for
 * member, the operation block found on the VFP tables and well curves operation interfaces.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiWellCalibrationOperation : IWebApiType
    {
        #region Public Properties

        IWebApiProperty CalibrationProcessType { get; }
        IWebApiProperty FluidType { get; }
        IWebApiProperty PressureWeightFactor { get; }
        IWebApiProperty TemperatureWeightFactor { get; }
        /// <summary>
        /// The interface declares no tie between OverrideHeatTransferOptions and
        /// HeatTransferOptions; each is a separate descriptor.
        /// </summary>
        IWebApiProperty OverrideHeatTransferOptions { get; }
        IWebApiProperty FlowCorrelation { get; }
        IWebApiProperty HeatTransferOptions { get; }
        IWebApiProperty Model { get; }
        /// <summary>
        /// IWebApiWellCalibrationParameter and IWebApiWellCalibrationTestData each carry a member
        /// named WellCalibrationOperation, matching this interface's name.
        /// </summary>
        IWebApiProperty OperationID { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty Description { get; }
        IWebApiProperty Context { get; }
        IWebApiProperty Study { get; }
        IWebApiProperty Options { get; }
        IWebApiProperty UsePhaseRatio { get; }
        IWebApiProperty FlowRateCondition { get; }
        IWebApiProperty FlowRateConditionTemperature { get; }
        IWebApiProperty FlowRateConditionPressure { get; }
        IWebApiProperty Producer { get; }
        IWebApiProperty BranchTerminator { get; }
        IWebApiProperty CalculationVariableType { get; }
        IWebApiProperty CalcVariable { get; }
        IWebApiProperty InflowFluidSensitivity { get; }
        IWebApiProperty InflowSystemSensitivity { get; }
        IWebApiProperty GasliftSensitivity { get; }

        #endregion Public Properties
    }
}
