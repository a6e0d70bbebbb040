/*
 * Declares the property descriptors of a well curves operation. FlowratePoints is the only member
 * not shared. The rest repeat, in order, the operation block of the VFP tables and well
 * calibration operation interfaces. Because each of these interfaces extends only IWebApiType, an
 * edit to one copy does not reach the others.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    public interface IWebApiWellCurvesOperation : IWebApiType
    {
        #region Public Properties

        IWebApiProperty FlowratePoints { get; }
        /// <summary>
        /// From here to GasliftSensitivity, the list matches the other two operation interfaces
        /// member for member.
        /// </summary>
        IWebApiProperty Model { get; }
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
