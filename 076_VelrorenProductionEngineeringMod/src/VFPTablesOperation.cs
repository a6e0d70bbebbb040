/*
 * VFPTablesOperation is a facade object that holds the settings for generating VFP well tables and
 * forwards every value to an implementation object reached through Impl. Each setter in the public
 * properties region first calls Util.WriteAccess(this) and then writes to Impl;
 * sensitivity-variable properties are converted between facade and impl form by
 * FacadeAccessor.Host.Admin. GetAttributeValue and SetAttributeValue expose the same values to
 * generic code through string-keyed getter and setter lambdas. On first creation, Initialize fills
 * in default settings and builds eleven sensitivity variables owned by this operation.
 * AssignContext then ties the operation to a producer in the network, which IsInjectionWell uses
 * to decide whether table generation targets an injection well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Marked serializable and excluded from code coverage; the class itself holds no data fields
	/// apart from isUserAskingForInjectionWell, so all table settings live in the implementation
	/// object.
	/// </summary>
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public class VFPTablesOperation : SingleBranchOperation, IVFPTablesOperation
	{
        #region OplCoreObject CommonLOperations (not production)

        /// <summary>
        /// Casts the inherited Implementation on every access, so an implementation of any other
        /// type makes every property access throw InvalidCastException.
        /// </summary>
        private IImplVFPTablesOperation Impl { get { return (IImplVFPTablesOperation)this.Implementation; } }

        /// <summary>
        /// Reports the implementation interface this facade expects, matching the cast used by
        /// Impl.
        /// </summary>
        public static Type InterfaceType { get { return typeof(IImplVFPTablesOperation); } }

        #endregion  	

		// <summary>
		// Constructor, currently on used by interface-var.
		// </summary>
		// <param name="accessor">facade accessor interface</param>
		// <param name="domainObjectImpl">the impl object</param>
		internal VFPTablesOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{

		}

		// <summary>
		// Constructor, currently used by NullObject-mechanism-data.
		// </summary>
		// <param name="domainObjectImpl">the impl object</param>
		internal VFPTablesOperation(IDomainObjectImpl domainObjectImpl)
			: base(null, domainObjectImpl)
		{ 
		
		}

		#region public properties

		/// <summary>
		/// Gas Condition
		/// </summary>
		[Description("")]
		public SensitivityVariable GasRateCondition
		{
			get { 
				// The implementation stores an impl sensitivity variable, so each read wraps it in
				// a facade through the host's Admin; callers should not expect the same facade
				// instance from two reads.
				return FacadeAccessor.Host.Admin.ToFacade<SensitivityVariable>(Impl.GasRateCondition);
			}
			set { 
				// Write access is checked before the impl is touched, so a refused write leaves
				// the stored condition unchanged.
				Util.WriteAccess(this);
				// The facade value is converted back to its impl form and cast to
				// IImplSensitivityVariable before storing; the same read-wrap and write-unwrap
				// pattern repeats for every SensitivityVariable property below.
				Impl.GasRateCondition = (IImplSensitivityVariable)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Generate Injection Well Tables. Default is generate production well tables
		/// </summary>
		[Description("Generate Injection Well Tables. Default is generate production well tables")]
		public bool GenerateInjectionTable
		{
			get { 
				// Plain value properties such as this one are passed straight through to the
				// implementation with no conversion or range check.
				return Impl.GenerateInjectionTable;
			}
			set { 
				Util.WriteAccess(this);
				Impl.GenerateInjectionTable = value;
			}
		}

		/// <summary>
		/// Gas Oil Ratio Type
		/// </summary>
		[Description("Gas Oil Ratio Type")]
		public GasOilRatioType GLRatioType
		{
			get { 
				// GLRatioType selects how the gas-oil ratio is expressed; Initialize sets it to
				// GasOilRatioType.GOR for newly created operations.
				return Impl.GLRatioType;
			}
			set { 
				Util.WriteAccess(this);
				Impl.GLRatioType = value;
			}
		}

		/// <summary>
		/// Gas Liquid Ratio Condition
		/// </summary>
		[Description("")]
		public SensitivityVariable GLRCondition
		{
			get { 
				return FacadeAccessor.Host.Admin.ToFacade<SensitivityVariable>(Impl.GLRCondition);
			}
			set { 
				Util.WriteAccess(this);
				Impl.GLRCondition = (IImplSensitivityVariable)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// GOR Condition
		/// </summary>
		[Description("")]
		public SensitivityVariable GORCondition
		{
			get { 
				return FacadeAccessor.Host.Admin.ToFacade<SensitivityVariable>(Impl.GORCondition);
			}
			set { 
				Util.WriteAccess(this);
				Impl.GORCondition = (IImplSensitivityVariable)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Gas Water Ratio Type
		/// </summary>
		[Description("Gas Water Ratio Type")]
		public GasWaterRatioType GWRatioType
		{
			get { 
				// Initialize defaults this to GasWaterRatioType.WaterCut on creation.
				return Impl.GWRatioType;
			}
			set { 
				Util.WriteAccess(this);
				Impl.GWRatioType = value;
			}
		}

		/// <summary>
		/// GWR Condition
		/// </summary>
		[Description("")]
		public SensitivityVariable GWRCondition
		{
			get { 
				return FacadeAccessor.Host.Admin.ToFacade<SensitivityVariable>(Impl.GWRCondition);
			}
			set { 
				Util.WriteAccess(this);
				Impl.GWRCondition = (IImplSensitivityVariable)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Whether include temperature when generating production well tables
		/// </summary>
		[Description("Whether include temperature when generating production well tables")]
		public bool IncludeTemperature
		{
			get { 
				// Only stored here; nothing in this class reads IncludeTemperature itself, it is
				// exposed to generic code under the key "output_temperature".
				return Impl.IncludeTemperature;
			}
			set { 
				Util.WriteAccess(this);
				Impl.IncludeTemperature = value;
			}
		}

		/// <summary>
		/// LGR Condition
		/// </summary>
		[Description("")]
		public SensitivityVariable LGRCondition
		{
			get { 
				return FacadeAccessor.Host.Admin.ToFacade<SensitivityVariable>(Impl.LGRCondition);
			}
			set { 
				Util.WriteAccess(this);
				Impl.LGRCondition = (IImplSensitivityVariable)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Liquid Condition
		/// </summary>
		[Description("")]
		public SensitivityVariable LiquidRateCondition
		{
			get { 
				return FacadeAccessor.Host.Admin.ToFacade<SensitivityVariable>(Impl.LiquidRateCondition);
			}
			set { 
				Util.WriteAccess(this);
				Impl.LiquidRateCondition = (IImplSensitivityVariable)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Null object for VFPTablesOperation
		/// </summary>
		public virtual VFPTablesOperation NullObject
		{
			get {
				// Asks the host to turn a null implementation into a facade, so the result depends
				// entirely on ToFacade; the property is virtual and can be overridden by
				// subclasses.
				return FacadeAccessor.Host.Admin.ToFacade<VFPTablesOperation>(null);
			}
		}

		/// <summary>
		/// OGR Condition
		/// </summary>
		[Description("")]
		public SensitivityVariable OGRCondition
		{
			get { 
				return FacadeAccessor.Host.Admin.ToFacade<SensitivityVariable>(Impl.OGRCondition);
			}
			set { 
				Util.WriteAccess(this);
				Impl.OGRCondition = (IImplSensitivityVariable)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Pressure Condition
		/// </summary>
		[Description("")]
		public SensitivityVariable PressureCondition
		{
			get { 
				return FacadeAccessor.Host.Admin.ToFacade<SensitivityVariable>(Impl.PressureCondition);
			}
			set { 
				Util.WriteAccess(this);
				Impl.PressureCondition = (IImplSensitivityVariable)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Rate Type
		/// </summary>
		[Description("Rate Type")]
		public FlowRateType RateType
		{
			get { 
				// Initialize defaults this to FlowRateType.LiquidFlowRate on creation.
				return Impl.RateType;
			}
			set { 
				Util.WriteAccess(this);
				Impl.RateType = value;
			}
		}

		/// <summary>
		/// Table Number
		/// </summary>
		[Description("Table Number")]
		public int TableNumber
		{
			get { 
				return Impl.TableNumber;
			}
			set { 
				Util.WriteAccess(this);
				// Any int is accepted here; the only value this class ever assigns is the creation
				// default of 1.
				Impl.TableNumber = value;
			}
		}

		/// <summary>
		/// Table Type
		/// </summary>
		[Description("Table Type")]
		public ReservoirTableType TableType
		{
			get { 
				// Initialize defaults this to ReservoirTableType.TableEclipse on creation.
				return Impl.TableType;
			}
			set { 
				Util.WriteAccess(this);
				Impl.TableType = value;
			}
		}

		/// <summary>
		/// Whether to use wellhead reference elevation
		/// </summary>
		[Description("Whether to use wellhead reference elevation")]
		public bool UseElevation
		{
			get { 
				// UseElevation and WellHeadDepth are stored independently; nothing in this class
				// makes one depend on the other.
				return Impl.UseElevation;
			}
			set { 
				Util.WriteAccess(this);
				Impl.UseElevation = value;
			}
		}

		/// <summary>
		/// WCT Condition
		/// </summary>
		[Description("")]
		public SensitivityVariable WaterCutCondition
		{
			get { 
				return FacadeAccessor.Host.Admin.ToFacade<SensitivityVariable>(Impl.WaterCutCondition);
			}
			set { 
				Util.WriteAccess(this);
				Impl.WaterCutCondition = (IImplSensitivityVariable)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// Wellhead reference elevation
		/// </summary>
		[UnitMeasurementAttribute("Measured_Depth")]
		[Description("Wellhead reference elevation")]
		public double WellHeadDepth
		{
			get { 
				// The raw double is stored as given; the UnitMeasurement attribute above tags it
				// as a Measured_Depth quantity for unit handling elsewhere.
				return Impl.WellHeadDepth;
			}
			set { 
				Util.WriteAccess(this);
				Impl.WellHeadDepth = value;
			}
		}

		/// <summary>
		/// WGR Condition
		/// </summary>
		[Description("")]
		public SensitivityVariable WGRCondition
		{
			get { 
				return FacadeAccessor.Host.Admin.ToFacade<SensitivityVariable>(Impl.WGRCondition);
			}
			set { 
				Util.WriteAccess(this);
				Impl.WGRCondition = (IImplSensitivityVariable)FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}
		#endregion public properties

		#region public override methods

		#region operators

		// <summary>
		// Unequal operator for VFPTablesOperation
		// </summary>
		// <param name="vFPTablesOperation1">VFPTablesOperation1</param>
		// <param name="vFPTablesOperation2">VFPTablesOperation2</param>
		// <return>Returns true if the given 2 objects are not equal, return false otherwise</return>
		public static bool operator !=(VFPTablesOperation vFPTablesOperation1, VFPTablesOperation vFPTablesOperation2)
		{
			// Defined as the negation of == so the two operators can never disagree.
			return !(vFPTablesOperation1 == vFPTablesOperation2);
		}

		// <summary>
		// Equal operator for VFPTablesOperation
		// </summary>
		// <param name="vFPTablesOperation1">VFPTablesOperation1</param>
		// <param name="vFPTablesOperation2">VFPTablesOperation2</param>
		// <return>Returns true if the given 2 objects are equal, return false otherwise</return>
		public static bool operator ==(VFPTablesOperation vFPTablesOperation1, VFPTablesOperation vFPTablesOperation2)
		{
            // Both operands are passed unchanged, nulls included, so null handling and the
            // equality rule are decided by OperatorEqualEqualHelper.
            return OperatorEqualEqualHelper (vFPTablesOperation1, vFPTablesOperation2);

		}
		#endregion // operators

		/// <summary>
		/// Get all attribute values.
		/// </summary>
		/// <param name="dict">attribute dictionary</param>
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			// Each lambda casts its argument with as, so it relies on being called with a
			// VFPTablesOperation; any other object gives null and the property read throws
			// NullReferenceException. Add throws ArgumentException on a duplicate key, so each key
			// may be registered only once per dictionary.
			dict.Add("rate_type", me => { return (me as VFPTablesOperation).RateType;});
			dict.Add("output_glratio", me => { return (me as VFPTablesOperation).GLRatioType;});
			dict.Add("output_gwratio", me => { return (me as VFPTablesOperation).GWRatioType;});
			dict.Add("reservoir_type", me => { return (me as VFPTablesOperation).TableType;});
			dict.Add("tab_no", me => { return (me as VFPTablesOperation).TableNumber;});
			dict.Add("gen_injection", me => { return (me as VFPTablesOperation).GenerateInjectionTable;});
			dict.Add("output_temperature", me => { return (me as VFPTablesOperation).IncludeTemperature;});
			dict.Add("use_elevation", me => { return (me as VFPTablesOperation).UseElevation;});
			dict.Add("well_head_elevation", me => { return (me as VFPTablesOperation).WellHeadDepth;});
			// Keys for sensitivity variables carry a con_name selector naming the condition
			// property, so every one of the ten conditions gets its own entry under the shared
			// TableGeneratorSensitivityVariables prefix.
			dict.Add("TableGeneratorSensitivityVariables:[con_name=LiquidRateCondition]", me => { return (me as VFPTablesOperation).LiquidRateCondition;});
			dict.Add("TableGeneratorSensitivityVariables:[con_name=GasRateCondition]", me => { return (me as VFPTablesOperation).GasRateCondition;});
			dict.Add("TableGeneratorSensitivityVariables:[con_name=PressureCondition]", me => { return (me as VFPTablesOperation).PressureCondition;});
			dict.Add("TableGeneratorSensitivityVariables:[con_name=GLRCondition]", me => { return (me as VFPTablesOperation).GLRCondition;});
			dict.Add("TableGeneratorSensitivityVariables:[con_name=GORCondition]", me => { return (me as VFPTablesOperation).GORCondition;});
			dict.Add("TableGeneratorSensitivityVariables:[con_name=OGRCondition]", me => { return (me as VFPTablesOperation).OGRCondition;});
			dict.Add("TableGeneratorSensitivityVariables:[con_name=LGRCondition]", me => { return (me as VFPTablesOperation).LGRCondition;});
			dict.Add("TableGeneratorSensitivityVariables:[con_name=GWRCondition]", me => { return (me as VFPTablesOperation).GWRCondition;});
			dict.Add("TableGeneratorSensitivityVariables:[con_name=WGRCondition]", me => { return (me as VFPTablesOperation).WGRCondition;});
			dict.Add("TableGeneratorSensitivityVariables:[con_name=WaterCutCondition]", me => { return (me as VFPTablesOperation).WaterCutCondition;});
			// DurableId is the only key guarded against an existing entry, so a getter already
			// registered for it is kept rather than causing Add to throw.
			if (!dict.ContainsKey("DurableId"))
				dict.Add("DurableId", me => { return ((OdtDomainObjectBase)(me as VFPTablesOperation)).DurableId;});
			// The base class registers its own getters after this class's, so a base key equal to
			// one added here would make Add throw.
			base.GetAttributeValue(dict);
		}

		/// <summary>
		/// Resets the domain object to its new state.
		/// </summary>
		protected override void OnUncache()
		{
			// Adds nothing of its own; resetting to the new state is left entirely to the base
			// class.
			base.OnUncache();
		}

		/// <summary>
		/// Set all attribute values.
		/// </summary>
		/// <param name="dict">attribute dictionary</param>
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			// Unlike GetAttributeValue, this uses the indexer, so an existing entry for the key is
			// replaced instead of throwing. Each lambda unboxes the value directly, so the boxed
			// type must match; for example, a boxed long passed for "tab_no" throws
			// InvalidCastException at (int)value.
			dict["rate_type"]                                  = (me, value) => { (me as VFPTablesOperation).RateType = (FlowRateType)value;};
			dict["output_glratio"]                             = (me, value) => { (me as VFPTablesOperation).GLRatioType = (GasOilRatioType)value;};
			dict["output_gwratio"]                             = (me, value) => { (me as VFPTablesOperation).GWRatioType = (GasWaterRatioType)value;};
			dict["reservoir_type"]                             = (me, value) => { (me as VFPTablesOperation).TableType = (ReservoirTableType)value;};
			dict["tab_no"]                                     = (me, value) => { (me as VFPTablesOperation).TableNumber = (int)value;};
			dict["gen_injection"]                              = (me, value) => { (me as VFPTablesOperation).GenerateInjectionTable = (bool)value;};
			dict["output_temperature"]                         = (me, value) => { (me as VFPTablesOperation).IncludeTemperature = (bool)value;};
			dict["use_elevation"]                              = (me, value) => { (me as VFPTablesOperation).UseElevation = (bool)value;};
			dict["well_head_elevation"]                        = (me, value) => { (me as VFPTablesOperation).WellHeadDepth = (double)value;};
			// The value must already be a SensitivityVariable facade; the property setter then
			// converts it to its impl form.
			dict["TableGeneratorSensitivityVariables:[con_name=LiquidRateCondition]"] = (me, value) => { (me as VFPTablesOperation).LiquidRateCondition = (SensitivityVariable)value;};
			dict["TableGeneratorSensitivityVariables:[con_name=GasRateCondition]"] = (me, value) => { (me as VFPTablesOperation).GasRateCondition = (SensitivityVariable)value;};
			dict["TableGeneratorSensitivityVariables:[con_name=PressureCondition]"] = (me, value) => { (me as VFPTablesOperation).PressureCondition = (SensitivityVariable)value;};
			dict["TableGeneratorSensitivityVariables:[con_name=GLRCondition]"] = (me, value) => { (me as VFPTablesOperation).GLRCondition = (SensitivityVariable)value;};
			dict["TableGeneratorSensitivityVariables:[con_name=GORCondition]"] = (me, value) => { (me as VFPTablesOperation).GORCondition = (SensitivityVariable)value;};
			dict["TableGeneratorSensitivityVariables:[con_name=OGRCondition]"] = (me, value) => { (me as VFPTablesOperation).OGRCondition = (SensitivityVariable)value;};
			dict["TableGeneratorSensitivityVariables:[con_name=LGRCondition]"] = (me, value) => { (me as VFPTablesOperation).LGRCondition = (SensitivityVariable)value;};
			dict["TableGeneratorSensitivityVariables:[con_name=GWRCondition]"] = (me, value) => { (me as VFPTablesOperation).GWRCondition = (SensitivityVariable)value;};
			dict["TableGeneratorSensitivityVariables:[con_name=WGRCondition]"] = (me, value) => { (me as VFPTablesOperation).WGRCondition = (SensitivityVariable)value;};
			dict["TableGeneratorSensitivityVariables:[con_name=WaterCutCondition]"] = (me, value) => { (me as VFPTablesOperation).WaterCutCondition = (SensitivityVariable)value;};
			// The base class runs last, so any key it also assigns overrides the setter registered
			// here.
			base.SetAttributeValue(dict);
		}

		// <summary>
		// Indicates whether the current object is equal to another object of the same type.
		// </summary>
		// <param name="o">An object to compare with this object.</param>
		// <returns>true if the current object is equal to the other parameter; otherwise, false.</returns>
		public override bool Equals(object o)
		{
			// as yields null both for a null argument and for an object of another type; the next
			// check separates the two cases.
			var other = o as VFPTablesOperation;
			// A non-null object of a different type is never equal, so it returns false before the
			// operator is consulted.
			if (o != null && other == null)
				return false;
			// Reached for a null argument or a VFPTablesOperation; Equals(null) returns whatever
			// the == helper gives for this and null.
			return this == other;
		}

		// <summary>
		// Returns the hash code for this instance
		// </summary>
		// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// The hash depends only on DurableId, so for hashed collections to behave, any two
			// objects the == helper treats as equal must share a DurableId.
			return DurableId.GetHashCode();
		}
		#endregion // public override methods

	#region Partial Methods
		/// <summary>
		/// The base initialization runs first; isCreate gates all work here, and isClone decides
		/// whether defaults and sensitivity variables are built.
		/// </summary>
		public override void Initialize(bool isCreate, bool isClone)
		{
			base.Initialize(isCreate, isClone);
			if (isCreate)
			{
				// A fresh 36-character GUID string is assigned on every creation, clones included,
				// so a clone never shares OperationID with its source.
				OperationID = Guid.NewGuid().ToString();
				// Only a brand-new, non-cloned operation gets the defaults and the eleven
				// sensitivity variables below; a clone keeps whatever the base initialization gave
				// it.
				if (!isClone)
				{
					// Default attributes.
					TableNumber = 1;
					RateType = FlowRateType.LiquidFlowRate;
					GLRatioType = GasOilRatioType.GOR;
					GWRatioType = GasWaterRatioType.WaterCut;
					TableType = ReservoirTableType.TableEclipse;
					// The domain-object host is fetched from the service locator once and reused
					// to get the SensitivityVariable facade accessor for every variable created
					// below.
					var host = NuSystem.GetService<IDomainObjectHost>();
					// Default sensitivity variables.
					// 1
					var sensitivityVariableLV = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
					// This first variable gets only a variable type and an operation link; it is
					// not stored in any property of this class, so it is tied to the operation
					// only through its Operation reference.
					sensitivityVariableLV.VariableType = SensitivityVariableType.varSensitivity;
					sensitivityVariableLV.Operation = this;
					// 2
					LiquidRateCondition = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
					LiquidRateCondition.ValuesType = SensValuesType.sensList;
					// Unit names group the conditions: "Rate" for the two rates, "Pressure" for
					// pressure, "Ratio" for GWR, GOR and GLR, and "Unitless" for water cut, WGR,
					// OGR and LGR.
					LiquidRateCondition.UnitMeasurementName = "Rate";
					LiquidRateCondition.VariableType = SensitivityVariableType.varSensitivity;
					LiquidRateCondition.PropertyName = CoreNames.LiquidQuantity;
					LiquidRateCondition.IsActive = true;
					LiquidRateCondition.Operation = this;
					LiquidRateCondition.PropertyOwner = this;
					// 3
					GasRateCondition = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
					GasRateCondition.ValuesType = SensValuesType.sensList;
					GasRateCondition.UnitMeasurementName = "Rate";
					GasRateCondition.VariableType = SensitivityVariableType.varSensitivity;
					GasRateCondition.PropertyName = CoreNames.GasQuantity;
					GasRateCondition.IsActive = true;
					GasRateCondition.Operation = this;
					GasRateCondition.PropertyOwner = this;
					// 4
					PressureCondition = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
					PressureCondition.ValuesType = SensValuesType.sensList;
					PressureCondition.UnitMeasurementName = "Pressure";
					PressureCondition.VariableType = SensitivityVariableType.varSensitivity;
					// Unlike the other conditions, the property name here is the literal
					// "Pressure" rather than a CoreNames constant.
					PressureCondition.PropertyName = "Pressure";
					PressureCondition.IsActive = true;
					PressureCondition.Operation = this;
					PressureCondition.PropertyOwner = this;
					// 5
					WaterCutCondition = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
					WaterCutCondition.ValuesType = SensValuesType.sensList;
					WaterCutCondition.UnitMeasurementName = "Unitless";
					WaterCutCondition.VariableType = SensitivityVariableType.varSensitivity;
					WaterCutCondition.PropertyName = CoreNames.WaterCut;
					WaterCutCondition.IsActive = true;
					WaterCutCondition.Operation = this;
					WaterCutCondition.PropertyOwner = this;
					// 6
					GWRCondition = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
					GWRCondition.ValuesType = SensValuesType.sensList;
					GWRCondition.UnitMeasurementName = "Ratio";
					GWRCondition.VariableType = SensitivityVariableType.varSensitivity;
					GWRCondition.PropertyName = CoreNames.GasWaterRatio;
					GWRCondition.IsActive = true;
					GWRCondition.Operation = this;
					GWRCondition.PropertyOwner = this;
					// 7
					WGRCondition = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
					WGRCondition.ValuesType = SensValuesType.sensList;
					WGRCondition.UnitMeasurementName = "Unitless";
					WGRCondition.VariableType = SensitivityVariableType.varSensitivity;
					WGRCondition.PropertyName = CoreNames.WaterGasRatio;
					WGRCondition.IsActive = true;
					WGRCondition.Operation = this;
					WGRCondition.PropertyOwner = this;
					// 8
					GORCondition = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
					GORCondition.ValuesType = SensValuesType.sensList;
					GORCondition.UnitMeasurementName = "Ratio";
					GORCondition.VariableType = SensitivityVariableType.varSensitivity;
					GORCondition.PropertyName = CoreNames.GasOilRatio;
					GORCondition.IsActive = true;
					GORCondition.Operation = this;
					GORCondition.PropertyOwner = this;
					// 9
					GLRCondition = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
					GLRCondition.ValuesType = SensValuesType.sensList;
					GLRCondition.UnitMeasurementName = "Ratio";
					GLRCondition.VariableType = SensitivityVariableType.varSensitivity;
					GLRCondition.PropertyName = CoreNames.GasLiquidRatio;
					GLRCondition.IsActive = true;
					GLRCondition.Operation = this;
					GLRCondition.PropertyOwner = this;
					// 10
					OGRCondition = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
					OGRCondition.ValuesType = SensValuesType.sensList;
					OGRCondition.UnitMeasurementName = "Unitless";
					OGRCondition.VariableType = SensitivityVariableType.varSensitivity;
					OGRCondition.PropertyName = CoreNames.OilGasRatio;
					OGRCondition.IsActive = true;
					OGRCondition.Operation = this;
					OGRCondition.PropertyOwner = this;
					// 11
					LGRCondition = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
					LGRCondition.ValuesType = SensValuesType.sensList;
					LGRCondition.UnitMeasurementName = "Unitless";
					LGRCondition.VariableType = SensitivityVariableType.varSensitivity;
					LGRCondition.PropertyName = CoreNames.LiquidGasRatio;
					LGRCondition.IsActive = true;
					LGRCondition.Operation = this;
					LGRCondition.PropertyOwner = this;

					// 1
					SensitivityList[0].IsActive = true;

					foreach (var sensitivity in SensitivityList)
					{
						if (sensitivity.IsActive && !DataHelper.IsNullObject(sensitivity.BaseObject) &&
							!DataHelper.IsNullObject(sensitivity.PropertyOwner))
						{
						}
					}
				}
			}
		}
		#endregion //Partial Methods

		#region Child SubClass
        internal override string GetValidationPath()
        {
            // Uses Name when it has any non-whitespace text; a null, empty or blank name falls
            // back to the generic VFP tables validation resource string.
            return !String.IsNullOrWhiteSpace(Name) ? Name : CoreResourceStrings.Validation_VFPTablesOperation;
        }
		
		/// <summary>
		/// Validation happens before any state changes, so a rejected context leaves Context,
		/// Producer and the branch end unchanged and returns false.
		/// </summary>
		public bool AssignContext(ModelItem proposedContext)
		{
			var successful = IsValidContextForBranchOperations(proposedContext);

			if (!successful)
			{
				return false;
			}

			Context = proposedContext;

			// Producer is updated only for a non-null context; a null context that passes
			// validation leaves the previous Producer in place.
			if (Context != null)
			{
				// as gives null when the context is not Equipment, so Producer becomes null rather
				// than the call throwing.
				Producer = Context as Equipment;
			}

			// Runs on every successful assignment, after Context and Producer have been updated.
			SetBranchEnd();

			// At this point successful is always true, since the false case returned earlier.
			return successful;
		}

        /// <summary>
        /// Tri-state override: null means no user choice, and the network is inspected instead.
        /// </summary>
        private bool? isUserAskingForInjectionWell;

        public bool? IsUserAskingForInjectionWell
        {
            get
            {
                return this.isUserAskingForInjectionWell;
            }
            set
            {
                // This setter performs no Util.WriteAccess check and only changes the in-memory
                // field, which is not one of the attributes exposed through the getter and setter
                // dictionaries.
                this.isUserAskingForInjectionWell = value;
            }
        }


        public bool IsInjectionWell
        {
            get
            {
                // The model check comes first, so without a model or default network the result is
                // false even when the user override is set to true.
                if (Model == null || Model.DefaultNetwork == null)
                {
                    return false;
                }

                // A non-null user choice wins over the network search; for example, false here
                // yields false even if an injection wellhead lies on the path.
                if (IsUserAskingForInjectionWell != null)
                {
                    return (bool)IsUserAskingForInjectionWell;
                }

                // Otherwise the default network is searched for paths from Producer to
                // BranchTerminator, with true passed as the third argument, and the result is true
                // if any item on them is an active WellHead flagged IsInjection. An injection
                // wellhead that is inactive does not count. GenerateInjectionTable is not
                // consulted here.
                return
                    Model.DefaultNetwork.FindPathsConnectingNodes(Producer, BranchTerminator, true)
                         .Any(x => x.IsActive && x is WellHead && ((WellHead)x).IsInjection);
            }
        }
        #endregion //Child SubClass

        #region Create Args
        /// <summary>
        /// Class is used as an argument to create VFPTablesOperation objects.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class VFPTablesOperationCreateArgs : ICreateArgs
        {
            #region Create arguments, if any
            /// <summary>
            /// Backing field for the create argument name, read and written through the lowercase
            /// name property below.
            /// </summary>
            private string m_Name;
            public string name { get { return m_Name; } set { m_Name = value; } }

            #endregion

            #region default constructor
            /// <summary>
            /// The parameterless constructor leaves name null until a caller sets it.
            /// </summary>
            public VFPTablesOperationCreateArgs() : base() { }
            #endregion //default constructor
        }
        #endregion //Create Args
	}
}
