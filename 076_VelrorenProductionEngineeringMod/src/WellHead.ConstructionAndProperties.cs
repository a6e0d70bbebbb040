/*
 * Exposes a wellhead as a facade over an IImplWellHead implementation object, plus gas-lift
 * helpers that choose fluids and values from the model's FluidType. Each property getter reads
 * straight from ImplWellHead, and each setter first calls Util.WriteAccess(this) and then writes
 * through. Reference-typed properties go through FacadeAccessor.Host.Admin, which turns
 * implementation objects into facades on read and facades back into implementation interfaces on
 * write. GetGasLiftInputOptionForModel decides whether the stored gas-lift option applies.
 * GetAssociatedFluid and SetAssociatedFluid then read or write the one fluid slot that matches the
 * model's fluid type, and the write runs inside a locked transaction.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Wellhead. Generated proxy code.
	/// </summary>
	public partial class WellHead : Equipment, IOperationContext, IFluidSource, INuIdentifiable, IHeatTransferAndFlowCorrelations, IHeatTransferOptionsOverridable, IFlowCorrelationOverridable, ICorrosionModel, IDeWaardCorrosionModelOverridable, ITpaCorrosionModelOverridable, IParameterKeyFromSubCode, IWellHead
	{
		/// <summary>
		/// Returns null unless the model is non-null, IsGood, and resolves to
		/// AssociateExistingFluid. A FluidType outside the four handled modes also gives null. Only
		/// black-oil models can fail the option test, because GetGasLiftInputOptionForModel reports
		/// AssociateExistingFluid for every other fluid type.
		/// </summary>
		public Fluid GetAssociatedFluid(Model model)
		{
            if (model != null && model.IsGood && GetGasLiftInputOptionForModel(model) == GasLiftInputOption.AssociateExistingFluid)
            {
                // Black-oil, compositional and MFL models each read their own slot on this
                // wellhead. PVT has no slot here, so its branch returns the model's
                // CurrentPVTFluid.
                if (model.FluidType == FluidMode.fluidBlackOil)
                    return this.AssociatedBlackOilFluid;
                else if (model.FluidType == FluidMode.fluidCompositional)
                    return this.AssociatedCompositionalFluid;
                else if (model.FluidType == FluidMode.fluidPVT)
                    return model.CurrentPVTFluid;
                else if (model.FluidType == FluidMode.fluidMFL)
                    return this.AssociatedMFLFluid;
            }
            //No fluid is needed
            return null;
        }

        /// <summary>
        /// Reads the stored GasLiftInputOption property directly and does not go through
        /// GetGasLiftInputOptionForModel. So a compositional model with UseGasSpecificGravity
        /// stored still gets GasSpecificGravity, even though GetGasLiftInputOptionForModel would
        /// report AssociateExistingFluid for it. Otherwise the value comes from the associated
        /// black-oil fluid, looked up through this wellhead's own Model rather than a model passed
        /// in.
        /// </summary>
        public double GetGasSpecificGravity()
        {
            if (GasLiftInputOption == GasLiftInputOption.UseGasSpecificGravity)
                return this.GasSpecificGravity;
            else if (this.Model.FluidType == FluidMode.fluidBlackOil)
                return this.AssociatedBlackOilFluid.GasSpecificGravity;
            else
            {
                // NaN means no gravity is available, which covers every non-black-oil model whose
                // option is not UseGasSpecificGravity. Callers must test with double.IsNaN, since
                // any ordinary comparison with NaN is false.
                return Double.NaN;
            }
        }

		/// <summary>
		/// The template check runs before any transaction is opened, so a template or built-in
		/// template fluid throws without locking or changing anything. A null fluid passes and
		/// clears the slot for the model's fluid type. A null model makes the whole call a no-op.
		/// </summary>
		public void SetAssociatedFluid(Model model, Fluid fluid)
		{
            if (fluid != null)
                if (fluid.IsBuiltinTemplate || fluid.IsTemplate)
                    throw new NotSupportedException("Gaslift cannot associate with a template fluid and therefore will not be linked.");

            // Each branch converts the fluid with "as". If the fluid's type does not match the
            // model's FluidType, for example a CompositionalFluid under a black-oil model, the
            // slot is set to null rather than rejected. A PVT model matches no branch, so no slot
            // is written, but the transaction is still locked and committed.
            if (model != null)
                using (INuTransaction tx = NuDataManager.NewTransaction())
                {
                    // Locks this wellhead in the transaction before any associated-fluid property
                    // is written.
                    tx.Lock(this);
                    if (model.FluidType == FluidMode.fluidBlackOil)
                        this.AssociatedBlackOilFluid = fluid as BlackOilFluid;
                    else if (model.FluidType == FluidMode.fluidCompositional)
                        this.AssociatedCompositionalFluid = fluid as CompositionalFluid;
                    else if (model.FluidType == FluidMode.fluidMFL)
                        this.AssociatedMFLFluid = fluid as MFLFluid;

                    // Commit is reached only after the selected branch has run; an exception from
                    // a setter leaves it uncalled.
                    tx.Commit();
                }
		}

        /// <summary>
        /// Only black-oil models use the stored GasLiftInputOption. A null model or any other fluid
        /// type always gets AssociateExistingFluid, because those modes have no separate
        /// specific-gravity input here.
        /// </summary>
        public GasLiftInputOption GetGasLiftInputOptionForModel(Model model)
        {
            if (model != null && model.FluidType == FluidMode.fluidBlackOil)
            {
                return this.GasLiftInputOption;
            }
            else
            {
                return GasLiftInputOption.AssociateExistingFluid;
            }
        }

        /// <summary>
        /// typeof(WellHead).Name is the fixed string "WellHead", so a derived runtime type still
        /// reports this class's name.
        /// </summary>
        public string TypeNameForValidation => typeof(WellHead).Name;

        /// <summary>
        /// True only for an object that is not a template and has UseDefaultCorrelation false.
        /// </summary>
        public bool ShouldCheckForTpaValidation
        {
            get
            {
                return !IsTemplate && !UseDefaultCorrelation;
            }
        }
        
        /// <summary>
        /// Inverted view of OverrideCorrosion. For example, setting UseDefaultCorrosionModel to
        /// true stores OverrideCorrosion = false, and it does so through the OverrideCorrosion
        /// setter, so the write-access call still runs.
        /// </summary>
        public bool UseDefaultCorrosionModel { get => !this.OverrideCorrosion; set => this.OverrideCorrosion = !value; }

        /// <summary>
        /// These defaults go through Network.Model, not this wellhead's own Model property. They
        /// dereference Network and its Model directly, whereas CanWriteCorrosionKeyword checks both
        /// for null first.
        /// </summary>
        public DeWaardCorrosionModel DefaultDeWaardCorrosionModel => this.Network.Model.DefaultDeWaardCorrosionModel;

        public TpaCorrosionModel DefaultTpaCorrosionModel => this.Network.Model.DefaultTpaCorrosionModel;

        public bool CanWriteCorrosionKeyword 
        {
            get
            {
                // A wellhead with no Network or no Model gives false rather than throwing.
                if (this.Network == null || this.Network.Model == null)
                    return false;
                else
                    return this.Network.Model.CanWriteCorrosionKeywordForWellsAndFlowlines;
            }
        }

        /// <summary>
        /// All three terms must hold. Because &amp;&amp; short-circuits, AllGasliftInjections is
        /// enumerated only for an advanced type that is not using a gas-lift valve. Any returns
        /// false for an empty collection, so with no injections the result is false.
        /// </summary>
        public bool UseGasLiftFixedInjectionInAdvancedWell =>
            IsAdvancedType()
            && !UseGasliftValve
            && AllGasliftInjections.Any(gs => gs.IsActive);

        /// <summary>
        /// Follows DefaultBorehole, then its CasingWellString, then that string's StreamOutlet.
        /// </summary>
        public Source CasingWellStringStreamOutlet => DefaultBorehole.CasingWellString.StreamOutlet;

        /// <summary>
        /// Maps a sub-code to a parameter key, and the bool says whether a mapping was found.
        /// Matching is exact and case-sensitive: "InnerTubingId" gives ("Inside_Diameter", true),
        /// while "innertubingid" falls through to (string.Empty, false). Callers should test the
        /// bool rather than the string.
        /// </summary>
        public (string, bool) GetPropertyKeyFromSubCode(string subCode)
        {
            switch (subCode)
            {
                case "InnerTubingId":
                    return ("Inside_Diameter", true);
                case "OuterTubingId":
                    return ("Outer_Diameter", true);
            }

            return (string.Empty, false);
        }

        /// <summary>
        /// <para>internal constructor to support <see cref="IDomainObject"/> creation chain 
        /// for domain objects managed by external hosts.</para>
        /// </summary>
        internal WellHead(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{
		}

		/// <summary>
		/// <para>internal constructor to support <see cref="IDomainObject"/> creation chain
		/// for domain objects managed by Engine.</para>
		/// </summary>
		internal WellHead(IDomainObjectImpl domainObjectImpl)
			: this(null, domainObjectImpl)
		{
		}

		/// <summary>
		/// thin cast wrapper of Implementation property.
		/// </summary>
		private IImplWellHead ImplWellHead => (IImplWellHead)Implementation;

		/// <summary>
		/// <para>Type of backing implementation object.</para>
		/// </summary>
		public new static Type InterfaceType => typeof(IImplWellHead);

        /// <summary>
        /// From here on, each getter returns the implementation's value unchanged. Each setter
        /// calls Util.WriteAccess(this) before assigning, so any checks or effects of that call
        /// come before the new value is stored.
        /// </summary>
        [Description("Alhanati stabilty check")]
        public bool AlhanatiCheck
        {
            get { return ImplWellHead.AlhanatiCheck; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.AlhanatiCheck = value;
            }
        }

        /// <summary>
        /// The Validator, DefaultValue and UnitMeasurement attributes are metadata for whoever
        /// reads them. The setter itself stores any double, including values outside the 173 to 373
        /// range.
        /// </summary>
        [UnitMeasurement("Temperature")]
        [Description("Ambient Temperature")]
        [Validator(Required = true, GreaterThan = 173, LessThan = 373)]
        [DefaultValue(288.706)]
        public double AmbientTemperature
        {
            get { return ImplWellHead.AmbientTemperature; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.AmbientTemperature = value;
            }
        }

        [Description("")]
        public BlackOilFluid AssociatedBlackOilFluid
        {
            // The setter casts the result of ToImpl to IImplBlackOilFluid with an explicit cast. A
            // null result passes the cast, but a non-null object of another type throws
            // InvalidCastException. The compositional and MFL properties below use the same
            // pattern.
            get { return FacadeAccessor.Host.Admin.ToFacade<BlackOilFluid>(ImplWellHead.AssociatedBlackOilFluid); }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.AssociatedBlackOilFluid = (IImplBlackOilFluid)(FacadeAccessor.Host.Admin.ToImpl(value));
            }
        }

        [Description("")]
        public CompositionalFluid AssociatedCompositionalFluid
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<CompositionalFluid>(ImplWellHead.AssociatedCompositionalFluid); }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.AssociatedCompositionalFluid = (IImplCompositionalFluid)(FacadeAccessor.Host.Admin.ToImpl(value));
            }
        }

        [Description("")]
        public MFLFluid AssociatedMFLFluid
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<MFLFluid>(ImplWellHead.AssociatedMFLFluid); }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.AssociatedMFLFluid = (IImplMFLFluid)(FacadeAccessor.Host.Admin.ToImpl(value));
            }
        }

        [Description("Check Valve Setting")]
        public CheckValveOptions CheckValveSetting
        {
            get { return ImplWellHead.CheckValveSetting; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.CheckValveSetting = value;
            }
        }

        [Description("Comments")]
        public string Comments
        {
            get { return ImplWellHead.Comments; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.Comments = value;
            }
        }

        [Description("Diagnostics calculation type")]
        public GLDiagnosticType DiagnosticsType
        {
            get { return ImplWellHead.DiagnosticsType; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.DiagnosticsType = value;
            }
        }

        [Description("Rate Type")]
        public FlowRateType FlowRateType
        {
            get { return ImplWellHead.FlowRateType; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.FlowRateType = value;
            }
        }

        [UnitMeasurement("Gas_Flowrate")]
        [Description("Gas flowrate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double GasFlowRate
        {
            get { return ImplWellHead.GasFlowRate; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.GasFlowRate = value;
            }
        }

        /// <summary>
        /// Raw stored option. GetGasLiftInputOptionForModel applies it only to black-oil models,
        /// while GetGasSpecificGravity reads this value directly.
        /// </summary>
        [Description("Gas Lift fluid input option")]
        public GasLiftInputOption GasLiftInputOption
        {
            get { return ImplWellHead.GasLiftInputOption; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.GasLiftInputOption = value;
            }
        }

        /// <summary>
        /// Declared range is above 0 and at most 2, but it is not enforced here.
        /// GetGasSpecificGravity returns this value only when GasLiftInputOption is
        /// UseGasSpecificGravity.
        /// </summary>
        [UnitMeasurement("Gas_Gravity")]
        [Description("Gas Specific Gravity")]
        [Validator(Required = true, GreaterThan = 0, LessThanOrEqualTo = 2)][Sensitivity("sggas", "gaslift")]
        [SensitivityResourceKey("SV_Injection_gas_sg")]
        public double GasSpecificGravity
        {
            get { return ImplWellHead.GasSpecificGravity; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.GasSpecificGravity = value;
            }
        }

        [Description("Is Built-in Template")]
        public bool IsBuiltinTemplate
        {
            get { return ImplWellHead.IsBuiltinTemplate; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.IsBuiltinTemplate = value;
            }
        }

        [Description("Injection through outer tubing for concentric tubing")]
        public bool IsInjectionThroughOuterTubing
        {
            get { return ImplWellHead.IsInjectionThroughOuterTubing; }
            set
            {
                Util.WriteAccess(this);
                // The old value is captured before the write so that
                // OnIsInjectionThroughOuterTubingChanged receives the previous state. It runs
                // after the new value is stored, and it runs even when the value is unchanged.
                var oldValue = ImplWellHead.IsInjectionThroughOuterTubing;
                ImplWellHead.IsInjectionThroughOuterTubing = value;
                this.OnIsInjectionThroughOuterTubingChanged(oldValue);
            }
        }

        [Description("Is Multi pointing used for GDIA")]
        public bool IsMultiPointing
        {
            get { return ImplWellHead.IsMultiPointing; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.IsMultiPointing = value;
            }
        }

        /// <summary>
        /// Read by ShouldCheckForTpaValidation, where a template never needs the TPA check.
        /// </summary>
        [Description("True if this is a template")]
        public bool IsTemplate
        {
            get { return ImplWellHead.IsTemplate; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.IsTemplate = value;
            }
        }

        [UnitMeasurement("Liquid_Flowrate")]
        [Description("Liquid flowrate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double LiquidFlowRate
        {
            get { return ImplWellHead.LiquidFlowRate; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.LiquidFlowRate = value;
            }
        }

        [UnitMeasurement("Mass_Flowrate")]
        [Description("Mass flowrate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double MassFlowRate
        {
            get { return ImplWellHead.MassFlowRate; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.MassFlowRate = value;
            }
        }

        /// <summary>
        /// Minimum and maximum injection rates are set independently. No shown setter keeps
        /// MinimumInjectionRate at or below MaximumInjectionRate.
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        [Description("Maximum injection rate")]
        [DefaultValue(4.9161192)][Sensitivity("maxflowrate", "gaslift")]
        [SensitivityResourceKey("SV_Maximum_Injection_Rate")]
        public double MaximumInjectionRate
        {
            get { return ImplWellHead.MaximumInjectionRate; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.MaximumInjectionRate = value;
            }
        }

        [UnitMeasurement("Gas_Flowrate")]
        [Description("Minimum injection rate")]
        [DefaultValue(0.03277413)][Sensitivity("minflowrate", "gaslift")]
        [SensitivityResourceKey("SV_Minimum_Injection_Rate")]
        public double MinimumInjectionRate
        {
            get { return ImplWellHead.MinimumInjectionRate; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.MinimumInjectionRate = value;
            }
        }

        [UnitMeasurement("Differential_Pressure")]
        [Description("Minimum valve injection DP")]
        [DefaultValue(1034214)][Sensitivity("DP", "gaslift")]
        [SensitivityResourceKey("SV_Surface_gas_injection_MinValveInjectionDP")]
        public double MinValveInjectionDP
        {
            get { return ImplWellHead.MinValveInjectionDP; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.MinValveInjectionDP = value;
            }
        }

        /// <summary>
        /// This is the model used by GetGasSpecificGravity. It is separate from Network.Model,
        /// which supplies the corrosion defaults and CanWriteCorrosionKeyword.
        /// </summary>
        [Description("")]
        public Model Model
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<Model>(ImplWellHead.Model); }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.Model = (IImplModel)(FacadeAccessor.Host.Admin.ToImpl(value));
            }
        }

        [Description("Operating valve type")]
        public NitrogenTemperatureCorrectionType NitrogenCorrectionType
        {
            get { return ImplWellHead.NitrogenCorrectionType; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.NitrogenCorrectionType = value;
            }
        }

        /// <summary>
        /// Asks the host for a WellHead facade built from a null implementation. The property is
        /// virtual, so subclasses can supply their own.
        /// </summary>
        public virtual WellHead NullObject => FacadeAccessor.Host.Admin.ToFacade<WellHead>((IDomainObjectImpl)null);

        [Description("")]
        public FlowCorrelation OverrideCorrelation
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<FlowCorrelation>(ImplWellHead.OverrideCorrelation); }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.OverrideCorrelation = (IImplFlowCorrelation)(FacadeAccessor.Host.Admin.ToImpl(value));
            }
        }

        /// <summary>
        /// Backing flag for UseDefaultCorrosionModel, which reads and writes its negation.
        /// </summary>
        [Description("")]
        public bool OverrideCorrosion
        {
            get { return ImplWellHead.OverrideCorrosion; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.OverrideCorrosion = value;
            }
        }

        [Description("")]
        public DeWaardCorrosionModel OverrideDeWaardCorrosionModel
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<DeWaardCorrosionModel>(ImplWellHead.OverrideDeWaardCorrosionModel); }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.OverrideDeWaardCorrosionModel = (IImplDeWaardCorrosionModel)(FacadeAccessor.Host.Admin.ToImpl(value));
            }
        }

        [Description("")]
        public TpaCorrosionModel OverrideTpaCorrosionModel
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<TpaCorrosionModel>(ImplWellHead.OverrideTpaCorrosionModel); }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.OverrideTpaCorrosionModel = (IImplTpaCorrosionModel)(FacadeAccessor.Host.Admin.ToImpl(value));
            }
        }

        [Description("")]
        public HeatTransferOptions OverrideTransferOptions
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<HeatTransferOptions>(ImplWellHead.OverrideTransferOptions); }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.OverrideTransferOptions = (IImplHeatTransferOptions)(FacadeAccessor.Host.Admin.ToImpl(value));
            }
        }

        [Description("Annular lift gas pressure gradient method")]
        public PressureGradientType PressureGradientType
        {
            get { return ImplWellHead.PressureGradientType; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.PressureGradientType = value;
            }
        }

        [UnitMeasurement("Pressure")]
        [Description("Surface injection pressure")][Sensitivity("chp", "gaslift")]
        [SensitivityResourceKey("SV_Surface_gas_injection_pressure")]
        public double SurfaceGasPressure
        {
            get { return ImplWellHead.SurfaceGasPressure; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.SurfaceGasPressure = value;
            }
        }

        [UnitMeasurement("Temperature")]
        [Description("Surface injection temperature")][Sensitivity("temperature", "gaslift")]
        [SensitivityResourceKey("SV_Surface_gas_injection_temperature")]
        public double SurfaceGasTemperature
        {
            get { return ImplWellHead.SurfaceGasTemperature; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.SurfaceGasTemperature = value;
            }
        }

        [UnitMeasurement("Gas_Flowrate")]
        [Description("Target injection gas rate")][Sensitivity("flowrate", "gaslift")]
        [SensitivityResourceKey("SV_Surface_gas_injection_TargetInjectionRate")]
        public double TargetInjectionRate
        {
            get { return ImplWellHead.TargetInjectionRate; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.TargetInjectionRate = value;
            }
        }

        [UnitMeasurement("Length")]
        [Description("Temperature correction starting depth")]
        [DefaultValue(0)]
        public double TempCorrectionStartingDepth
        {
            get { return ImplWellHead.TempCorrectionStartingDepth; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.TempCorrectionStartingDepth = value;
            }
        }

        [Description("Wellhead temperature correction")]
        public bool TemperatureCorrection
        {
            get { return ImplWellHead.TemperatureCorrection; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.TemperatureCorrection = value;
            }
        }

        [UnitMeasurement("Temperature")]
        [Description("Test rack temperature")]
        [DefaultValue(288.706)]
        public double TestRackTemperature
        {
            get { return ImplWellHead.TestRackTemperature; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.TestRackTemperature = value;
            }
        }

        [Description("Throttling option")]
        public Throttling ThrottlingOption
        {
            get { return ImplWellHead.ThrottlingOption; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.ThrottlingOption = value;
            }
        }

        [Description("Tubing config")]
        public TubingConfigType TubingConfig
        {
            get { return ImplWellHead.TubingConfig; }
            set
            {
                Util.WriteAccess(this);
                // Same order as IsInjectionThroughOuterTubing: capture the old value, store the
                // new one, then call TubingConfigOnChanged with the old value, even if nothing
                // changed.
                var oldValue = ImplWellHead.TubingConfig;
                ImplWellHead.TubingConfig = value;
                this.TubingConfigOnChanged(oldValue);
            }
        }

        [UnitMeasurement("Dimensionless")]
        [Description("Valve tuning factor")]
        [DefaultValue(1)]
        public double TuningFactor
        {
            get { return ImplWellHead.TuningFactor; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.TuningFactor = value;
            }
        }

        [Description("Use gaslift valve instead of port")]
        public bool UseGasliftValve
        {
            get { return ImplWellHead.UseGasliftValve; }
            set
            {
                Util.WriteAccess(this);
                // ActivateGasliftValveChanged gets the previous value after the new one is stored.
                // UseGasliftValve also feeds UseGasLiftFixedInjectionInAdvancedWell, which is
                // false whenever this flag is true.
                var oldValue = ImplWellHead.UseGasliftValve;
                ImplWellHead.UseGasliftValve = value;
                this.ActivateGasliftValveChanged(oldValue);
            }
        }

        [UnitMeasurement("Measured_Depth")]
        [Description("Wellhead Depth")]
        public double WellheadDepth
        {
            get { return ImplWellHead.WellheadDepth; }
            set
            {
                Util.WriteAccess(this);
                ImplWellHead.WellheadDepth = value;
            }
        }
    }
}
