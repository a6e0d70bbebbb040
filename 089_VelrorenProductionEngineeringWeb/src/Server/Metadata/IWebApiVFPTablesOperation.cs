/*
 * Lists the property descriptors for a VFP tables operation. The settings specific to this
 * operation come first, running from RateType to WaterCutCondition. From Model onward the members
 * repeat, in the same order, those of IWebApiWellCalibrationOperation and
 * IWebApiWellCurvesOperation. The interface exposes only getters, each returning an
 * IWebApiProperty.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiVFPTablesOperation : IWebApiType
    {
        #region Public Properties
        IWebApiProperty RateType { get; }
        IWebApiProperty GLRatioType { get; }
        IWebApiProperty GWRatioType { get; }
        IWebApiProperty TableType { get; }
        IWebApiProperty TableNumber { get; }
        IWebApiProperty GenerateInjectionTable { get; }
        IWebApiProperty IncludeTemperature { get; }
        IWebApiProperty UseElevation { get; }
        IWebApiProperty WellHeadDepth { get; }
        /// <summary>
        /// Ten condition members follow, one for each rate, pressure, ratio or water-cut quantity.
        /// Each is its own descriptor, so adding a new ratio means adding a member here and in
        /// every implementing class.
        /// </summary>
        IWebApiProperty LiquidRateCondition { get; }
        IWebApiProperty GasRateCondition { get; }
        IWebApiProperty PressureCondition { get; }
        IWebApiProperty GLRCondition { get; }
        IWebApiProperty GORCondition { get; }
        IWebApiProperty OGRCondition { get; }
        IWebApiProperty LGRCondition { get; }
        IWebApiProperty GWRCondition { get; }
        IWebApiProperty WGRCondition { get; }
        IWebApiProperty WaterCutCondition { get; }
        /// <summary>
        /// Model through GasliftSensitivity form the shared operation block. No common base
        /// interface holds it, so changing this copy leaves the copies on the other operation
        /// interfaces unchanged.
        /// </summary>
        IWebApiProperty Model { get; }
        IWebApiProperty OperationID { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty Description { get; }
        IWebApiProperty Context { get; }
        IWebApiProperty Study { get; }
        IWebApiProperty Options { get; }
        IWebApiProperty UsePhaseRatio { get; }
        /// <summary>
        /// FlowRateCondition is paired with separate temperature and pressure descriptors, declared
        /// in the next two members.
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
        #endregion
    }
}
