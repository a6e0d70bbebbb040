/*
 * Presents one kind of operation node as a set of named, read-only property handles over data held
 * by the WebApiType base. The constructor passes its five arguments unchanged to the base. Each
 * getter forwards a fixed string key, identical to its own name, to the inherited GetProperty, so
 * this class keeps no state and computes nothing itself. There are 27 getters: 9 specific to this
 * operation kind, then 18 shared with the sibling operation classes. The ClassName constant holds
 * the type's identifier string.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;

	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
  
	/// <summary>
	/// Read only interface for GLDiagnosticsOperation 
	/// Calibration of fixed GL valve systems: KODI, FBC, VLC.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "TODO The server-side code is being auto-generated. Justification = \"The URL object breaks the naming convention by design.\"")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "The URL object breaks the naming convention by design.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "This is an auto generated file.")]
	[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	internal class WebApiGLDiagnosticsOperation : WebApiType, IWebApiGLDiagnosticsOperation
	{
		/// <summary>
		/// Because this is a const, its value is copied into each assembly that reads it at compile
		/// time, so a change here reaches callers only once they are rebuilt. The whole string,
		/// including the "metadata#" prefix and the "_2017.1" suffix, is the identifier.
		/// </summary>
		public const string ClassName = "metadata#GLDiagnosticsOperation_2017.1";

		/// <summary>
		/// Every read calls GetProperty again and returns whatever it gives back, because this
		/// class caches nothing. The string literal, not the C# property name, decides which
		/// property is looked up, so renaming one without the other silently changes the lookup.
		/// </summary>
		public IWebApiProperty OutletPressure { get { return this.GetProperty("OutletPressure"); } }
		public IWebApiProperty SurfaceGasTemperature { get { return this.GetProperty("SurfaceGasTemperature"); } }
		public IWebApiProperty SurfaceGasPressure { get { return this.GetProperty("SurfaceGasPressure"); } }
		public IWebApiProperty TargetInjectionRate { get { return this.GetProperty("TargetInjectionRate"); } }
		public IWebApiProperty GasSpecificGravity { get { return this.GetProperty("GasSpecificGravity"); } }
		public IWebApiProperty MinValveInjectionDP { get { return this.GetProperty("MinValveInjectionDP"); } }
		/// <summary>
		/// DiagnosticsType, ThrottlingOption and SurfaceGasPressure appear only in this class. The
		/// other keys above also occur in WebApiGLDipOperation under the same spelling.
		/// </summary>
		public IWebApiProperty DiagnosticsType { get { return this.GetProperty("DiagnosticsType"); } }
		public IWebApiProperty ThrottlingOption { get { return this.GetProperty("ThrottlingOption"); } }
		public IWebApiProperty PressureGradientType { get { return this.GetProperty("PressureGradientType"); } }
		/// <summary>
		/// From Model to the end, the same 18 keys in the same order also appear in
		/// WebApiGLDipOperation and WebApiVFPTablesOperation, so keeping them in step means editing
		/// all three classes.
		/// </summary>
		public IWebApiProperty Model { get { return this.GetProperty("Model"); } }
		public IWebApiProperty OperationID { get { return this.GetProperty("OperationID"); } }
		public IWebApiProperty Name { get { return this.GetProperty("Name"); } }
		public IWebApiProperty Description { get { return this.GetProperty("Description"); } }
		public IWebApiProperty Context { get { return this.GetProperty("Context"); } }
		public IWebApiProperty Study { get { return this.GetProperty("Study"); } }
		public IWebApiProperty Options { get { return this.GetProperty("Options"); } }
		public IWebApiProperty UsePhaseRatio { get { return this.GetProperty("UsePhaseRatio"); } }
		public IWebApiProperty FlowRateCondition { get { return this.GetProperty("FlowRateCondition"); } }
		/// <summary>
		/// FlowRateConditionTemperature and FlowRateConditionPressure are fetched as lookups
		/// separate from FlowRateCondition. Any link between the three lies in the data, not in
		/// this class.
		/// </summary>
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
		/// Adds no checks or set-up of its own. All five arguments go to WebApiType in the same
		/// order, so the base alone decides what happens with a null or mismatched type Uri, id or
		/// tag.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess", Justification = "TODO The server-side code is being auto-generated. Justification = \"Generator createss contructor before properties\"")]
		public WebApiGLDiagnosticsOperation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
			: base(typeStore, globalMetadata, absoluteNodeType, id, tag)
		{
		}
	}
}
