/*
 * Exposes the model's settings as properties of the partial Model class, each of which reads from
 * and writes to the backing ModelImpl object instead of keeping its own state. Plain values such
 * as numbers, strings, flags and enums pass straight through. Object-valued settings are
 * translated at the boundary: reads wrap the stored implementation object with ToFacade, and
 * writes unwrap the given facade with ToImpl and cast it to the expected implementation interface.
 * Every setter calls Util.WriteAccess(this) before it touches ModelImpl. The class also supplies a
 * NullObject facade and equality operators that defer to a shared helper.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

    public partial class Model : ModelItem, ICorrosionModel, IDeWaardCorrosionModelOverridable, ITpaCorrosionModelOverridable, IMAOPModelSupport, Specification.IModel
    {
        #region Properties
        /// <summary>
        /// The getter returns what ToFacade yields for the stored limits object, not that object
        /// itself. The setter reverses this with ToImpl and an explicit cast, which throws
        /// InvalidCastException if the unwrapped object does not implement IImplRiskIndexLimits.
        /// </summary>
        [Description("")]
        public RiskIndexLimits ErosionLimits {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<RiskIndexLimits>(ModelImpl.ErosionLimits);
            }
            set {
                // WriteAccess runs first, so if it throws, the assignment below never happens and
                // the stored limits stay as they were; every setter in this class keeps the same
                // order.
                Util.WriteAccess(this);
                ModelImpl.ErosionLimits = (IImplRiskIndexLimits)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        /// <summary>
        /// Enum pass-through: no cast or conversion is applied in either direction, and the value
        /// is stored exactly as given.
        /// </summary>
        [Description("")]
        public FluidPackageType FluidPackage {
            get {
                return ModelImpl.FluidPackage;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.FluidPackage = value;
            }
        }
        [Description("Fluid Type")]
        public FluidMode FluidType {
            get {
                return ModelImpl.FluidType;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.FluidType = value;
            }
        }
        /// <summary>
        /// The UnitMeasurement attribute tags the value with the Geothermal_Gradient quantity, but
        /// the getter and setter move the raw double unchanged. No Validator is declared, so any
        /// double reaches ModelImpl.
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Geothermal_Gradient")]
        [Description("Geothermal Gradient")]
        public double GeothermalGradient {
            get {
                return ModelImpl.GeothermalGradient;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.GeothermalGradient = value;
            }
        }
        /// <summary>
        /// Same facade and implementation round trip as ErosionLimits, with IImplGISSettings as the
        /// cast target on write.
        /// </summary>
        [Description("")]
        public GISSettings GISSettings {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<GISSettings>(ModelImpl.GISSettings);
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.GISSettings = (IImplGISSettings)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        /// <summary>
        /// Shares the RiskIndexLimits type with ErosionLimits and TpaCorrosionLimits, but reads and
        /// writes its own ModelImpl property, MAOPLimits.
        /// </summary>
        [Description("")]
        public RiskIndexLimits MAOPLimits {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<RiskIndexLimits>(ModelImpl.MAOPLimits);
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.MAOPLimits = (IImplRiskIndexLimits)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        /// <summary>
        /// Stored as given; this code neither trims the string nor rejects null or empty values.
        /// </summary>
        [Description("Name")]
        public string Name {
            get {
                return ModelImpl.Name;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.Name = value;
            }
        }
        /// <summary>
        /// Keyword strings are passed through without parsing here. NetTopKeywords and
        /// SingleBranchKeywords follow the same pattern.
        /// </summary>
        [Description("Network Bottom Keywords")]
        public string NetBottomKeywords {
            get {
                return ModelImpl.NetBottomKeywords;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.NetBottomKeywords = value;
            }
        }
        /// <summary>
        /// The Validator attribute declares the allowed range as greater than zero, so 1 is the
        /// smallest valid count. The setter does not test the range itself and stores whatever int
        /// it receives, including 0 or negative values.
        /// </summary>
        [Description("The maximum number of iterations in which to try and determine a solution")]
        [Validator(GreaterThan = 0d)]
        public int NetMaxIterations {
            get {
                return ModelImpl.NetMaxIterations;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.NetMaxIterations = value;
            }
        }
        /// <summary>
        /// Enum pass-through selecting the network solver, stored without any check here.
        /// </summary>
        [Description("Solver for network simulation")]
        public NetSolver NetSolver {
            get {
                return ModelImpl.NetSolver;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.NetSolver = value;
            }
        }
        /// <summary>
        /// The declared range is above 0 and at most 100, in line with the Percent unit: 0.5 and
        /// 100 fall inside, while 0 and 100.5 fall outside. As with NetMaxIterations, the setter
        /// itself does no check and stores the double as given.
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Percent")]
        [Description("The tolerance to converge the network model to")]
        [Validator(GreaterThan = 0d, LessThanOrEqualTo = 100d)]
        public double NetTolerance {
            get {
                return ModelImpl.NetTolerance;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.NetTolerance = value;
            }
        }
        [Description("Network Top Keywords")]
        public string NetTopKeywords {
            get {
                return ModelImpl.NetTopKeywords;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.NetTopKeywords = value;
            }
        }
        /// <summary>
        /// Returns the facade that ToFacade produces for a null implementation and never reads
        /// ModelImpl. The cast gives the null literal the IDomainObjectImpl type, so overload
        /// resolution binds to that parameter. It has no setter and does not call WriteAccess.
        /// Because it is virtual, a derived class can replace it.
        /// </summary>
        public virtual Velroren.Production.Engineering.Model.StandardDomain.Model NullObject {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<Model>((IDomainObjectImpl)null);
            }
        }
        /// <summary>
        /// Collection-valued setting, wrapped and unwrapped the same way as the limit objects, with
        /// IImplOptionCollection as the cast target.
        /// </summary>
        [Description("")]
        public OptionCollection Options {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<OptionCollection>(ModelImpl.Options);
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.Options = (IImplOptionCollection)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        /// <summary>
        /// Enum pass-through with no cast or validation here.
        /// </summary>
        [Description("Salinity Model (None, Ion Concentration or TDS)")]
        public SalinityModelType SalinityModelType {
            get {
                return ModelImpl.SalinityModelType;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.SalinityModelType = value;
            }
        }
        /// <summary>
        /// The property name differs from its enum type, SeaWaterGradient; the ModelImpl property
        /// it forwards to uses the property name, SeaWaterGradientType.
        /// </summary>
        [Description("Seawater Gradient Table")]
        public SeaWaterGradient SeaWaterGradientType {
            get {
                return ModelImpl.SeaWaterGradientType;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.SeaWaterGradientType = value;
            }
        }
        /// <summary>
        /// Tagged with the Temperature quantity. Like GeothermalGradient, it carries no Validator,
        /// so any double, negative values included, is accepted.
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Temperature")]
        [Description("Seawater Surface Temperature")]
        public double SeawaterSurfaceTemperature {
            get {
                return ModelImpl.SeawaterSurfaceTemperature;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.SeawaterSurfaceTemperature = value;
            }
        }
        [Description("")]
        public bool ShowAllComponents {
            get {
                return ModelImpl.ShowAllComponents;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.ShowAllComponents = value;
            }
        }
        [Description("Single Branch Keywords")]
        public string SingleBranchKeywords {
            get {
                return ModelImpl.SingleBranchKeywords;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.SingleBranchKeywords = value;
            }
        }
        /// <summary>
        /// Tagged with the Thermal_Conductivity quantity. It has no declared range, and the setter
        /// stores the raw double.
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Thermal_Conductivity")]
        [Description("Soil Conductivity")]
        public double SoilConductivity {
            get {
                return ModelImpl.SoilConductivity;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.SoilConductivity = value;
            }
        }
        /// <summary>
        /// Enum pass-through. Setting it does not touch SoilConductivity in this code; the two are
        /// stored independently here.
        /// </summary>
        [Description("Soil Type")]
        public SoilType SoilType {
            get {
                return ModelImpl.SoilType;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.SoilType = value;
            }
        }
        [Description("")]
        public ThermalCoefficientsMethod ThermalCoefficientsCorrelation {
            get {
                return ModelImpl.ThermalCoefficientsCorrelation;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.ThermalCoefficientsCorrelation = value;
            }
        }
        /// <summary>
        /// The third RiskIndexLimits property, converted through ToFacade and ToImpl like the other
        /// two.
        /// </summary>
        [Description("")]
        public RiskIndexLimits TpaCorrosionLimits {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<RiskIndexLimits>(ModelImpl.TpaCorrosionLimits);
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.TpaCorrosionLimits = (IImplRiskIndexLimits)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        /// <summary>
        /// Wrapped with ToFacade on read. On write, the cast requires the unwrapped object to
        /// implement IImplUnitSet.
        /// </summary>
        [Description("")]
        public UnitSet UnitSet {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<UnitSet>(ModelImpl.UnitSet);
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.UnitSet = (IImplUnitSet)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        [Description("")]
        public bool UserDefinedBICs {
            get {
                return ModelImpl.UserDefinedBICs;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.UserDefinedBICs = value;
            }
        }
        /// <summary>
        /// Same round trip with IImplUserProfile as the cast target. WriteAccess runs before
        /// ToImpl, so it is called even when the cast then fails.
        /// </summary>
        [Description("")]
        public UserProfile UserProfileObject {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<UserProfile>(ModelImpl.UserProfileObject);
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.UserProfileObject = (IImplUserProfile)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        [Description("")]
        public bool UseVPCForGasLift {
            get {
                return ModelImpl.UseVPCForGasLift;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.UseVPCForGasLift = value;
            }
        }
        /// <summary>
        /// Enum pass-through whose property name matches its type name.
        /// </summary>
        [Description("Wells offline option")]
        public UseWellCurves UseWellCurves {
            get {
                return ModelImpl.UseWellCurves;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.UseWellCurves = value;
            }
        }
        [Description("")]
        public ViscosityMethod ViscosityCorrelation {
            get {
                return ModelImpl.ViscosityCorrelation;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.ViscosityCorrelation = value;
            }
        }
        [Description("")]
        public VolShiftPropMethod VolumeShiftCorrelation {
            get {
                return ModelImpl.VolumeShiftCorrelation;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.VolumeShiftCorrelation = value;
            }
        }
        /// <summary>
        /// Tagged with the Velocity quantity. The raw double is forwarded without conversion or
        /// range check.
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Velocity")]
        [Description("Wind Speed")]
        public double WindSpeed {
            get {
                return ModelImpl.WindSpeed;
            }
            set {
                Util.WriteAccess(this);
                ModelImpl.WindSpeed = value;
            }
        }
        /// <summary>
        /// Defined as the exact negation of ==, so the two operators always agree, null operands
        /// included.
        /// </summary>
        public static bool operator !=(Model model1, Model model2) {
            return !(model1 == model2);
        }

        /// <summary>
        /// Because this overload replaces the default reference comparison for Model-typed
        /// operands, every such == check, null tests included, is answered by
        /// OperatorEqualEqualHelper.
        /// </summary>
        public static bool operator ==(Model model1, Model model2) {
            return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.OperatorEqualEqualHelper(model1, model2);
        }
        #endregion
    }
}
