/*
 * Holds the perforation analysis settings of a single-branch operation as a facade over an
 * implementation object, which it gets by casting Implementation. Each scalar property reads from
 * and writes to that implementation, and each setter passes the facade to Util.WriteAccess before
 * the write. Object-valued members are converted between facade and implementation form through
 * the host's Admin. Two name-keyed dictionaries of getter and setter lambdas let callers read or
 * write the properties by attribute name; this class adds its entries and then hands the
 * dictionary to the base. Equality goes through OdtDomainObjectBase.OperatorEqualEqualHelper and
 * the hash code comes from DurableId.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    [Serializable]
    [ExcludeFromCodeCoverage]
    [Description("")]
    public partial class PerforationAnalysisOperation : SingleBranchOperation, IPerforationAnalysisOperation {

        #region "Fields"
        /// <summary>
        /// Set to null in OnUncache together with positionedTubingSections.
        /// </summary>
        private IDomainObjectCollection<PerforationGun> guns;
        /// <summary>
        /// Set to null in OnUncache together with guns.
        /// </summary>
        private IDomainObjectCollection<PositionedTubingSection> positionedTubingSections;
        #endregion

        #region "Constructors"
        /// <summary>
        /// Keeps the facade accessor supplied by the caller, which FacadeAccessor-based members
        /// such as AssociatedPerforation and NullObject go through.
        /// </summary>
        internal PerforationAnalysisOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
        : base(accessor, domainObjectImpl) {}
        /// <summary>
        /// Passes a null accessor to the base, so members that reach FacadeAccessor.Host depend on
        /// the base supplying one some other way.
        /// </summary>
        internal PerforationAnalysisOperation(IDomainObjectImpl domainObjectImpl)
        : base(null, domainObjectImpl) {}
        #endregion

        #region "Accessors"
        /// <summary>
        /// A plain cast, so an Implementation of any other type throws InvalidCastException on the
        /// first property access rather than at construction.
        /// </summary>
        private IImplPerforationAnalysisOperation Impl { get { return (IImplPerforationAnalysisOperation)Implementation; } }
        #endregion

        #region "Properties"
        /// <summary>
        /// Gives the implementation interface type, not the facade type, so host code can look up
        /// the implementation contract this facade expects.
        /// </summary>
        public static Type InterfaceType { get { return typeof(IImplPerforationAnalysisOperation); } }

        [Description("")]
        public DateTime AnalysisDate {
            get { return Impl.AnalysisDate ; }
            // Util.WriteAccess runs before Impl is touched; every setter in this class keeps that
            // same order.
            set {
                Util.WriteAccess(this);
                Impl.AnalysisDate = value;
            }
        }

        [Description("")]
        public FluidLink AssociatedPerforation {
            // The implementation holds an implementation reference, so the getter turns it back
            // into a FluidLink facade through the host's Admin.
            get { return FacadeAccessor.Host.Admin.ToFacade<FluidLink>(Impl.AssociatedPerforation); }
            set {
                Util.WriteAccess(this);
                // The facade is turned into its implementation before storing. The cast to
                // IImplFluidLink throws InvalidCastException if ToImpl returns an implementation
                // of another kind.
                Impl.AssociatedPerforation = (IImplFluidLink)(FacadeAccessor.Host.Admin.ToImpl(value));
            }
        }

        /// <summary>
        /// The declared range excludes 0 and includes 10000, so for example 0 would fall outside it
        /// and 10000 would fall inside.
        /// </summary>
        [UnitMeasurement("Drilling_Density")]
        [Description("Borehole fluid density")]
        [Validator(GreaterThan=0, LessThanOrEqualTo=10000)]
        public double BoreholeFluidDensity {
            get { return Impl.BoreholeFluidDensity ; }
            set {
                Util.WriteAccess(this);
                Impl.BoreholeFluidDensity = value;
            }
        }

        [Description("Type of borehole fluid")]
        public BoreholeFluidType BoreholeFluidType {
            get { return Impl.BoreholeFluidType ; }
            set {
                Util.WriteAccess(this);
                Impl.BoreholeFluidType = value;
            }
        }

        /// <summary>
        /// The default 2295.23 lies inside the declared range of more than 1000 up to 10000, and
        /// Initialize writes the same value when a new operation is created.
        /// </summary>
        [UnitMeasurement("Density")]
        [Description("Bulk density of the formation")]
        [Validator(Required=true, GreaterThan=1000, LessThanOrEqualTo=10000)]
        [DefaultValue(2295.23)]
        public double BulkDensity {
            get { return Impl.BulkDensity ; }
            set {
                Util.WriteAccess(this);
                Impl.BulkDensity = value;
            }
        }

        /// <summary>
        /// When true, OperationVerticalStress derives the stress from VerticalStressGradient and
        /// the perforation depth instead of returning VerticalStress.
        /// </summary>
        [Description("")]
        public bool CalculateVerticalStress {
            get { return Impl.CalculateVerticalStress ; }
            set {
                Util.WriteAccess(this);
                Impl.CalculateVerticalStress = value;
            }
        }

        [Description("Country name")]
        [Validator(Required=false)]
        public String Country {
            get { return Impl.Country ; }
            set {
                Util.WriteAccess(this);
                Impl.Country = value;
            }
        }

        /// <summary>
        /// WellDamage adds twice this thickness to BoreholeDiameter.
        /// </summary>
        [UnitMeasurement("Length")]
        [Description("Thickness of the damage zone")]
        public double DamagedZoneThickness {
            get { return Impl.DamagedZoneThickness ; }
            set {
                Util.WriteAccess(this);
                Impl.DamagedZoneThickness = value;
            }
        }

        [Description("Field name")]
        [Validator(Required=false)]
        public String FieldName {
            get { return Impl.FieldName ; }
            set {
                Util.WriteAccess(this);
                Impl.FieldName = value;
            }
        }

        [UnitMeasurement("Pressure")]
        [Description("")]
        public double FlowingBHP {
            get { return Impl.FlowingBHP ; }
            set {
                Util.WriteAccess(this);
                Impl.FlowingBHP = value;
            }
        }

        [Description("Type of formation fluid")]
        public FormationFluidType FormationFluidType {
            get { return Impl.FormationFluidType ; }
            set {
                Util.WriteAccess(this);
                Impl.FormationFluidType = value;
            }
        }

        [UnitMeasurement("Gas_Flowrate")]
        [Description("")]
        public double GasFlowRate {
            get { return Impl.GasFlowRate ; }
            set {
                Util.WriteAccess(this);
                Impl.GasFlowRate = value;
            }
        }

        [Description("Generated by")]
        [Validator(Required=false)]
        public String GeneratedBy {
            get { return Impl.GeneratedBy ; }
            set {
                Util.WriteAccess(this);
                Impl.GeneratedBy = value;
            }
        }

        [Description("Generated for")]
        [Validator(Required=false)]
        public String GeneratedFor {
            get { return Impl.GeneratedFor ; }
            set {
                Util.WriteAccess(this);
                Impl.GeneratedFor = value;
            }
        }

        [UnitMeasurement("Liquid_Flowrate")]
        [Description("")]
        public double LiquidFlowRate {
            get { return Impl.LiquidFlowRate ; }
            set {
                Util.WriteAccess(this);
                Impl.LiquidFlowRate = value;
            }
        }

        /// <summary>
        /// Asks the host to map a null implementation to a facade, so what comes back is whatever
        /// ToFacade gives for null. It is virtual so that subclasses can replace it.
        /// </summary>
        public virtual PerforationAnalysisOperation NullObject {
            get {
                return FacadeAccessor.Host.Admin.ToFacade<PerforationAnalysisOperation>(null);
            }
        }

        /// <summary>
        /// Used by IsTubingSectionAtPerforationDepth to pick the tubing sections at the
        /// perforation. OperationVerticalStress also converts it to a vertical depth.
        /// </summary>
        [UnitMeasurement("Measured_Depth")]
        [Description("Measured middle depth of the perforation")]
        [Validator(Required=false, GreaterThanOrEqualTo=0)]
        public double PerforationDepth {
            get { return Impl.PerforationDepth ; }
            set {
                Util.WriteAccess(this);
                Impl.PerforationDepth = value;
            }
        }

        [Description("")]
        public PerforationFlowRateType PerforationFlowRateType {
            get { return Impl.PerforationFlowRateType ; }
            set {
                Util.WriteAccess(this);
                Impl.PerforationFlowRateType = value;
            }
        }

        [Description("Perforation name when no associated perforation")]
        [Validator(Required=false)]
        public String PerforationName {
            get { return Impl.PerforationName ; }
            set {
                Util.WriteAccess(this);
                Impl.PerforationName = value;
            }
        }

        /// <summary>
        /// Both bounds are inclusive here (GreaterThanOrEqualTo and LessThanOrEqualTo), while
        /// RockStrength below has an exclusive lower bound.
        /// </summary>
        [UnitMeasurement("Pressure")]
        [Description("Pore pressure")]
        [Validator(Required=true, GreaterThanOrEqualTo=6894.75729, LessThanOrEqualTo=344737864.0)]
        public double PorePressure {
            get { return Impl.PorePressure ; }
            set {
                Util.WriteAccess(this);
                Impl.PorePressure = value;
            }
        }

        /// <summary>
        /// The value is a fraction. The default 0.2 sits inside the declared range of more than
        /// 0.01 up to 0.4, and Initialize writes the same value on creation.
        /// </summary>
        [UnitMeasurement("Porosity")]
        [Description("Porosity of the formation")]
        [Validator(Required=true, GreaterThan=0.01, LessThanOrEqualTo=0.4)]
        [DefaultValue(0.2)]
        public double Porosity {
            get { return Impl.Porosity ; }
            set {
                Util.WriteAccess(this);
                Impl.Porosity = value;
            }
        }

        /// <summary>
        /// Initialize writes this same default on creation. The declared lower bound is exclusive
        /// and the upper bound inclusive.
        /// </summary>
        [UnitMeasurement("Pressure")]
        [Description("Rock strength (UCS)")]
        [Validator(Required=true, GreaterThan=6894.75727999919, LessThanOrEqualTo=206842718.399976)]
        [DefaultValue(44147130.8638348)]
        public double RockStrength {
            get { return Impl.RockStrength ; }
            set {
                Util.WriteAccess(this);
                Impl.RockStrength = value;
            }
        }

        [Description("Type of formation rock")]
        public RockType RockType {
            get { return Impl.RockType ; }
            set {
                Util.WriteAccess(this);
                Impl.RockType = value;
            }
        }

        [Description("")]
        public bool UseFlowrate {
            get { return Impl.UseFlowrate ; }
            set {
                Util.WriteAccess(this);
                Impl.UseFlowrate = value;
            }
        }

        /// <summary>
        /// Initialize does not write this default. It sets CalculateVerticalStress to true, so
        /// until that flag is cleared OperationVerticalStress ignores the stored value.
        /// </summary>
        [UnitMeasurement("Pressure")]
        [Description("Vertical stress (overburden)")]
        [Validator(Required=true, GreaterThan=0, LessThanOrEqualTo=206842718.399976)]
        [DefaultValue(34473786.3999959)]
        public double VerticalStress {
            get { return Impl.VerticalStress ; }
            set {
                Util.WriteAccess(this);
                Impl.VerticalStress = value;
            }
        }

        /// <summary>
        /// Multiplied by the true vertical depth of the perforation in OperationVerticalStress.
        /// Initialize writes this same default on creation.
        /// </summary>
        [UnitMeasurement("Pressure_Gradient")]
        [Description("Vertical stress gradient")]
        [DefaultValue(22620.6)]
        public double VerticalStressGradient {
            get { return Impl.VerticalStressGradient ; }
            set {
                Util.WriteAccess(this);
                Impl.VerticalStressGradient = value;
            }
        }

        [Description("Well name")]
        [Validator(Required=false)]
        public String WellName {
            get { return Impl.WellName ; }
            set {
                Util.WriteAccess(this);
                Impl.WellName = value;
            }
        }
        #endregion

        #region "Object Identity related methods"
        /// <summary>
        /// Defined as the negation of ==, so the two operators cannot disagree.
        /// </summary>
        public static bool operator !=(PerforationAnalysisOperation perforationAnalysisOperation1, PerforationAnalysisOperation perforationAnalysisOperation2) {
            return !(perforationAnalysisOperation1 == perforationAnalysisOperation2);
        }

        /// <summary>
        /// Both operands go to the shared helper, so how null operands and identity are compared is
        /// decided there rather than here.
        /// </summary>
        public static bool operator ==(PerforationAnalysisOperation perforationAnalysisOperation1, PerforationAnalysisOperation perforationAnalysisOperation2) {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(perforationAnalysisOperation1, perforationAnalysisOperation2);
        }
        #endregion

        #region "Attribute management"
        /// <summary>
        /// Registers one getter per attribute name, each casting the untyped instance back to this
        /// class. Adding a name that is already present throws ArgumentException, because
        /// IDictionary.Add does not replace existing keys.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict) {
            dict.Add("WellName", me => ((PerforationAnalysisOperation)me).WellName);
            dict.Add("FieldName", me => ((PerforationAnalysisOperation)me).FieldName);
            dict.Add("Country", me => ((PerforationAnalysisOperation)me).Country);
            dict.Add("AnalysisDate", me => ((PerforationAnalysisOperation)me).AnalysisDate);
            dict.Add("GeneratedBy", me => ((PerforationAnalysisOperation)me).GeneratedBy);
            dict.Add("GeneratedFor", me => ((PerforationAnalysisOperation)me).GeneratedFor);
            dict.Add("PerforationDepth", me => ((PerforationAnalysisOperation)me).PerforationDepth);
            dict.Add("PerforationName", me => ((PerforationAnalysisOperation)me).PerforationName);
            dict.Add("BoreholeFluidType", me => ((PerforationAnalysisOperation)me).BoreholeFluidType);
            dict.Add("BoreholeFluidDensity", me => ((PerforationAnalysisOperation)me).BoreholeFluidDensity);
            dict.Add("FormationFluidType", me => ((PerforationAnalysisOperation)me).FormationFluidType);
            dict.Add("BulkDensity", me => ((PerforationAnalysisOperation)me).BulkDensity);
            dict.Add("Porosity", me => ((PerforationAnalysisOperation)me).Porosity);
            dict.Add("RockType", me => ((PerforationAnalysisOperation)me).RockType);
            dict.Add("RockStrength", me => ((PerforationAnalysisOperation)me).RockStrength);
            dict.Add("VerticalStress", me => ((PerforationAnalysisOperation)me).VerticalStress);
            dict.Add("VerticalStressGradient", me => ((PerforationAnalysisOperation)me).VerticalStressGradient);
            dict.Add("PorePressure", me => ((PerforationAnalysisOperation)me).PorePressure);
            dict.Add("DamagedZoneThickness", me => ((PerforationAnalysisOperation)me).DamagedZoneThickness);
            dict.Add("LiquidFlowRate", me => ((PerforationAnalysisOperation)me).LiquidFlowRate);
            dict.Add("GasFlowRate", me => ((PerforationAnalysisOperation)me).GasFlowRate);
            dict.Add("FlowingBHP", me => ((PerforationAnalysisOperation)me).FlowingBHP);
            dict.Add("UseFlowrate", me => ((PerforationAnalysisOperation)me).UseFlowrate);
            dict.Add("CalculateVerticalStress", me => ((PerforationAnalysisOperation)me).CalculateVerticalStress);
            dict.Add("PerforationFlowRateType", me => ((PerforationAnalysisOperation)me).PerforationFlowRateType);
            dict.Add("AssociatedPerforation", me => ((PerforationAnalysisOperation)me).AssociatedPerforation);
            dict.Add("PositionedTubingSections", me => ((PerforationAnalysisOperation)me).PositionedTubingSections);
            dict.Add("Guns", me => ((PerforationAnalysisOperation)me).Guns);
            // Guarded by ContainsKey because a subclass may already have registered DurableId, and
            // a second Add would throw.
            if(!dict.ContainsKey("DurableId")) dict.Add("DurableId", me=>( (OdtDomainObjectBase)me).DurableId );
            // The base runs after this class has added its entries, so it must not Add any of the
            // same names.
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Runs the base first and then drops both cached collection fields.
        /// </summary>
        protected override void OnUncache() {
            base.OnUncache();
            positionedTubingSections = null;
            guns = null;
        }

        /// <summary>
        /// Registers setters with the indexer, so a name that is already present is overwritten
        /// instead of throwing. Each lambda unboxes with an exact cast, so a boxed value of another
        /// type, such as an int for a double property, throws InvalidCastException.
        /// PositionedTubingSections, Guns and DurableId have getters but no setters.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict) {
            dict["WellName"] = (me, value) => { ((PerforationAnalysisOperation)me).WellName = (String)value; };
            dict["FieldName"] = (me, value) => { ((PerforationAnalysisOperation)me).FieldName = (String)value; };
            dict["Country"] = (me, value) => { ((PerforationAnalysisOperation)me).Country = (String)value; };
            dict["AnalysisDate"] = (me, value) => { ((PerforationAnalysisOperation)me).AnalysisDate = (DateTime)value; };
            dict["GeneratedBy"] = (me, value) => { ((PerforationAnalysisOperation)me).GeneratedBy = (String)value; };
            dict["GeneratedFor"] = (me, value) => { ((PerforationAnalysisOperation)me).GeneratedFor = (String)value; };
            dict["PerforationDepth"] = (me, value) => { ((PerforationAnalysisOperation)me).PerforationDepth = (double)value; };
            dict["PerforationName"] = (me, value) => { ((PerforationAnalysisOperation)me).PerforationName = (String)value; };
            dict["BoreholeFluidType"] = (me, value) => { ((PerforationAnalysisOperation)me).BoreholeFluidType = (BoreholeFluidType)value; };
            dict["BoreholeFluidDensity"] = (me, value) => { ((PerforationAnalysisOperation)me).BoreholeFluidDensity = (double)value; };
            dict["FormationFluidType"] = (me, value) => { ((PerforationAnalysisOperation)me).FormationFluidType = (FormationFluidType)value; };
            dict["BulkDensity"] = (me, value) => { ((PerforationAnalysisOperation)me).BulkDensity = (double)value; };
            dict["Porosity"] = (me, value) => { ((PerforationAnalysisOperation)me).Porosity = (double)value; };
            dict["RockType"] = (me, value) => { ((PerforationAnalysisOperation)me).RockType = (RockType)value; };
            dict["RockStrength"] = (me, value) => { ((PerforationAnalysisOperation)me).RockStrength = (double)value; };
            dict["VerticalStress"] = (me, value) => { ((PerforationAnalysisOperation)me).VerticalStress = (double)value; };
            dict["VerticalStressGradient"] = (me, value) => { ((PerforationAnalysisOperation)me).VerticalStressGradient = (double)value; };
            dict["PorePressure"] = (me, value) => { ((PerforationAnalysisOperation)me).PorePressure = (double)value; };
            dict["DamagedZoneThickness"] = (me, value) => { ((PerforationAnalysisOperation)me).DamagedZoneThickness = (double)value; };
            dict["LiquidFlowRate"] = (me, value) => { ((PerforationAnalysisOperation)me).LiquidFlowRate = (double)value; };
            dict["GasFlowRate"] = (me, value) => { ((PerforationAnalysisOperation)me).GasFlowRate = (double)value; };
            dict["FlowingBHP"] = (me, value) => { ((PerforationAnalysisOperation)me).FlowingBHP = (double)value; };
            dict["UseFlowrate"] = (me, value) => { ((PerforationAnalysisOperation)me).UseFlowrate = (bool)value; };
            dict["CalculateVerticalStress"] = (me, value) => { ((PerforationAnalysisOperation)me).CalculateVerticalStress = (bool)value; };
            dict["PerforationFlowRateType"] = (me, value) => { ((PerforationAnalysisOperation)me).PerforationFlowRateType = (PerforationFlowRateType)value; };
            dict["AssociatedPerforation"] = (me, value) => { ((PerforationAnalysisOperation)me).AssociatedPerforation = (FluidLink)value; };
            // Called last, so any setter the base assigns under one of these names replaces the
            // entry set here.
            base.SetAttributeValue(dict);
        }
        #endregion

        /// <summary>
        /// A non-null object of another type is rejected at once. Anything else, including null, is
        /// compared with the overloaded ==.
        /// </summary>
        public override bool Equals(object o) {
            var obj = o as PerforationAnalysisOperation;
            // Null itself passes this check, so Equals(null) is decided by the helper behind ==.
            if (o != null && obj == null) {
                return false;
            }
            return this == obj;
        }

        /// <summary>
        /// Uses DurableId, the same value that GetAttributeValue exposes under that name.
        /// </summary>
        public override int GetHashCode() {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// Carries only a name for callers that need an ICreateArgs when creating this operation.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class PerforationAnalysisOperationCreateArgs : ICreateArgs {
            private string m_Name;
            public string name { get => m_Name; set => m_Name = value; }
        }

        #region Hide implemented interfaces members

        /// <summary>
        ///  Returns all the perforation guns of this operation.
        /// </summary>
        IDomainObjectCollection<PerforationGun> IPerforationAnalysisOperation.Guns => new FacadeCollection<PerforationGun>(FacadeAccessor.Host, Impl.Guns);

        /// <summary>
        ///  Returns all the positioned tubing sections contained in this operation.
        /// </summary>
        IDomainObjectCollection<PositionedTubingSection> IPerforationAnalysisOperation.PositionedTubingSections => new FacadeCollection<PositionedTubingSection>(FacadeAccessor.Host, Impl.PositionedTubingSections);
        #endregion
    }
}
