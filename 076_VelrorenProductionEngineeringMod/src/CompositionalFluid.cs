/*
 * Wraps a compositional fluid domain object whose properties mostly pass straight through to an
 * implementation object reached by CompositionalFluidImpl, with every passthrough setter calling
 * WriteAccess before it writes. Salt water density and salinity are kept in step by a Changing
 * handler that Initialize subscribes; it converts one value into the other with a fixed polynomial
 * fit, and the forward and inverse forms read the same coefficient fields. Flash, the
 * salt-concentration calculation and GFA export each build a PVT toolbox fluid from the model and
 * do their toolbox work inside the shared PVTToolBoxLock. The salt amount returned by
 * CalculateSaltConcentrationBasedOnSalinityModelType is scaled to this fluid's specified
 * fractions, the same quantity UpdateSaltComponentFraction writes into the salt component.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using System;
    using System.ComponentModel;
    using PVTToolboxWrapper = Velroren.Production.PVTToolboxWrapper;
    using PVTServicesWrapper = Velroren.Production.PVTServicesWrapper;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.StandardDomain.Validators;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Logger;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>
    /// Compositional Fluid - Value type defined by Component Fraction, Temperature and Pressure.
    /// Define composition of fluid based on mole fractions of pure and pseudo components
    /// </summary>
    [Description(@"")]
    [global::System.Serializable]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class CompositionalFluid : Fluid, IFlashFluid, IFluidViscosityProperties, ICompositionalFluid {
        /// <summary>
        /// Cation names, in the same order as the first seven values of the ion list built in
        /// CalculateSaltConcentrationBasedOnSalinityModelType (sodium, calcium, magnesium,
        /// potassium, strontium, barium, iron). Cations hands out this array instance itself.
        /// </summary>
        private readonly string[] _cationNames = new[] { Components.Na, Components.Ca, Components.Mg, Components.K, Components.Sr, Components.Ba, Components.Fe };
        /// <summary>
        /// Anion names, in the same order as the last four values of that ion list (chloride,
        /// sulphate, bicarbonate, bromide). Anions hands out this array instance itself.
        /// </summary>
        private readonly string[] _anionNames = new[] { Components.Cl, Components.SO4, Components.HCO3, Components.Br };

        /// <summary>
        /// Component-fraction collection reference for this facade; OnUncache sets it back to null.
        /// </summary>
        private IDomainObjectCollection<FluidComponentFraction> _componentFractions;

        private double _coefficient00 = 4.032219;
        private double _coefficient01 = 0.115313;
        private double _coefficient02 = 0.000326;
        private double _coefficient10 = -0.108199;
        private double _coefficient11 = 0.001571;
        private double _coefficient12 = -0.000423;
        private double _coefficient20 = -0.012247;
        private double _coefficient21 = 0.00174;
        private double _coefficient22 = -9e-06;
        private double _coefficient30 = 0.000692;
        private double _coefficient31 = -8.7e-05;
        private double _coefficient32 = -5.3e-05;
        /// <summary>
        /// Weights used in place of 1 for the zero-order salinity and temperature terms. The
        /// inverse calculation puts them back in exactly the same places as the forward one, so
        /// changing either weight still gives a matching pair.
        /// </summary>
        private double _salinityTerm0Weight = 0.5;
        private double _temperatureTerm0Weight = 0.5;

        #region CompositionalFluidCreateArgs class

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class CompositionalFluidCreateArgs : ICreateArgs {
            /// <summary>
            /// The creation arguments carry only a name.
            /// </summary>
            private string m_Name;
            public string Name { get { return m_Name; } set { m_Name = value; } }
        }

        #endregion

        /// <summary>
        /// Facade constructor that takes both the host accessor and the implementation object.
        /// </summary>
        internal CompositionalFluid(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {
        }

        /// <summary>
        /// Builds the facade with a null accessor and only the implementation object.
        /// </summary>
        internal CompositionalFluid(IDomainObjectImpl domainObjectImpl) : base((IFacadeAccessor)null, domainObjectImpl) {
        }

        /// <summary>
        /// Casts the base implementation to the compositional interface on each access; if the
        /// implementation is of another type, the cast throws InvalidCastException. Every
        /// passthrough property below reads and writes through this.
        /// </summary>
        private IImplCompositionalFluid CompositionalFluidImpl {
            get { return (IImplCompositionalFluid)base.Implementation; }
        }

        #region Static members and methods

        /// <summary>
        /// Gets the interface type, which is used when default ODT facade class is enhanced with behavior
        /// </summary>
        public static Type InterfaceType {
            get { return typeof(IImplCompositionalFluid); }
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree.
        /// </summary>
        public static bool operator !=(CompositionalFluid compositionalFluid1, CompositionalFluid compositionalFluid2) {
            return !(compositionalFluid1 == compositionalFluid2);
        }

        /// <summary>
        /// Equality is decided by the shared domain-object helper; Equals below also ends up here.
        /// </summary>
        public static bool operator ==(CompositionalFluid compositionalFluid1, CompositionalFluid compositionalFluid2) {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<CompositionalFluid>(compositionalFluid1, compositionalFluid2);
        }
        #endregion

        /// <summary>
        /// Fixed to the compositional mode for every instance, whatever the model's settings are.
        /// </summary>
        public override FluidMode FluidModelType {
            get { return FluidMode.fluidCompositional; }
        }

        public override bool AllowOverride() {
            return true;
        }

        public string[] Cations {
            get { return _cationNames; }
        }

        public string[] Anions {
            get { return _anionNames; }
        }

        /// <summary>
        /// Asks the host admin for the facade that corresponds to a null implementation.
        /// </summary>
        public virtual CompositionalFluid NullObject {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<CompositionalFluid>((IDomainObjectImpl)null);
            }
        }

        #region Passthrough properties

        /// <summary>
        /// This property determines the fraction type for all the components and their fractions
        /// </summary>		
        [global::System.ComponentModel.Description(@"")]
        public FluidUnitFraction ComponentFractionType {
            get {
                return CompositionalFluidImpl.ComponentFractionType;
            }
            set {
                // In every setter of this region, WriteAccess runs before the implementation value
                // is touched.
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.ComponentFractionType = value;
            }
        }

        /// <summary>
        /// A collection of parameters which define an emulsion model
        /// </summary>		
        [global::System.ComponentModel.Description(@"")]
        public EmulsionCollection EmulsionData {
            get {
                // The getter wraps the stored implementation collection in a facade on each read.
                // The setter maps the facade back to its implementation and casts it to
                // IImplEmulsionCollection before storing it.
                return FacadeAccessor.Host.Admin.ToFacade<EmulsionCollection>(CompositionalFluidImpl.EmulsionData);
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.EmulsionData = (IImplEmulsionCollection)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// This property defines how to calculate Emulsion Viscocity.
        /// </summary>		
        [Description(@"Liquid Viscosity Calculation")]
        public EmulsionViscosityMethod LiquidViscosityCalc {
            get {
                return CompositionalFluidImpl.LiquidViscosityCalc;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                // The old value is read before the write so that the change hook can be called
                // with it after the new value is in place.
                var oldVal = CompositionalFluidImpl.LiquidViscosityCalc;
                CompositionalFluidImpl.LiquidViscosityCalc = value;

                // Runs after the implementation already holds the new value.
                OnValueChanged_LiquidViscosityCalc(oldVal);
            }
        }

        /// <summary>
        /// Used to determine if pseudo components should be present in the fluid description.
        /// </summary>		
        [global::System.ComponentModel.Description(@"")]
        public bool ShowAllComponents {
            get {
                return CompositionalFluidImpl.ShowAllComponents;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.ShowAllComponents = value;
            }
        }

        /// <summary>
        /// This property determines whether to use Brauner & Ullman equation or use User Cutoff.
        /// </summary>		
        [global::System.ComponentModel.Description(@"Use Brauner Ullman Equation")]
        public bool UseBraunerUllmanEquation {
            get {
                return CompositionalFluidImpl.UseBraunerUllmanEquation;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.UseBraunerUllmanEquation = value;
            }
        }

        /// <summary>
        /// User specific constant (k1) for Vand's viscosity equation.
        /// </summary>		
        [DefaultValue(2.5)]
        [global::System.ComponentModel.Description(@"Vand User k1")]
        public double VandUserk1 {
            get {
                return CompositionalFluidImpl.VandUserk1;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.VandUserk1 = value;
            }
        }

        /// <summary>
        /// User specific constant (k2) for Vand's viscosity equation.
        /// </summary>		
        [DefaultValue(0.609)]
        [global::System.ComponentModel.Description(@"Vand User k2")]
        public double VandUserk2 {
            get {
                return CompositionalFluidImpl.VandUserk2;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.VandUserk2 = value;
            }
        }

        /// <summary>
        /// User specific constant (k) for Richardson's viscosity equation.
        /// </summary>		
        [DefaultValue(3.8)]
        [global::System.ComponentModel.Description(@"Richardson k (oil in water)")]
        public double Richardsonkoiw {
            get {
                return CompositionalFluidImpl.Richardsonkoiw;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.Richardsonkoiw = value;
            }
        }

        /// <summary>
        /// User specific constant (k) for Richardson's viscosity equation.
        /// </summary>		
        [DefaultValue(6.6)]
        [global::System.ComponentModel.Description(@"Richardson k (water in oil)")]
        public double Richardsonkwio {
            get {
                return CompositionalFluidImpl.Richardsonkwio;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.Richardsonkwio = value;
            }
        }

        /// <summary>
        /// This Property represents how to calculate the water fraction for water percentage
        /// </summary>		
        [global::System.ComponentModel.Description(@"User Water Cut CutOff")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0.1, LessThanOrEqualTo = 0.9)]
        [DefaultValue(0.6)]
        [UnitMeasurement("Water_Cut")]
        public double UserWatercutCutOff {
            get {
                return CompositionalFluidImpl.UserWatercutCutOff;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                // The required flag and the 0.1 to 0.9 range come from the Validator attribute;
                // this setter stores whatever value it is given.
                CompositionalFluidImpl.UserWatercutCutOff = value;
            }
        }

        /// <summary>
        /// If true, this property indicates that tuned fractions exist
        /// </summary>		
        [global::System.ComponentModel.Description(@"")]
        public bool UseTunedFractions {
            get {
                return CompositionalFluidImpl.UseTunedFractions;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.UseTunedFractions = value;
            }
        }

        /// <summary>
        /// Sodium ion concentration
        /// </summary>		
        [UnitMeasurement("Mass_Concentration")]
        [global::System.ComponentModel.Description(@"Ion Concentration")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0)]
        public double SodiumIon {
            get {
                return CompositionalFluidImpl.SodiumIon;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.SodiumIon = value;
            }
        }

        /// <summary>
        /// Calcium ion concentration
        /// </summary>		
        [UnitMeasurement("Mass_Concentration")]
        [global::System.ComponentModel.Description(@"Ion Concentration")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0)]
        public double CalciumIon {
            get {
                return CompositionalFluidImpl.CalciumIon;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.CalciumIon = value;
            }
        }

        /// <summary>
        /// Magnesium ion concentration
        /// </summary>		
        [UnitMeasurement("Mass_Concentration")]
        [global::System.ComponentModel.Description(@"Ion Concentration")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0)]
        public double MagnesiumIon {
            get {
                return CompositionalFluidImpl.MagnesiumIon;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.MagnesiumIon = value;
            }
        }

        /// <summary>
        /// Potassium ion concentration
        /// </summary>		
        [UnitMeasurement("Mass_Concentration")]
        [global::System.ComponentModel.Description(@"Ion Concentration")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0)]
        public double PotassiumIon {
            get {
                return CompositionalFluidImpl.PotassiumIon;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.PotassiumIon = value;
            }
        }

        /// <summary>
        /// Strontium ion concentration
        /// </summary>		
        [UnitMeasurement("Mass_Concentration")]
        [global::System.ComponentModel.Description(@"Ion Concentration")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0)]
        public double StrontiumIon {
            get {
                return CompositionalFluidImpl.StrontiumIon;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.StrontiumIon = value;
            }
        }

        /// <summary>
        /// Barium ion concentration
        /// </summary>		
        [UnitMeasurement("Mass_Concentration")]
        [global::System.ComponentModel.Description(@"Ion Concentration")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0)]
        public double BariumIon {
            get {
                return CompositionalFluidImpl.BariumIon;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.BariumIon = value;
            }
        }

        /// <summary>
        /// Iron ion concentration
        /// </summary>		
        [UnitMeasurement("Mass_Concentration")]
        [global::System.ComponentModel.Description(@"Ion Concentration")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0)]
        public double IronIon {
            get {
                return CompositionalFluidImpl.IronIon;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.IronIon = value;
            }
        }

        /// <summary>
        /// Chloride ion concentration
        /// </summary>		
        [UnitMeasurement("Mass_Concentration")]
        [global::System.ComponentModel.Description(@"Ion Concentration")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0)]
        public double ChlorideIon {
            get {
                return CompositionalFluidImpl.ChlorideIon;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.ChlorideIon = value;
            }
        }

        /// <summary>
        /// Sulphate ion concentration
        /// </summary>		
        [UnitMeasurement("Mass_Concentration")]
        [global::System.ComponentModel.Description(@"Ion Concentration")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0)]
        public double SulphateIon {
            get {
                return CompositionalFluidImpl.SulphateIon;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.SulphateIon = value;
            }
        }

        /// <summary>
        /// Bicarbonate ion concentration
        /// </summary>		
        [UnitMeasurement("Mass_Concentration")]
        [global::System.ComponentModel.Description(@"Ion Concentration")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0)]
        public double BicarbonateIon {
            get {
                return CompositionalFluidImpl.BicarbonateIon;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.BicarbonateIon = value;
            }
        }

        /// <summary>
        /// Bromide ion concentration
        /// </summary>		
        [UnitMeasurement("Mass_Concentration")]
        [global::System.ComponentModel.Description(@"Ion Concentration")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0)]
        public double BromideIon {
            get {
                return CompositionalFluidImpl.BromideIon;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.BromideIon = value;
            }
        }

        /// <summary>
        /// Total dissolved solids in the salt water
        /// </summary>		
        [UnitMeasurement("Mass_Concentration")]
        [global::System.ComponentModel.Description(@"Total Dissolved Solids")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0)]
        public double TotalDissolvedSolids {
            get {
                return CompositionalFluidImpl.TotalDissolvedSolids;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.TotalDissolvedSolids = value;
            }
        }

        /// <summary>
        /// Determines whether the salt water is specified by density or by salinity
        /// </summary>		
        [global::System.ComponentModel.Description(@"Salt Water Density Method")]
        public SaltWaterDensityType SaltWaterDensityType {
            get {
                // SaltWaterDensityType decides which of SaltWaterDensity or SaltWaterSalinity
                // CanCalculateSaltConcentration checks for NaN. With DefaultDensity, the salt
                // calculation passes NaN as the user density instead of SaltWaterDensity.
                return CompositionalFluidImpl.SaltWaterDensityType;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.SaltWaterDensityType = value;
            }
        }

        /// <summary>
        /// Salt water density
        /// </summary>		
        [UnitMeasurement("Density")]
        [global::System.ComponentModel.Description(@"Salt Water Density")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(1030)]
        public double SaltWaterDensity {
            get {
                return CompositionalFluidImpl.SaltWaterDensity;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                // OnSaltWaterPropertyChanging reacts to a change named SaltWaterDensity by
                // recomputing SaltWaterSalinity from it.
                CompositionalFluidImpl.SaltWaterDensity = value;
            }
        }

        /// <summary>
        /// Salt water salinity
        /// </summary>		
        [UnitMeasurement("Salinity")]
        [global::System.ComponentModel.Description(@"Salt Water Salinity")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(0.035)]
        public double SaltWaterSalinity {
            get {
                return CompositionalFluidImpl.SaltWaterSalinity;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                // OnSaltWaterPropertyChanging reacts to a change named SaltWaterSalinity by
                // recomputing SaltWaterDensity from it.
                CompositionalFluidImpl.SaltWaterSalinity = value;
            }
        }

        /// <summary>
        /// Salt water temperature
        /// </summary>		
        [UnitMeasurement("Temperature")]
        [global::System.ComponentModel.Description(@"Salt Water Temperature")]
        [Validator(GreaterThanOrEqualTo = 0.0)]
        [DefaultValue(288.70556)]
        public double SaltWaterTemperature {
            get {
                return CompositionalFluidImpl.SaltWaterTemperature;
            }
            set {
                DataObjectManagement.Util.WriteAccess(this);
                CompositionalFluidImpl.SaltWaterTemperature = value;
            }
        }

        #endregion

        /// <summary>
        /// Computes density as a double sum: four temperature polynomials, each with a coefficient
        /// that is itself a three-term polynomial in normalized salinity. Example with salinity
        /// 0.035: the normalized salinity is -0.5333, the four temperature coefficients are about
        /// 1.9545, -0.05476, -0.007048 and 0.000415, and the weighted sum is about 1.0257. That
        /// gives a density of about 1025.7.
        /// </summary>
        private double CalculateDensityFromSalinity() {
            // A NaN or negative salinity gives a NaN density, and the Changing handler then stores
            // that NaN.
            if (double.IsNaN(SaltWaterSalinity) || SaltWaterSalinity < 0) return double.NaN;

            // The temperature point is a constant; SaltWaterTemperature is not read here or in the
            // inverse.
            const double normalizedTemperature = -1.0555555;

            var salinity1000 = SaltWaterSalinity * 1000.0;
            // Maps salinity times 1000 onto the range -1 to 1: 0 gives -1, 75 gives 0 and 150
            // gives 1. For example, 0.035 becomes 35 and then (70 - 150) / 150 = -0.5333.
            var normalizedSalinity = (2.0 * salinity1000 - 150.0) / 150.0;
            var salinityTerm1 = normalizedSalinity;
            // Second-order term of the form 2x² - 1, the Chebyshev T2 polynomial. For x = -0.5333
            // it is about -0.4311.
            var salinityTerm2 = 2.0 * normalizedSalinity * normalizedSalinity - 1.0;

            // Each temperature coefficient is the matching coefficient row applied to the weighted
            // constant term and the first- and second-order salinity terms.
            var temperatureCoefficient0 = _coefficient00 * _salinityTerm0Weight + _coefficient01 * salinityTerm1 + _coefficient02 * salinityTerm2;
            var temperatureCoefficient1 = _coefficient10 * _salinityTerm0Weight + _coefficient11 * salinityTerm1 + _coefficient12 * salinityTerm2;
            var temperatureCoefficient2 = _coefficient20 * _salinityTerm0Weight + _coefficient21 * salinityTerm1 + _coefficient22 * salinityTerm2;
            var temperatureCoefficient3 = _coefficient30 * _salinityTerm0Weight + _coefficient31 * salinityTerm1 + _coefficient32 * salinityTerm2;

            var temperatureTerm1 = normalizedTemperature;
            var temperatureTerm2 = 2.0 * normalizedTemperature * normalizedTemperature - 1.0;
            // Temperature terms follow the Chebyshev pattern T1 = x, T2 = 2x² - 1 and T3 = 4x³ -
            // 3x. With x = -1.0555555 they are about -1.0556, 1.2284 and -1.5377.
            var temperatureTerm3 = 4.0 * Math.Pow(normalizedTemperature, 3.0) - 3.0 * normalizedTemperature;

            // The weighted sum is multiplied by 1000, so the polynomial yields density divided by
            // 1000. In the example, 0.97723 + 0.05780 - 0.00866 - 0.00064 is about 1.0257, which
            // gives 1025.7.
            return (temperatureCoefficient0 * _temperatureTerm0Weight + temperatureCoefficient1 * temperatureTerm1 + temperatureCoefficient2 * temperatureTerm2 + temperatureCoefficient3 * temperatureTerm3) * 1000.0;
        }

        /// <summary>
        /// Inverts CalculateDensityFromSalinity. With the temperature terms fixed, density / 1000
        /// is a quadratic in the normalized salinity x, so this solves a·x² + b·x + c = 0 and maps
        /// the chosen root back to salinity. Feeding in about 1025.7 returns about 0.035.
        /// </summary>
        private double CalculateSalinityFromDensity() {
            if (double.IsNaN(SaltWaterDensity) || SaltWaterDensity < 0) return double.NaN;
            var result = double.NaN;
            const double normalizedTemperature = -1.0555555;
            var temperatureTerm1 = normalizedTemperature;
            var temperatureTerm2 = 2 * normalizedTemperature * normalizedTemperature - 1;
            var temperatureTerm3 = 4 * Math.Pow(normalizedTemperature, 3) - 3 * normalizedTemperature;
            // a collects the second-order salinity coefficients. Because T2(x) = 2x² - 1, the x²
            // factor is twice their sum and the -1 part moves into c as -a/2. b collects the
            // first-order row. c is the weighted constant row, less a/2, less density / 1000.
            var a = 2.0 * (_coefficient02 * _temperatureTerm0Weight + _coefficient12 * temperatureTerm1 + _coefficient22 * temperatureTerm2 + _coefficient32 * temperatureTerm3);
            var b = _coefficient01 * _temperatureTerm0Weight + _coefficient11 * temperatureTerm1 + _coefficient21 * temperatureTerm2 + _coefficient31 * temperatureTerm3;
            var c = _salinityTerm0Weight * (_coefficient00 * _temperatureTerm0Weight + _coefficient10 * temperatureTerm1 + _coefficient20 * temperatureTerm2 + _coefficient30 * temperatureTerm3) - a / 2.0 - 0.001 * SaltWaterDensity;
            // A negative discriminant means no real salinity reproduces this density, and NaN is
            // returned.
            var d = b * b - 4 * a * c;

            if (d < 0) return result;

            // With the present coefficients a is about 0.00136 and positive, so cl1 is the smaller
            // root. In the 1025.7 example, cl1 is about -42.3 and cl2 is about -0.533.
            var cl1 = (-b - Math.Sqrt(d)) / (2.0 * a);
            var cl2 = (-b + Math.Sqrt(d)) / (2.0 * a);

            // Reverses the normalization: salinity1000 = (x · 150 + 150) / 2. For example, x =
            // -0.5333 gives 35, and x = -42.3 gives about -3100.
            var salinity1000_1 = (cl1 * 150 + 150) / 2;
            var salinity1000_2 = (cl2 * 150 + 150) / 2;

            // Only roots whose salinity1000 lies between 0 and 160 count as in range.
            var calculatedClPositive = salinity1000_1 >= 0 && salinity1000_1 <= 160;
            var calculatedCl2Positive = salinity1000_2 >= 0 && salinity1000_2 <= 160;

            // Root choice, in order: the only in-range root, then the larger of two in-range
            // roots. Failing that, the only non-negative root, then the smaller of two roots both
            // above 160. If both roots are negative, the result stays NaN. In the example, only
            // root 2 (35) is in range, so it is chosen.
            if (calculatedClPositive && !calculatedCl2Positive) result = salinity1000_1;
            else if (!calculatedClPositive && calculatedCl2Positive) result = salinity1000_2;
            else if (calculatedCl2Positive) result = Math.Max(salinity1000_1, salinity1000_2);
            else if (salinity1000_1 < 0 && salinity1000_2 >= 0) result = salinity1000_2;
            else if (salinity1000_1 >= 0 && salinity1000_2 < 0) result = salinity1000_1;
            else if (salinity1000_1 >= 0 && salinity1000_2 >= 0) result = Math.Min(salinity1000_1, salinity1000_2);

            // Very large magnitudes are clamped by LimitValue, and the return below turns them
            // into NaN.
            result = LimitValue(result);

            // Converts back from thousandths to salinity, for example 35 to 0.035. NaN and
            // positive infinity both come out as NaN.
            return (!double.IsNaN(result) && !double.IsPositiveInfinity(result)) ? result / 1000 : double.NaN;
        }

        /// <summary>
        /// Values at or below -1e31 become NaN, values at or above 1e15 become positive infinity,
        /// and everything else, including NaN, passes through unchanged.
        /// </summary>
        private double LimitValue(double value) {
            if (double.IsNaN(value)) return value;
            if (value <= -1e+31) return double.NaN;
            if (value >= 1e+15) return double.PositiveInfinity;
            return value;
        }

        /// <summary>
        /// True only when the model has a salinity model other than None and uses the MULTIFLASH
        /// package, and also: the water fraction checks pass; under ion analysis, both the cation
        /// and anion checks pass; and the salt water value selected by SaltWaterDensityType is not
        /// NaN.
        /// </summary>
        private bool CanCalculateSaltConcentration() {
            if (this.Model.SalinityModelType != SalinityModelType.None && this.Model.FluidPackage == FluidPackageType.MULTIFLASH) {
                // The validators return a message; a null or empty message counts as a pass. The
                // required-data check runs only if the existence check has passed.
                var result = string.IsNullOrEmpty(CompositionalFluidValidator.ValidateWaterFractionExistence(this, false));
                if (result) result = string.IsNullOrEmpty(CompositionalFluidValidator.ValidateWaterFractionForRequiredData(this, false));

                var result2 = true;
                if (this.Model.SalinityModelType == SalinityModelType.IonAnalysis) {
                    result2 = string.IsNullOrEmpty(CompositionalFluidValidator.ValidateCations(this, false)) &&
                        string.IsNullOrEmpty(CompositionalFluidValidator.ValidateAnions(this, false));
                }

                var result3 = true;
                // For any density type other than Density or Salinity, such as DefaultDensity,
                // result3 stays true and no value is checked.
                if (this.SaltWaterDensityType == SaltWaterDensityType.Density) {
                    result3 = !double.IsNaN(this.SaltWaterDensity);
                } else if (this.SaltWaterDensityType == SaltWaterDensityType.Salinity) {
                    result3 = !double.IsNaN(this.SaltWaterSalinity);
                }

                return result && result2 && result3;
            }

            return false;
        }

        private FluidComponentFraction FindComponentFraction(string componentName) {
            var name = componentName;
            // Matches by exact, case-sensitive component name. SingleOrDefault returns null when
            // nothing matches and throws InvalidOperationException when two or more fractions have
            // that name.
            return ComponentFractions.SingleOrDefault(x => x.Component.Name == name);
        }

        /// <summary>
        /// Rescales the toolbox salt fraction by the ratio of this fluid's specified water fraction
        /// to the toolbox water fraction. Example: specified water 0.5, toolbox water 0.9 and
        /// toolbox salt 0.018 give 0.5 / 0.9 · 0.018 = 0.01. A NaN input, or no water component,
        /// gives NaN.
        /// </summary>
        private double CalculateSaltComponentMoles(double waterFraction, double saltFraction) {
            var result = double.NaN;
            if (!double.IsNaN(waterFraction) && !double.IsNaN(saltFraction)) {
                var water = FindComponentFraction(Components.H20);
                result = (water == null) ? double.NaN : (((water.SpecifiedFraction / waterFraction) * saltFraction));
            }

            return result;
        }

        /// <summary>
        /// ImplementG ODT base method
        /// </summary>
        /// <param name="isCreate"></param>
        /// <param name="isClone"></param>
        public override void Initialize(bool isCreate, bool isClone) {
            // The base initializes first, so the defaults below are written on top of its state.
            base.Initialize(isCreate, isClone);
            // Defaults are written only for a fresh creation. When isCreate is false or isClone is
            // true, existing values are left as they are. The values match the DefaultValue
            // attributes on the properties.
            if (isCreate && !isClone) {
                LiquidViscosityCalc = EmulsionViscosityMethod.ContinuousPhase;
                UserWatercutCutOff = 0.6;
                VandUserk1 = 2.5;
                VandUserk2 = 0.609;
                Richardsonkoiw = 3.8;
                Richardsonkwio = 6.6;
                // The new emulsion collection is created in the same DataSource as this fluid.
                EmulsionData = EmulsionCollectionAccessor.GetFacadeAccessor(FacadeAccessor.Host).Create(this.DataSource);
                SodiumIon = 0.0;
                CalciumIon = 0.0;
                MagnesiumIon = 0.0;
                PotassiumIon = 0.0;
                StrontiumIon = 0.0;
                BariumIon = 0.0;
                IronIon = 0.0;
                ChlorideIon = 0.0;
                SulphateIon = 0.0;
                BicarbonateIon = 0.0;
                BromideIon = 0.0;
                TotalDissolvedSolids = 0.0;
            }

            // Subscribed on every Initialize call, whatever the create and clone flags are, so the
            // density and salinity sync also applies to clones and to objects that are not newly
            // created.
            this.Changing += new EventHandler<DomainObjectChangeEventArgs>(OnSaltWaterPropertyChanging);
        }

        /// <summary>
        /// Keeps the pair in step: when a change event names SaltWaterDensity, salinity is
        /// recomputed; otherwise, when it names SaltWaterSalinity, density is recomputed. If both
        /// names are present, only salinity is recomputed.
        /// </summary>
        private void OnSaltWaterPropertyChanging(object sender, DomainObjectChangeEventArgs e) {
            // Unsubscribes first so that writing the counterpart property does not raise this
            // handler again and bounce the change back.
            this.Changing -= OnSaltWaterPropertyChanging;
            if (e.PropertyNames.Contains(nameof(this.SaltWaterDensity))) {
                this.SaltWaterSalinity = CalculateSalinityFromDensity();
            } else if (e.PropertyNames.Contains(nameof(this.SaltWaterSalinity))) {
                this.SaltWaterDensity = CalculateDensityFromSalinity();
            }

            // Re-subscribes once the counterpart has been written.
            this.Changing += OnSaltWaterPropertyChanging;
        }

        public override bool IsValidationContextItem() {
            // Looks at the model's fluid type, not this instance's FluidModelType, which is always
            // compositional.
            return this.Model.FluidType == FluidMode.fluidCompositional;
        }

        private void OnValueChanged_LiquidViscosityCalc(object oldValue) {
            // Forwards to the shared Fluid hook with this fluid; the old value is not passed on.
            Fluid.LiquidViscosityCalcChanged(this);
        }

        internal override string GetValidationPath() {
            // The validation path is supplied by the compositional fluid group scope provider.
            return CompositionalFluidGroupValidationScopeProvider.GetPath(this);
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict) {
            // Registers a getter for each property by name. The lambdas cast the target with as,
            // so a target of another type gives a null and then a NullReferenceException.
            dict.Add(nameof(ComponentFractionType), me => (me as CompositionalFluid).ComponentFractionType);
            dict.Add(nameof(UseTunedFractions), me => (me as CompositionalFluid).UseTunedFractions);
            dict.Add(nameof(ShowAllComponents), me => (me as CompositionalFluid).ShowAllComponents);
            dict.Add(nameof(LiquidViscosityCalc), me => (me as CompositionalFluid).LiquidViscosityCalc);
            dict.Add(nameof(UseBraunerUllmanEquation), me => (me as CompositionalFluid).UseBraunerUllmanEquation);
            dict.Add(nameof(UserWatercutCutOff), me => (me as CompositionalFluid).UserWatercutCutOff);
            dict.Add(nameof(VandUserk1), me => (me as CompositionalFluid).VandUserk1);
            dict.Add(nameof(VandUserk2), me => (me as CompositionalFluid).VandUserk2);
            dict.Add(nameof(Richardsonkoiw), me => (me as CompositionalFluid).Richardsonkoiw);
            dict.Add(nameof(Richardsonkwio), me => (me as CompositionalFluid).Richardsonkwio);
            dict.Add(nameof(SodiumIon), me => (me as CompositionalFluid).SodiumIon);
            dict.Add(nameof(CalciumIon), me => (me as CompositionalFluid).CalciumIon);
            dict.Add(nameof(MagnesiumIon), me => (me as CompositionalFluid).MagnesiumIon);
            dict.Add(nameof(PotassiumIon), me => (me as CompositionalFluid).PotassiumIon);
            dict.Add(nameof(StrontiumIon), me => (me as CompositionalFluid).StrontiumIon);
            dict.Add(nameof(BariumIon), me => (me as CompositionalFluid).BariumIon);
            dict.Add(nameof(IronIon), me => (me as CompositionalFluid).IronIon);
            dict.Add(nameof(ChlorideIon), me => (me as CompositionalFluid).ChlorideIon);
            dict.Add(nameof(SulphateIon), me => (me as CompositionalFluid).SulphateIon);
            dict.Add(nameof(BicarbonateIon), me => (me as CompositionalFluid).BicarbonateIon);
            dict.Add(nameof(BromideIon), me => (me as CompositionalFluid).BromideIon);
            dict.Add(nameof(TotalDissolvedSolids), me => (me as CompositionalFluid).TotalDissolvedSolids);
            dict.Add(nameof(SaltWaterDensityType), me => (me as CompositionalFluid).SaltWaterDensityType);
            dict.Add(nameof(SaltWaterDensity), me => (me as CompositionalFluid).SaltWaterDensity);
            dict.Add(nameof(SaltWaterSalinity), me => (me as CompositionalFluid).SaltWaterSalinity);
            dict.Add(nameof(SaltWaterTemperature), me => (me as CompositionalFluid).SaltWaterTemperature);
            dict.Add(nameof(EmulsionData), me => (me as CompositionalFluid).EmulsionData);
            // ComponentFractions can be read through this map, but SetAttributeValue registers no
            // setter for it.
            dict.Add(nameof(ComponentFractions), me => (me as CompositionalFluid).ComponentFractions);
            // DurableId is added only when it is not already there, because Add on an existing key
            // throws for a standard dictionary.
            if (!dict.ContainsKey(nameof(DurableId))) {
                dict.Add(nameof(DurableId), me => ((OdtDomainObjectBase)(me as CompositionalFluid)).DurableId);
            }

            // The base registers its own getters after this class has added its entries.
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache() {
            // After the base uncache, the component-fraction reference is dropped.
            base.OnUncache();
            _componentFractions = null;
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict) {
            // Setters use the indexer, so they replace any existing entry for the same name. The
            // casts unbox exactly: for example, a boxed int passed for a double property throws
            // InvalidCastException.
            dict[nameof(ComponentFractionType)] = (me, value) => (me as CompositionalFluid).ComponentFractionType = (FluidUnitFraction)value;
            dict[nameof(UseTunedFractions)] = (me, value) => (me as CompositionalFluid).UseTunedFractions = (bool)value;
            dict[nameof(ShowAllComponents)] = (me, value) => (me as CompositionalFluid).ShowAllComponents = (bool)value;
            dict[nameof(LiquidViscosityCalc)] = (me, value) => (me as CompositionalFluid).LiquidViscosityCalc = (EmulsionViscosityMethod)value;
            dict[nameof(UseBraunerUllmanEquation)] = (me, value) => (me as CompositionalFluid).UseBraunerUllmanEquation = (bool)value;
            dict[nameof(UserWatercutCutOff)] = (me, value) => (me as CompositionalFluid).UserWatercutCutOff = (double)value;
            dict[nameof(VandUserk1)] = (me, value) => (me as CompositionalFluid).VandUserk1 = (double)value;
            dict[nameof(VandUserk2)] = (me, value) => (me as CompositionalFluid).VandUserk2 = (double)value;
            dict[nameof(Richardsonkoiw)] = (me, value) => (me as CompositionalFluid).Richardsonkoiw = (double)value;
            dict[nameof(Richardsonkwio)] = (me, value) => (me as CompositionalFluid).Richardsonkwio = (double)value;
            dict[nameof(SodiumIon)] = (me, value) => (me as CompositionalFluid).SodiumIon = (double)value;
            dict[nameof(CalciumIon)] = (me, value) => (me as CompositionalFluid).CalciumIon = (double)value;
            dict[nameof(MagnesiumIon)] = (me, value) => (me as CompositionalFluid).MagnesiumIon = (double)value;
            dict[nameof(PotassiumIon)] = (me, value) => (me as CompositionalFluid).PotassiumIon = (double)value;
            dict[nameof(StrontiumIon)] = (me, value) => (me as CompositionalFluid).StrontiumIon = (double)value;
            dict[nameof(BariumIon)] = (me, value) => (me as CompositionalFluid).BariumIon = (double)value;
            dict[nameof(IronIon)] = (me, value) => (me as CompositionalFluid).IronIon = (double)value;
            dict[nameof(ChlorideIon)] = (me, value) => (me as CompositionalFluid).ChlorideIon = (double)value;
            dict[nameof(SulphateIon)] = (me, value) => (me as CompositionalFluid).SulphateIon = (double)value;
            dict[nameof(BicarbonateIon)] = (me, value) => (me as CompositionalFluid).BicarbonateIon = (double)value;
            dict[nameof(BromideIon)] = (me, value) => (me as CompositionalFluid).BromideIon = (double)value;
            dict[nameof(TotalDissolvedSolids)] = (me, value) => (me as CompositionalFluid).TotalDissolvedSolids = (double)value;
            dict[nameof(SaltWaterDensityType)] = (me, value) => (me as CompositionalFluid).SaltWaterDensityType = (SaltWaterDensityType)value;
            dict[nameof(SaltWaterDensity)] = (me, value) => (me as CompositionalFluid).SaltWaterDensity = (double)value;
            dict[nameof(SaltWaterSalinity)] = (me, value) => (me as CompositionalFluid).SaltWaterSalinity = (double)value;
            dict[nameof(SaltWaterTemperature)] = (me, value) => (me as CompositionalFluid).SaltWaterTemperature = (double)value;
            dict[nameof(EmulsionData)] = (me, value) => (me as CompositionalFluid).EmulsionData = (EmulsionCollection)value;

            // The base adds its setters after this class's entries.
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// Any non-null object that is not a CompositionalFluid is unequal. A null argument or a
        /// CompositionalFluid goes to ==, which decides through the shared helper.
        /// </summary>
        public override bool Equals(object o) {
            var other = o as CompositionalFluid;
            if (o != null && (object)other == null) {
                return false;
            }

            return this == other;
        }

        public override int GetHashCode() {
            // The hash is taken from DurableId viewed as object.
            return ((object)this.DurableId).GetHashCode();
        }

        /// <summary>
        /// Returns the implementation-level collection rather than a facade collection.
        /// </summary>
        private IDomainObjectCollection<IImplFluidComponentFraction> GetImplComponentFractions() {
            return CompositionalFluidImpl.ComponentFractions;
        }

        #region Custom code

        /// <summary>
        /// Create a FluidCompoenentFraction for this Fluid.
        /// </summary>
        /// <returns>
        /// A new FluidCompoenentFraction
        /// </returns>
        public FluidComponentFraction CreateComponentFraction(FluidComponent component, double fraction) {
            // Write access to this fluid is checked before the new fraction object is created.
            HostingUtil.WriteAccess((IDomainObject)this);
            // The fraction is created in this fluid's DataSource and then linked back to this
            // fluid.
            var components = Toolkit.Common.FacadeAccessor.Create<FluidComponentFraction>(this.DataSource);
            components.Fluid = this;

            // A null component leaves the fraction's Component unset.
            if (component != null) {
                components.Component = component;
            }

            // The fraction is stored as given, with no range check.
            components.SpecifiedFraction = fraction;

            return components;
        }



        /// <summary>
        /// Returns a Flashresults object; a successful flash generates a non-null result object.
        /// Note: The data of the Flashresults object is cached on the client side of the
        /// results object, so the flash engine may be shut down (or the parts of the engine that
        /// reside in various working directories deleted), without affecting the results.
        /// </summary>
        /// <param name="pressure">input pressure for flash calculation</param>
        /// <param name="temperature">input temperature for flash calculation</param>
        /// <returns>Flashresults object for successful flashes</returns>
        public PVTServicesWrapper.FlashResults Flash(double pressure, double temperature) {
            // Check that the fluid makes sense to the flash routines.
            PVTServicesWrapper.FlashResults flashresults = null;
            // Returns null without logging when the toolbox cannot be activated for the model's
            // package, or when the non-null fractions sum to zero or less, for example when every
            // fraction is zero.
            if (!PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(this.Model.FluidPackage, null)
                || ComponentFractions.Where(x => x != null).Sum(x => x.SpecifiedFraction) <= 0) {
                return null;
            }

            // Make sure that no other thread is flashing at the same time on the same COM object! Synchronisation issue!
            // This threading lock should not be needed as individual threads have their own COM objects. Hence this code
            // will be removed once we are sure no issue exists
            lock (PVTToolboxSetup.PVTToolBoxLock) {
                // Any exception inside the lock is logged below and not rethrown.
                try {
                    // Construct PVT Toolbox Compositional Fluid
                    PVTToolboxWrapper.CompositionalFluid pvtToolboxCompositionalFluid = this.Model.GetPVTToolboxCompositionalFluid(this);

                    // Construct PVT Services Compositional Fluid
                    PVTServicesWrapper.CompositionalFluid pvtServicesCompositionalFluid = new PVTServicesWrapper.CompositionalFluid(pvtToolboxCompositionalFluid);

                    // Determine the correct flash type. The FlashPackage takes precendence over the set ups
                    PVTToolboxWrapper.pvtEnumFlash desiredFlashType = this.Model.FluidPackage.ToPVTFlash();

                    // Set up the flash type
                    PVTToolboxWrapper.Flash PVTToolboxFlash = new PVTToolboxWrapper.Flash { FlashToUse = desiredFlashType };

                    // The services flash wraps the toolbox flash that was configured with the
                    // package's flash type.
                    PVTServicesWrapper.Flash flash = new PVTServicesWrapper.Flash(PVTToolboxFlash);

                    PVTToolboxWrapper.Characterisation characterisation = new PVTToolboxWrapper.Characterisation();

                    // The fluid is checked against the same flash type before any flash runs; if
                    // the check reports an error, PTFlash is never called.
                    PVTToolboxWrapper.ErrorReport errorReport = characterisation.TestFor(pvtToolboxCompositionalFluid, desiredFlashType);

                    if (!errorReport.ErrorOccurred()) {
                        // Flash the fluid
                        flashresults = flash.PTFlash(pvtServicesCompositionalFluid, pressure, temperature);

                        // The report from the flash results replaces the characterisation report
                        // and is logged. The results object is returned whether or not this report
                        // lists errors.
                        errorReport = flashresults.PVTToolboxWrapperFlashResults.errorReport;
                        LogErrorReport(errorReport, string.Format(CoreResourceStrings.FlashPVTToolboxErrorMessage, this.Name));
                    } else {
                        // No flash took place, so flashresults stays null.
                        LogErrorReport(errorReport, CoreResourceStrings.FlashOperation_NotPerformed);
                    }
                } catch (Exception ex) {
                    // After an exception, the method returns whatever flashresults held at that
                    // moment, which is null if PTFlash had not returned.
                    NuLogger.Error(string.Format(CoreResourceStrings.FlashExceptionMessage, this.Name, ex.Message), default(LogCategories), ex);
                }
            }

            return flashresults;
        }

        public bool IsOneOrMoreComponentsBeingUsed() {
            // An empty collection returns true. False is returned only when every fraction is
            // almost zero or NaN.
            if (ComponentFractions.Any()) {
                if (ComponentFractions.All(o => DataHelper.AlmostEqual(o.SpecifiedFraction, 0.0) || double.IsNaN(o.SpecifiedFraction))) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Calculate Salt Concentration Using respective Salt Water Density Type and Salinity Model Type
        /// </summary>
        /// <param name="errorReport">returns error report generated during Salinity analysis</param>
        /// <returns>returns calculated salt concentration</returns>
        public double CalculateSaltConcentrationBasedOnSalinityModelType(out PVTToolboxWrapper.ErrorReport errorReport) {
            // When salinity analysis does not apply, the method returns 0.0 with a null report,
            // unlike the NaN returned when its prerequisites fail.
            if (!CompositionalFluidValidator.CanValidateSalinityAnalysis(this)) {
                errorReport = null;
                return 0.0;
            }

            // The prerequisites are those of CanCalculateSaltConcentration; when they fail, the
            // result is NaN with a null report.
            if (!CanCalculateSaltConcentration()) {
                errorReport = null;
                return double.NaN;
            }

            // Make sure that no other thread is flashing at the same time on the same COM object! Synchronisation issue!
            // This threading lock should not be needed as individual threads have their own COM objects. Hence this code
            // will be removed once we are sure no issue exists
            lock (PVTToolboxSetup.PVTToolBoxLock) {
                try {
                    // Construct PVT Toolbox Compositional Fluid
                    PVTToolboxWrapper.CompositionalFluid pvtToolboxCompositionalFluid = this.Model.GetPVTToolboxCompositionalFluid(this);

                    // Construct PVT Services Compositional Fluid
                    PVTServicesWrapper.CompositionalFluid pvtServicesCompositionalFluid = new PVTServicesWrapper.CompositionalFluid(pvtToolboxCompositionalFluid);

                    // Setup the default flash package in PVTToolbox, which is PR
                    var desiredFlashType = PVTToolboxWrapper.pvtEnumFlash.PVTPR;

                    // Set up the flash type
                    PVTToolboxWrapper.Flash pvtToolboxFlash = new PVTToolboxWrapper.Flash { FlashToUse = desiredFlashType };

                    PVTServicesWrapper.Flash flash = new PVTServicesWrapper.Flash(pvtToolboxFlash);

                    // NaN stands for no user density here, and it is passed whenever the density
                    // type is DefaultDensity.
                    double userSaltWaterDensity = this.SaltWaterDensityType == SaltWaterDensityType.DefaultDensity ? double.NaN : this.SaltWaterDensity;

                    if (this.Model.SalinityModelType == SalinityModelType.IonAnalysis) {
                        // The order must stay sodium to iron, then chloride to bromide, the same
                        // order as the cation and anion name arrays.
                        var ionList = new List<double>() { SodiumIon,
                                                     CalciumIon,
                                                     MagnesiumIon,
                                                     PotassiumIon,
                                                     StrontiumIon,
                                                     BariumIon,
                                                     IronIon,
                                                     ChlorideIon,
                                                     SulphateIon,
                                                     BicarbonateIon,
                                                     BromideIon };

                        errorReport = flash.CalculateSaltConcentrationUsingIonConc(pvtServicesCompositionalFluid, ionList, userSaltWaterDensity);
                    } else {
                        // Without ion analysis, the total dissolved solids value is used instead
                        // of the individual ions.
                        errorReport = flash.CalculateSaltConcentrationUsingTds(pvtServicesCompositionalFluid, TotalDissolvedSolids, userSaltWaterDensity);
                    }

                    // The report is logged before it is checked, so errors are both logged and
                    // returned through the out parameter.
                    LogErrorReport(errorReport);

                    if (!errorReport.ErrorOccurred()) {
                        // After a successful calculation, the salt and water fractions are read
                        // back from the toolbox fluid that the calculation worked on.
                        var saltFraction = pvtServicesCompositionalFluid.PVTToolboxWrapperCompositionalFluid.GetComponentFraction(Components.aqNaCl_m);
                        var waterFraction = pvtServicesCompositionalFluid.PVTToolboxWrapperCompositionalFluid.GetComponentFraction(Components.H20);
                        return CalculateSaltComponentMoles(waterFraction, saltFraction);
                    }
                } catch (PVTToolboxWrapper.OptionUnavailableException ex) {
                    // All three catch blocks build the same one-message error report, so the out
                    // parameter is assigned on every path. Each also logs the exception, and
                    // execution then falls through to the NaN return.
                    errorReport = new PVTToolboxWrapper.ErrorReport();
                    errorReport.Add(new PVTToolboxWrapper.Message(PVTToolboxWrapper.pvtEnumErrorType.pvtwError, PVTToolboxWrapper.pvtEnumErrorCode.pvtUnknownReason, 1001, ex.Message));
                    NuLogger.Error(string.Format(CoreResourceStrings.SaltAnalysisError, ex.Message), default(LogCategories), ex);
                } catch (PVTToolboxWrapper.InsufficientDataException ex) {
                    errorReport = new PVTToolboxWrapper.ErrorReport();
                    errorReport.Add(new PVTToolboxWrapper.Message(PVTToolboxWrapper.pvtEnumErrorType.pvtwError, PVTToolboxWrapper.pvtEnumErrorCode.pvtUnknownReason, 1001, ex.Message));
                    NuLogger.Error(string.Format(CoreResourceStrings.SaltAnalysisError, ex.Message), default(LogCategories), ex);
                } catch (Exception e) {
                    errorReport = new PVTToolboxWrapper.ErrorReport();
                    errorReport.Add(new PVTToolboxWrapper.Message(PVTToolboxWrapper.pvtEnumErrorType.pvtwError, PVTToolboxWrapper.pvtEnumErrorCode.pvtUnknownReason, 1001, e.Message));
                    NuLogger.Error(string.Format(CoreResourceStrings.SaltAnalysisError, e.Message), default(LogCategories), e);
                }
            }

            // Reached when the toolbox report lists errors or after a caught exception.
            return double.NaN;
        }

        /// <summary>
        /// Updates H20/salt component fraction fr water/salt water depending upon Saltwater concentration type value
        /// </summary>
        /// <param name="saltComponentMoles">user specified/calculated salt concentration</param>
        /// <returns>true if component fraction got updated else false</returns>
        public bool UpdateSaltComponentFraction(double saltComponentMoles) {
            // The salt component is looked up by exact name. With no such component, nothing
            // changes and false is returned.
            FluidComponentFraction saltComponent = FindComponentFraction(Components.aqNaCl_m);
            // A value almost equal to the current one is treated as unchanged, which avoids
            // opening a transaction for nothing.
            if (saltComponent != null && !DataHelper.AlmostEqual(saltComponent.SpecifiedFraction, saltComponentMoles)) {
                // The salt component is locked in a new transaction, written and committed before
                // true is returned.
                using (INuTransaction transaction = NuDataManager.NewTransaction()) {
                    transaction.Lock(saltComponent);
                    saltComponent.SpecifiedFraction = saltComponentMoles;
                    transaction.Commit();
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Exports current fluid setting to GFA format
        /// </summary>
        /// <param name="errorMessages">error generated during exporting to GFA</param>
        /// <returns>GFA format string containing export of all PVT Fluid data</returns>
        public string ExportToGFA(out List<string> errorMessages) {
            // The list is created first, so errorMessages is never null, even on the early null
            // return.
            errorMessages = new List<string>();
            // When the toolbox is unavailable, the method returns null with an empty error list.
            if (!PVTToolboxSetup.ActivatePVTToolboxAndSetUpFlashPackage(this.Model.FluidPackage, null)) {
                // Do not throw error in this case as this fluid would not have gotten calculated if PVTToolbox package was not readily available
                // This scnario could possibly only occur during unit tests
                return null;
            }

            lock (PVTToolboxSetup.PVTToolBoxLock) {
                // If the GFA toolbox fluid cannot be built, the method returns this empty string
                // and adds no error message.
                var ret = string.Empty;

                PVTToolboxWrapper.CompositionalFluid pvtToolboxCompositionalFluid = this.Model.GetPVTToolboxCompositionalFluid4GFA(this);
                if (pvtToolboxCompositionalFluid != null) {
                    // Determine the correct flash type. The FlashPackage takes precendence over the set ups
                    PVTToolboxWrapper.pvtEnumFlash desiredFlashType = this.Model.FluidPackage.ToPVTFlash();

                    PVTToolboxWrapper.Characterisation characterisation = new PVTToolboxWrapper.Characterisation();

                    // Export goes ahead only if the fluid passes the characterisation test for the
                    // package's flash type.
                    var errorReport = characterisation.TestFor(pvtToolboxCompositionalFluid, desiredFlashType);

                    // Only go ahead with export when the fluid is valid for the given flash package
                    if (!errorReport.ErrorOccurred()) {
                        errorReport = pvtToolboxCompositionalFluid.ExportToGFA(out ret);
                        if (!errorReport.ErrorOccurred()) {
                            // Line breaks are removed only after a successful export, and only
                            // sequences equal to Environment.NewLine are removed.
                            ret = ret.Replace(Environment.NewLine, string.Empty);
                        }
                    }

                    // errorReport holds whichever step ran last, the characterisation test or the
                    // export, so its error messages are the ones collected.
                    if (errorReport.ErrorOccurred()) {
                        errorMessages.AddRange(errorReport.GetErrors().Select(x => x.message));
                    }
                }

                return ret;
            }
        }

        #endregion
    }
}
