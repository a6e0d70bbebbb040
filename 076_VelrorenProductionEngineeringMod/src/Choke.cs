/*
 * Choke is a facade for a choke piece of equipment whose settings live in a separate
 * implementation object, reached by casting the inherited Implementation to IImplChoke. Most of
 * its parameters read straight from that object, and their setters call Util.WriteAccess before
 * writing through, so each change is checked before the stored value moves. Initialize writes the
 * starting defaults only when a choke is newly created and not cloned. Two lookups turn short
 * sub-codes into property names, and GetAttributeValue and SetAttributeValue fill name-keyed
 * dictionaries of getter and setter delegates before handing the same dictionary to the base
 * class. Equality goes through a shared helper, and the hash code comes from DurableId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The class adds choke-specific parameters to Equipment; apart from ContextUpstreamPipeID,
    /// HasDirection and NullObject, each public property is a pass-through to the IImplChoke behind
    /// ChokeImpl.
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class Choke : Equipment, IParameterKeyFromSubCode, IDurableIdAndName, IPropertyNameFromSubCode, IChoke
    {
        /// <summary>
        /// Unlike the other parameters this value is kept on the facade itself rather than in the
        /// implementation, and it has no entry in either attribute dictionary, so name-based get or
        /// set cannot reach it.
        /// </summary>
        public double ContextUpstreamPipeID { get; set; }
        /// <summary>
        /// A choke always reports that it has no direction, whatever its settings.
        /// </summary>
        public override bool HasDirection { get { return false; } }
        /// <summary>
        /// The base class initializes first, so these defaults are applied on top of whatever state
        /// it set up.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            // Defaults go only onto a brand-new object; a clone (isClone true) or an object that
            // is not being created keeps the values it already has instead of having them
            // overwritten here.
            if (isCreate && !isClone)
            {
                // Each assignment goes through the property setter, so each one also passes
                // through Util.WriteAccess like an ordinary edit would.
                UseFlowrateForCriticalFlow = true;
                UsePressureRatioForCriticalFlow = true;
                UseSonicDownstreamVelocityForCriticalFlow = true;
                UseSonicUpstreamVelocityForCriticalFlow = true;
                AdjustSubcriticalCorrelation = true;
                // 0.005 is the same value given in the DefaultValue attribute on Tolerance and
                // lies inside its validator range of 0 to 1.
                Tolerance = 0.005;
                // 0.53 matches the DefaultValue attribute on CriticalPressureRatio and its
                // validator range of 0 to 1.
                CriticalPressureRatio = 0.53; //Default critical pressure ratio        
                // NaN marks that no value has been given yet; since any comparison with NaN is
                // false, callers must test it with double.IsNaN rather than with ==.
                ContextUpstreamPipeID = double.NaN;

            }
        }

        /// <summary>
        /// Only an active choke is treated as an item to validate, so an inactive one is left out
        /// of validation.
        /// </summary>
        public override bool IsValidationContextItem()
        {
            return IsActive;
        }
        /// <summary>
        /// The path is the choke label alone when Name is null or empty; otherwise the colon text
        /// and the name follow it, so a choke named "C1" gives the label, the colon text, then
        /// "C1".
        /// </summary>
        internal override string GetValidationPath()
        {
            return CoreResourceStrings.Validation_Choke + (String.IsNullOrEmpty(Name) ? "" : CoreResourceStrings.Validation_Colon + Name);
        }

        /// <summary>
        /// Only the exact, case-sensitive code "critadj" is recognised, giving the property name
        /// and true; any other code, null included, gives an empty string and false, so callers
        /// should test the flag rather than the name.
        /// </summary>
        public (String, Boolean) GetPropertyKeyFromSubCode(string subCode)
        {
            if (subCode == "critadj")
            {
                return ("AdjustSubcriticalCorrelation", true);
            }
            return (string.Empty, false);
        }
        /// <summary>
        /// Unlike GetPropertyKeyFromSubCode, an unknown code here yields null rather than an empty
        /// string; a null subCode matches no case and also returns null.
        /// </summary>
        public String GetPropertyName(string subCode)
        {
            switch (subCode)
            {
                // The code "cv" maps to DischargeCoefficient, while the sensitivity attribute on
                // that property uses the code "cd".
                case "cv": return "DischargeCoefficient";
                case "cpcv": return "HeatCapacityRatio";
                case "gascsp": return "GasPhaseFlowCoefficient";
                case "liqcsp": return "LiquidPhaseFlowCoefficient";
                case "cpratio": return "CriticalPressureRatio";
                case "pipeid": return "UpstreamPipeID";
                case "tol": return "Tolerance";
                case "ycrit": return "GasExpansionFactor";
                case "dbean": return "BeanSize";
            }
            return null;
        }

        /// <summary>
        /// The accessor is handed to the base class along with the implementation object this
        /// facade wraps.
        /// </summary>
        internal Choke(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// The cast on null picks the base constructor that takes an IFacadeAccessor, so this
        /// facade is built with no accessor at all.
        /// </summary>
        internal Choke(IDomainObjectImpl domainObjectImpl) : base((IFacadeAccessor)null, domainObjectImpl)
        {
        }

        /// <summary>
        /// The cast is repeated on every access; an Implementation that is not an IImplChoke throws
        /// InvalidCastException, and a null one makes the following member access throw
        /// NullReferenceException.
        /// </summary>
        private IImplChoke ChokeImpl { get { return (IImplChoke)Implementation; } }

        /// <summary>
        /// Exposes the implementation interface this facade expects, the same type ChokeImpl casts
        /// to.
        /// </summary>
        public static Type InterfaceType { get { return typeof(IImplChoke); } }

        [Description("Adjust sub-critical correlation to match flowrate predicted by critical correlation")]
        public bool AdjustSubcriticalCorrelation
        {
            get { return ChokeImpl.AdjustSubcriticalCorrelation; }
            set
            {
                // WriteAccess runs before the implementation is touched, so if it throws the
                // stored value stays as it was; each setter below keeps this same order.
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.AdjustSubcriticalCorrelation = value;
            }
        }

        /// <summary>
        /// The validator marks bean size as required and bounds it from 3e-08 to 500 in the
        /// Choke_Size unit; the setter itself checks neither bound, so an out-of-range value is
        /// stored until validation runs.
        /// </summary>
        [UnitMeasurementAttribute("Choke_Size")]
        [Description("Bean Size")]
        [SensitivityAttribute("dbean", "choke")]
        [SensitivityResourceKey("SV_Bean_Size")]
        [Validator(Required = true, GreaterThanOrEqualTo = 3e-08, LessThanOrEqualTo = 500d)]
        public double BeanSize
        {
            get { return ChokeImpl.BeanSize; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.BeanSize = value;
            }
        }

        /// <summary>
        /// Its sensitivity code is "csp", a code that GetPropertyName has no case for.
        /// </summary>
        [Description("Both phase flow coefficient")]
        [SensitivityAttribute("csp", "choke")]
        [SensitivityResourceKey("SV_Both_phase_flow_coefficient")]
        public double BothPhasesFlowCoefficient
        {
            get { return ChokeImpl.BothPhasesFlowCoefficient; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.BothPhasesFlowCoefficient = value;
            }
        }

        [Description("Calculate critical pressure ratio")]
        public bool CalculateCriticalPressureRatio
        {
            get { return ChokeImpl.CalculateCriticalPressureRatio; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.CalculateCriticalPressureRatio = value;
            }
        }

        [Description("Critical correlation")]
        public ChokeCriticalCorrelation CriticalCorrelation
        {
            get { return ChokeImpl.CriticalCorrelation; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.CriticalCorrelation = value;
            }
        }

        /// <summary>
        /// Bounded from 0 to 1 by the validator, with the same 0.53 default that Initialize writes
        /// on creation.
        /// </summary>
        [Description("Critical pressure ratio")]
        [SensitivityAttribute("cpratio", "choke")]
        [SensitivityResourceKey("SV_Critical_pressure_ratio")]
        [Validator(GreaterThanOrEqualTo = 0d, LessThanOrEqualTo = 1d)]
        [DefaultValue(0.53)]
        public double CriticalPressureRatio
        {
            get { return ChokeImpl.CriticalPressureRatio; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.CriticalPressureRatio = value;
            }
        }

        /// <summary>
        /// Registered for sensitivity under the code "cd".
        /// </summary>
        [Description("Discharge coefficient")]
        [SensitivityAttribute("cd", "choke")]
        [SensitivityResourceKey("SV_Discharge_coefficient")]
        public double DischargeCoefficient
        {
            get { return ChokeImpl.DischargeCoefficient; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.DischargeCoefficient = value;
            }
        }

        [Description("Flow rate limit type")]
        public FlowRateType FlowRateLimitType
        {
            get { return ChokeImpl.FlowRateLimitType; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.FlowRateLimitType = value;
            }
        }

        [Description("Gas expansion factor at critical flow")]
        [SensitivityAttribute("ycrit", "choke")]
        [SensitivityResourceKey("SV_Gas_expansion_factor_at_critical_flow")]
        public double GasExpansionFactor
        {
            get { return ChokeImpl.GasExpansionFactor; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.GasExpansionFactor = value;
            }
        }

        /// <summary>
        /// The flow rate limits below each carry their own unit: gas in Gas_Flowrate, mass in
        /// Mass_Flowrate, and liquid, oil and water all in Liquid_Flowrate.
        /// </summary>
        [UnitMeasurementAttribute("Gas_Flowrate")]
        [Description("Gas flow rate limit")]
        public double GasFlowRateLimit
        {
            get { return ChokeImpl.GasFlowRateLimit; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.GasFlowRateLimit = value;
            }
        }

        [Description("Gas phase flow coefficient")]
        [SensitivityAttribute("gascsp", "choke")]
        [SensitivityResourceKey("SV_Gas_phase_flow_coefficient")]
        public double GasPhaseFlowCoefficient
        {
            get { return ChokeImpl.GasPhaseFlowCoefficient; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.GasPhaseFlowCoefficient = value;
            }
        }

        [Description("Fluid heat capacity ratio (Cp / Cv)")]
        [SensitivityAttribute("cpcv", "choke")]
        [SensitivityResourceKey("SV_Fluid_heat_capacity_ratio_Cp__Cv")]
        public double HeatCapacityRatio
        {
            get { return ChokeImpl.HeatCapacityRatio; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.HeatCapacityRatio = value;
            }
        }

        [UnitMeasurementAttribute("Liquid_Flowrate")]
        [Description("Liquid flow rate limit")]
        public double LiquidFlowRateLimit
        {
            get { return ChokeImpl.LiquidFlowRateLimit; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.LiquidFlowRateLimit = value;
            }
        }

        [Description("Liquid phase flow coefficient")]
        [SensitivityAttribute("liqcsp", "choke")]
        [SensitivityResourceKey("SV_Liquid_phase_flow_coefficient")]
        public double LiquidPhaseFlowCoefficient
        {
            get { return ChokeImpl.LiquidPhaseFlowCoefficient; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.LiquidPhaseFlowCoefficient = value;
            }
        }

        [UnitMeasurementAttribute("Mass_Flowrate")]
        [Description("Mass flow rate limit")]
        public double MassFlowRateLimit
        {
            get { return ChokeImpl.MassFlowRateLimit; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.MassFlowRateLimit = value;
            }
        }

        /// <summary>
        /// Asks the host administration to build a Choke facade around a null implementation, so
        /// this getter goes through FacadeAccessor on each call.
        /// </summary>
        public virtual Choke NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<Choke>((IDomainObjectImpl)null); }
        }

        [UnitMeasurementAttribute("Liquid_Flowrate")]
        [Description("Oil flow rate limit")]
        public double OilFlowRateLimit
        {
            get { return ChokeImpl.OilFlowRateLimit; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.OilFlowRateLimit = value;
            }
        }

        [Description("Print detailed calculations")]
        public bool PrintDetailedCalculations
        {
            get { return ChokeImpl.PrintDetailedCalculations; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.PrintDetailedCalculations = value;
            }
        }

        [Description("Sub-critical correlation")]
        public ChokeSubCriticalCorrelation SubCriticalCorrelation
        {
            get { return ChokeImpl.SubCriticalCorrelation; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.SubCriticalCorrelation = value;
            }
        }

        /// <summary>
        /// Bounded from 0 to 1 by the validator, with the same 0.005 default that Initialize
        /// writes.
        /// </summary>
        [UnitMeasurementAttribute("Tolerance")]
        [Description("Tolerance")]
        [SensitivityAttribute("tol", "choke")]
        [SensitivityResourceKey("SV_Tolerance")]
        [Validator(GreaterThanOrEqualTo = 0d, LessThanOrEqualTo = 1d)]
        [DefaultValue(0.005)]
        public double Tolerance
        {
            get { return ChokeImpl.Tolerance; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.Tolerance = value;
            }
        }

        /// <summary>
        /// Kept in the implementation and separate from ContextUpstreamPipeID on the facade; the
        /// sub-code "pipeid" resolves to this property.
        /// </summary>
        [UnitMeasurementAttribute("Inside_Diameter")]
        [Description("Upstream Pipe ID")]
        [SensitivityAttribute("pipeid", "choke")]
        [SensitivityResourceKey("SV_Upstream_Pipe_ID")]
        public double UpstreamPipeID
        {
            get { return ChokeImpl.UpstreamPipeID; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.UpstreamPipeID = value;
            }
        }

        [Description("Use flowrate to identify critical flow")]
        public bool UseFlowrateForCriticalFlow
        {
            get { return ChokeImpl.UseFlowrateForCriticalFlow; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.UseFlowrateForCriticalFlow = value;
            }
        }

        [Description("Use pressure ratio to identify critical flow")]
        public bool UsePressureRatioForCriticalFlow
        {
            get { return ChokeImpl.UsePressureRatioForCriticalFlow; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.UsePressureRatioForCriticalFlow = value;
            }
        }

        [Description("Use sonic downstream velocity to identify critical flow")]
        public bool UseSonicDownstreamVelocityForCriticalFlow
        {
            get { return ChokeImpl.UseSonicDownstreamVelocityForCriticalFlow; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.UseSonicDownstreamVelocityForCriticalFlow = value;
            }
        }

        [Description("Use sonic upstream velocity to identify critical flow")]
        public bool UseSonicUpstreamVelocityForCriticalFlow
        {
            get { return ChokeImpl.UseSonicUpstreamVelocityForCriticalFlow; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.UseSonicUpstreamVelocityForCriticalFlow = value;
            }
        }

        [UnitMeasurementAttribute("Liquid_Flowrate")]
        [Description("Water flow rate limit")]
        public double WaterFlowRateLimit
        {
            get { return ChokeImpl.WaterFlowRateLimit; }
            set
            {
                Util.WriteAccess((IDomainObject)this);
                ChokeImpl.WaterFlowRateLimit = value;
            }
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators cannot disagree.
        /// </summary>
        public static bool operator !=(Choke choke1, Choke choke2)
        {
            return !(choke1 == choke2);
        }

        /// <summary>
        /// The operator is static and chosen by the declared types, so comparing through object
        /// references skips it; the shared helper decides how nulls and matching objects compare.
        /// </summary>
        public static bool operator ==(Choke choke1, Choke choke2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<Choke>(choke1, choke2);
        }

        /// <summary>
        /// Keys must match the property names exactly because callers look values up by name; Add
        /// throws ArgumentException on a duplicate key, which is why this method adds each name
        /// once.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Each getter casts its argument with as, so a delegate called with an object that is
            // not a Choke throws NullReferenceException.
            dict.Add("AdjustSubcriticalCorrelation", me => (me as Choke).AdjustSubcriticalCorrelation);
            dict.Add("BeanSize", me => (me as Choke).BeanSize);
            dict.Add("BothPhasesFlowCoefficient", me => (me as Choke).BothPhasesFlowCoefficient);
            dict.Add("CalculateCriticalPressureRatio", me => (me as Choke).CalculateCriticalPressureRatio);
            dict.Add("GasExpansionFactor", me => (me as Choke).GasExpansionFactor);
            dict.Add("CriticalCorrelation", me => (me as Choke).CriticalCorrelation);
            dict.Add("CriticalPressureRatio", me => (me as Choke).CriticalPressureRatio);
            dict.Add("DischargeCoefficient", me => (me as Choke).DischargeCoefficient);
            dict.Add("GasPhaseFlowCoefficient", me => (me as Choke).GasPhaseFlowCoefficient);
            dict.Add("HeatCapacityRatio", me => (me as Choke).HeatCapacityRatio);
            dict.Add("UseFlowrateForCriticalFlow", me => (me as Choke).UseFlowrateForCriticalFlow);
            dict.Add("UsePressureRatioForCriticalFlow", me => (me as Choke).UsePressureRatioForCriticalFlow);
            dict.Add("UseSonicDownstreamVelocityForCriticalFlow", me => (me as Choke).UseSonicDownstreamVelocityForCriticalFlow);
            dict.Add("UseSonicUpstreamVelocityForCriticalFlow", me => (me as Choke).UseSonicUpstreamVelocityForCriticalFlow);
            dict.Add("LiquidPhaseFlowCoefficient", me => (me as Choke).LiquidPhaseFlowCoefficient);
            dict.Add("SubCriticalCorrelation", me => (me as Choke).SubCriticalCorrelation);
            dict.Add("Tolerance", me => (me as Choke).Tolerance);
            dict.Add("UpstreamPipeID", me => (me as Choke).UpstreamPipeID);
            dict.Add("PrintDetailedCalculations", me => (me as Choke).PrintDetailedCalculations);
            dict.Add("GasFlowRateLimit", me => (me as Choke).GasFlowRateLimit);
            dict.Add("LiquidFlowRateLimit", me => (me as Choke).LiquidFlowRateLimit);
            dict.Add("MassFlowRateLimit", me => (me as Choke).MassFlowRateLimit);
            dict.Add("WaterFlowRateLimit", me => (me as Choke).WaterFlowRateLimit);
            dict.Add("OilFlowRateLimit", me => (me as Choke).OilFlowRateLimit);
            dict.Add("FlowRateLimitType", me => (me as Choke).FlowRateLimitType);
            // DurableId is added only if nothing has supplied it already, which keeps Add from
            // throwing when the key is present.
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", me => (me as Choke).DurableId);
            }
            // The base class gets the same dictionary after this class has added its entries, so
            // it sees them and can add its own.
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Nothing is released here beyond what the base class does.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// The indexer replaces any entry that is already there instead of throwing, so these
        /// setters win over an earlier one under the same name.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Each cast unboxes the value, so the boxed type must match exactly: a boxed int 5
            // passed for BeanSize throws InvalidCastException rather than turning into 5.0.
            dict["AdjustSubcriticalCorrelation"] = (me, value) => (me as Choke).AdjustSubcriticalCorrelation = (bool)value;
            dict["BeanSize"] = (me, value) => (me as Choke).BeanSize = (double)value;
            dict["BothPhasesFlowCoefficient"] = (me, value) => (me as Choke).BothPhasesFlowCoefficient = (double)value;
            dict["CalculateCriticalPressureRatio"] = (me, value) => (me as Choke).CalculateCriticalPressureRatio = (bool)value;
            dict["GasExpansionFactor"] = (me, value) => (me as Choke).GasExpansionFactor = (double)value;
            dict["CriticalCorrelation"] = (me, value) => (me as Choke).CriticalCorrelation = (ChokeCriticalCorrelation)value;
            dict["CriticalPressureRatio"] = (me, value) => (me as Choke).CriticalPressureRatio = (double)value;
            dict["DischargeCoefficient"] = (me, value) => (me as Choke).DischargeCoefficient = (double)value;
            dict["GasPhaseFlowCoefficient"] = (me, value) => (me as Choke).GasPhaseFlowCoefficient = (double)value;
            dict["HeatCapacityRatio"] = (me, value) => (me as Choke).HeatCapacityRatio = (double)value;
            dict["UseFlowrateForCriticalFlow"] = (me, value) => (me as Choke).UseFlowrateForCriticalFlow = (bool)value;
            dict["UsePressureRatioForCriticalFlow"] = (me, value) => (me as Choke).UsePressureRatioForCriticalFlow = (bool)value;
            dict["UseSonicDownstreamVelocityForCriticalFlow"] = (me, value) => (me as Choke).UseSonicDownstreamVelocityForCriticalFlow = (bool)value;
            dict["UseSonicUpstreamVelocityForCriticalFlow"] = (me, value) => (me as Choke).UseSonicUpstreamVelocityForCriticalFlow = (bool)value;
            dict["LiquidPhaseFlowCoefficient"] = (me, value) => (me as Choke).LiquidPhaseFlowCoefficient = (double)value;
            dict["SubCriticalCorrelation"] = (me, value) => (me as Choke).SubCriticalCorrelation = (ChokeSubCriticalCorrelation)value;
            dict["Tolerance"] = (me, value) => (me as Choke).Tolerance = (double)value;
            dict["UpstreamPipeID"] = (me, value) => (me as Choke).UpstreamPipeID = (double)value;
            dict["PrintDetailedCalculations"] = (me, value) => (me as Choke).PrintDetailedCalculations = (bool)value;
            dict["GasFlowRateLimit"] = (me, value) => (me as Choke).GasFlowRateLimit = (double)value;
            dict["LiquidFlowRateLimit"] = (me, value) => (me as Choke).LiquidFlowRateLimit = (double)value;
            dict["MassFlowRateLimit"] = (me, value) => (me as Choke).MassFlowRateLimit = (double)value;
            dict["WaterFlowRateLimit"] = (me, value) => (me as Choke).WaterFlowRateLimit = (double)value;
            dict["OilFlowRateLimit"] = (me, value) => (me as Choke).OilFlowRateLimit = (double)value;
            dict["FlowRateLimitType"] = (me, value) => (me as Choke).FlowRateLimitType = (FlowRateType)value;
            // The base class runs after this class has filled in its setters, so any key it
            // assigns again replaces the one set here.
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// A non-null object that is not a Choke is unequal at once; in every other case, null
        /// included, the answer comes from the == operator.
        /// </summary>
        public override bool Equals(object o)
        {
            // The as cast yields null both for a null argument and for an object of another type,
            // which is why o itself is also tested.
            Choke other = o as Choke;
            if (o != null && (object)other == null)
            {
                return false;
            }
            // With a null argument this compares this against a null Choke through the shared
            // helper.
            return this == other;
        }

        /// <summary>
        /// The hash depends only on DurableId, so two chokes with the same DurableId always land in
        /// the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// Creation arguments for a choke; the only value they carry is the name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class ChokeCreateArgs : ICreateArgs
        {
            private string m_Name;
            /// <summary>
            /// The name stays null until a caller sets it.
            /// </summary>
            public String name { get { return m_Name; } set { m_Name = value; } }  // lowercase for API calls. must be name

            public ChokeCreateArgs()
            {
            }
        }
    }
}
