/*
 * Gives the metadata shape of a data matching operation as an IWebApiType with one get-only
 * IWebApiProperty handle for each field. The fields cover tuning factors and weights, measured
 * targets, identity and context, flow-rate conditions, calculation choices, two parallel blocks of
 * survey fields (well and flowline), and override switches. The interface has no methods and keeps
 * no shared state; implementations decide how the handles are created.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    public interface IWebApiDataMatchingOperation : IWebApiType
    {
        /// <summary>
        /// Friction and holdup factors come in vertical and horizontal pairs, followed by three
        /// separate weight-factor handles. The interface does not constrain their ranges.
        /// </summary>
        IWebApiProperty UValue { get; }
        IWebApiProperty VerticalFrictionFactor { get; }
        IWebApiProperty VerticalHoldupFactor { get; }
        IWebApiProperty HorizontalFrictionFactor { get; }
        IWebApiProperty HorizontalHoldupFactor { get; }
        IWebApiProperty PressureWeightFactor { get; }
        IWebApiProperty TemperatureWeightFactor { get; }
        IWebApiProperty LiquidHoldupWeightFactor { get; }
        /// <summary>
        /// The measured flow-rate and pressure handles stand apart from the computed-rate and
        /// pressure members further down. They are separate properties, not aliases of those
        /// members.
        /// </summary>
        IWebApiProperty MeasuredLiquidFlowRate { get; }
        IWebApiProperty MeasuredProductionPressure { get; }
        IWebApiProperty Model { get; }
        /// <summary>
        /// Identity and ownership members (ID, name, description, context, study, options) are
        /// declared like any other field. Nothing here makes them required or unique.
        /// </summary>
        IWebApiProperty OperationID { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty Description { get; }
        IWebApiProperty Context { get; }
        IWebApiProperty Study { get; }
        IWebApiProperty Options { get; }
        IWebApiProperty UsePhaseRatio { get; }
        /// <summary>
        /// FlowRateCondition is followed by its own temperature and pressure handles. The interface
        /// does not say when those two apply.
        /// </summary>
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
        IWebApiProperty GasFlowRate { get; }
        IWebApiProperty LiquidFlowRate { get; }
        IWebApiProperty MassFlowRate { get; }
        IWebApiProperty InletPressure { get; }
        IWebApiProperty OutletPressure { get; }
        IWebApiProperty FlowRateType { get; }
        /// <summary>
        /// The well and flowline survey data each get their own Guid-named handle, kept apart from
        /// the per-field survey members below.
        /// </summary>
        IWebApiProperty WellLevelSurveyDataGuid { get; }
        IWebApiProperty FlowlineSurveyDataGuid { get; }
        /// <summary>
        /// The well survey block runs from WellSurveyName to UseWellSurveyData and ends with its
        /// own Use switch.
        /// </summary>
        IWebApiProperty WellSurveyName { get; }
        IWebApiProperty WellSurveyOilRate { get; }
        IWebApiProperty WellSurveyGasRate { get; }
        IWebApiProperty WellSurveyWaterRate { get; }
        IWebApiProperty WellSurveyWaterOilRatio { get; }
        IWebApiProperty WellSurveyWaterGasRatio { get; }
        IWebApiProperty WellSurveyComment { get; }
        IWebApiProperty WellSurveyType { get; }
        IWebApiProperty WellSurveyPhase { get; }
        IWebApiProperty UseWellSurveyData { get; }
        /// <summary>
        /// The Fl-prefixed block repeats the well survey block member for member and also ends with
        /// its own Use switch. Adding a field to one block does not add it to the other.
        /// </summary>
        IWebApiProperty FlSurveyName { get; }
        IWebApiProperty FlSurveyOilRate { get; }
        IWebApiProperty FlSurveyGasRate { get; }
        IWebApiProperty FlSurveyWaterRate { get; }
        IWebApiProperty FlSurveyWaterOilRatio { get; }
        IWebApiProperty FlSurveyWaterGasRatio { get; }
        IWebApiProperty FlSurveyComment { get; }
        IWebApiProperty FlSurveyType { get; }
        IWebApiProperty FlSurveyPhase { get; }
        IWebApiProperty UseFlSurveyData { get; }
        IWebApiProperty DefaultProfilePlotOption { get; }
        IWebApiProperty SwapAngle { get; }
        /// <summary>
        /// The two Enable switches are listed before the well and flowline override handles, but
        /// the interface does not tie each switch to a particular handle.
        /// </summary>
        IWebApiProperty EnableOverrideTransferOptions { get; }
        IWebApiProperty EnableOverrideSurveyData { get; }
        IWebApiProperty OverrideWellTransferOptions { get; }
        IWebApiProperty OverrideFlowlineTransferOptions { get; }
    }
}
