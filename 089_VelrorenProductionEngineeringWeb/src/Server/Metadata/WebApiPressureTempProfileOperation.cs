/*
 * Exposes one operation type's metadata, with flow rates, inlet and outlet pressure and a plot
 * option, as IWebApiProperty accessors over the WebApiType base. It has no fields, and the
 * constructor forwards everything to the base. Each getter calls the inherited GetProperty with a
 * literal name on every read. Its member list equals that of the system analysis class except at
 * one position.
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
    internal class WebApiPressureTempProfileOperation : WebApiType, IWebApiPressureTempProfileOperation
    {
        /// <summary>
        /// This compile-time constant is readable as WebApiPressureTempProfileOperation.ClassName
        /// without an instance; the class itself never reads it.
        /// </summary>
        public const string ClassName = "metadata#PressureTempProfileOperation_2017.1";

        /// <summary>
        /// GasFlowRate through FlowRateType follow the same names and order as the system analysis
        /// class below, except DefaultProfilePlotOption. Each getter looks up its own name as a
        /// literal string.
        /// </summary>
        public IWebApiProperty GasFlowRate { get { return GetProperty("GasFlowRate"); } }

        public IWebApiProperty LiquidFlowRate { get { return GetProperty("LiquidFlowRate"); } }

        public IWebApiProperty MassFlowRate { get { return GetProperty("MassFlowRate"); } }

        public IWebApiProperty InletPressure { get { return GetProperty("InletPressure"); } }

        public IWebApiProperty OutletPressure { get { return GetProperty("OutletPressure"); } }

        /// <summary>
        /// DefaultProfilePlotOption sits where the system analysis class has SensitivityMethod. It
        /// is the only member this class has that the other lacks.
        /// </summary>
        public IWebApiProperty DefaultProfilePlotOption { get { return GetProperty("DefaultProfilePlotOption"); } }

        public IWebApiProperty FlowRateType { get { return GetProperty("FlowRateType"); } }

        /// <summary>
        /// Model through GasliftSensitivity repeat exactly, by name and order, in all four
        /// operation classes shown; editing one key here alone makes this class differ from the
        /// rest.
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
        /// The constructor only passes its arguments on to WebApiType, so argument checks and the
        /// resulting property lookup behaviour come from that base.
        /// </summary>
        public WebApiPressureTempProfileOperation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
#pragma warning restore 1591
}
