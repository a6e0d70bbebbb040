/*
 * Represents a catch-all equipment element as a facade whose properties forward to an
 * IImplGenericEquipment implementation. Each write calls Util.WriteAccess before it reaches that
 * implementation. A pressure spec and a temperature spec each select one stored value as the
 * active specification, and GetPressureSpec and GetTemperatureSpec return that value, or NaN for
 * an unrecognised spec. New, non-cloned equipment gets the pressure differential as its pressure
 * spec after base initialization. Getter and setter delegates keyed by property name serve data
 * object management, keyword writing goes to a new GenericEquipmentEquipmentWriter, and equality
 * goes through the overloaded == operator, with hashing on DurableId.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Attributes for an equipment ('catch-all').
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("")]    
    [ExcludeFromCodeCoverage]
    public class GenericEquipment : Equipment, IGenericEquipment
    {
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            // This runs after base.Initialize, so it replaces any PressureSpec the base set;
            // clones skip it and keep the spec they already have.
            if (isCreate && !isClone)
            {
                // A new equipment therefore reports PressureDrop from GetPressureSpec. No
                // TemperatureSpec default is set here.
                this.PressureSpec = EquipmentPressureSpec.deltaPressure;
            }
        }

        public override bool IsValidationContextItem()
        {
            // The result follows IsActive alone, so activating or deactivating the equipment
            // switches this answer in step.
            return IsActive;

        }

        internal override string GetValidationPath()
        {
            // Example: the name "Pump 1" gives the generic-equipment prefix, then the colon
            // string, then "Pump 1". A null or empty name gives the prefix alone, with no colon.
            return CoreResourceStrings.Validation_GenericEquipment +
                   (String.IsNullOrEmpty(Name) ? "" : CoreResourceStrings.Validation_Colon + Name);
        }
        
        public double GetPressureSpec()
        {
            // Example: with PressureSpec set to pressureRatio and PressureRatio at 2.5, this
            // returns 2.5; the values stored for the other two specs are ignored.
            switch (PressureSpec)
            {
                case EquipmentPressureSpec.deltaPressure:
                    return PressureDrop;
                case EquipmentPressureSpec.dischargePressure:
                    return DischargePressure;
                case EquipmentPressureSpec.pressureRatio:
                    return PressureRatio;
                default:
                    // Any other value, including an integer cast to EquipmentPressureSpec that
                    // names no member, yields NaN. NaN is unequal even to itself, so callers must
                    // test for it with double.IsNaN.
                    return Double.NaN;
            }
        }

        public double GetTemperatureSpec()
        {
            // The temperature mapping works the same way: dischargeTemperature picks
            // DischargeTemperature, deltaTemperature picks TemperatureDifferential and duty picks
            // Duty.
            switch (TemperatureSpec)
            {
                case EquipmentTemperatureSpec.dischargeTemperature:
                    return DischargeTemperature;
                case EquipmentTemperatureSpec.deltaTemperature:
                    return TemperatureDifferential;
                case EquipmentTemperatureSpec.duty:
                    return Duty;
                default:
                    // NaN marks an unrecognised TemperatureSpec, just as in GetPressureSpec.
                    return Double.NaN;
            }
        }

        public override IEquipmentProfileLineGenerator GetKeywordWriter(IBaseEquipmentWriter baseWriter)
        {
            // A fresh writer is built on each call, holding this equipment and the supplied base
            // writer.
            return new GenericEquipmentEquipmentWriter(this, baseWriter);
        }


                [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        public class GenericEquipmentCreateArgs : ICreateArgs
        {
            string m_Name; 

            public string name
            {
                get
                {
                    return m_Name;
                }
                set
                {
                    m_Name = value;
                }
            }

        }

        #region constructors

        internal GenericEquipment(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

        internal GenericEquipment(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }
        #endregion 

        /// <summary>
        /// Casts Implementation to the equipment interface; an implementation of another kind makes
        /// each property access throw InvalidCastException.
        /// </summary>
        private IImplGenericEquipment Impl { get { return (IImplGenericEquipment)Implementation; } }
        /// <summary>
        /// The `new` modifier hides the base InterfaceType, so the reported type depends on the
        /// static type used to reach it.
        /// </summary>
        public static new Type InterfaceType { get { return typeof(IImplGenericEquipment); } }
        #region Attributes

        [UnitMeasurement("Pressure")]
        [System.ComponentModel.DescriptionAttribute("Discharge pressure")]
        [Sensitivity("setp", "Equipment")]
        [SensitivityResourceKey("SV_Discharge_pressure")]
        public double DischargePressure
        {
            get { return Impl.DischargePressure; }
            // Util.WriteAccess runs first, so its effect precedes the change to Impl; every setter
            // in this region follows the same order.
            set { Util.WriteAccess(this); Impl.DischargePressure = value; }
        }

        [UnitMeasurement("Temperature")]
        [System.ComponentModel.DescriptionAttribute("Discharge temperature")]
        [Sensitivity("sett", "Equipment")]
        [SensitivityResourceKey("SV_Discharge_temperature")]
        public double DischargeTemperature
        {
            get { return Impl.DischargeTemperature; }
            set { Util.WriteAccess(this); Impl.DischargeTemperature = value; }
        }

        [UnitMeasurement("Power")]
        [System.ComponentModel.DescriptionAttribute("Duty")]
        [Sensitivity("duty", "Equipment")]
        [SensitivityResourceKey("SV_Duty")]
        public double Duty
        {
            get { return Impl.Duty; }
            set { Util.WriteAccess(this); Impl.Duty = value; }
        }
        public virtual GenericEquipment NullObject
        { get { return FacadeAccessor.Host.Admin.ToFacade<GenericEquipment>(null); } }

        [UnitMeasurement("Differential_Pressure")]
        [System.ComponentModel.DescriptionAttribute("Pressure differential")]
        [Sensitivity("dp", "Equipment")]
        [SensitivityResourceKey("SV_Pressure_differential")]
        public double PressureDrop
        {
            get { return Impl.PressureDrop; }
            set { Util.WriteAccess(this); Impl.PressureDrop = value; }
        }

        /// <summary>
        /// Unlike the other numeric values, this one has no UnitMeasurement, because a ratio of two
        /// pressures has no unit.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Pressure ratio")]
        [Sensitivity("pratio", "Equipment")]
        [SensitivityResourceKey("SV_Pressure_ratio")]
        public double PressureRatio
        {
            get { return Impl.PressureRatio; }
            set { Util.WriteAccess(this); Impl.PressureRatio = value; }
        }

        /// <summary>
        /// This value decides which of PressureDrop, DischargePressure and PressureRatio
        /// GetPressureSpec returns; the other two stay stored but are not returned by it.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Pressure Specification")]
        public EquipmentPressureSpec PressureSpec
        {
            get { return Impl.PressureSpec; }
            set { Util.WriteAccess(this); Impl.PressureSpec = value; }
        }

        [System.ComponentModel.DescriptionAttribute("Route")]
        public GenericEquipmentRoute Route
        {
            // Impl.Route is cast on read, so a route object of another type throws
            // InvalidCastException, while null passes through as null.
            get { return (GenericEquipmentRoute)Impl.Route; }
            set { Util.WriteAccess(this); Impl.Route = value; }
        }

        [UnitMeasurement("Differential_Temperature")]
        [System.ComponentModel.DescriptionAttribute("Temperature differential")]
        [Sensitivity("dt", "Equipment")]
        [SensitivityResourceKey("SV_Temperature_differential")]
        public double TemperatureDifferential
        {
            get { return Impl.TemperatureDifferential; }
            set { Util.WriteAccess(this); Impl.TemperatureDifferential = value; }
        }

        /// <summary>
        /// Selects which of DischargeTemperature, TemperatureDifferential and Duty
        /// GetTemperatureSpec returns.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Temperature Specification")]
        public EquipmentTemperatureSpec TemperatureSpec
        {
            get { return Impl.TemperatureSpec; }
            set { Util.WriteAccess(this); Impl.TemperatureSpec = value; }
        }
        #endregion

        #region data object management
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {  
            // Add throws on an existing key, so none of these names may already be in dict; base
            // entries are added after them.
            dict.Add("DischargePressure", delegate(object me) { return (me as GenericEquipment).DischargePressure; });
            dict.Add("DischargeTemperature", delegate(object me) { return (me as GenericEquipment).DischargeTemperature; });
            dict.Add("Duty", delegate(object me) { return (me as GenericEquipment).Duty; });
            dict.Add("PressureDrop", delegate(object me) { return (me as GenericEquipment).PressureDrop; });
            dict.Add("PressureRatio", delegate(object me) { return (me as GenericEquipment).PressureRatio; });
            dict.Add("PressureSpec", delegate(object me) { return (me as GenericEquipment).PressureSpec; });
            dict.Add("Route", delegate(object me) { return (me as GenericEquipment).Route; });
            dict.Add("TemperatureDifferential", delegate(object me) { return (me as GenericEquipment).TemperatureDifferential; });
            dict.Add("TemperatureSpec", delegate(object me) { return (me as GenericEquipment).TemperatureSpec; });
            // Checking ContainsKey first keeps an existing DurableId getter and avoids a
            // duplicate-key exception.
            if(!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", delegate(object me) { return ((OdtDomainObjectBase)(me as GenericEquipment)).DurableId; });
            }
            base.GetAttributeValue(dict);
        }
        protected override void OnUncache()
        {
            base.OnUncache();
        }       
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment overwrites an entry instead of throwing. Each (double) unboxing
            // needs a boxed double, so a boxed int such as 5 throws InvalidCastException where 5.0
            // works.
            dict["DischargePressure"] = delegate(object me, object value) { (me as GenericEquipment).DischargePressure = (double)value; };
            dict["DischargeTemperature"] = delegate(object me, object value) { (me as GenericEquipment).DischargeTemperature = (double)value; };
            dict["Duty"] = delegate(object me, object value) { (me as GenericEquipment).Duty = (double)value; };
            dict["PressureDrop"] = delegate(object me, object value) { (me as GenericEquipment).PressureDrop = (double)value; };
            dict["PressureRatio"] = delegate(object me, object value) { (me as GenericEquipment).PressureRatio = (double)value; };
            dict["PressureSpec"] = delegate(object me, object value) { (me as GenericEquipment).PressureSpec = (EquipmentPressureSpec)value; };
            // This is a reference cast: null is accepted and passed to the Route setter, while an
            // object of any other type throws InvalidCastException.
            dict["Route"] = delegate(object me, object value) { (me as GenericEquipment).Route = (GenericEquipmentRoute)value; };
            dict["TemperatureDifferential"] = delegate(object me, object value) { (me as GenericEquipment).TemperatureDifferential = (double)value; };
            dict["TemperatureSpec"] = delegate(object me, object value) { (me as GenericEquipment).TemperatureSpec = (EquipmentTemperatureSpec)value; };
            // Called last, so base setters replace any entry that has the same key.
            base.SetAttributeValue(dict);

        }

        #endregion

        #region CustomEquality

        public override bool Equals(object o)
        {
            var casted = o as GenericEquipment;

            // A non-null object of another type is unequal; null falls through to the == operator.
            if (o != null && casted == null)
            {
                return false;
            }

            // Both sides are typed GenericEquipment, so the overloaded operator runs rather than a
            // reference comparison.
            return this == casted;
        }

        public override int GetHashCode()
        {
            // The hash uses only DurableId, which must therefore stay fixed while the object is in
            // a hash-based collection.
            return (DurableId).GetHashCode();
        }

        public static bool operator !=(GenericEquipment genericEquipment1, GenericEquipment genericEquipment2)
        {
            // Defined as the negation of ==, which keeps both operators consistent.
            return !(genericEquipment1 == genericEquipment2);
        }

        public static bool operator ==(GenericEquipment genericEquipment1, GenericEquipment genericEquipment2)
        {
            // Equals, == and != all end in OperatorEqualEqualHelper.
            return OperatorEqualEqualHelper(genericEquipment1, genericEquipment2);
        }

        #endregion
    }
}
