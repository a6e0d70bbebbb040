/*
 * Models an injector boundary as a facade over an IImplInjector implementation object. Each
 * property getter and setter forwards to ImplInjector, setters first call Util.WriteAccess, and
 * fluid references are converted between facade and implementation through
 * FacadeAccessor.Host.Admin. The fluid tied to the injector depends on the model's fluid mode:
 * GetAssociatedFluid and SetAssociatedFluid switch on Model.FluidType, and the setter writes
 * inside a locked transaction. Initialize hooks OnInternalChange to Changing and, when
 * Model.PwiAsNeededFeature is on, subscribes to each associated fluid's FluidChanged so that fluid
 * edits stamp UpdateDate. GetAttributeValue and SetAttributeValue register name-keyed getters and
 * setters for the stored properties, and equality and hashing rest on DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Using Directives
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    #endregion

    /// <summary>
    /// A boundary condition into the system that provides a flow source for a branch, typically used for modelling gas injection and lift schemes.
    /// </summary>
    [Serializable]
    [Description("A boundary condition into the system that provides a flow source for a branch, typically used for modelling gas injection and lift schemes.")]
    [ExcludeFromCodeCoverage]
    public partial class Injector : Equipment, IOverrideFluidSource, IFluidRatios, IFluidSource, INuIdentifiable, IPropertyNameFromSubCode, IInjector
    {
        /// <summary>
        /// Cached collection of fluids; OnUncache resets it to null after the base uncache runs.
        /// </summary>
        private IDomainObjectCollection<Fluid> _fluids;

        /// <summary>
        /// The is equipment need direction.
        /// </summary>
        public override bool HasDirection
        {
            get
            {
                // An injector is a boundary source with no flow direction to choose, so this
                // getter always returns false.
                return false;
            }
        }

        public override bool IsValidationContextItem()
        {
            // Only an active injector counts as a validation context item; the result is IsActive
            // as it stands.
            return IsActive;
        }

        internal override string GetValidationPath()
        {
            // Builds the label shown in validation results. For example, with Name "INJ1" the
            // result is Validation_Injector, then Validation_Colon, then "INJ1"; with a null or
            // empty Name it is Validation_Injector alone.
            return CoreResourceStrings.Validation_Injector + (string.IsNullOrEmpty(Name) ? string.Empty : CoreResourceStrings.Validation_Colon + Name);
        }

        public Fluid GetAssociatedFluid(Model model)
        {
            // A null model, or one whose IsGood is false, yields null before the fluid mode is
            // read.
            if (model != null && model.IsGood)
            {
                // Each mode reads its own typed slot, so the fluid returned depends on the mode at
                // the time of the call, not on which slot was set last. Any mode other than the
                // four listed yields null.
                switch (model.FluidType)
                {
                    case FluidMode.fluidBlackOil:
                        return AssociatedBlackOilFluid;
                    case FluidMode.fluidCompositional:
                        return AssociatedCompositionalFluid;
                    case FluidMode.fluidPVT:
                        // PVT mode returns the model's CurrentPVTFluid rather than a slot on this
                        // injector, so the injector holds no PVT fluid of its own.
                        return model.CurrentPVTFluid;
                    case FluidMode.fluidMFL:
                        return AssociatedMFLFluid;
                    default:
                        return null;
                }
            }
            return null;
        }

        public void SetAssociatedFluid(Model model, Fluid fluid)
        {
            // Templates and built-in templates are rejected before any state changes. A null fluid
            // passes this check and clears the slot for the model's current mode.
            if (fluid != null && (fluid.IsBuiltinTemplate || fluid.IsTemplate))
            {
                throw new NotSupportedException(CoreResourceStrings.Error_Cannot_Assign_Template_As_Associated_Fluid);
            }

            // With a null model nothing is written and no transaction is opened.
            if (model != null)
            {
                using (var t = NuDataManager.NewTransaction())
                {
                    // The injector is locked inside the transaction before any slot is assigned,
                    // and all writes happen between Lock and Commit.
                    t.Lock(this);
                    BlackOilFluid bof;
                    CompositionalFluid comp;
                    MFLFluid mfl;

                    // PVT mode and any other unlisted mode match no case, so no slot changes, but
                    // the transaction is still committed.
                    switch (model.FluidType)
                    {
                        case FluidMode.fluidBlackOil:
                            // The 'as' cast turns a fluid of the wrong subtype into null, which
                            // clears the slot instead of throwing. For example, passing a
                            // CompositionalFluid while the model is in black-oil mode sets
                            // AssociatedBlackOilFluid to null.
                            bof = fluid as BlackOilFluid;
                            AssociatedBlackOilFluid = bof;
                            break;

                        case FluidMode.fluidCompositional:
                            comp = fluid as CompositionalFluid;
                            AssociatedCompositionalFluid = comp;
                            break;

                        case FluidMode.fluidMFL:
                            mfl = fluid as MFLFluid;
                            AssociatedMFLFluid = mfl;
                            break;
                    }

                    t.Commit();
                }
            }
        }

        public void SetOverridePhaseRatios(IFluidRatios ratios)
        {
            // Clearing OverridesInitialized forces TrySetOverridePhaseRatios to copy again even if
            // ratios were copied before. It also sets UseFluidOverrides to true. If ratios is
            // null, nothing is copied, but OverridesInitialized still ends up true.
            DataHelper.LockForWrite(this);
            this.OverridesInitialized = false;
            TrySetOverridePhaseRatios(true, () => ratios);
        }

        public bool TrySetOverridePhaseRatios(bool useFluidOverrides, Func<IFluidRatios> getFluidRatios)
        {
            // Copies the seven ratio values and the two ratio-type selectors at most once until
            // OverridesInitialized is cleared. It returns true only when values were copied.
            DataHelper.LockForWrite(this);
            bool ret = false;
            // The copy runs only when overrides are requested and not yet initialized. For
            // example, a first call with true copies and returns true, a second call with true
            // skips the copy and returns false, and a call with false never copies.
            if (useFluidOverrides && !this.OverridesInitialized)
            {
                // The delegate is called lazily, only inside this branch. A null delegate, or one
                // that returns null, copies nothing and leads to a false result.
                IFluidRatios ratios = getFluidRatios != null ? getFluidRatios() : null;
                if (ratios != null)
                {
                    this.GLR = ratios.GLR;
                    this.GOR = ratios.GOR;
                    this.LGR = ratios.LGR;
                    this.OGR = ratios.OGR;
                    this.WaterCut = ratios.WaterCut;
                    this.WGR = ratios.WGR;
                    this.GWR = ratios.GWR;

                    this.UseGasRatio = ratios.UseGasRatio;
                    this.UseWaterRatio = ratios.UseWaterRatio;
                    ret = true;
                }
                // Marked as initialized even when no ratios were available, so later calls don't
                // retry until SetOverridePhaseRatios or a direct write clears the flag.
                this.OverridesInitialized = true;
            }
            // UseFluidOverrides always takes the argument's value, whichever branch ran. The false
            // case leaves OverridesInitialized unchanged.
            this.UseFluidOverrides = useFluidOverrides;
            return ret;
        }

        /// <summary>
        /// Initializes the Injector object.
        /// </summary>
        /// <param name="isCreate">True if the object is newly created.</param>
        /// <param name="isClone">The object is cloned.</param>
        public override void Initialize(bool isCreate, bool isClone)
        {
            // Base initialization runs first, before boundary conditions are created or handlers
            // are attached.
            base.Initialize(isCreate, isClone);

            //create the boundary condition when the injector is cloned from network without boundary condition
            if (isClone && this.Network != null)
            {
                this.CreateBoundaryConditions();
            }

            // OnInternalChange re-subscribes an associated fluid when its property changes, then
            // passes the event to OnEquipmentPropertyChange.
            this.Changing += OnInternalChange;

            // SubscribeFluid skips null slots, so an injector with no fluid in a slot subscribes
            // nothing for it.
            if (Model.PwiAsNeededFeature)
            {
                SubscribeFluid(AssociatedBlackOilFluid);
                SubscribeFluid(AssociatedCompositionalFluid);
                SubscribeFluid(AssociatedMFLFluid);
            }
        }

        private void OnInternalChange(object sender, DomainObjectChangeEventArgs e)
        {
            // Each check compares the changed property names with the key that GetAttributeValue
            // registers for one associated-fluid property. On a match, the fluid now in that slot
            // is subscribed. These checks don't test PwiAsNeededFeature.
            if (e.PropertyNames.Any(x => x == StringResolver.Resolve("", 29699)))
            {
                SubscribeFluid(AssociatedBlackOilFluid);
            }
            if (e.PropertyNames.Any(x => x == StringResolver.Resolve("", 36323)))
            {
                SubscribeFluid(AssociatedCompositionalFluid);
            }
            if (e.PropertyNames.Any(x => x == StringResolver.Resolve("", 37345)))
            {
                SubscribeFluid(AssociatedMFLFluid);
            }
            // The base equipment change handling always runs after the fluid checks, whether or
            // not any name matched.
            OnEquipmentPropertyChange(sender, e);
        }

        private void TouchUpdateDate()
        {
            // UpdateDate is written through TransactionHelper.InsideTransaction, with
            // SetUpdateDate as the transaction body.
            TransactionHelper.InsideTransaction<Injector>(this, SetUpdateDate);
        }

        private void SubscribeFluid(Fluid fluid)
        {
            if (fluid == null)
            {
                return;
            }
            // Removing before adding means repeated subscriptions from Initialize and from
            // property changes leave one OnFluidChanged handler from this injector on the fluid,
            // so one fluid change stamps UpdateDate once.
            fluid.FluidChanged -= OnFluidChanged;
            fluid.FluidChanged += OnFluidChanged;
        }

        private void OnFluidChanged(object sender, EventArgs e)
        {
            // Any change in a subscribed fluid marks the injector as updated.
            TouchUpdateDate();
        }

        public IDisposable SuspendChangingSubscription()
        {
            // Detaches OnEquipmentPropertyChange from Changing and returns a DisposableToken built
            // from ResumeChangingSubscription, which adds the handler back. It is meant to wrap
            // bulk edits in a using block.
            Action resume = ResumeChangingSubscription;
            base.Changing -= OnEquipmentPropertyChange;
            return new DisposableToken(resume);
        }

        protected override bool IsBoundary
        {
            get
            {
                // Marks the injector as a boundary item, which goes with the
                // CreateBoundaryCondition override below.
                return true;
            }
        }

        protected override void CreateBoundaryCondition(Operation operation)
        {
            // The operation builds the injector's boundary condition using a
            // DoNothingBoundaryPairs instance.
            operation.CreateInjectorBoundaryCondition(this, new DoNothingBoundaryPairs());
        }

        public override IList<IOverrideFluidSource> GetIOverrideFluidSources()
        {
            // A new one-element list holding this injector is built on every call, so a caller
            // that changes the list doesn't affect later calls.
            IList<IOverrideFluidSource> sources = new List<IOverrideFluidSource>();
            sources.Add(this);
            return sources;
        }

        public string GetPropertyName(string subCode)
        {
            // Maps a sub-code to a property-name key through a fixed chain of comparisons; the
            // first match wins, and an unmatched or null sub-code returns null. Most of the
            // returned keys are the ones GetAttributeValue registers for Temperature, the three
            // flow rates, the ratio properties and WaterCut.
            if (subCode == StringResolver.Resolve("", 59093))
            {
                return StringResolver.Resolve("ǹǈǀǝǈǟǌǙǘǟǈ", 429);
            }
            if (subCode == StringResolver.Resolve("", 64743))
            {
                return StringResolver.Resolve("", 38253);
            }
            if (subCode == StringResolver.Resolve("", 57663))
            {
                return StringResolver.Resolve("", 7883);
            }
            if (subCode == StringResolver.Resolve("", 3377))
            {
                return StringResolver.Resolve("", 43655);
            }
            if (subCode == StringResolver.Resolve("", 59781))
            {
                return StringResolver.Resolve("", 62352);
            }
            if (subCode == StringResolver.Resolve("", 12030))
            {
                return StringResolver.Resolve("", 19795);
            }
            if (subCode == StringResolver.Resolve("", 56791))
            {
                return StringResolver.Resolve("", 44860);
            }
            if (subCode == StringResolver.Resolve("", 18023))
            {
                return StringResolver.Resolve("", 38290);
            }
            if (subCode == StringResolver.Resolve("", 1028))
            {
                return StringResolver.Resolve("", 24272);
            }
            if (subCode == StringResolver.Resolve("", 6791))
            {
                return StringResolver.Resolve("", 40722);
            }
            if (subCode == StringResolver.Resolve("", 41580))
            {
                return StringResolver.Resolve("", 19724);
            }
            if (subCode == StringResolver.Resolve("", 8521))
            {
                return StringResolver.Resolve("", 21484);
            }
            if (subCode == StringResolver.Resolve("", 2184))
            {
                return StringResolver.Resolve("", 10364);
            }
            if (subCode == StringResolver.Resolve("", 2757))
            {
                return StringResolver.Resolve("", 6358);
            }
            return null;
        }

        internal Injector(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Passes a null facade accessor to the base.
        /// </summary>
        internal Injector(IDomainObjectImpl domainObjectImpl)
            : base((IFacadeAccessor)null, domainObjectImpl)
        {
        }

        private IImplInjector ImplInjector
        {
            get
            {
                // Every property accessor goes through this cast. An Implementation that doesn't
                // implement IImplInjector throws InvalidCastException on first access.
                return (IImplInjector)this.Implementation;
            }
        }

        public static Type InterfaceType
        {
            get
            {
                // Gives the implementation interface type that this facade wraps.
                return typeof(IImplInjector);
            }
        }

        /// <summary>
        /// The getter converts the stored implementation object to its facade with ToFacade. The
        /// setter converts the facade back with ToImpl and casts it to the matching implementation
        /// interface. The compositional and MFL fluid properties below follow the same pattern.
        /// </summary>
        [Description("")]
        public BlackOilFluid AssociatedBlackOilFluid
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<BlackOilFluid>(ImplInjector.AssociatedBlackOilFluid);
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.AssociatedBlackOilFluid = (IImplBlackOilFluid)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public CompositionalFluid AssociatedCompositionalFluid
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<CompositionalFluid>(ImplInjector.AssociatedCompositionalFluid);
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.AssociatedCompositionalFluid = (IImplCompositionalFluid)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("")]
        public MFLFluid AssociatedMFLFluid
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<MFLFluid>(ImplInjector.AssociatedMFLFluid);
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.AssociatedMFLFluid = (IImplMFLFluid)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("specified flowrate type")]
        public FlowRateType FlowrateType
        {
            get
            {
                return ImplInjector.FlowrateType;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.FlowrateType = value;
            }
        }

        /// <summary>
        /// The unit, sensitivity keys and non-negative bound are declared through attributes. The
        /// setter body itself forwards the value as given. The same holds for the ratio and rate
        /// properties that follow.
        /// </summary>
        [UnitMeasurementAttribute("Gas_Flowrate")]
        [Description("Gas flowrate")]
        [SensitivityAttribute("gas", "INJFLUID")]
        [SensitivityResourceKey("SV_Gas_flowrate")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        public double GasFlowRate
        {
            get
            {
                return ImplInjector.GasFlowRate;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.GasFlowRate = value;
            }
        }

        [UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        [Description("Gas-Liquid Ratio (GLR)")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [SensitivityAttribute("glr", "REPLACE")]
        [SensitivityResourceKey("SV_Gas-Liquid_Ratio_GLR")]
        public double GLR
        {
            get
            {
                return ImplInjector.GLR;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.GLR = value;
            }
        }

        [UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        [Description("Gas-Oil Ratio (GOR)")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [SensitivityAttribute("gor", "REPLACE")]
        [SensitivityResourceKey("SV_Gas-Oil_Ratio_GOR")]
        public double GOR
        {
            get
            {
                return ImplInjector.GOR;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.GOR = value;
            }
        }

        [UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        [Description("Gas Water Ratio (GWR)")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [SensitivityAttribute("gwr", "REPLACE")]
        [SensitivityResourceKey("SV_Gas_Water_Ratio_GWR")]
        public double GWR
        {
            get
            {
                return ImplInjector.GWR;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.GWR = value;
            }
        }

        [Description("Fluid Type")]
        public FluidType InjectedFluid
        {
            get
            {
                return ImplInjector.InjectedFluid;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.InjectedFluid = value;
            }
        }

        [UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
        [Description("Liquid-Gas Ratio (LGR)")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [SensitivityAttribute("lgr", "REPLACE")]
        [SensitivityResourceKey("SV_Liquid-Gas_Ratio_LGR")]
        public double LGR
        {
            get
            {
                return ImplInjector.LGR;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.LGR = value;
            }
        }

        [UnitMeasurementAttribute("Liquid_Flowrate")]
        [Description("Liquid flowrate")]
        [SensitivityAttribute("liquid", "INJFLUID")]
        [SensitivityResourceKey("SV_Liquid_flowrate")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        public double LiquidFlowRate
        {
            get
            {
                return ImplInjector.LiquidFlowRate;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.LiquidFlowRate = value;
            }
        }

        [UnitMeasurementAttribute("Mass_Flowrate")]
        [Description("Mass flowrate")]
        [SensitivityAttribute("mass", "INJFLUID")]
        [SensitivityResourceKey("SV_Mass_flowrate")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        public double MassFlowRate
        {
            get
            {
                return ImplInjector.MassFlowRate;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.MassFlowRate = value;
            }
        }

        public virtual Injector NullObject
        {
            get
            {
                // Asks the host for the facade of a null implementation object.
                return this.FacadeAccessor.Host.Admin.ToFacade<Injector>((IDomainObjectImpl)null);
            }
        }

        [UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
        [Description("Oil-Gas Ratio (OGR)")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [SensitivityAttribute("ogr", "REPLACE")]
        [SensitivityResourceKey("SV_Oil-Gas_Ratio_OGR")]
        public double OGR
        {
            get
            {
                return ImplInjector.OGR;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.OGR = value;
            }
        }

        /// <summary>
        /// Acts as the once-only gate checked by TrySetOverridePhaseRatios. Clearing it allows the
        /// next copy of override ratios.
        /// </summary>
        [Description("Overrides have been previously set by user action")]
        public bool OverridesInitialized
        {
            get
            {
                return ImplInjector.OverridesInitialized;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.OverridesInitialized = value;
            }
        }

        /// <summary>
        /// Declared as required and non-negative, while the setter forwards whatever it receives.
        /// </summary>
        [UnitMeasurementAttribute("Temperature")]
        [Description("Temperature")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0.0)]
        [SensitivityAttribute("temp", "INJFLUID")]
        [SensitivityResourceKey("SV_Temperature")]
        public double Temperature
        {
            get
            {
                return ImplInjector.Temperature;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.Temperature = value;
            }
        }

        /// <summary>
        /// TrySetOverridePhaseRatios sets this property on every call, whether or not ratios were
        /// copied.
        /// </summary>
        [Description("Override Fluid Ratios")]
        public bool UseFluidOverrides
        {
            get
            {
                return ImplInjector.UseFluidOverrides;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.UseFluidOverrides = value;
            }
        }

        [Description("")]
        public GasOilRatioType UseGasRatio
        {
            get
            {
                return ImplInjector.UseGasRatio;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.UseGasRatio = value;
            }
        }

        [Description("")]
        public GasWaterRatioType UseWaterRatio
        {
            get
            {
                return ImplInjector.UseWaterRatio;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.UseWaterRatio = value;
            }
        }

        /// <summary>
        /// Water cut is a fraction bounded to 0 through 1 and defaults to 0. For example, 0.25
        /// meets the declared bound, but 25 does not.
        /// </summary>
        [UnitMeasurementAttribute("Water_Cut")]
        [Description("Water Cut")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 1.0)]
        [SensitivityAttribute("wcut", "REPLACE")]
        [SensitivityResourceKey("SV_Water_Cut")]
        [DefaultValue(0)]
        public double WaterCut
        {
            get
            {
                return ImplInjector.WaterCut;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.WaterCut = value;
            }
        }

        [UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
        [Description("Water-Gas Ratio (WGR)")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [SensitivityAttribute("wgr", "REPLACE")]
        [SensitivityResourceKey("SV_Water-Gas_Ratio_WGR")]
        public double WGR
        {
            get
            {
                return ImplInjector.WGR;
            }
            set
            {
                Util.WriteAccess(this);
                ImplInjector.WGR = value;
            }
        }

        public static bool operator !=(Injector injector1, Injector injector2)
        {
            // Defined as the negation of ==, so both operators always agree.
            return !(injector1 == injector2);
        }

        public static bool operator ==(Injector injector1, Injector injector2)
        {
            // Equality is decided by OdtDomainObjectBase.OperatorEqualEqualHelper. Equals and !=
            // both route through this operator.
            return OdtDomainObjectBase.OperatorEqualEqualHelper<Injector>(injector1, injector2);
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Each getter is keyed by a resolved property name, and Add throws ArgumentException
            // if the key is already present. Each lambda casts its argument with 'as', so a
            // non-Injector argument gives null and then a NullReferenceException.
            dict.Add(StringResolver.Resolve("", 38253), me => (me as Injector).GasFlowRate);
            dict.Add(StringResolver.Resolve("", 6236), me => (me as Injector).InjectedFluid);
            dict.Add(StringResolver.Resolve("", 7883), me => (me as Injector).LiquidFlowRate);
            dict.Add(StringResolver.Resolve("", 43655), me => (me as Injector).MassFlowRate);
            dict.Add(StringResolver.Resolve("ǹǈǀǝǈǟǌǙǘǟǈ", 429), me => (me as Injector).Temperature);
            dict.Add(StringResolver.Resolve("", 116), me => (me as Injector).FlowrateType);
            dict.Add(StringResolver.Resolve("", 42173), me => (me as Injector).UseGasRatio);
            dict.Add(StringResolver.Resolve("", 2326), me => (me as Injector).UseWaterRatio);
            dict.Add(StringResolver.Resolve("", 62352), me => (me as Injector).GOR);
            dict.Add(StringResolver.Resolve("", 38290), me => (me as Injector).OGR);
            dict.Add(StringResolver.Resolve("", 19795), me => (me as Injector).GLR);
            dict.Add(StringResolver.Resolve("", 44860), me => (me as Injector).LGR);
            dict.Add(StringResolver.Resolve("", 19724), me => (me as Injector).GWR);
            dict.Add(StringResolver.Resolve("", 40722), me => (me as Injector).WGR);
            dict.Add(StringResolver.Resolve("", 24272), me => (me as Injector).WaterCut);
            dict.Add(StringResolver.Resolve("", 47466), me => (me as Injector).UseFluidOverrides);
            dict.Add(StringResolver.Resolve("", 50289), me => (me as Injector).OverridesInitialized);
            dict.Add(StringResolver.Resolve("", 29699), me => (me as Injector).AssociatedBlackOilFluid);
            dict.Add(StringResolver.Resolve("", 36323), me => (me as Injector).AssociatedCompositionalFluid);
            dict.Add(StringResolver.Resolve("", 37345), me => (me as Injector).AssociatedMFLFluid);
            // Fluids is registered only as a getter; SetAttributeValue has no entry for it, so
            // this mapping can read it but not write it.
            dict.Add(StringResolver.Resolve("", 46868), me => (me as Injector).Fluids);
            // DurableId is added only when no entry exists yet, which avoids the ArgumentException
            // that Add would raise on a duplicate key.
            if (!dict.ContainsKey(StringResolver.Resolve("", 63954)))
            {
                dict.Add(StringResolver.Resolve("", 63954), me => ((OdtDomainObjectBase)(me as Injector)).DurableId);
            }
            // The base registers its own entries after this injector's entries.
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            // Drops the cached fluid collection once the base uncache has run.
            _fluids = null;
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment replaces any existing entry, unlike Add in GetAttributeValue. The
            // casts unbox, so the value must be boxed as the exact type: a boxed 5.0 sets
            // GasFlowRate, but a boxed int 5 throws InvalidCastException.
            dict[StringResolver.Resolve("", 38253)] = (me, value) => (me as Injector).GasFlowRate = (double)value;
            dict[StringResolver.Resolve("", 6236)] = (me, value) => (me as Injector).InjectedFluid = (FluidType)value;
            dict[StringResolver.Resolve("", 7883)] = (me, value) => (me as Injector).LiquidFlowRate = (double)value;
            dict[StringResolver.Resolve("", 43655)] = (me, value) => (me as Injector).MassFlowRate = (double)value;
            dict[StringResolver.Resolve("ǹǈǀǝǈǟǌǙǘǟǈ", 429)] = (me, value) => (me as Injector).Temperature = (double)value;
            dict[StringResolver.Resolve("", 116)] = (me, value) => (me as Injector).FlowrateType = (FlowRateType)value;
            dict[StringResolver.Resolve("", 42173)] = (me, value) => (me as Injector).UseGasRatio = (GasOilRatioType)value;
            dict[StringResolver.Resolve("", 2326)] = (me, value) => (me as Injector).UseWaterRatio = (GasWaterRatioType)value;
            dict[StringResolver.Resolve("", 62352)] = (me, value) => (me as Injector).GOR = (double)value;
            dict[StringResolver.Resolve("", 38290)] = (me, value) => (me as Injector).OGR = (double)value;
            dict[StringResolver.Resolve("", 19795)] = (me, value) => (me as Injector).GLR = (double)value;
            dict[StringResolver.Resolve("", 44860)] = (me, value) => (me as Injector).LGR = (double)value;
            dict[StringResolver.Resolve("", 19724)] = (me, value) => (me as Injector).GWR = (double)value;
            dict[StringResolver.Resolve("", 40722)] = (me, value) => (me as Injector).WGR = (double)value;
            dict[StringResolver.Resolve("", 24272)] = (me, value) => (me as Injector).WaterCut = (double)value;
            dict[StringResolver.Resolve("", 47466)] = (me, value) => (me as Injector).UseFluidOverrides = (bool)value;
            dict[StringResolver.Resolve("", 50289)] = (me, value) => (me as Injector).OverridesInitialized = (bool)value;
            dict[StringResolver.Resolve("", 29699)] = (me, value) => (me as Injector).AssociatedBlackOilFluid = (BlackOilFluid)value;
            dict[StringResolver.Resolve("", 36323)] = (me, value) => (me as Injector).AssociatedCompositionalFluid = (CompositionalFluid)value;
            dict[StringResolver.Resolve("", 37345)] = (me, value) => (me as Injector).AssociatedMFLFluid = (MFLFluid)value;
            // The base setters are registered after these, so the base can replace an entry that
            // uses the same key.
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            // A non-null object that isn't an Injector is unequal at once. A null argument falls
            // through to the == operator against a null Injector.
            Injector other = o as Injector;
            if (o != null && (object)other == null)
            {
                return false;
            }
            return this == other;
        }

        public override int GetHashCode()
        {
            // The hash comes from DurableId, so it stays the same for as long as DurableId does.
            return ((OdtDomainObjectBase)this).DurableId.GetHashCode();
        }

        private void SetUpdateDate(INuTransaction transaction)
        {
            // Stamps UpdateDate with the current UTC time. The transaction argument is the one
            // that InsideTransaction supplies.
            UpdateDate = DateTime.UtcNow;
        }

        private void ResumeChangingSubscription()
        {
            // Adds back the handler that SuspendChangingSubscription removed.
            base.Changing += OnEquipmentPropertyChange;
        }

        private IDomainObjectCollection<IImplFluid> GetImplFluids()
        {
            // Returns the implementation-level fluid collection, not facade objects.
            return ImplInjector.Fluids;
        }

        [ExcludeFromCodeCoverage]
        public class InjectorCreateArgs : ICreateArgs
        {
            public string name { get; set; }

            public InjectorCreateArgs()
            {
            }
        }
    }
}
