/*
 * Exposes a dip-style operation node as read-only property handles backed by the WebApiType base,
 * with no fields or logic of its own. Construction is a pure hand-off of the type store, metadata
 * triples, node type Uri, id and tag to the base. After that, each of the 31 getters turns into
 * one GetProperty call keyed by a string equal to the getter's name. The first 13 getters are this
 * type's own set, and the last 18 match those of the sibling operation classes.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
  
	/// <summary>
	/// Read only interface for GLDipOperation 
	/// Dip calibration for DGLV + VLC.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "TODO The server-side code is being auto-generated. Justification = \"The URL object breaks the naming convention by design.\"")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "The URL object breaks the naming convention by design.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "This is an auto generated file.")]
	[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	internal class WebApiGLDipOperation : WebApiType, IWebApiGLDipOperation
	{
		/// <summary>
		/// This is a compile-time constant, so assemblies that read it keep the old value until
		/// they are rebuilt. It follows the same "metadata#Name_2017.1" shape as the other
		/// operation classes' ClassName values.
		/// </summary>
		public const string ClassName = "metadata#GLDipOperation_2017.1";

		/// <summary>
		/// No value is stored here, so each read goes through GetProperty afresh. OutletPressure,
		/// SurfaceGasTemperature, TargetInjectionRate, GasSpecificGravity, MinValveInjectionDP and
		/// PressureGradientType use the same keys as in WebApiGLDiagnosticsOperation.
		/// </summary>
		public IWebApiProperty OutletPressure { get { return this.GetProperty("OutletPressure"); } }
		/// <summary>
		/// SolutionPointType, OperatingInjPressure, MaxInjectonTVD, UseBracketingOption,
		/// LiquidProdRate, DesignSpacingType and NitrogenCorrectionType occur only in this class
		/// among the three.
		/// </summary>
		public IWebApiProperty SolutionPointType { get { return this.GetProperty("SolutionPointType"); } }
		public IWebApiProperty OperatingInjPressure { get { return this.GetProperty("OperatingInjPressure"); } }
		public IWebApiProperty SurfaceGasTemperature { get { return this.GetProperty("SurfaceGasTemperature"); } }
		public IWebApiProperty TargetInjectionRate { get { return this.GetProperty("TargetInjectionRate"); } }
		public IWebApiProperty GasSpecificGravity { get { return this.GetProperty("GasSpecificGravity"); } }
		public IWebApiProperty PressureGradientType { get { return this.GetProperty("PressureGradientType"); } }
		/// <summary>
		/// The lookup key is the literal exactly as written. Changing a single character, or
		/// spelling the getter differently from the literal, makes it fetch a different property
		/// name.
		/// </summary>
		public IWebApiProperty MaxInjectonTVD { get { return this.GetProperty("MaxInjectonTVD"); } }
		public IWebApiProperty UseBracketingOption { get { return this.GetProperty("UseBracketingOption"); } }
		public IWebApiProperty MinValveInjectionDP { get { return this.GetProperty("MinValveInjectionDP"); } }
		public IWebApiProperty LiquidProdRate { get { return this.GetProperty("LiquidProdRate"); } }
		public IWebApiProperty DesignSpacingType { get { return this.GetProperty("DesignSpacingType"); } }
		public IWebApiProperty NitrogenCorrectionType { get { return this.GetProperty("NitrogenCorrectionType"); } }
		/// <summary>
		/// The shared block begins here: these 18 keys repeat in the same order in the diagnostics
		/// and VFP table operation classes. The count works out as 31 getters in total, 13 own plus
		/// 18 shared.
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
		/// FlowRateCondition, FlowRateConditionTemperature and FlowRateConditionPressure are three
		/// independent lookups. This class does not combine or check them against each other.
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
		/// The constructor body is empty, so any validation or failure on bad input comes from
		/// WebApiType. The argument order must match the base constructor's parameter order
		/// exactly.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess", Justification = "TODO The server-side code is being auto-generated. Justification = \"Generator createss contructor before properties\"")]
		public WebApiGLDipOperation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
