/*
 * Models a boundary piece of network equipment that feeds fluid in: it takes no incoming
 * connections, has one outlet port, and its pressure, temperature, rates, phase ratios and
 * associated fluids are facade properties backed by an implementation object, with each setter
 * checking write access first. Initialize prepares a PQ curve or boundary conditions and hooks
 * Changing, so that a change to any associated fluid property (re)subscribes to that fluid, whose
 * later changes stamp UpdateDate. GetBoundaryCondition derives the boundary kind from which values
 * are not NaN. Attribute dictionaries expose the properties by key, and fluid assignment and
 * copying run in transactions that lock this object.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using JetBrains.Annotations;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;


    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;


    [ExcludeFromCodeCoverage]
    [Description("")]
    [Serializable]
    public partial class Source : Equipment, IOperationContext, IOverrideFluidSource, IFluidRatios, IFluidSource, INuIdentifiable, ISource
    {
        /// <summary>
        /// CreateArgs for instances of StandardDomain/Source.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class SourceCreateArgs : ICreateArgs
        {
            private string m_Name;
            public string name { get { return this.m_Name; } set { this.m_Name = value; } }
        }

        /// <summary>
        /// Cached fluid collection; OnUncache resets it to null when the object leaves the cache.
        /// </summary>
        private IDomainObjectCollection<Fluid> fluids;

        /// <summary>
        /// Hands both the facade accessor and the implementation to the Equipment base, which the
        /// property accessors below then read through.
        /// </summary>
        internal Source(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Same as the two-argument form, but the base class receives a null facade accessor.
        /// </summary>
        internal Source(IDomainObjectImpl domainObjectImpl)
            : base((IFacadeAccessor)null, domainObjectImpl)
        {
        }

        /// <summary>
        /// Zero means nothing may connect into a source; flow only starts here.
        /// </summary>
        public override int MaximumIncomingConnections { get { return 0; } }
        /// <summary>
        /// A source has no inlet, so reading this throws instead of returning a port index; callers
        /// must not ask a source for its inlet.
        /// </summary>
        public override int InletPort { get { throw new NotSupportedException("Source.InletPort"); } }
        /// <summary>
        /// The single outlet is port 0.
        /// </summary>
        public override int OutletPort { get { return 0; } }

        /// <summary>
        /// The base runs first so that Network, DataSource and the implementation are ready for the
        /// branches below. A clone rebuilds its boundary conditions, but only when it already sits
        /// in a network. A fresh create gets a new PQ curve built from DataSource. When neither
        /// flag is set, both steps are skipped.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            if (isClone)
            {
                if (Network != null)
                {
                    CreateBoundaryConditions();
                }
            }
            else if (isCreate)
            {
                var host = NuSystem.GetService<IDomainObjectHost>();
                PQCurve = PQCurveAccessor.GetFacadeAccessor(host).Create(DataSource);
            }

            // Subscribed on every path, including clones, so that later changes to associated
            // fluid properties are always seen.
            this.Changing += this.OnChanging;

            // OnChanging only reacts to later assignments, so under this feature the fluids
            // already associated at load time are hooked here.
            if (Model.PwiAsNeededFeature)
            {
                this.AdaptFluid(this.AssociatedBlackOilFluid);
                this.AdaptFluid(this.AssociatedCompositionalFluid);
                this.AdaptFluid(this.AssociatedMFLFluid);
            }
        }

        /// <summary>
        /// A property change may name several properties at once, so each associated fluid name is
        /// checked on its own and that fluid is re-hooked. The event is then always forwarded to
        /// OnEquipmentPropertyChange, whatever else changed.
        /// </summary>
        private void OnChanging(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Any(x => x == "AssociatedBlackOilFluid"))
                this.AdaptFluid(this.AssociatedBlackOilFluid);

            if (e.PropertyNames.Any(x => x == "AssociatedCompositionalFluid"))
                this.AdaptFluid(this.AssociatedCompositionalFluid);

            if (e.PropertyNames.Any(x => x == "AssociatedMFLFluid"))
                this.AdaptFluid(this.AssociatedMFLFluid);

            this.OnEquipmentPropertyChange(sender, e);
        }

        /// <summary>
        /// Stamps UpdateDate with the current UTC time, wrapped by
        /// TransactionHelper.InsideTransaction so that the write happens within a transaction on
        /// this object.
        /// </summary>
        private void NotifyChanged()
        {
            TransactionHelper.InsideTransaction(this, m => this.UpdateDate = DateTime.UtcNow);
        }

        /// <summary>
        /// Removing before adding keeps one handler per fluid, so calling this again for the same
        /// fluid, as Initialize and OnChanging can both do, does not fire OnFluidChanged twice.
        /// </summary>
        private void AdaptFluid(Fluid fluid)
        {
            // Returns early when that kind of fluid is not associated, for example when no MFL
            // fluid is set.
            if (fluid == null)
                return;

            // Detach from older event handler
            fluid.FluidChanged -= this.OnFluidChanged;

            // (Re)attach to changed event handler
            fluid.FluidChanged += this.OnFluidChanged;
        }

        /// <summary>
        /// Any change inside a hooked fluid marks this source as changed by refreshing its
        /// UpdateDate.
        /// </summary>
        private void OnFluidChanged(object sender, EventArgs e)
        {
            this.NotifyChanged();
        }

        /// <summary>
        /// Suspends sending notifications to clients about property value
        /// changes.
        /// </summary>
        /// <remarks>
        /// Notification resumes when the caller releases (calls Dispose() on)
        /// the returned handle (which can be with <c>using(...) {...}</c>
        /// syntax).
        /// </remarks>
        /// <returns>
        /// An <see cref="IDisposable"/> token to release to resume sending
        /// notifications.
        /// </returns>
        public IDisposable SuspendChangingSubscription()
        {
            // The captured lambda re-adds the handler only when the returned token is disposed,
            // not now.
            Action doOnDispose = () =>
                {
                    this.Changing += this.OnEquipmentPropertyChange;
                }; // Do when calling .Dispose() later on returned token:

            // Unsubscribing before returning the token makes the suspension take effect at once;
            // until disposal, changes made through the token's scope skip that handler.
            this.Changing -= this.OnEquipmentPropertyChange;

            return new DisposableToken(doOnDispose);
        }

        #region Operation Machinery

        /// <summary>
        /// Marks this equipment as a network boundary; the override below supplies the source-type
        /// condition that goes with it.
        /// </summary>
        protected override bool IsBoundary { get { return true; } }

        /// <summary>
        /// Registers this source with the operation as a source boundary, passing
        /// DoNothingBoundaryPairs as the pairs argument.
        /// </summary>
        protected override void CreateBoundaryCondition(Operation operation)
        {
            operation.CreateSourceBoundaryCondition(this, new DoNothingBoundaryPairs());
        }

        #endregion

        #region ISource Members

        /// <summary>
        /// NaN means "not set". The checks run in priority order: a PQ curve wins, then any rate,
        /// then pressure alone, else none. Example: GasFlowRate 5 with the other rates and Pressure
        /// NaN gives conditionMassRates; with Pressure 2e6 as well it gives
        /// conditionMassRatesThenPressure; with all rates NaN and Pressure 2e6 it gives
        /// conditionPressure.
        /// </summary>
        public BoundarySpec GetBoundaryCondition()
        {
            BoundarySpec boundarySpec;

            if (UsePQCurve)
            {
                boundarySpec = BoundarySpec.conditionCurve;
            }
            else if (double.IsNaN(GasFlowRate) == false || double.IsNaN(LiquidFlowRate) == false || double.IsNaN(MassFlowRate) == false)
            {
                boundarySpec = double.IsNaN(Pressure) ? BoundarySpec.conditionMassRates : BoundarySpec.conditionMassRatesThenPressure;
            }
            else if (double.IsNaN(Pressure) == false)
            {
                boundarySpec = BoundarySpec.conditionPressure;
            }
            else
            {
                boundarySpec = BoundarySpec.conditionNone;
            }

            return boundarySpec;
        }

        #endregion

        #region IOperationContext Members

        /// <summary>
        /// Reads the model from the current workspace, not from ParentModel. It returns null when
        /// no model is loaded, otherwise an info object over the operations whose Context is this
        /// source, with null entries skipped.
        /// </summary>
        public OperationContextInfo GetOperationContextInfo()
        {
            Model model = WorkspaceDataRoot.Current.Model;
            return model != null ? new OperationContextInfo(model.Operations.Where(i => i != null && i.Context == this)) : null;
        }

        /// <summary>
        /// A null info does nothing. Otherwise task executions, operations and measurement points
        /// are deleted in that order, each one write-locked just before its delete.
        /// </summary>
        public void DeleteOperationContextData(OperationContextInfo info)
        {
            if (info == null)
                return;

            var host = NuSystem.GetService<IDomainObjectHost>();

            var task_executions = info.TaskExecutions;
            // ToList takes a snapshot, so deleting items cannot disturb enumeration of the live
            // collection; the same pattern repeats for operations and measurement points below.
            foreach (TaskExecution taskExecution in task_executions.ToList())
            {
                DataHelper.LockForWrite(taskExecution);
                TaskExecutionAccessor.GetFacadeAccessor(host).Delete(taskExecution);
            }

            var operations = info.Operations;
            foreach (Operation operation in operations.ToList())
            {
                DataHelper.LockForWrite(operation);
                // Operations go through the static FacadeAccessor.Delete rather than a per-type
                // accessor from the host.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(operation);
            }

            var measurementPoints = info.MeasurementPoints;
            foreach (MeasurementPoint measurementPoint in measurementPoints.ToList())
            {
                DataHelper.LockForWrite(measurementPoint);
                MeasurementPointAccessor.GetFacadeAccessor(host).Delete(measurementPoint);
            }
        }

        #endregion

        /// <summary>
        /// Only an active source that is attached to a real network takes part in validation; the
        /// network check uses DataHelper.IsNullObject, not a plain null test.
        /// </summary>
        public override bool IsValidationContextItem()
        {
            return IsActive && !DataHelper.IsNullObject(this.Network);
        }
        /// <summary>
        /// Builds the validation label and appends the colon separator and the name only when a
        /// name exists. For example, a source named "S1" yields label + colon + "S1", while an
        /// unnamed one yields the label alone.
        /// </summary>
        internal override string GetValidationPath()
        {
            return CoreResourceStrings.Validation_Source + (string.IsNullOrEmpty(Name) ? "" : CoreResourceStrings.Validation_Colon + Name);
        }

        #region IFluidSource Members

        /// <summary>
        /// Returns the fluid for the model's current fluid type. PVT mode yields the model's
        /// current PVT fluid instead of one stored on this source. A null model, a model that is
        /// not IsGood, or any other mode yields null.
        /// </summary>
        public Fluid GetAssociatedFluid(Model model)
        {
            if (model != null && model.IsGood)
            {
                switch (model.FluidType)
                {
                    case FluidMode.fluidBlackOil: return AssociatedBlackOilFluid;
                    case FluidMode.fluidCompositional: return AssociatedCompositionalFluid;
                    case FluidMode.fluidPVT: return model.CurrentPVTFluid;
                    case FluidMode.fluidMFL: return AssociatedMFLFluid;
                }
            }

            return null;           
        }

        /// <summary>
        /// The template check runs before the model check, so a template fluid throws even when the
        /// model is null. A null fluid is allowed and clears the association for the model's fluid
        /// type.
        /// </summary>
        public void SetAssociatedFluid(Model model, Fluid fluid)
        {
            if (fluid != null)
            {
                if (fluid.IsBuiltinTemplate || fluid.IsTemplate)
                {
                    throw new NotSupportedException("Cannot associate template fluid.");
                }
            }

            if (model != null)
            {
                // Own transaction: the setters below require write access, which the lock grants.
                using (var trans = NuDataManager.NewTransaction())
                {
                    trans.Lock(this);

                    // The "as" casts turn a fluid of the wrong kind into null, so passing, for
                    // example, a compositional fluid while in black-oil mode clears the black-oil
                    // association. PVT mode has no case, so nothing changes, though the
                    // transaction still commits.
                    switch (model.FluidType)
                    {
                        case FluidMode.fluidBlackOil:
                            AssociatedBlackOilFluid = fluid as BlackOilFluid;
                            break;
                        case FluidMode.fluidCompositional:
                            AssociatedCompositionalFluid = fluid as CompositionalFluid;
                            break;
                        case FluidMode.fluidMFL:
                            AssociatedMFLFluid = fluid as MFLFluid;
                            break;
                    }

                    trans.Commit();
                }
            }
        }

        #endregion

        #region IOverrideFluidSource Members

        /// <summary>
        /// Clearing OverridesInitialized first forces TrySetOverridePhaseRatios to copy the given
        /// ratios even if overrides were set before, and it also switches UseFluidOverrides on.
        /// </summary>
        public void SetOverridePhaseRatios(IFluidRatios ratios)
        {
            DataHelper.LockForWrite(this);

            this.OverridesInitialized = false;

            this.TrySetOverridePhaseRatios(true, () => ratios);
        }
        /// <summary>
        /// Ratios are copied only once: when overrides are requested and not yet initialized. The
        /// delegate is called only in that case. Example: a first call of (true, f) copies and
        /// returns true; a repeat call copies nothing and returns false; (false, f) just turns
        /// UseFluidOverrides off and keeps the stored ratios. A null delegate still marks the
        /// overrides initialized.
        /// </summary>
        public bool TrySetOverridePhaseRatios(bool useFluidOverrides, Func<IFluidRatios> getFluidRatios)
        {
            DataHelper.LockForWrite(this);

            bool didSetRatios = false;

            if (useFluidOverrides && (!this.OverridesInitialized))
            {
                if (getFluidRatios != null)
                {
                    IFluidRatios ratios = getFluidRatios();
                    this.GLR = ratios.GLR;
                    this.GOR = ratios.GOR;
                    this.LGR = ratios.LGR;
                    this.OGR = ratios.OGR;
                    this.WaterCut = ratios.WaterCut;
                    this.WGR = ratios.WGR;
                    this.GWR = ratios.GWR;
                    this.UseGasRatio = ratios.UseGasRatio;
                    this.UseWaterRatio = ratios.UseWaterRatio;

                    didSetRatios = true;
                }

                this.OverridesInitialized = true;
            }

            this.UseFluidOverrides = useFluidOverrides;

            return didSetRatios;
        }

        /// <summary>
        /// A source supplies overrides only for itself, so the list always holds exactly this one
        /// object.
        /// </summary>
        public override IList<IOverrideFluidSource> GetIOverrideFluidSources ()
        {
            IList<IOverrideFluidSource> result = new List<IOverrideFluidSource>();
            result.Add(this);
            return result;
        }
        #endregion                 

        #region Data Members

        /// <summary>
        /// The implementation must implement IImplSource; otherwise this cast throws
        /// InvalidCastException on the first property access.
        /// </summary>
        private IImplSource Impl
        {
            get { return (IImplSource)this.Implementation; }
        }

        /// <summary>
        /// Exposes the implementation interface type without needing an instance.
        /// </summary>
        public static Type InterfaceType
        {
            get { return typeof(IImplSource); }
        }

        /// <summary>
        /// Each associated-fluid property converts through the host: reads turn the stored
        /// implementation into its facade, and writes check write access and then store the
        /// implementation of the given facade. The three property names match the strings tested in
        /// OnChanging and the dictionary keys below.
        /// </summary>
        [Description("")]
        public BlackOilFluid AssociatedBlackOilFluid
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<BlackOilFluid>(this.Impl.AssociatedBlackOilFluid); }
            set
            {
                Util.WriteAccess(this);
                this.Impl.AssociatedBlackOilFluid = (IImplBlackOilFluid)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CompositionalFluid AssociatedCompositionalFluid
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<CompositionalFluid>(this.Impl.AssociatedCompositionalFluid); }
            set
            {
                Util.WriteAccess(this);
                this.Impl.AssociatedCompositionalFluid = (IImplCompositionalFluid)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public MFLFluid AssociatedMFLFluid
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<MFLFluid>(this.Impl.AssociatedMFLFluid); }
            set
            {
                Util.WriteAccess(this);
                this.Impl.AssociatedMFLFluid = (IImplMFLFluid)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// NaN here means "no gas rate given"; GetBoundaryCondition treats any non-NaN rate as a
        /// rate boundary.
        /// </summary>
        [UnitMeasurementAttribute("Gas_Flowrate")]
        [Description("Gas flowrate")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        public double GasFlowRate
        {
            get { return this.Impl.GasFlowRate; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.GasFlowRate = value;
            }
        }

        /// <summary>
        /// The phase ratios GLR, GOR, GWR, LGR, OGR, WGR and WaterCut are written together by
        /// TrySetOverridePhaseRatios and CopyFluidAndRateValues, and each is validated as
        /// non-negative.
        /// </summary>
        [UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        [Description("Gas-Liquid Ratio (GLR)")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        [SensitivityAttribute("glr", "REPLACE")]
        [SensitivityResourceKey("SV_Gas-Liquid_Ratio_GLR")]
        public double GLR
        {
            get { return this.Impl.GLR; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.GLR = value;
            }
        }

        [UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        [Description("Gas-Oil Ratio (GOR)")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        [SensitivityAttribute("gor", "REPLACE")]
        [SensitivityResourceKey("SV_Gas-Oil_Ratio_GOR")]
        public double GOR
        {
            get { return this.Impl.GOR; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.GOR = value;
            }
        }

        [UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        [Description("Gas Water Ratio (GWR)")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        [SensitivityAttribute("gwr", "REPLACE")]
        [SensitivityResourceKey("SV_Gas_Water_Ratio_GWR")]
        public double GWR
        {
            get { return this.Impl.GWR; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.GWR = value;
            }
        }

        [UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
        [Description("Liquid-Gas Ratio (LGR)")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        [SensitivityAttribute("lgr", "REPLACE")]
        [SensitivityResourceKey("SV_Liquid-Gas_Ratio_LGR")]
        public double LGR
        {
            get { return this.Impl.LGR; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.LGR = value;
            }
        }

        /// <summary>
        /// Like the gas rate, a non-NaN value here selects a rate-based boundary.
        /// </summary>
        [UnitMeasurementAttribute("Liquid_Flowrate")]
        [Description("Liquid flowrate")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        public double LiquidFlowRate
        {
            get { return this.Impl.LiquidFlowRate; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.LiquidFlowRate = value;
            }
        }

        /// <summary>
        /// Like the other rates, a non-NaN value here selects a rate-based boundary.
        /// </summary>
        [UnitMeasurementAttribute("Mass_Flowrate")]
        [Description("Mass flowrate")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        public double MassFlowRate
        {
            get { return this.Impl.MassFlowRate; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.MassFlowRate = value;
            }
        }

        /// <summary>
        /// Asks the host for the facade of a null implementation rather than returning a C# null.
        /// </summary>
        public virtual Source NullObject
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<Source>((IDomainObjectImpl)null); }
        }

        [UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
        [Description("Oil-Gas Ratio (OGR)")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        [SensitivityAttribute("ogr", "REPLACE")]
        [SensitivityResourceKey("SV_Oil-Gas_Ratio_OGR")]
        public double OGR
        {
            get { return this.Impl.OGR; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.OGR = value;
            }
        }

        /// <summary>
        /// Acts as the gate in TrySetOverridePhaseRatios: while true, later calls do not overwrite
        /// the stored ratios.
        /// </summary>
        [Description("Overrides have been previously set by user action")]
        public bool OverridesInitialized
        {
            get { return this.Impl.OverridesInitialized; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.OverridesInitialized = value;
            }
        }

        [Description("")]
        public WellHead Parent
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<WellHead>(this.Impl.Parent); }
            set
            {
                Util.WriteAccess(this);
                this.Impl.Parent = (IImplWellHead)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Created on first create in Initialize; it is used for the boundary only when UsePQCurve
        /// is true.
        /// </summary>
        [Description("")]
        public PQCurve PQCurve
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<PQCurve>(this.Impl.PQCurve); }
            set
            {
                Util.WriteAccess(this);
                this.Impl.PQCurve = (IImplPQCurve)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// NaN means "not set"; when rates are also NaN, a non-NaN pressure selects a pressure
        /// boundary.
        /// </summary>
        [UnitMeasurementAttribute("Pressure")]
        [Description("Pressure")]
        [Validator(GreaterThanOrEqualTo = 0d, LessThan = 3.44737864E+08)]
        [SensitivityAttribute("pres", "inlet")]
        [SensitivityResourceKey("SV_Pressure")]
        public double Pressure
        {
            get { return this.Impl.Pressure; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.Pressure = value;
            }
        }

        [Description("Selected Rate Type")]
        public FlowRateType SelectedRateType
        {
            get { return this.Impl.SelectedRateType; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.SelectedRateType = value;
            }
        }

        /// <summary>
        /// Marked required and non-negative by its validator; CopyFluidAndRateValues copies it
        /// along with pressure.
        /// </summary>
        [UnitMeasurementAttribute("Temperature")]
        [Description("Temperature")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0d)]
        [SensitivityAttribute("temp", "inlet")]
        [SensitivityResourceKey("SV_Temperature")]
        public double Temperature
        {
            get { return this.Impl.Temperature; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.Temperature = value;
            }
        }

        /// <summary>
        /// Rewritten by every TrySetOverridePhaseRatios call with the caller's flag, whether or not
        /// ratios were copied.
        /// </summary>
        [Description("Override Fluid Ratios")]
        public bool UseFluidOverrides
        {
            get { return this.Impl.UseFluidOverrides; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.UseFluidOverrides = value;
            }
        }

        [Description("")]
        public GasOilRatioType UseGasRatio
        {
            get { return this.Impl.UseGasRatio; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.UseGasRatio = value;
            }
        }

        /// <summary>
        /// When true, this outranks every rate and pressure value in GetBoundaryCondition.
        /// </summary>
        [Description("Use PQ Curve")]
        public bool UsePQCurve
        {
            get { return this.Impl.UsePQCurve; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.UsePQCurve = value;
            }
        }

        [Description("")]
        public GasWaterRatioType UseWaterRatio
        {
            get { return this.Impl.UseWaterRatio; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.UseWaterRatio = value;
            }
        }

        /// <summary>
        /// Validated between 0 and 1 inclusive, so 0.25 passes and 1.2 fails.
        /// </summary>
        [UnitMeasurementAttribute("Water_Cut")]
        [Description("Water Cut")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0d, LessThanOrEqualTo = 1d)]
        [SensitivityAttribute("wcut", "REPLACE")]
        [SensitivityResourceKey("SV_Water_Cut")]
        [DefaultValue(0)]
        public double WaterCut
        {
            get { return this.Impl.WaterCut; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.WaterCut = value;
            }
        }

        [UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
        [Description("Water-Gas Ratio (WGR)")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        [SensitivityAttribute("wgr", "REPLACE")]
        [SensitivityResourceKey("SV_Water-Gas_Ratio_WGR")]
        public double WGR
        {
            get { return this.Impl.WGR; }
            set
            {
                Util.WriteAccess(this);
                this.Impl.WGR = value;
            }
        }

        /// <summary>
        /// Returns the implementation-level fluid collection directly, without facade conversion.
        /// </summary>
        private IDomainObjectCollection<IImplFluid> GetImplFluids()
        {
            return this.Impl.Fluids;
        }

        #endregion

        #region Equality

        /// <summary>
        /// Defined as the negation of ==, so both operators always agree.
        /// </summary>
        public static bool operator !=(Source source1, Source source2)
        {
            return !(source1 == source2);
        }

        /// <summary>
        /// Both operands, either of which may be null, go to the shared helper.
        /// </summary>
        public static bool operator ==(Source source1, Source source2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<Source>(source1, source2);
        }

        /// <summary>
        /// Any non-null object that is not a Source is unequal at once. A Source or a null argument
        /// falls through to ==, so Equals(null) is decided by the helper.
        /// </summary>
        public override bool Equals(object o)
        {
            Source other = o as Source;
            if (o != null && (object)other == null)
                return false;

            return this == other;
        }

        /// <summary>
        /// Hashes by DurableId, so the code does not change as other properties are edited.
        /// </summary>
        public override int GetHashCode()
        {
            return this.DurableId.GetHashCode();
        }

        #endregion

        #region Attribute Dictionaries

        /// <summary>
        /// Each entry maps a key to a getter that casts the object back to Source. Add throws on a
        /// duplicate key, so the fixed entries must not already be present. The three fluid keys
        /// are spelled out to match OnChanging. The base class adds its own entries after these.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(StringResolver.Resolve("", 52097), me => (me as Source).UsePQCurve);
            dict.Add(StringResolver.Resolve("ǹǈǀǝǈǟǌǙǘǟǈ", 429), me => (me as Source).Temperature);
            dict.Add(StringResolver.Resolve("", 57364), me => (me as Source).SelectedRateType);
            dict.Add(StringResolver.Resolve("", 38253), me => (me as Source).GasFlowRate);
            dict.Add(StringResolver.Resolve("", 7883), me => (me as Source).LiquidFlowRate);
            dict.Add(StringResolver.Resolve("", 43655), me => (me as Source).MassFlowRate);
            dict.Add(StringResolver.Resolve("", 6124), me => (me as Source).Pressure);
            dict.Add(StringResolver.Resolve("", 42173), me => (me as Source).UseGasRatio);
            dict.Add(StringResolver.Resolve("", 2326), me => (me as Source).UseWaterRatio);
            dict.Add(StringResolver.Resolve("", 62352), me => (me as Source).GOR);
            dict.Add(StringResolver.Resolve("", 38290), me => (me as Source).OGR);
            dict.Add(StringResolver.Resolve("", 19795), me => (me as Source).GLR);
            dict.Add(StringResolver.Resolve("", 44860), me => (me as Source).LGR);
            dict.Add(StringResolver.Resolve("", 19724), me => (me as Source).GWR);
            dict.Add(StringResolver.Resolve("", 40722), me => (me as Source).WGR);
            dict.Add(StringResolver.Resolve("", 24272), me => (me as Source).WaterCut);
            dict.Add(StringResolver.Resolve("", 47466), me => (me as Source).UseFluidOverrides);
            dict.Add(StringResolver.Resolve("", 50289), me => (me as Source).OverridesInitialized);
            dict.Add(StringResolver.Resolve("", 56121), me => (me as Source).PQCurve);
            dict.Add(StringResolver.Resolve("", 30521), me => (me as Source).Parent);
            dict.Add("AssociatedBlackOilFluid", me => (me as Source).AssociatedBlackOilFluid);
            dict.Add("AssociatedCompositionalFluid", me => (me as Source).AssociatedCompositionalFluid);
            dict.Add("AssociatedMFLFluid", me => (me as Source).AssociatedMFLFluid);
            dict.Add(StringResolver.Resolve("", 46868), me => (me as Source).Fluids);

            // The identity getter is added only when missing, which avoids the exception Add would
            // throw if the key were already registered.
            if (!dict.ContainsKey(StringResolver.Resolve("", 63954)))
            {
                dict.Add(StringResolver.Resolve("", 63954), me => (me as Source).DurableId);
            }

            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// The base runs its uncache first, then the cached collection is dropped.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            this.fluids = null;
        }

        /// <summary>
        /// The indexer assignment replaces any existing entry instead of throwing. Each setter
        /// unboxes the value with a direct cast, so the boxed type must match exactly: a boxed int
        /// 5 for Temperature throws InvalidCastException, while 5.0 works. Fluids and the identity
        /// key get no setter here, so they stay read-only through this dictionary.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[StringResolver.Resolve("", 52097)] = (me, value) => (me as Source).UsePQCurve = (bool)value;
            dict[StringResolver.Resolve("ǹǈǀǝǈǟǌǙǘǟǈ", 429)] = (me, value) => (me as Source).Temperature = (double)value;
            dict[StringResolver.Resolve("", 57364)] = (me, value) => (me as Source).SelectedRateType = (FlowRateType)value;
            dict[StringResolver.Resolve("", 38253)] = (me, value) => (me as Source).GasFlowRate = (double)value;
            dict[StringResolver.Resolve("", 7883)] = (me, value) => (me as Source).LiquidFlowRate = (double)value;
            dict[StringResolver.Resolve("", 43655)] = (me, value) => (me as Source).MassFlowRate = (double)value;
            dict[StringResolver.Resolve("", 6124)] = (me, value) => (me as Source).Pressure = (double)value;
            dict[StringResolver.Resolve("", 42173)] = (me, value) => (me as Source).UseGasRatio = (GasOilRatioType)value;
            dict[StringResolver.Resolve("", 2326)] = (me, value) => (me as Source).UseWaterRatio = (GasWaterRatioType)value;
            dict[StringResolver.Resolve("", 62352)] = (me, value) => (me as Source).GOR = (double)value;
            dict[StringResolver.Resolve("", 38290)] = (me, value) => (me as Source).OGR = (double)value;
            dict[StringResolver.Resolve("", 19795)] = (me, value) => (me as Source).GLR = (double)value;
            dict[StringResolver.Resolve("", 44860)] = (me, value) => (me as Source).LGR = (double)value;
            dict[StringResolver.Resolve("", 19724)] = (me, value) => (me as Source).GWR = (double)value;
            dict[StringResolver.Resolve("", 40722)] = (me, value) => (me as Source).WGR = (double)value;
            dict[StringResolver.Resolve("", 24272)] = (me, value) => (me as Source).WaterCut = (double)value;
            dict[StringResolver.Resolve("", 47466)] = (me, value) => (me as Source).UseFluidOverrides = (bool)value;
            dict[StringResolver.Resolve("", 50289)] = (me, value) => (me as Source).OverridesInitialized = (bool)value;
            dict[StringResolver.Resolve("", 56121)] = (me, value) => (me as Source).PQCurve = (PQCurve)value;
            dict[StringResolver.Resolve("", 30521)] = (me, value) => (me as Source).Parent = (WellHead)value;
            dict["AssociatedBlackOilFluid"] = (me, value) => (me as Source).AssociatedBlackOilFluid = (BlackOilFluid)value;
            dict["AssociatedCompositionalFluid"] = (me, value) => (me as Source).AssociatedCompositionalFluid = (CompositionalFluid)value;
            dict["AssociatedMFLFluid"] = (me, value) => (me as Source).AssociatedMFLFluid = (MFLFluid)value;

            // The base setters are merged last and may replace entries set above.
            base.SetAttributeValue(dict);
        }

        #endregion

        /// <summary>
        /// Takes the other source's conditions, rates, fluid and fluid ratios: what a well's
        /// stream outlet and its well strings' outlets hand each other when the well changes type.
        /// </summary>
        public void CopyFluidAndRateValues(Source other)
        {
            // One transaction, opened after the lock on this object, covers the whole copy; other
            // must not be null. Conditions and rates are copied first, then the fluid, then the
            // override flags and ratios.
            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(this);
                Pressure = other.Pressure;
                Temperature = other.Temperature;
                LiquidFlowRate = other.LiquidFlowRate;
                GasFlowRate = other.GasFlowRate;
                MassFlowRate = other.MassFlowRate;
                SelectedRateType = other.SelectedRateType;

                // The other source's model is preferred and this source's is the fallback. When
                // both are null, the fluid lookup returns null and the set does nothing.
                var model = other.ParentModel ?? ParentModel;
                // Only the fluid for the model's current fluid type is transferred; associations
                // for other fluid types stay as they were. In PVT mode the lookup returns the
                // model's PVT fluid, but the set has no PVT case, so nothing is written.
                SetAssociatedFluid(model, other.GetAssociatedFluid(model));

                // The override flags and ratios are assigned directly rather than through
                // TrySetOverridePhaseRatios, so OverridesInitialized mirrors the other source
                // exactly instead of being set by the copy.
                UseFluidOverrides = other.UseFluidOverrides;
                OverridesInitialized = other.OverridesInitialized;
                UseGasRatio = other.UseGasRatio;
                UseWaterRatio = other.UseWaterRatio;
                GLR = other.GLR;
                GOR = other.GOR;
                LGR = other.LGR;
                OGR = other.OGR;
                WaterCut = other.WaterCut;
                GWR = other.GWR;
                WGR = other.WGR;
                transaction.Commit();
            }
        }
    }
}
