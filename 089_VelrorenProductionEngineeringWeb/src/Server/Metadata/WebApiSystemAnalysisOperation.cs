/*
 * Exposes one operation type's metadata, with flow rates, inlet and outlet pressure and a
 * sensitivity method, as IWebApiProperty accessors over the WebApiType base. No state is kept
 * here: the constructor forwards its arguments, and every getter calls the inherited GetProperty
 * with a literal name each time it is read. It mirrors the pressure-temperature profile class
 * member for member except at one position.
 */
using System;

using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
#pragma warning disable 1591

    // auto-generated
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class WebApiSystemAnalysisOperation : WebApiType, IWebApiSystemAnalysisOperation
    {
        /// <summary>
        /// As a constant, WebApiSystemAnalysisOperation.ClassName can be read without an instance;
        /// its text is kept exactly as written and is not parsed in this class.
        /// </summary>
        public const string ClassName = "metadata#SystemAnalysisOperation_2017.1";

        /// <summary>
        /// GasFlowRate through FlowRateType share their names and order with the
        /// pressure-temperature profile class above, except SensitivityMethod. Each key is the
        /// literal of the property's own name.
        /// </summary>
        public IWebApiProperty GasFlowRate { get { return GetProperty("GasFlowRate"); } }

        public IWebApiProperty LiquidFlowRate { get { return GetProperty("LiquidFlowRate"); } }

        public IWebApiProperty MassFlowRate { get { return GetProperty("MassFlowRate"); } }

        public IWebApiProperty InletPressure { get { return GetProperty("InletPressure"); } }

        public IWebApiProperty OutletPressure { get { return GetProperty("OutletPressure"); } }

        /// <summary>
        /// SensitivityMethod takes the position that DefaultProfilePlotOption holds in the
        /// pressure-temperature profile class, and it is the one name unique to this class.
        /// </summary>
        public IWebApiProperty SensitivityMethod { get { return GetProperty("SensitivityMethod"); } }

        public IWebApiProperty FlowRateType { get { return GetProperty("FlowRateType"); } }

        /// <summary>
        /// Model through GasliftSensitivity are identical in name and order across all four
        /// operation classes here, so any change to this block should be checked against the other
        /// three.
        /// </summary>
        public IWebApiProperty Model { get { return GetProperty("Model"); } }

        public IWebApiProperty OperationID { get { return GetProperty("OperationID"); } }

        public IWebApiProperty Name { get { return GetProperty("Name"); } }

        public IWebApiProperty Description { get { return GetProperty("Description"); } }

        public IWebApiProperty Context { get { return GetProperty("Context"); } }

        public IWebApiProperty Study { get { return GetProperty("Study"); } }

        public IWebApiProperty Options { get { return GetProperty("Options"); } }

        public IWebApiProperty UsePhaseRatio { get { return GetProperty("UsePhaseRatio"); } }

        public IWebApiProperty FlowRateCondition { get { return GetProperty("FlowRateCondition"); } }

        public IWebApiProperty FlowRateConditionTemperature { get { return GetProperty("FlowRateConditionTemperature"); } }

        public IWebApiProperty FlowRateConditionPressure { get { return GetProperty("FlowRateConditionPressure"); } }

        public IWebApiProperty Producer { get { return GetProperty("Producer"); } }

        public IWebApiProperty BranchTerminator { get { return GetProperty("BranchTerminator"); } }

        public IWebApiProperty CalculationVariableType { get { return GetProperty("CalculationVariableType"); } }

        public IWebApiProperty CalcVariable { get { return GetProperty("CalcVariable"); } }

        public IWebApiProperty InflowFluidSensitivity { get { return GetProperty("InflowFluidSensitivity"); } }

        public IWebApiProperty InflowSystemSensitivity { get { return GetProperty("InflowSystemSensitivity"); } }

        public IWebApiProperty GasliftSensitivity { get { return GetProperty("GasliftSensitivity"); } }

        /// <summary>
        /// Nothing is added beyond forwarding to WebApiType, so how null or unexpected arguments
        /// are treated is decided entirely by that base constructor.
        /// </summary>
        public WebApiSystemAnalysisOperation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
#pragma warning restore 1591
}
