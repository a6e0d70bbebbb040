/*
 * Exposes a flow control valve or choke as a facade over an implementation object reached through
 * `Implementation`. Every property getter reads from that implementation, and every setter calls
 * `WriteAccess` before it writes. `Initialize` fills in defaults only for a fresh, non-cloned
 * object, then always attaches a `ValveCatalogData` facade. The Actual coefficient properties
 * choose between catalog values and the valve's own values based on `IsGeneric`. `GetPropertyName`
 * translates sensitivity subcodes into property names. `GetAttributeValue` and `SetAttributeValue`
 * register getter and setter closures keyed by attribute name, and several of those keys differ
 * from the property names.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain {
	/*An object containing reference data about the dimensions and maximum flow rates through a choke or FCV.*/
	[System.Serializable]
	[System.ComponentModel.Description("")]
	[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public partial class FlowControlValve : Equipment, IPropertyNameFromSubCode, IFlowControlValve {
		/// <summary>
		/// Optional extension point called at the end of `Initialize`; if no part of the class
		/// supplies a body, the call does nothing.
		/// </summary>
		partial void FlowControlValve_Create();
		/// <summary>
		/// The base class is initialized first so that the facade is usable before any property
		/// setter below runs `WriteAccess` and writes through to the implementation.
		/// </summary>
		public override void Initialize(Boolean isCreate, Boolean isClone) {
			base.Initialize(isCreate, isClone);
			// Defaults apply only when both conditions hold: a newly created object gets them,
			// while a clone (`isClone` true) keeps its copied values and a call with `isCreate`
			// false keeps whatever the implementation already holds.
			if(isCreate && !isClone) {
				IsGeneric = true;
				GenericValveOption = GenericValveOptions.EquivalentChokeArea;
				LiquidFlowCoefficient = 0.67;
				GasFlowCoefficient = 0.67;
				MaxFlowRateType = MaximumFcvFlowRateType.LiquidFlowRate;
				SubCriticalEquation = FCValveSubCriticalCorrelation.Mechanistic;
				CalculateCriticalPressureRatio = false;
				// This matches the `DefaultValue(0.53)` attribute on `CriticalPressureRatio`; that
				// attribute does not set the value itself, so this assignment is what makes it
				// true for new objects.
				CriticalPressureRatio = 0.53;
			}
			// This runs on every initialization, not just creation, so each path replaces
			// `ValveCatalogData` with a facade built from `DataSource`, and the setter's
			// `WriteAccess` applies here as well.
			ValveCatalogData = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<ValveCatalogData>(DataSource);
			// Placed last so that any supplied body sees the defaults and the catalog object
			// already in place.
			FlowControlValve_Create();
		}

		/// <summary>
		/// A valve joins validation contexts only when it is both `IsGood` and `IsActive`; if
		/// either is false, it is left out.
		/// </summary>
		public override bool IsValidationContextItem() { return IsGood && IsActive; }

		/// <summary>
		/// With `IsGeneric` false, the catalog value is returned and the stored
		/// `LiquidFlowCoefficient` is ignored. With `IsGeneric` true, which new objects get by
		/// default, the stored value is returned, for example 0.67.
		/// </summary>
		public double ActualLiquidFlowCoefficient {
			get {
				if (!IsGeneric)
					return this.ValveCatalogData.LiquidFlowCoefficientFromCatalog; 

				return LiquidFlowCoefficient;
			}
		}
		/// <summary>
		/// Same selection rule as the liquid coefficient: `IsGeneric` false reads
		/// `GasFlowCoefficientFromCatalog`, and true returns the stored `GasFlowCoefficient`.
		/// </summary>
		public double ActualGasFlowCoefficient { 
			get{
				if (!IsGeneric)
					return this.ValveCatalogData.GasFlowCoefficientFromCatalog;

				return GasFlowCoefficient;
			}
		}

		/// <summary>
		/// Builds a new writer on each call, passing this valve and the supplied base writer; the
		/// valve keeps no reference to it.
		/// </summary>
		public override IEquipmentProfileLineGenerator GetKeywordWriter(IBaseEquipmentWriter baseWriter) {
			return new FlowControlValveEquipmentWriter(this, baseWriter);
		}

		/// <summary>
		/// Subcodes mirror the first argument of the `Sensitivity` attributes on the properties;
		/// for example, "dpfactor" yields "CriticalPressureRatio". Matching is exact and
		/// case-sensitive, so "DPFACTOR" returns null. Any unlisted subcode returns null, and so
		/// does a null subCode, because a switch on a null string falls through without throwing.
		/// </summary>
		public string GetPropertyName(string subCode) {
			switch (subCode) {
				case "dpfactor":
					return "CriticalPressureRatio";
				case "ecarea":
					return "EquivalentChokeArea";
				case "gasfc":
					return "GasFlowCoefficient";
				case "liqfc":
					return "LiquidFlowCoefficient";
				case "maxflow":
					return "MaxFlowThroughValve";
				case "maxgas":
					return "MaxGasFlowThroughValve";
				case "maxliquid":
					return "MaxLiquidFlowThroughValve";
				case "maxmass":
					return "MaxMassFlowThroughValve";
				case "maxwater":
					return "MaxWaterFlowThroughValve";
				case "numofports":
					return "NumberOfPorts";
				case "portdiameter":
					return "PortDiameter";
			}
			return null;
		}
	}

	public partial class FlowControlValve {

		// Constructor that takes Host and Impl
		internal FlowControlValve(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}

		// Constructor that takes Impl only
		internal FlowControlValve(IDomainObjectImpl domainObjectImpl) : base (null, domainObjectImpl) {}

		// Convenience property
		private IImplFlowControlValve xgvv { get { return (IImplFlowControlValve)Implementation; } }

		// Convenience property
		public static Type InterfaceType { get { return typeof(IImplFlowControlValve); } }

		// Properties
		[System.ComponentModel.Description("Calculate critical pressure ratio")]
		public Boolean CalculateCriticalPressureRatio {
			get { return xgvv.CalculateCriticalPressureRatio; }
			// `WriteAccess` runs before the assignment, so if it throws, the implementation keeps
			// its old value; every setter in this class follows the same order.
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.CalculateCriticalPressureRatio = value; }
		}

		/// <summary>
		/// The `Sensitivity` key "dpfactor" here must stay in step with the matching case in
		/// `GetPropertyName`; renaming one without the other breaks the lookup from subcode to
		/// property.
		/// </summary>
		[System.ComponentModel.Description("Critical pressure ratio")]
		[System.ComponentModel.DefaultValue(0.53)]
		[Sensitivity("dpfactor", "FCV")]
		[SensitivityResourceKey("SV_FlowControlValve_CriticalPressureRatio")]
		public Double CriticalPressureRatio {
			get { return xgvv.CriticalPressureRatio; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.CriticalPressureRatio = value; }
		}

		/// <summary>
		/// `UnitMeasurement` tags the value with a unit category for the host; the number itself is
		/// stored unchanged in the implementation.
		/// </summary>
		[UnitMeasurement("Small_Area")]
		[System.ComponentModel.Description("Equivalent Choke Area")]
		[Sensitivity("ecarea", "FCV")]
		[SensitivityResourceKey("SV_Equivalent_Choke_Area")]
		public Double EquivalentChokeArea {
			get { return xgvv.EquivalentChokeArea; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.EquivalentChokeArea = value; }
		}

		[System.ComponentModel.Description("Gas Flow Coefficient")]
		[Sensitivity("gasfc", "FCV")]
		[SensitivityResourceKey("SV_Gas_Flow_Coefficient")]
		public Double GasFlowCoefficient {
			get { return xgvv.GasFlowCoefficient; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.GasFlowCoefficient = value; }
		}

		[System.ComponentModel.Description("Generic valve option")]
		public GenericValveOptions GenericValveOption {
			get { return xgvv.GenericValveOption; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.GenericValveOption = value; }
		}

		/// <summary>
		/// This flag drives `ActualLiquidFlowCoefficient` and `ActualGasFlowCoefficient`. Switching
		/// it changes their results without changing the stored coefficients.
		/// </summary>
		[System.ComponentModel.Description("Is Generic")]
		public Boolean IsGeneric {
			get { return xgvv.IsGeneric; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.IsGeneric = value; }
		}

		[System.ComponentModel.Description("Liquid Flow Coefficient")]
		[Sensitivity("liqfc", "FCV")]
		[SensitivityResourceKey("SV_Liquid_Flow_Coefficient")]
		public Double LiquidFlowCoefficient {
			get { return xgvv.LiquidFlowCoefficient; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.LiquidFlowCoefficient = value; }
		}

		[System.ComponentModel.Description("Max flow rate type")]
		public MaximumFcvFlowRateType MaxFlowRateType {
			get { return xgvv.MaxFlowRateType; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.MaxFlowRateType = value; }
		}

		[UnitMeasurement("Gas_Flowrate")]
		[System.ComponentModel.Description("Max Gas Flow Through Valve")]
		[Sensitivity("maxgas", "FCV")]
		[SensitivityResourceKey("SV_Max_Gas_Flow_Through_Valve")]
		public Double MaxGasFlowThroughValve {
			get { return xgvv.MaxGasFlowThroughValve; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.MaxGasFlowThroughValve = value; }
		}

		[UnitMeasurement("Liquid_Flowrate")]
		[System.ComponentModel.Description("Max Liquid Flow Through Valve")]
		[Sensitivity("maxliquid", "FCV")]
		[SensitivityResourceKey("SV_Max_Liquid_Flow_Through_Valve")]
		public Double MaxLiquidFlowThroughValve {
			get { return xgvv.MaxLiquidFlowThroughValve; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.MaxLiquidFlowThroughValve = value; }
		}

		[UnitMeasurement("Mass_Flowrate")]
		[System.ComponentModel.Description("Max Mass Flow Through Valve")]
		[Sensitivity("maxmass", "FCV")]
		[SensitivityResourceKey("SV_Max_Mass_Flow_Through_Valve")]
		public Double MaxMassFlowThroughValve {
			get { return xgvv.MaxMassFlowThroughValve; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.MaxMassFlowThroughValve = value; }
		}

		[UnitMeasurement("Liquid_Flowrate")]
		[System.ComponentModel.Description("Max Water Flow Through Valve")]
		[Sensitivity("maxwater", "FCV")]
		[SensitivityResourceKey("SV_Max_Water_Flow_Through_Valve")]
		public Double MaxWaterFlowThroughValve {
			get { return xgvv.MaxWaterFlowThroughValve; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.MaxWaterFlowThroughValve = value; }
		}

		// Property expressing nil
		public virtual FlowControlValve NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<FlowControlValve>((IDomainObjectImpl)null); } } 

		/// <summary>
		/// Stored as `Int32`, so the setter closure registered under "NumberOfPorts" needs a boxed
		/// int rather than a boxed double.
		/// </summary>
		[System.ComponentModel.Description("Number of ports")]
		[Sensitivity("numofports", "FCV")]
		[SensitivityResourceKey("SV_FlowControlValve_NumberOfPorts")]
		public Int32 NumberOfPorts {
			get { return xgvv.NumberOfPorts; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.NumberOfPorts = value; }
		}

		[UnitMeasurement("Inside_Diameter")]
		[System.ComponentModel.Description("Port diameter")]
		[Sensitivity("portdiameter", "FCV")]
		[SensitivityResourceKey("SV_FlowControlValve_PortDiameter")]
		public Double PortDiameter {
			get { return xgvv.PortDiameter; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.PortDiameter = value; }
		}

		/// <summary>
		/// Unlike most numeric properties here, this one has no `Sensitivity` attribute and no
		/// `GetPropertyName` case. Its attribute key is "pressDropFactor".
		/// </summary>
		[System.ComponentModel.Description("Pressure Drop Ratio")]
		public Double PressureDropRatio {
			get { return xgvv.PressureDropRatio; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.PressureDropRatio = value; }
		}

		[System.ComponentModel.Description("Sub critical equation")]
		public FCValveSubCriticalCorrelation SubCriticalEquation {
			get { return xgvv.SubCriticalEquation; }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.SubCriticalEquation = value; }
		}

		[System.ComponentModel.Description("")]
		public ValveCatalogData ValveCatalogData {
			// Each read converts the implementation's catalog object into a facade through
			// `Host.Admin`, and each write converts the given facade back into its implementation
			// before storing it.
			get { return FacadeAccessor.Host.Admin.ToFacade<ValveCatalogData>(xgvv.ValveCatalogData); }
			set { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this); xgvv.ValveCatalogData = (IImplValveCatalogData)FacadeAccessor.Host.Admin.ToImpl(value); }
		}

		// Operators
		public static Boolean operator !=(FlowControlValve flowControlValve1, FlowControlValve flowControlValve2) { return !(flowControlValve1 == flowControlValve2); }
		/// <summary>
		/// Equality is delegated to the shared helper, and != is defined as its negation so that
		/// the two operators always agree.
		/// </summary>
		public static Boolean operator ==(FlowControlValve flowControlValve1, FlowControlValve flowControlValve2) { return OdtDomainObjectBase.OperatorEqualEqualHelper(flowControlValve1, flowControlValve2); }

		// Get all attribute values in a dictionary (closure may capture Host and Impl)
		protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Getter> dict) {
			// Entries are added with Add, so a key that is already present makes the dictionary
			// throw. These entries are registered before the base call, and some keys differ from
			// the property names, for example "subCritCorr" for `SubCriticalEquation`.
			dict.Add("subCritCorr", (me) => { return (me as FlowControlValve).SubCriticalEquation; });
			dict.Add("EquivalentChokeArea", (me) => { return (me as FlowControlValve).EquivalentChokeArea; });
			dict.Add("GasFlowCoefficient", (me) => { return (me as FlowControlValve).GasFlowCoefficient; });
			dict.Add("isGeneric", (me) => { return (me as FlowControlValve).IsGeneric; });
			dict.Add("LiquidFlowCoefficient", (me) => { return (me as FlowControlValve).LiquidFlowCoefficient; });
			dict.Add("maxFlowRateType", (me) => { return (me as FlowControlValve).MaxFlowRateType; });
			dict.Add("MaxGasFlowThroughValve", (me) => { return (me as FlowControlValve).MaxGasFlowThroughValve; });
			dict.Add("MaxLiquidFlowThroughValve", (me) => { return (me as FlowControlValve).MaxLiquidFlowThroughValve; });
			dict.Add("MaxWaterFlowThroughValve", (me) => { return (me as FlowControlValve).MaxWaterFlowThroughValve; });
			dict.Add("MaxMassFlowThroughValve", (me) => { return (me as FlowControlValve).MaxMassFlowThroughValve; });
			dict.Add("NumberOfPorts", (me) => { return (me as FlowControlValve).NumberOfPorts; });
			dict.Add("PortDiameter", (me) => { return (me as FlowControlValve).PortDiameter; });
			dict.Add("pressDropFactor", (me) => { return (me as FlowControlValve).PressureDropRatio; });
			dict.Add("genValveOption", (me) => { return (me as FlowControlValve).GenericValveOption; });
			dict.Add("calcDPFactor", (me) => { return (me as FlowControlValve).CalculateCriticalPressureRatio; });
			dict.Add("CriticalPressureRatio", (me) => { return (me as FlowControlValve).CriticalPressureRatio; });
			dict.Add("valveCatalogData", (me) => { return (me as FlowControlValve).ValveCatalogData; });
			// Do not overwrite existing
			if(!dict.ContainsKey("entityId"))
				dict.Add("entityId", (me) => { return (me as FlowControlValve).DurableId; });
			// The base class registers its own getters after this class's getters, so this class's
			// keys are already present when the base adds its keys.
			base.GetAttributeValue(dict);
		}

		/// <summary>
		/// No valve-specific cleanup happens here; the override only forwards to the base.
		/// </summary>
		protected override void OnUncache() {
			base.OnUncache();
		}

		// Set attribute values into properties (closure may not capture Host or Impl -- use me)
		protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Setter> dict) { 
			// Setters are assigned through the indexer, so an existing entry for the same key is
			// replaced rather than raising an error. Each cast unboxes and needs the exact boxed
			// type; for example, passing a boxed int 5 under "EquivalentChokeArea" throws
			// `InvalidCastException`.
			dict["subCritCorr"] = (me, value) => { (me as FlowControlValve).SubCriticalEquation = (FCValveSubCriticalCorrelation)value; };
			dict["EquivalentChokeArea"] = (me, value) => { (me as FlowControlValve).EquivalentChokeArea = (double)value; };
			dict["GasFlowCoefficient"] = (me, value) => { (me as FlowControlValve).GasFlowCoefficient = (double)value; };
			dict["isGeneric"] = (me, value) => { (me as FlowControlValve).IsGeneric = (bool)value; };
			dict["LiquidFlowCoefficient"] = (me, value) => { (me as FlowControlValve).LiquidFlowCoefficient = (double)value; };
			dict["maxFlowRateType"] = (me, value) => { (me as FlowControlValve).MaxFlowRateType = (MaximumFcvFlowRateType)value; };
			dict["MaxGasFlowThroughValve"] = (me, value) => { (me as FlowControlValve).MaxGasFlowThroughValve = (double)value; };
			dict["MaxLiquidFlowThroughValve"] = (me, value) => { (me as FlowControlValve).MaxLiquidFlowThroughValve = (double)value; };
			dict["MaxWaterFlowThroughValve"] = (me, value) => { (me as FlowControlValve).MaxWaterFlowThroughValve = (double)value; };
			dict["MaxMassFlowThroughValve"] = (me, value) => { (me as FlowControlValve).MaxMassFlowThroughValve = (double)value; };
			dict["NumberOfPorts"] = (me, value) => { (me as FlowControlValve).NumberOfPorts = (int)value; };
			dict["PortDiameter"] = (me, value) => { (me as FlowControlValve).PortDiameter = (double)value; };
			dict["pressDropFactor"] = (me, value) => { (me as FlowControlValve).PressureDropRatio = (double)value; };
			dict["genValveOption"] = (me, value) => { (me as FlowControlValve).GenericValveOption = (GenericValveOptions)value; };
			dict["calcDPFactor"] = (me, value) => { (me as FlowControlValve).CalculateCriticalPressureRatio = (bool)value; };
			dict["CriticalPressureRatio"] = (me, value) => { (me as FlowControlValve).CriticalPressureRatio = (double)value; };
			dict["valveCatalogData"] = (me, value) => { (me as FlowControlValve).ValveCatalogData = (ValveCatalogData)value; };
			// The base runs afterwards, so any entry it assigns under one of these keys replaces
			// the closure set here.
			base.SetAttributeValue(dict);
		}

		// Override Equals
		public override bool Equals(object o) {
			// If `o` is non-null and not a `FlowControlValve`, the result is false at once. If `o`
			// is null, the decision passes to the == operator with a null right-hand side.
			FlowControlValve objAsFlowControlValve = o as FlowControlValve;
			if(o != null && objAsFlowControlValve == null)
				return false;
			return this == objAsFlowControlValve;
		}
		/// <summary>
		/// The hash comes only from `DurableId`, so two valves that `Equals` considers equal must
		/// share a `DurableId` for hashed collections to behave correctly.
		/// </summary>
		public override int GetHashCode() { return DurableId.GetHashCode(); }
	}

	public partial class FlowControlValve {
		// Create argument object
		[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public class FlowControlValveCreateArgs: ICreateArgs {
			/// <summary>
			/// The only creation argument is a name; all other settings come from the defaults
			/// applied in `Initialize`.
			/// </summary>
			public string name { get; set; }
		}
	}
}
