/*
 * Describes a well curves operation metadata type through nineteen read-only property handles.
 * Each handle is obtained on every access by passing its own name as a string to the inherited
 * GetProperty. The class declares no fields, so the handles hold nothing between reads. The
 * constructor forwards everything to WebApiType, which owns the type store, the global metadata
 * triples, the node type, the id and the tag that the lookups depend on.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class WebApiWellCurvesOperation : WebApiType, IWebApiWellCurvesOperation
    {
        /// <summary>
        /// Being const, this string is copied into every use at compile time, so callers must be
        /// rebuilt after a change.
        /// </summary>
        public const string ClassName = "metadata#WellCurvesOperation_2018.1";

        /// <summary>
        /// The quoted literal, not the member name, selects the metadata property, so renaming a
        /// member alone does not change its lookup.
        /// </summary>
        public IWebApiProperty FlowratePoints { get { return this.GetProperty("FlowratePoints"); } }
        public IWebApiProperty Model { get { return this.GetProperty("Model"); } }
        public IWebApiProperty OperationID { get { return this.GetProperty("OperationID"); } }
        public IWebApiProperty Name { get { return this.GetProperty("Name"); } }
        public IWebApiProperty Description { get { return this.GetProperty("Description"); } }
        public IWebApiProperty Context { get { return this.GetProperty("Context"); } }
        public IWebApiProperty Study { get { return this.GetProperty("Study"); } }
        public IWebApiProperty Options { get { return this.GetProperty("Options"); } }
        public IWebApiProperty UsePhaseRatio { get { return this.GetProperty("UsePhaseRatio"); } }
        /// <summary>
        /// FlowRateCondition is followed by its Temperature and Pressure members, which share its
        /// name as a prefix. Each is still an independent lookup by its full name.
        /// </summary>
        public IWebApiProperty FlowRateCondition { get { return this.GetProperty("FlowRateCondition"); } }
        public IWebApiProperty FlowRateConditionTemperature { get { return this.GetProperty("FlowRateConditionTemperature"); } }
        public IWebApiProperty FlowRateConditionPressure { get { return this.GetProperty("FlowRateConditionPressure"); } }
        public IWebApiProperty Producer { get { return this.GetProperty("Producer"); } }
        public IWebApiProperty BranchTerminator { get { return this.GetProperty("BranchTerminator"); } }
        /// <summary>
        /// CalculationVariableType and CalcVariable pass different names to GetProperty, so neither
        /// is an alias of the other.
        /// </summary>
        public IWebApiProperty CalculationVariableType { get { return this.GetProperty("CalculationVariableType"); } }
        public IWebApiProperty CalcVariable { get { return this.GetProperty("CalcVariable"); } }
        /// <summary>
        /// The three sensitivity handles close the list and, like the rest, are fetched anew on
        /// each read.
        /// </summary>
        public IWebApiProperty InflowFluidSensitivity { get { return this.GetProperty("InflowFluidSensitivity"); } }
        public IWebApiProperty InflowSystemSensitivity { get { return this.GetProperty("InflowSystemSensitivity"); } }
        public IWebApiProperty GasliftSensitivity { get { return this.GetProperty("GasliftSensitivity"); } }

        /// <summary>
        /// Adds no state; all five arguments go unchanged to WebApiType.
        /// </summary>
        public WebApiWellCurvesOperation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
