/*
 * Describes a VFP table operation node as a read-only set of property handles, with all data and
 * lookup behaviour inherited from WebApiType. The constructor only forwards its five arguments to
 * the base. Each getter then passes its own name as a string key to GetProperty on every read. The
 * first 19 keys belong to this type alone and share none with the two GL operation classes. The
 * final 18 keys repeat those classes' common block, for 37 getters in all.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
  
	/// <summary>
	/// Read only interface for VFPTablesOperation 
	/// VFP tables calibration => To be used for generation of VFP tables and QCs (calibration systems: VFPI).
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "TODO The server-side code is being auto-generated. Justification = \"The URL object breaks the naming convention by design.\"")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "The URL object breaks the naming convention by design.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "This is an auto generated file.")]
	[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	internal class WebApiVFPTablesOperation : WebApiType, IWebApiVFPTablesOperation
	{
		/// <summary>
		/// Because this is a const, the string is compiled into calling assemblies, which must be
		/// rebuilt to see a change. It shares the "metadata#…_2017.1" shape with the other
		/// operation identifiers.
		/// </summary>
		public const string ClassName = "metadata#VFPTablesOperation_2017.1";

		/// <summary>
		/// RateType, GLRatioType, GWRatioType and TableType are each fetched as separate keys. This
		/// class neither maps nor restricts their values; whatever GetProperty returns is handed on
		/// as is.
		/// </summary>
		public IWebApiProperty RateType { get { return this.GetProperty("RateType"); } }
		public IWebApiProperty GLRatioType { get { return this.GetProperty("GLRatioType"); } }
		public IWebApiProperty GWRatioType { get { return this.GetProperty("GWRatioType"); } }
		public IWebApiProperty TableType { get { return this.GetProperty("TableType"); } }
		/// <summary>
		/// TableNumber, GenerateInjectionTable, IncludeTemperature, UseElevation and WellHeadDepth
		/// are plain pass-through lookups with no defaults or range checks here. Any such rule, if
		/// present, sits outside this class.
		/// </summary>
		public IWebApiProperty TableNumber { get { return this.GetProperty("TableNumber"); } }
		public IWebApiProperty GenerateInjectionTable { get { return this.GetProperty("GenerateInjectionTable"); } }
		public IWebApiProperty IncludeTemperature { get { return this.GetProperty("IncludeTemperature"); } }
		public IWebApiProperty UseElevation { get { return this.GetProperty("UseElevation"); } }
		public IWebApiProperty WellHeadDepth { get { return this.GetProperty("WellHeadDepth"); } }
		/// <summary>
		/// The next ten keys, LiquidRateCondition to WaterCutCondition, all end in "Condition".
		/// They are separate from the shared FlowRateCondition further down, so changing one group
		/// leaves the other untouched.
		/// </summary>
		public IWebApiProperty LiquidRateCondition { get { return this.GetProperty("LiquidRateCondition"); } }
		public IWebApiProperty GasRateCondition { get { return this.GetProperty("GasRateCondition"); } }
		public IWebApiProperty PressureCondition { get { return this.GetProperty("PressureCondition"); } }
		/// <summary>
		/// GLRCondition, GORCondition, OGRCondition, LGRCondition, GWRCondition and WGRCondition
		/// are six distinct keys. Each is looked up by its literal exactly as written.
		/// </summary>
		public IWebApiProperty GLRCondition { get { return this.GetProperty("GLRCondition"); } }
		public IWebApiProperty GORCondition { get { return this.GetProperty("GORCondition"); } }
		public IWebApiProperty OGRCondition { get { return this.GetProperty("OGRCondition"); } }
		public IWebApiProperty LGRCondition { get { return this.GetProperty("LGRCondition"); } }
		public IWebApiProperty GWRCondition { get { return this.GetProperty("GWRCondition"); } }
		public IWebApiProperty WGRCondition { get { return this.GetProperty("WGRCondition"); } }
		public IWebApiProperty WaterCutCondition { get { return this.GetProperty("WaterCutCondition"); } }
		/// <summary>
		/// From Model onward the 18 keys match, in name and order, those in
		/// WebApiGLDiagnosticsOperation and WebApiGLDipOperation. A new shared property therefore
		/// has to be added to all three classes to stay consistent.
		/// </summary>
		public IWebApiProperty Model { get { return this.GetProperty("Model"); } }
		public IWebApiProperty OperationID { get { return this.GetProperty("OperationID"); } }
		public IWebApiProperty Name { get { return this.GetProperty("Name"); } }
		public IWebApiProperty Description { get { return this.GetProperty("Description"); } }
		public IWebApiProperty Context { get { return this.GetProperty("Context"); } }
		public IWebApiProperty Study { get { return this.GetProperty("Study"); } }
		public IWebApiProperty Options { get { return this.GetProperty("Options"); } }
		public IWebApiProperty UsePhaseRatio { get { return this.GetProperty("UsePhaseRatio"); } }
		/// <summary>
		/// FlowRateCondition and its Temperature and Pressure companions are three independent
		/// GetProperty calls. This class makes no link between them.
		/// </summary>
		public IWebApiProperty FlowRateCondition { get { return this.GetProperty("FlowRateCondition"); } }
		public IWebApiProperty FlowRateConditionTemperature { get { return this.GetProperty("FlowRateConditionTemperature"); } }
		public IWebApiProperty FlowRateConditionPressure { get { return this.GetProperty("FlowRateConditionPressure"); } }
		public IWebApiProperty Producer { get { return this.GetProperty("Producer"); } }
		public IWebApiProperty BranchTerminator { get { return this.GetProperty("BranchTerminator"); } }
		public IWebApiProperty CalculationVariableType { get { return this.GetProperty("CalculationVariableType"); } }
		public IWebApiProperty CalcVariable { get { return this.GetProperty("CalcVariable"); } }
		public IWebApiProperty InflowFluidSensitivity { get { return this.GetProperty("InflowFluidSensitivity"); } }
		public IWebApiProperty InflowSystemSensitivity { get { return this.GetProperty("InflowSystemSensitivity"); } }
		public IWebApiProperty GasliftSensitivity { get { return this.GetProperty("GasliftSensitivity"); } }
  
		/// <summary>
		/// Adds nothing beyond the base call. The type store, metadata triples, node type Uri, id
		/// and tag reach WebApiType in this order, and the base alone decides what happens on null
		/// or mismatched input.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess", Justification = "TODO The server-side code is being auto-generated. Justification = \"Generator createss contructor before properties\"")]
		public WebApiVFPTablesOperation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
