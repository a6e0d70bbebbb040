/*
 * Wraps a heat-exchanger data object behind a facade whose properties all read from and write to
 * an implementation object cast to IImplHeatExchanger. Each setter calls Util.WriteAccess before
 * the new value reaches the implementation. GetAttributeValue and SetAttributeValue publish
 * string-keyed getter and setter delegates, so generic code can read and write the same attributes
 * by name. Equality and hashing both rest on the durable id, and Initialize gives a newly created,
 * non-cloned object a pressure-drop pressure specification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class HeatExchanger : Equipment, IHeatExchanger
    {
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            // Only a fresh creation gets the default; a clone, or an object initialized without
            // isCreate, keeps whatever PressureSpec its implementation already holds. This runs
            // after base.Initialize, so the base setup is finished before the property is written.
            if (isCreate && !isClone)
            {
                this.PressureSpec = HeatExchangerPressureSpec.pressureDrop;
            }
        }

        public override bool IsValidationContextItem()
        {
            // Only active heat exchangers take part in validation, so inactive ones are left out.
            return this.IsActive;
        }

        internal override string GetValidationPath()
        {
            // The path is the heat-exchanger label, followed by the colon text and the name when a
            // name is set. A null or empty name gives the label alone, so an unnamed object never
            // shows a dangling colon.
            return CoreResourceStrings.Validation_HeatExchanger + (string.IsNullOrEmpty(this.Name) ? "" : CoreResourceStrings.Validation_Colon + this.Name);
        }

        /// <summary>Create a Writer for this object</summary>
        /// <param name="baseWriter">The base writer.</param>
        public override IEquipmentProfileLineGenerator GetKeywordWriter(IBaseEquipmentWriter baseWriter)
        {
            return new HeatExchangerEquipmentWriter(this, baseWriter);
        }

        /// <summary>
        /// Passes a null accessor to the base, unlike the two-argument overload.
        /// </summary>
        internal HeatExchanger(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        {
        }

        internal HeatExchanger(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }

        private IImplHeatExchanger TypedImplementation
        {
            // Every property below goes through this cast, which throws InvalidCastException if
            // the implementation does not implement IImplHeatExchanger.
            get { return (IImplHeatExchanger)this.Implementation; }
        }

        /// <summary>Define the class implementing IHeatExchanger</summary>
        public static Type InterfaceType => typeof(IImplHeatExchanger);

        /// <summary>
        /// The unit and sensitivity attributes only tag the property. The value itself passes to
        /// and from the implementation unchanged, with no unit conversion in this class.
        /// </summary>
        [UnitMeasurement("Pressure")]
        [Description("Discharge pressure")]
        [Sensitivity("pout", "HEATER")]
        [SensitivityResourceKey("SV_Discharge_pressure")]
        public double DischargePressure
        {
            get { return this.TypedImplementation.DischargePressure; }
            // As in every setter here, WriteAccess runs first, so any check it makes happens
            // before the implementation changes.
            set { Util.WriteAccess(this); this.TypedImplementation.DischargePressure = value; }
        }

        [UnitMeasurement("Temperature")]
        [Description("Discharge temperature")]
        [Sensitivity("tout", "HEATER")]
        [SensitivityResourceKey("SV_Discharge_temperature")]
        public double DischargeTemperature
        {
            get { return this.TypedImplementation.DischargeTemperature; }
            set { Util.WriteAccess(this); this.TypedImplementation.DischargeTemperature = value; }
        }

        [UnitMeasurement("Duty")]
        [Description("Duty")]
        [Sensitivity("Duty", "HEATER")]
        [SensitivityResourceKey("SV_Duty")]
        public double Duty
        {
            get { return this.TypedImplementation.Duty; }
            set { Util.WriteAccess(this); this.TypedImplementation.Duty = value; }
        }

        /// <summary>
        /// Asks the host to wrap a null implementation, which yields a HeatExchanger facade with no
        /// backing data object.
        /// </summary>
        public virtual HeatExchanger NullObject => FacadeAccessor.Host.Admin.ToFacade<HeatExchanger>((IDomainObjectImpl)null);

        [UnitMeasurement("Differential_Pressure")]
        [Description("Pressure differential")]
        [Sensitivity("dp", "HEATER")]
        [SensitivityResourceKey("SV_Pressure_differential")]
        public double PressureDrop
        {
            get { return this.TypedImplementation.PressureDrop; }
            set { Util.WriteAccess(this); this.TypedImplementation.PressureDrop = value; }
        }

        [Description("Pressure Specification")]
        public HeatExchangerPressureSpec PressureSpec
        {
            get { return this.TypedImplementation.PressureSpec; }
            set { Util.WriteAccess(this); this.TypedImplementation.PressureSpec = value; }
        }

        [UnitMeasurement("Differential_Temperature")]
        [Description("Temperature differential")]
        [Sensitivity("dt", "HEATER")]
        [SensitivityResourceKey("SV_Temperature_differential")]
        public double TemperatureDifferential
        {
            get { return this.TypedImplementation.TemperatureDifferential; }
            set { Util.WriteAccess(this); this.TypedImplementation.TemperatureDifferential = value; }
        }

        [Description("Temperature Specification")]
        public EquipmentTemperatureSpec TemperatureSpec
        {
            get { return this.TypedImplementation.TemperatureSpec; }
            set { Util.WriteAccess(this); this.TypedImplementation.TemperatureSpec = value; }
        }

        /// <exclude/>
        /// <param name="dict">The dictionary.</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Add throws ArgumentException when a key is already present, so these
            // "HeatExchanger.Get.*" keys must not have been added earlier to the same dictionary.
            dict.Add("HeatExchanger.Get.DischargePressure", (object me) => ((HeatExchanger)me).DischargePressure);
            dict.Add("HeatExchanger.Get.DischargeTemperature", (object me) => ((HeatExchanger)me).DischargeTemperature);
            dict.Add("HeatExchanger.Get.Duty", (object me) => ((HeatExchanger)me).Duty);
            dict.Add("HeatExchanger.Get.PressureDrop", (object me) => ((HeatExchanger)me).PressureDrop);
            dict.Add("HeatExchanger.Get.PressureSpec", (object me) => ((HeatExchanger)me).PressureSpec);
            dict.Add("HeatExchanger.Get.TemperatureDifferential", (object me) => ((HeatExchanger)me).TemperatureDifferential);
            dict.Add("HeatExchanger.Get.TemperatureSpec", (object me) => ((HeatExchanger)me).TemperatureSpec);
            // Several classes may try to register the shared DurableId getter in the same
            // dictionary; the presence check lets only the first one add it, avoiding a
            // duplicate-key exception. The base call comes last, so base-class entries are added
            // after these.
            if (!dict.ContainsKey("General.Get.DurableId"))
            {
                dict.Add("General.Get.DurableId", (object me) => ((OdtDomainObjectBase)me).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        /// <exclude/>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <exclude/>
        /// <param name="dict">Abstract Property Dictionary to fill.</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Setters use the indexer, so an existing entry with the same key is replaced rather
            // than rejected. The keys repeat the "Get" names, so a setter is found with the same
            // key as its getter. Each cast unboxes, so the value must be a boxed double: a boxed
            // int 5 throws InvalidCastException.
            dict["HeatExchanger.Get.DischargePressure"] = (object me, object value) => { ((HeatExchanger)me).DischargePressure = (double)value; };
            dict["HeatExchanger.Get.DischargeTemperature"] = (object me, object value) => { ((HeatExchanger)me).DischargeTemperature = (double)value; };
            dict["HeatExchanger.Get.Duty"] = (object me, object value) => { ((HeatExchanger)me).Duty = (double)value; };
            dict["HeatExchanger.Get.PressureDrop"] = (object me, object value) => { ((HeatExchanger)me).PressureDrop = (double)value; };
            dict["HeatExchanger.Get.PressureSpec"] = (object me, object value) => { ((HeatExchanger)me).PressureSpec = (HeatExchangerPressureSpec)value; };
            dict["HeatExchanger.Get.TemperatureDifferential"] = (object me, object value) => { ((HeatExchanger)me).TemperatureDifferential = (double)value; };
            dict["HeatExchanger.Get.TemperatureSpec"] = (object me, object value) => { ((HeatExchanger)me).TemperatureSpec = (EquipmentTemperatureSpec)value; };
            base.SetAttributeValue(dict);
        }

        /// <summary>When overridden in a derived class, indicates whether the specified object is equal to the current object.</summary>
        /// <param name="o">The object to compare with the current object. </param>
        public override bool Equals(object o)
        {
            HeatExchanger heatExchanger = o as HeatExchanger;
            // An object of another type gives false. A null argument leaves heatExchanger null and
            // falls through to the == operator, whose helper decides how this compares with null.
            if ((o != null) && (heatExchanger == (object)null))
            {
                return false;
            }
            return this == heatExchanger;
        }

        /// <summary>Serves as a hash function for a particular type. </summary>
        public override int GetHashCode()
        {
            // Hashing the durable id matches the durable-id equality, so two facades that compare
            // equal also hash alike.
            return this.DurableId.GetHashCode();
        }

        /// <summary>Overrides != operator</summary>
        /// <param name="heatExchanger1">First object to compare</param>
        /// <param name="heatExchanger2">Second object to compare</param>
        public static bool operator !=(HeatExchanger heatExchanger1, HeatExchanger heatExchanger2)
        {
            // Defined as the negation of ==, so both operators always agree.
            return !(heatExchanger1 == heatExchanger2);
        }

        /// <summary>Defines the equality comparison between two data objects</summary>
        /// <remarks>The foundation class object equality check uses the durable
        /// id to know whether two objects are equal or not. More to this data object API doesn't allow
        /// creation of two different instances of same data objects. Hence the objects with same durable object are
        /// by design representation of same data object</remarks>
        /// <param name="heatExchanger1">First object to compare</param>
        /// <param name="heatExchanger2">Second object to compare</param>
        public static bool operator ==(HeatExchanger heatExchanger1, HeatExchanger heatExchanger2)
        {
            // All equality, including Equals and the null cases, is decided by this shared helper.
            return OdtDomainObjectBase.OperatorEqualEqualHelper<HeatExchanger>(heatExchanger1, heatExchanger2);
        }

        /// <summary>
        /// Creation arguments carry only a name.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class HeatExchangerCreateArgs : ICreateArgs
        {
            /// <exclude/>
            private string m_Name;

            /// <exclude/>
            public string name
            {
                get { return this.m_Name; }
                set { this.m_Name = value; }
            }
        }
    }
}
