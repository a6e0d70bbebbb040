/*
 * Exposes one operation type's metadata, mainly perforation, rock, stress and flow inputs, as
 * IWebApiProperty accessors over the WebApiType base. The constructor passes its arguments
 * straight to the base, and the class adds no fields. Every getter resolves its value on each read
 * by calling the inherited GetProperty with a literal name. The class therefore shows which names
 * this type exposes but not how they are stored or resolved.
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
    internal class WebApiPerforationAnalysisOperation : WebApiType, IWebApiPerforationAnalysisOperation
    {
        /// <summary>
        /// Because ClassName is a constant, WebApiPerforationAnalysisOperation.ClassName can be
        /// read without building an instance; its text, suffix included, is kept verbatim and is
        /// not split or parsed in this class.
        /// </summary>
        public const string ClassName = "metadata#PerforationAnalysisOperation_2017.1";

        /// <summary>
        /// The getters from AssociatedPerforation through PerforationFlowRateType exist only in
        /// this class among those in the document. Each one looks up the literal that matches its
        /// own name, so a rename of the C# property leaves the lookup key unchanged.
        /// </summary>
        public IWebApiProperty AssociatedPerforation { get { return GetProperty("AssociatedPerforation"); } }

        public IWebApiProperty WellName { get { return GetProperty("WellName"); } }

        public IWebApiProperty FieldName { get { return GetProperty("FieldName"); } }

        public IWebApiProperty Country { get { return GetProperty("Country"); } }

        public IWebApiProperty GeneratedBy { get { return GetProperty("GeneratedBy"); } }

        public IWebApiProperty GeneratedFor { get { return GetProperty("GeneratedFor"); } }

        /// <summary>
        /// Units and value ranges for depth, density, porosity, stress and pressure are not set
        /// here; these getters return only the property descriptor that GetProperty supplies for
        /// each name.
        /// </summary>
        public IWebApiProperty PerforationDepth { get { return GetProperty("PerforationDepth"); } }

        public IWebApiProperty PerforationName { get { return GetProperty("PerforationName"); } }

        public IWebApiProperty BoreholeFluidType { get { return GetProperty("BoreholeFluidType"); } }

        public IWebApiProperty BoreholeFluidDensity { get { return GetProperty("BoreholeFluidDensity"); } }

        public IWebApiProperty FormationFluidType { get { return GetProperty("FormationFluidType"); } }

        public IWebApiProperty BulkDensity { get { return GetProperty("BulkDensity"); } }

        public IWebApiProperty Porosity { get { return GetProperty("Porosity"); } }

        public IWebApiProperty RockType { get { return GetProperty("RockType"); } }

        public IWebApiProperty RockStrength { get { return GetProperty("RockStrength"); } }

        public IWebApiProperty VerticalStress { get { return GetProperty("VerticalStress"); } }

        public IWebApiProperty VerticalStressGradient { get { return GetProperty("VerticalStressGradient"); } }

        public IWebApiProperty PorePressure { get { return GetProperty("PorePressure"); } }

        public IWebApiProperty DamagedZoneThickness { get { return GetProperty("DamagedZoneThickness"); } }

        /// <summary>
        /// LiquidFlowRate and GasFlowRate also appear in the pressure-temperature profile and
        /// system analysis classes with the same keys, but there they sit in a different position
        /// and next to different neighbours.
        /// </summary>
        public IWebApiProperty LiquidFlowRate { get { return GetProperty("LiquidFlowRate"); } }

        public IWebApiProperty GasFlowRate { get { return GetProperty("GasFlowRate"); } }

        public IWebApiProperty FlowingBHP { get { return GetProperty("FlowingBHP"); } }

        /// <summary>
        /// The key is written "UseFlowrate" with a lowercase r, unlike "FlowRate" in other keys.
        /// Lookup uses the literal exactly as written, so changing its casing to match the others
        /// changes which name is requested.
        /// </summary>
        public IWebApiProperty UseFlowrate { get { return GetProperty("UseFlowrate"); } }

        public IWebApiProperty CalculateVerticalStress { get { return GetProperty("CalculateVerticalStress"); } }

        public IWebApiProperty PerforationFlowRateType { get { return GetProperty("PerforationFlowRateType"); } }

        /// <summary>
        /// Model through GasliftSensitivity match the shared block in the other three operation
        /// classes name for name and in order. "CalcVariable" and "CalculationVariableType" are
        /// separate keys and are not abbreviations of each other here.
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
        /// The constructor only forwards its parameters, in the same order, to WebApiType. It adds
        /// no validation, so null handling depends entirely on that base constructor.
        /// </summary>
        public WebApiPerforationAnalysisOperation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
#pragma warning restore 1591
}
