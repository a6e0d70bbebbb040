/*
 * Defines a gas-lift diagnostics operation on a single branch. One partial half adds behaviour: a
 * pressure-iteration test, a validation label, a sensitivity variable on fresh creation, defaults
 * copied from a well head, and boundary conditions kept in step with the context well's inflows.
 * The other half exposes typed properties that read from and write to an implementation object,
 * and every setter checks write access first. LoadBoundaryConditionsFromModel calls
 * SetOperationDefaultValues and then reloads boundary conditions in its own transaction.
 * Name-keyed getter and setter dictionaries reach the same properties generically, equality goes
 * through a shared helper, and the hash comes from DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
namespace Velroren.Production.Engineering.Model.StandardDomain {
	[Serializable]
	[System.ComponentModel.Description("")]
	[ExcludeFromCodeCoverage]
	public partial class GLDiagnosticsOperation : SingleBranchOperation, IOperationOutletPressure, IGLDiagnosticsOperation{				
		public override bool isPressureIteration()
		{
			// True only when the calculated variable is inlet pressure; every other
			// CalcVariableType returns false.
			return CalculationVariableType == CalcVariableType.calcInletPressure;
		}
		internal override string GetValidationPath()
		{
			// A null, empty or whitespace Name falls back to a resource string, so validation
			// always has a label.
			return string.IsNullOrWhiteSpace(Name) ? CoreResourceStrings.Validation_GLDiagnosticsOperation : Name;
		}
	
		public override void Initialize(bool isCreate, bool isClone)
		{
			base.Initialize(isCreate, isClone);
			// Loading an existing object (isCreate false) or cloning (isClone true) returns here,
			// so a sensitivity variable is created only for a brand-new, non-cloned operation.
			if (!isCreate || isClone) return;
			var context = NuSystem.GetService<IDomainObjectHost>();
			// The variable is created in this operation's DataSource, marked as a sensitivity
			// variable and linked back to this operation.
			var sensVar = SensitivityVariableAccessor.GetFacadeAccessor(context).Create(DataSource);
			sensVar.VariableType = SensitivityVariableType.varSensitivity;
			sensVar.Operation = this;
		}
		public override void LoadBoundaryConditionsFromModel(Func<INuTransaction> transFactory, ICollection<BoundaryPair> boundaryPairs)
		{
			// Only a WellHead producer supplies defaults; any other producer, including null,
			// leaves the operation unchanged.
			if (!((Producer is WellHead))) return;
		
			// forceIt is true here, so gas specific gravity is overwritten from the well and the
			// FrictionElevation default is not applied.
			SetOperationDefaultValues(Producer as WellHead, true);
			// The reload runs in its own transaction and is committed only after it finishes;
			// transFactory and boundaryPairs are not used.
			using (var trans = NuDataManager.NewTransaction())
			{
				ReLoadBoundaryConditionsFromModel(this);
				trans.Commit();
			}
		}
		public override void SetOperationDefaultValues(WellHead wellHead, bool forceIt)
		{
			// With no well head there is nothing to copy defaults from.
			if (wellHead == null)
				return;
	
			using (var trans = NuDataManager.NewTransaction())
			{
				// The operation is locked in the transaction before any of its properties are
				// written.
				trans.Lock(this);
				SetTaskOutletPressure(this, forceIt);
				SetOrResetBranchEnd(forceIt);
				// NaN marks an unset value, so only empty fields take the well's value and user
				// entries survive; gas specific gravity is also replaced when forceIt is true,
				// e.g. 0.7 becomes the well's 0.65 with forceIt true but stays 0.7 with forceIt
				// false.
				if (double.IsNaN(SurfaceGasPressure))
					SurfaceGasPressure = wellHead.SurfaceGasPressure;
				if (double.IsNaN(SurfaceGasTemperature))
					SurfaceGasTemperature = wellHead.SurfaceGasTemperature;
				if (double.IsNaN(GasSpecificGravity) || forceIt)
					GasSpecificGravity = wellHead.GetGasSpecificGravity();
				if (double.IsNaN(TargetInjectionRate))
					TargetInjectionRate = wellHead.TargetInjectionRate;//add target injection rate for well if its not set already
				if (double.IsNaN(MinValveInjectionDP))
					MinValveInjectionDP = wellHead.MinValveInjectionDP;
				// Unlike the NaN-guarded fields, the gradient type is reset whenever forceIt is
				// false, even if it was already set.
				if (!forceIt)		// Only set it when creation of Lift-gas Diagnostics
					PressureGradientType = PressureGradientType.FrictionElevation;		// default to FrictionElevation Gradient
				trans.Commit();
			}
		}
		public override void CreateWellBoundaryCondition(WellHead well,  [JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			// Acts only for the well this operation is bound to through Context; null and other
			// wells are ignored.
			if (well != null && well == Context)
			{
				foreach (var inflow in well.Inflows)
				{
					// An inflow counts as covered when some boundary condition's node has its
					// DurableId; only uncovered inflows get a new condition, so repeated calls add
					// no duplicates.
					var isNoConnectInflow = BoundaryConditions.Any(bc => bc.BoundaryNode.DurableId == inflow.DurableId);
					if (!isNoConnectInflow)
						CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
				}
				// Second pass: a boundary condition whose node matches none of the well's current
				// inflows is removed.
				foreach (var bc in BoundaryConditions)
				{
					var outflows = well.Inflows.Any(inflow => bc.BoundaryNode.DurableId == inflow.DurableId);
					if (!outflows)
					{
						// Deletion uses the ambient transaction and locks the condition before
						// deleting it.
						var trans = HostingUtil.CheckTransaction();
						trans.Lock(bc);
						Infrastructure.Toolkit.Common.FacadeAccessor.Delete(bc);
					}
				}
			}
		}
		
		public override BoundaryPair CreateInflowBoundaryCondition(WellHead well, FluidLink inflow,  [JetBrains.Annotations.NamedParameter] ICollection<BoundaryPair> boundaryPairs)
		{
			// Returns null for any well other than the context, so callers must handle a null
			// result.
			if (Context != (ModelItem) well)
				return null;
			var bc = base.CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
			// The base call creates the condition; InitializeFlowBoundaryCondition then fills it
			// in for this operation, well and inflow.
			InitializeFlowBoundaryCondition(this, well, inflow, bc);
			return bc;
		}
		
		 public override void AddAdditionalVariablesToResults(List<string> systemVarList)
		{
			base.AddAdditionalVariablesToResults(systemVarList);
			// Only the first sensitivity entry is used, and it is added only when it has a base
			// object and a non-blank display name, formatted as "BaseObjectName.PropertyName",
			// e.g. "Well1.Pressure".
			var sensitivityVariable = SensitivityList[0];
			if (sensitivityVariable != null && sensitivityVariable.BaseObject != null && !string.IsNullOrWhiteSpace(sensitivityVariable.DisplayName))
			{
				systemVarList.Add(sensitivityVariable.BaseObject.Name + "." + sensitivityVariable.PropertyName);
			}
		
		}
		
	}
	public partial class GLDiagnosticsOperation {
		/// <summary>
		/// Diagnostic output variables returned through AdditionalOutputVariables; each pairs a
		/// result key with a display label and an output category.
		/// </summary>
		private readonly static IOutputVariable[] OutputVariables = new IOutputVariable[]{
			new OutputVariable("WQGasDP", "WQGasDP", "", OutputVariableType.MiscFluidOutput),
			new OutputVariable("WQGasMissedInterval", "Gas Valve Missed", "", OutputVariableType.MiscFluidOutput),
			new OutputVariable("WQDiagMsg", "Diag Message String", "", OutputVariableType.MiscFluidOutput),
			new OutputVariable("WQConvergeStatus", "Diag Convergence Status", "", OutputVariableType.MiscFluidOutput),
			new OutputVariable("WQMaxTubingPress", "Max Tubing Pressure", "", OutputVariableType.MiscFluidOutput),
			new OutputVariable("DiagSolveIterations", "Diag Solver Iterations", "", OutputVariableType.MainOutput),
			new OutputVariable("WQTubingFailPress", "Tubing Pressure at CP", "", OutputVariableType.MainOutput),
			new OutputVariable("WQAnnulusFailPress", "Annulus Pressure at CP", "", OutputVariableType.MainOutput)
		};

		internal GLDiagnosticsOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {
		}
		/// <summary>
		/// The base receives a null facade accessor.
		/// </summary>
		internal GLDiagnosticsOperation(IDomainObjectImpl domainObjectImpl) : base((IFacadeAccessor) null, domainObjectImpl) {
		}

		private IImplGLDiagnosticsOperation Impl {
			// Casts the shared Implementation to the diagnostics interface; every property below
			// reads and writes through it.
			get { return (IImplGLDiagnosticsOperation) Implementation; }
		}

		public static Type InterfaceType {
			get { return typeof(IImplGLDiagnosticsOperation); }
		}
		
		// Impl
		[System.ComponentModel.Description("Diagnostics calculation type")]
		public GLDiagnosticType DiagnosticsType {
			get { return Impl.DiagnosticsType; }
			set {
				// Each setter calls WriteAccess before assigning to Impl; the getters make no such
				// check.
				DataObjectManagement.Util.WriteAccess(this);
				Impl.DiagnosticsType = value;
			}
		}
		[UnitMeasurement("Gas_Gravity")]
		[System.ComponentModel.Description("Gas Specific Gravity")]
		public double GasSpecificGravity {
			get { return Impl.GasSpecificGravity; }
			set {
				DataObjectManagement.Util.WriteAccess(this);
				Impl.GasSpecificGravity = value;
			}
		}
		[UnitMeasurement("Differential_Pressure")]
		[System.ComponentModel.Description("Minimum valve injection DP")]
		public double MinValveInjectionDP {
			get { return Impl.MinValveInjectionDP; }
			set {
				DataObjectManagement.Util.WriteAccess(this);
				Impl.MinValveInjectionDP = value;
			}
		}
		
		
		public virtual GLDiagnosticsOperation NullObject {
			// Asks the host admin for the facade of a null implementation of this type instead of
			// returning a C# null.
			get { return this.FacadeAccessor.Host.Admin.ToFacade<GLDiagnosticsOperation>(null); }
		}
		
		[UnitMeasurement("Pressure")]
		[System.ComponentModel.Description("Outlet pressure")]
        [Validator(GreaterThanOrEqualTo = 0)]
		public double OutletPressure {
			get { return Impl.OutletPressure; }
			set {
				DataObjectManagement.Util.WriteAccess(this);
				Impl.OutletPressure = value;
			}
		}		
		[System.ComponentModel.Description("Annular lift gas pressure gradient method")]
		public PressureGradientType PressureGradientType {
			get { return Impl.PressureGradientType; }
			set {
				DataObjectManagement.Util.WriteAccess(this);
				Impl.PressureGradientType = value;
			}
		}		
        [UnitMeasurement("Pressure")]
        [System.ComponentModel.Description("Surface gas injection pressure")]
        [Validator(GreaterThanOrEqualTo = 0)]
		public double SurfaceGasPressure {
			get { return Impl.SurfaceGasPressure; }
			set {
				DataObjectManagement.Util.WriteAccess(this);
				Impl.SurfaceGasPressure = value;
			}
		}
		
        [UnitMeasurement("Temperature")]
        [System.ComponentModel.Description("Surface gas injection temperature")]
        [Validator(GreaterThanOrEqualTo = 0)]
		public double SurfaceGasTemperature {
			get { return Impl.SurfaceGasTemperature; }
			set {
				DataObjectManagement.Util.WriteAccess(this);
				Impl.SurfaceGasTemperature = value;
			}
		}
		[UnitMeasurement("Gas_Flowrate")]
		[System.ComponentModel.Description("Injection gas rate")]
        [Validator(GreaterThanOrEqualTo = 0)]
		public double TargetInjectionRate {
			get { return Impl.TargetInjectionRate; }
			set {
				DataObjectManagement.Util.WriteAccess(this);
				Impl.TargetInjectionRate = value;
			}
		}	
		[System.ComponentModel.Description("Throttling option")]
		public Throttling ThrottlingOption {
			get { return Impl.ThrottlingOption; }
			set {
				DataObjectManagement.Util.WriteAccess(this);
				Impl.ThrottlingOption = value;
			}
		}		
		/// <summary>
		/// Registers a getter for each property by name. DurableId is added only if absent, because
		/// Add throws on a duplicate key, and the base runs last to add inherited attributes.
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, Getter> dict){
			dict.Add("OutletPressure", me => ((GLDiagnosticsOperation)me).OutletPressure);
			dict.Add("SurfaceGasTemperature", me => ((GLDiagnosticsOperation)me).SurfaceGasTemperature);
			dict.Add("SurfaceGasPressure", me => ((GLDiagnosticsOperation)me).SurfaceGasPressure);
			dict.Add("TargetInjectionRate", me => ((GLDiagnosticsOperation)me).TargetInjectionRate);
			dict.Add("GasSpecificGravity", me => ((GLDiagnosticsOperation)me).GasSpecificGravity);
			dict.Add("MinValveInjectionDP", me => ((GLDiagnosticsOperation)me).MinValveInjectionDP);
			dict.Add("DiagnosticsType", me => ((GLDiagnosticsOperation)me).DiagnosticsType);
			dict.Add("ThrottlingOption", me => ((GLDiagnosticsOperation)me).ThrottlingOption);
			dict.Add("PressureGradientType", me => ((GLDiagnosticsOperation)me).PressureGradientType);
			if(!dict.ContainsKey("DurableId") )
				dict.Add("DurableId", me => ((GLDiagnosticsOperation)me).DurableId);
			base.GetAttributeValue(dict);
		}
		
		
		protected override void OnUncache() {			
			base.OnUncache();
		}
		/// <summary>
		/// The indexer overwrites existing entries, and the base runs afterwards, so a base entry
		/// with the same key replaces these. Each value is cast to the property's type, so a boxed
		/// int passed for OutletPressure throws InvalidCastException.
		/// </summary>
		protected override void SetAttributeValue(IDictionary<string, Setter> dict){
			dict["OutletPressure"] = (me, value) => ((GLDiagnosticsOperation)me).OutletPressure = (double) value;
			dict["SurfaceGasTemperature"] = (me, value) => ((GLDiagnosticsOperation)me).SurfaceGasTemperature = (double) value;
			dict["SurfaceGasPressure"] = (me, value) => ((GLDiagnosticsOperation)me).SurfaceGasPressure = (double) value;
			dict["TargetInjectionRate"] = (me, value) => ((GLDiagnosticsOperation)me).TargetInjectionRate = (double) value;
			dict["GasSpecificGravity"] = (me, value) => ((GLDiagnosticsOperation)me).GasSpecificGravity = (double) value;
			dict["MinValveInjectionDP"] = (me, value) => ((GLDiagnosticsOperation)me).MinValveInjectionDP = (double) value;
			dict["DiagnosticsType"] = (me, value) => ((GLDiagnosticsOperation)me).DiagnosticsType = (GLDiagnosticType) value;
			dict["ThrottlingOption"] = (me, value) => ((GLDiagnosticsOperation)me).ThrottlingOption = (Throttling) value;
			dict["PressureGradientType"] = (me, value) => ((GLDiagnosticsOperation)me).PressureGradientType = (PressureGradientType) value;
			base.SetAttributeValue(dict);
		}

		public override bool Equals(object o)
		{
			// A non-null object of another type is unequal; otherwise the == operator decides,
			// which also covers a null argument.
			var other = o as GLDiagnosticsOperation;
			if (o != null && (object) other == null)
				return false;
			return this == other;
		}

		public override int GetHashCode()
		{
			// The hash depends only on DurableId.
			return DurableId.GetHashCode();
		}

		public static bool operator !=(GLDiagnosticsOperation left, GLDiagnosticsOperation right)
		{
			return !(left == right);
		}

		public static bool operator ==(GLDiagnosticsOperation left, GLDiagnosticsOperation right)
		{
			// Both operators defer to the shared domain-object equality helper.
			return OdtDomainObjectBase.OperatorEqualEqualHelper<GLDiagnosticsOperation>(left, right);
		}
		
		/// <summary>
		/// Requires a required value of at least 1.0 with ten significant digits; the other bounds
		/// are set to NaN.
		/// </summary>
		private static ValidationRule GasSpecificGravityValidationRule = new ValidationRule(){DisplayPropertyName = "GasSpecificGravity"		, GreaterThan = double.NaN, GreaterThanOrEqualTo = 1.0, LessThan = double.NaN, LessThanOrEqualTo = double.NaN, NumberOfSignificantDigits = 10, Required = true, UnitMeasurement = "Gas_Gravity"		};

        public override IEnumerable<Tuple<string, string, double>> AdditionalScalarResults {
            get
            {
                // WQGasDP carries the numeric value of the DiagnosticsType enum (a member with
                // value 2 gives 2.0), and WQTubingFailPress carries the reservoir pressure from
                // GasliftOperationExtension.
                return new[] {
                    new Tuple<string, string, double>("WQGasDP", "Pressure", (double)DiagnosticsType),
                    new Tuple<string, string, double>("WQTubingFailPress", "Pressure", GasliftOperationExtension.GetReservoirPressure(this))
                };
            }
        }

        /// <summary>
        /// Option keys exposed as constants.
        /// </summary>
        public const string SimulationOptionKey = "OV_DIAGNOSTICS_SIMULATION_OPTION";

        public const string ReservoirPressureKey = "OV_RESERVOIR_PRESSURE";

        public override IEnumerable<IOutputVariable> AdditionalOutputVariables => OutputVariables;

    }
}
