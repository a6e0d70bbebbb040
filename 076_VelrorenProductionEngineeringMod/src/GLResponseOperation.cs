/*
 * Facade for a gas-lift response operation: it reads and writes its stored inputs through an
 * implementation object, fills missing inputs from the owning well head, keeps the well's inflow
 * boundary conditions in step with its inflows, and builds a GLRRequestMessage for the engine.
 * Each stored input is a property whose setter calls Util.WriteAccess and then writes to Impl.
 * Sensitivity values are found in SensitivityList by property name; NaN entries are dropped and
 * the rest converted from SI to engine units. SetOperationDefaultValues makes all its changes
 * inside one locked transaction. GenerateGLRRequestMessage picks DPvsQinj or CHPvsQinj mode by
 * whether a minimum valve DP sensitivity exists.
 */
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
using static Velroren.Production.Engineering.Model.StandardDomain.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.EngineService.Simulation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    public partial class GLResponseOperation : SingleBranchOperation, IDipOperation, IOperationOutletPressure, IGLResponseOperation
    {
        /// <summary>
        /// Plain in-memory field, not stored on Impl, so it is not among the attributes that
        /// GetAttributeValue and SetAttributeValue register.
        /// </summary>
        private NitrogenTemperatureCorrectionType m_NitrogenTemperatureCorrectionType;
        public NitrogenTemperatureCorrectionType NitrogenTemperatureCorrectionType
        {
            get { return m_NitrogenTemperatureCorrectionType; }
            set { m_NitrogenTemperatureCorrectionType = value; }
        }
        /// <summary>
        /// True only when the calculated variable is the inlet pressure; every other
        /// CalcVariableType gives false.
        /// </summary>
        public override bool isPressureIteration()
        {
            return CalculationVariableType == CalcVariableType.calcInletPressure;
        }

        /// <summary>
        /// Base initialization runs first so that DataSource and the rest of the base state are
        /// ready before sensitivity entries are made from them.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            // Only a brand-new object gets the two empty entries; a clone skips this step, and an
            // object loaded with isCreate false skips it too.
            if (isCreate && !isClone)
            {
                //add empty sensitivity entries
                IDomainObjectHost host = NuSystem.GetService<IDomainObjectHost>();
                // Each entry is created in this operation's DataSource and tied to it by setting
                // Operation; one gets the inflow type and the other the outflow type. No
                // PropertyName is set here.
                SensitivityVariable v = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
                v.VariableType = SensitivityVariableType.varInflow;
                v.Operation = this;
                v = SensitivityVariableAccessor.GetFacadeAccessor(host).Create(DataSource);
                v.VariableType = SensitivityVariableType.varOutflow;
                v.Operation = this;
            }
        }

        #region extension methods

        /// <summary>
        /// Returns the operation's Name when it has visible characters; a null, empty or
        /// whitespace-only name falls back to the generic resource string.
        /// </summary>
        internal override string GetValidationPath()
        {
            if (!string.IsNullOrWhiteSpace(Name))
              return Name;

            return CoreResourceStrings.Validation_GLResponseOperation;
        }

        /// <summary>
        /// Gets or sets the gaslift valve provider.
        /// </summary>
        /// <value>
        /// The gaslift valve provider.
        /// </value>
        public IGasliftValveProvider GasliftValveProvider { get; set; }

        /// <summary>
        /// Gets the well head it is associated with.
        /// </summary>
        /// <value>
        /// The well head.
        /// </value>
        public WellHead WellHead { get { return Context as WellHead; } }

        /// <summary>
        /// Specifies the min. gaslift valve DP sensitivity
        /// </summary>
        public SensitivityVariable MinValveDPSensitivity
        {
            // Finds the entry whose PropertyName equals the name produced from the
            // MinValveInjectionDP lambda; gives null when SensitivityList has no such entry, and
            // the first match when it has several.
            get
            {
                string sensitivityPropName = Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => this.GasliftSensitivity.MinValveInjectionDP);
                return this.SensitivityList.FirstOrDefault(s => s.PropertyName == sensitivityPropName);
            }
        }

        /// <summary>
        /// Specifies the surface pressure sensitivity
        /// </summary>
        public SensitivityVariable SurfacePressureSensitivity
        {
            // Same lookup as MinValveDPSensitivity, keyed on the SurfaceGasPressure property name.
            get
            {
                string sensitivityPropName = Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => this.GasliftSensitivity.SurfaceGasPressure);
                return this.SensitivityList.FirstOrDefault(s => s.PropertyName == sensitivityPropName);
            }
        }

        /// <summary>
        /// Specifies the target GL rate sensitivity
        /// </summary>
        public SensitivityVariable GasRateSensitivity
        {
            // Same lookup as MinValveDPSensitivity, keyed on the TargetInjectionRate property
            // name.
            get
            {
                string sensitivityPropName = Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => this.GasliftSensitivity.TargetInjectionRate);
                return this.SensitivityList.FirstOrDefault(s => s.PropertyName == sensitivityPropName);
            }
        }

        /// <summary>
        /// Counts only the values that are not NaN, so the values 10, NaN and 20 give 2. Gives 0
        /// when there is no surface pressure entry.
        /// </summary>
        public int PressureValuesCount
        {
            get
            {
                string sensitivityPropName = Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => this.GasliftSensitivity.SurfaceGasPressure);
                SensitivityVariable sensitivtyVariable = this.SensitivityList.FirstOrDefault(s => s.PropertyName == sensitivityPropName);
                if (sensitivtyVariable != null)
                {
                    return sensitivtyVariable.ValuesList.Count(v => DataHelper.IsNotNaN(v.Value));
                }

                return 0;
            }
        }

        /// <summary>
        /// Same counting rule as PressureValuesCount, applied to the minimum valve DP entry.
        /// </summary>
        public int MinValveDPValuesCount
        {
            get
            {
                string sensitivityPropName = Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => this.GasliftSensitivity.MinValveInjectionDP);
                SensitivityVariable sensitivtyVariable = this.SensitivityList.FirstOrDefault(s => s.PropertyName == sensitivityPropName);
                if (sensitivtyVariable != null)
                {
                    return sensitivtyVariable.ValuesList.Count(v => DataHelper.IsNotNaN(v.Value));
                }
                return 0;
            }
        }

        /// <summary>
        /// Same counting rule as PressureValuesCount, applied to the target injection rate entry.
        /// </summary>
        public int GasRateValuesCount
        {
            get
            {
                string sensitivityPropName = Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => this.GasliftSensitivity.TargetInjectionRate);
                SensitivityVariable sensitivtyVariable = this.SensitivityList.FirstOrDefault(s => s.PropertyName == sensitivityPropName);
                if (sensitivtyVariable != null)
                {
                    return sensitivtyVariable.ValuesList.Count(v => DataHelper.IsNotNaN(v.Value));
                }
                return 0;
            }
        }

        /// <summary>
        /// Drops NaN values and passes each remaining flow rate through the SI-to-engine flowrate
        /// converter, keeping list order. Returns a new empty list when there is no rate entry, so
        /// callers never receive null.
        /// </summary>
        public IList<double> GetGasRates()
        {
            Func<double, double> converter = UnitConverterFactory.GetSIToEngine(UnitAttribute.Units.Flowrate);
            SensitivityVariable sensitivityVariable = this.GasRateSensitivity;
            if (sensitivityVariable != null)
            {
                return sensitivityVariable.ValuesList.Where(d => DataHelper.IsNotNaN(d.Value)).Select(e => converter(e.Value)).ToList();
            }

            return Enumerable.Empty<double>().ToList();
        }

        /// <summary>
        /// Same filtering and conversion as GetGasRates, using the pressure converter on the
        /// surface pressure entry.
        /// </summary>
        public IList<double> GetPressures()
        {
            Func<double, double> converter = UnitConverterFactory.GetSIToEngine(UnitAttribute.Units.Pressure);
            SensitivityVariable sensitivityVariable = this.SurfacePressureSensitivity;
            if (sensitivityVariable != null)
            {
                return sensitivityVariable.ValuesList.Where(d => DataHelper.IsNotNaN(d.Value)).Select(e => converter(e.Value)).ToList();
            }

            return Enumerable.Empty<double>().ToList();
        }

        /// <summary>
        /// Minimum valve DP values use the same Pressure converter as GetPressures, not a
        /// differential-pressure unit.
        /// </summary>
        public IList<double> GetMinValveDPs()
        {
            Func<double, double> converter = UnitConverterFactory.GetSIToEngine(UnitAttribute.Units.Pressure);
            SensitivityVariable sensitivityVariable = this.MinValveDPSensitivity;
            if (sensitivityVariable != null)
            {
                return sensitivityVariable.ValuesList.Where(d => DataHelper.IsNotNaN(d.Value)).Select(e => converter(e.Value)).ToList();
            }

            return Enumerable.Empty<double>().ToList();
        }

        /// <summary>
        /// A null well head returns before any transaction is opened, so nothing is changed.
        /// </summary>
        public override void SetOperationDefaultValues(WellHead wellHead, bool forceIt)
        {
            if (wellHead == null)
                return;

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // The operation is locked before the first write; all the assignments below happen
                // under this lock and are committed together at the end.
                transaction.Lock(this);

                // The outlet pressure and branch end are set first, both honouring forceIt.
                SetTaskOutletPressure(this, forceIt);
                SetOrResetBranchEnd(forceIt);

                //set surface gas temperature        
                if (Double.IsNaN(SurfaceGasTemperature))
                {
                    // Surface temperature, injection pressure and minimum valve DP are taken from
                    // the well head only while they are still NaN; forceIt does not overwrite
                    // values the user has already set.
                    SurfaceGasTemperature = wellHead.SurfaceGasTemperature;
                }

                //set operating injection pressure
                if (Double.IsNaN(OperatingInjPressure))
                {
                    OperatingInjPressure = wellHead.SurfaceGasPressure;
                }

                //set gas specific gravity
                if (Double.IsNaN(GasSpecificGravity) || forceIt)
                {
                    // Gas specific gravity is the exception: it is refreshed from the well head
                    // when NaN or whenever forceIt is true.
                    GasSpecificGravity = wellHead.GetGasSpecificGravity();
                }

                //set minimum valve injection dP
                if (Double.IsNaN(MinValveInjectionDP))
                {
                    MinValveInjectionDP = wellHead.MinValveInjectionDP;
                }

                // This reads the WellHead property, that is Context, rather than the wellHead
                // argument. A packer TVD of 2000 gives 1999.67; when the packer depth is NaN,
                // MaxInjectonTVD stays NaN.
                if (DataHelper.IsNaN(MaxInjectonTVD))
                {
                    double lastPackerTVD = WellHead.GetLastPackerDepthTVD();
                    if (DataHelper.IsNotNaN(lastPackerTVD))
                    {
                        MaxInjectonTVD = lastPackerTVD - 0.33;
                    }
                }

                //set default values
                if (!forceIt)
                {
                    SolutionPointType = SolutionPointType.LiquidProdRate;
                    PressureGradientType = PressureGradientType.FrictionElevation;
                    DesignSpacingType = DesignSpacingType.OptimumDepth;
                    UseBracketingOption = false;
                }

                // Applied in both modes after the block above, so CurrentSpacing and NotSet are
                // always replaced by OptimumDepth before commit.
                if (DesignSpacingType == DesignSpacingType.CurrentSpacing || DesignSpacingType == DesignSpacingType.NotSet)
                {
                    DesignSpacingType = DesignSpacingType.OptimumDepth;
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Does nothing unless the given well is this operation's Context. First adds a boundary
        /// condition for each inflow not yet matched by DurableId, then deletes each boundary
        /// condition whose node matches no inflow, so afterwards the set matches the well's
        /// inflows.
        /// </summary>
        public override void CreateWellBoundaryCondition(WellHead well, [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
        {
            if (well != null && (ModelItem)well == Context)
            {
                foreach (FluidLink inflow in well.Inflows)
                {
                    bool isInBC = BoundaryConditions.Any(bc => bc.BoundaryNode.DurableId == inflow.DurableId);
                    if (!isInBC)
                    {
                        CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
                    }
                }
                foreach (var bc in BoundaryConditions)
                {
                    bool isInInflow = well.Inflows.Any(inflow => bc.BoundaryNode.DurableId == inflow.DurableId);
                    if (!isInInflow)
                    {
                        // Each deletion locks the boundary condition in the transaction that
                        // HostingUtil.CheckTransaction returns before removing it.
                        INuTransaction transaction = HostingUtil.CheckTransaction();
                        transaction.Lock(bc);
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(bc);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null without creating anything when the well is not Context. Otherwise the base
        /// creates the pair and InitializeFlowBoundaryCondition then fills it from this operation,
        /// the well and the inflow.
        /// </summary>
        public override BoundaryPair CreateInflowBoundaryCondition(
            WellHead well,
            FluidLink inflow,
            [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
        {
            if ((ModelItem)well != Context) { return null; }
            BoundaryPair bc = base.CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
            InitializeFlowBoundaryCondition(this, well, inflow, bc);
            return bc;
        }

        #endregion extension methods

        /// <summary>
        /// Maps NaN to the fixed value -1e+31 instead of passing it to the converter; any other
        /// value is converted from model to engine units for the given unit name.
        /// </summary>
        private static double ToEng(string s, double d)
        {
            if (double.IsNaN(d)) { return -1e+31; }
            return ModelUnitConverterFactory.ToEngineConverter(s)(d);
        }

        #region IGLResponseOperation interface

        /// <summary>
        /// Dereferences WellHead at once, so Context must be a WellHead. Gives NaN unless the well
        /// uses the gas specific gravity input and the model fluid is black oil; only then is
        /// GasSpecificGravity sent.
        /// </summary>
        public double SG
        {
            get
            {
                WellHead wellHead = WellHead;
                bool isBO = wellHead.GasLiftInputOption == GasLiftInputOption.UseGasSpecificGravity
                            && wellHead.Network.Model.FluidType == FluidMode.fluidBlackOil;
                if (!isBO) { return double.NaN; }
                return this.GasSpecificGravity;
            }
        }

        public double WellheadDepth { get { return WellHead.WellheadDepth; } }

        /// <summary>
        /// Both of these values are fixed: the curve type is always Model and the kickoff pressure
        /// is always NaN.
        /// </summary>
        public ProdPressureCurveType ProdPressCurveType { get { return ProdPressureCurveType.Model; } }

        public double KickoffPressure { get { return double.NaN; } }

		/// <summary>
		/// Example: when a minimum valve DP entry exists, alpha holds the converted DP values, mode
		/// is DPvsQinj and value carries the operating injection pressure. Otherwise alpha holds
		/// the surface pressures, mode is CHPvsQinj and value carries the minimum valve DP. Beta is
		/// always the gas rates.
		/// </summary>
		public GLRRequestMessage GenerateGLRRequestMessage()
		{
            bool isMinDPMode = (MinValveDPSensitivity != null);//DPMode

            // List inputs have already had NaN entries removed, whereas scalar inputs go through
            // ToEng, so a NaN scalar arrives as -1e+31.
            var ret = new GLRRequestMessage()
            {
                alpha = isMinDPMode ? GetMinValveDPs() : GetPressures(),
                beta = GetGasRates(),
                injectionGasSpecificGravity = this.SG,
                injectionGasTemperatureAtSurface = ToEng(UnitAttribute.Units.Temperature, this.SurfaceGasTemperature),
                maxTVD = ToEng(UnitAttribute.Units.TrueVerticalDepth, this.MaxInjectonTVD),
                mode = isMinDPMode ? GLResponseMode.DPvsQinj : GLResponseMode.CHPvsQinj,
                tubingHeadPressure = ToEng(UnitAttribute.Units.Pressure, this.OutletPressure),
                withFriction = (this.PressureGradientType == PressureGradientType.FrictionElevation),
                useExistingSpacing = (this.DesignSpacingType == DesignSpacingType.ValvePortDepth)
            };

            // The scalar value is always the quantity that alpha does not sweep, which is why the
            // choice is the reverse of the alpha choice.
            if (isMinDPMode)
                ret.value = ToEng(UnitAttribute.Units.Pressure, this.OperatingInjPressure);
            else
                ret.value = ToEng(UnitAttribute.Units.Pressure, this.MinValveInjectionDP);

            // reservoirPressure is set only when the deepest layer pressure is known; otherwise
            // the message keeps whatever value its initializer left.
            double deepestPressure = this.BoundaryConditions.GetDeepestLayerPressure();
            if (DataHelper.IsNotNaN(deepestPressure))
            {
                ret.reservoirPressure = ToEng(UnitAttribute.Units.Pressure, deepestPressure);
            }
            return ret;
		}

        #endregion IGLResponseOperation interface        

        #region facade members

        /// <summary>
        /// Facade constructors; the second passes a null accessor to the base.
        /// </summary>
        internal GLResponseOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        internal GLResponseOperation(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// The cast throws if Implementation does not implement IImplGLResponseOperation; every
        /// stored property below reads and writes through it.
        /// </summary>
        private IImplGLResponseOperation Impl
        {
            get { return (IImplGLResponseOperation)Implementation; }
        }

        public static Type InterfaceType
        {
            get { return typeof(IImplGLResponseOperation); }
        }

        /// <summary>
        /// Asks the host admin to turn a null implementation into a facade of this type.
        /// </summary>
        public virtual GLResponseOperation NullObject
        {
            get { return base.FacadeAccessor.Host.Admin.ToFacade<GLResponseOperation>(null); }
        }

        /// <summary>
        /// Every stored property below follows the same pattern: the getter reads Impl directly,
        /// and the setter calls Util.WriteAccess(this) before writing to Impl. Keep that order when
        /// adding properties.
        /// </summary>
        [Description("Design spacing type")]
        public DesignSpacingType DesignSpacingType
        {
            get { return Impl.DesignSpacingType; }
            set
            {
                Util.WriteAccess(this);
                Impl.DesignSpacingType = value;
            }
        }

        [UnitMeasurement("Gas_Gravity")]
        [Description("Gas Specific Gravity")]
        public double GasSpecificGravity
        {
            get { return Impl.GasSpecificGravity; }
            set
            {
                Util.WriteAccess(this);
                Impl.GasSpecificGravity = value;
            }
        }

        [UnitMeasurement("Liquid_Flowrate")]
        [Description("Target production rate")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        public double LiquidProdRate
        {
            get { return Impl.LiquidProdRate; }
            set
            {
                Util.WriteAccess(this);
                Impl.LiquidProdRate = value;
            }
        }

        [UnitMeasurement("True_Vertical_Depth")]
        [Description("Maximum injection TVD")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        public double MaxInjectonTVD
        {
            get { return Impl.MaxInjectonTVD; }
            set
            {
                Util.WriteAccess(this);
                Impl.MaxInjectonTVD = value;
            }
        }

        /// <summary>
        /// The DefaultValue attribute states its value in the stored SI unit;
        /// SetOperationDefaultValues does not use it and copies the well head's value instead.
        /// </summary>
        [UnitMeasurement("Differential_Pressure")]
        [Description("Minimum valve injection DP")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        [DefaultValue(1.034211723824e+06)]
        public double MinValveInjectionDP
        {
            get { return Impl.MinValveInjectionDP; }
            set
            {
                Util.WriteAccess(this);
                Impl.MinValveInjectionDP = value;
            }
        }

        [UnitMeasurement("Pressure")]
        [Description("Operating injection pressure")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        public double OperatingInjPressure
        {
            get { return Impl.OperatingInjPressure; }
            set
            {
                Util.WriteAccess(this);
                Impl.OperatingInjPressure = value;
            }
        }

        [UnitMeasurement("Pressure")]
        [Description("Production outlet pressure")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        public double OutletPressure
        {
            get { return Impl.OutletPressure; }
            set
            {
                Util.WriteAccess(this);
                Impl.OutletPressure = value;
            }
        }

        [Description("Injection gradient")]
        public PressureGradientType PressureGradientType
        {
            get { return Impl.PressureGradientType; }
            set
            {
                Util.WriteAccess(this);
                Impl.PressureGradientType = value;
            }
        }

        [Description("Calculated variable")]
        public SolutionPointType SolutionPointType
        {
            get { return Impl.SolutionPointType; }
            set
            {
                Util.WriteAccess(this);
                Impl.SolutionPointType = value;
            }
        }

        [UnitMeasurement("Temperature")]
        [Description("Surface gas injection temperature")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        public double SurfaceGasTemperature
        {
            get { return Impl.SurfaceGasTemperature; }
            set
            {
                Util.WriteAccess(this);
                Impl.SurfaceGasTemperature = value;
            }
        }

        [UnitMeasurement("Gas_Flowrate")]
        [Description("Target injection rate")]
        [Validator(GreaterThanOrEqualTo = 0d)]
        public double TargetInjectionRate
        {
            get { return Impl.TargetInjectionRate; }
            set
            {
                Util.WriteAccess(this);
                Impl.TargetInjectionRate = value;
            }
        }

        [Description("Enable bracketing")]
        public bool UseBracketingOption
        {
            get { return Impl.UseBracketingOption; }
            set
            {
                Util.WriteAccess(this);
                Impl.UseBracketingOption = value;
            }
        }

        /// <summary>
        /// Defined as the negation of ==, so both operators always agree.
        /// </summary>
        public static bool operator !=(GLResponseOperation left, GLResponseOperation right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Equality is decided entirely by OperatorEqualEqualHelper, including the null cases.
        /// </summary>
        public static bool operator ==(GLResponseOperation left, GLResponseOperation right)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<GLResponseOperation>(left, right);
        }

        /// <summary>
        /// Registers one getter per stored attribute under a resolved name. Add does not accept a
        /// duplicate key, which is why the DurableId entry is added only when absent. The base
        /// entries are added after this class's own entries.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(StringResolver.Resolve("", 37596), me => (me as GLResponseOperation).OutletPressure);
            dict.Add(StringResolver.Resolve("", 1882), me => (me as GLResponseOperation).SolutionPointType);
            dict.Add(StringResolver.Resolve("", 64094), me => (me as GLResponseOperation).OperatingInjPressure);
            dict.Add(StringResolver.Resolve("", 10775), me => (me as GLResponseOperation).SurfaceGasTemperature);
            dict.Add(StringResolver.Resolve("", 22840), me => (me as GLResponseOperation).TargetInjectionRate);
            dict.Add(StringResolver.Resolve("", 10364), me => (me as GLResponseOperation).GasSpecificGravity);
            dict.Add(StringResolver.Resolve("", 39485), me => (me as GLResponseOperation).PressureGradientType);
            dict.Add(StringResolver.Resolve("", 45894), me => (me as GLResponseOperation).MaxInjectonTVD);
            dict.Add(StringResolver.Resolve("", 56860), me => (me as GLResponseOperation).UseBracketingOption);
            dict.Add(StringResolver.Resolve("", 58163), me => (me as GLResponseOperation).MinValveInjectionDP);
            dict.Add(StringResolver.Resolve("", 13189), me => (me as GLResponseOperation).LiquidProdRate);
            dict.Add(StringResolver.Resolve("", 44566), me => (me as GLResponseOperation).DesignSpacingType);
            if (!dict.ContainsKey(StringResolver.Resolve("", 63954)))
            {
                dict.Add(StringResolver.Resolve("", 63954), me => ((OdtDomainObjectBase)(me as GLResponseOperation)).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Only forwards to the base; this class keeps no cached state of its own to clear.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Uses the indexer, so an existing entry with the same key is replaced rather than
        /// rejected. Each cast unboxes, so the value must have the exact type, for example a boxed
        /// double for a double property. DurableId has no setter here. Keys match those in
        /// GetAttributeValue.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[StringResolver.Resolve("", 37596)] = (me, value) => { (me as GLResponseOperation).OutletPressure = (double)value; };
            dict[StringResolver.Resolve("", 1882)] = (me, value) => { (me as GLResponseOperation).SolutionPointType = (SolutionPointType)value; };
            dict[StringResolver.Resolve("", 64094)] = (me, value) => { (me as GLResponseOperation).OperatingInjPressure = (double)value; };
            dict[StringResolver.Resolve("", 10775)] = (me, value) => { (me as GLResponseOperation).SurfaceGasTemperature = (double)value; };
            dict[StringResolver.Resolve("", 22840)] = (me, value) => { (me as GLResponseOperation).TargetInjectionRate = (double)value; };
            dict[StringResolver.Resolve("", 10364)] = (me, value) => { (me as GLResponseOperation).GasSpecificGravity = (double)value; };
            dict[StringResolver.Resolve("", 39485)] = (me, value) => { (me as GLResponseOperation).PressureGradientType = (PressureGradientType)value; };
            dict[StringResolver.Resolve("", 45894)] = (me, value) => { (me as GLResponseOperation).MaxInjectonTVD = (double)value; };
            dict[StringResolver.Resolve("", 56860)] = (me, value) => { (me as GLResponseOperation).UseBracketingOption = (bool)value; };
            dict[StringResolver.Resolve("", 58163)] = (me, value) => { (me as GLResponseOperation).MinValveInjectionDP = (double)value; };
            dict[StringResolver.Resolve("", 13189)] = (me, value) => { (me as GLResponseOperation).LiquidProdRate = (double)value; };
            dict[StringResolver.Resolve("", 44566)] = (me, value) => { (me as GLResponseOperation).DesignSpacingType = (DesignSpacingType)value; };
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// A non-null object of another type is unequal at once; otherwise == decides, so
        /// Equals(null) goes through the helper with a null right side.
        /// </summary>
        public override bool Equals(object o)
        {
            GLResponseOperation other = o as GLResponseOperation;
            if (o != null && (object)other == null)
            {
                return false;
            }
            return this == other;
        }

        /// <summary>
        /// The hash comes from DurableId alone, so two objects that == treats as equal should share
        /// a DurableId to keep hashing consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return ((object)((OdtDomainObjectBase)this).DurableId).GetHashCode();
        }

        #endregion facade members
    }
}
