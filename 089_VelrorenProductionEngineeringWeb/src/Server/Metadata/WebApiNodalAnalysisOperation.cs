/*
 * Exposes one operation type's metadata as named IWebApiProperty accessors on top of the general
 * WebApiType base. The class keeps no state of its own. The constructor forwards its five
 * arguments unchanged to the base. Every property getter calls the inherited GetProperty with a
 * fixed string each time it is read, so what a getter returns depends wholly on the base's lookup
 * for that name.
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
    internal class WebApiNodalAnalysisOperation : WebApiType, IWebApiNodalAnalysisOperation
    {
        /// <summary>
        /// This is a compile-time constant, so code can read WebApiNodalAnalysisOperation.ClassName
        /// without an instance; nothing in this class parses or uses the text.
        /// </summary>
        public const string ClassName = "metadata#NodalAnalysisOperation_2017.1";

        /// <summary>
        /// Each getter passes a string literal equal to its own C# name, and no result is stored in
        /// this class. Renaming the property does not change the key, and editing the literal
        /// changes what is looked up, so the two must be changed together if they are to stay
        /// matched.
        /// </summary>
        public IWebApiProperty MeasurementPoint { get { return GetProperty("MeasurementPoint"); } }

        public IWebApiProperty OutletPressure { get { return GetProperty("OutletPressure"); } }

        /// <summary>
        /// The names from MeasurementPoint down to OutflowSystemSensitivity appear in no other
        /// class in this document; the remaining getters are shared with the sibling operation
        /// classes.
        /// </summary>
        public IWebApiProperty Limits { get { return GetProperty("Limits"); } }

        public IWebApiProperty OutflowFluidSensitivity { get { return GetProperty("OutflowFluidSensitivity"); } }

        public IWebApiProperty OutflowSystemSensitivity { get { return GetProperty("OutflowSystemSensitivity"); } }

        /// <summary>
        /// Model through GasliftSensitivity appear with the same names and in the same order in
        /// each of the other three operation classes here, so editing a key in this block alone
        /// makes this class diverge from them.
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
        /// Adds no checks and no fields, so null or unexpected arguments are handled only as the
        /// WebApiType constructor handles them.
        /// </summary>
        public WebApiNodalAnalysisOperation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
#pragma warning restore 1591
}
