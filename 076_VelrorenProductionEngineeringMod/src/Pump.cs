/*
 * Pump is the abstract facade shared by pump-like equipment. It exposes catalog data, efficiency,
 * power, discharge pressure, pressure differential, pressure ratio and a use-curves flag, all
 * stored in an IImplPump implementation object and written only after Util.WriteAccess. Initialize
 * seeds efficiency for new pumps, and GetMainCode supplies a default code that derived types such
 * as Expander override. The attribute tables register every property by name before passing on to
 * Equipment. CatalogData is converted between its facade and implementation forms through the
 * host's admin on each get and set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;


using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [Description("")]
    public abstract class Pump : Equipment, IPump
    {
        /// <summary>
        /// Efficiency is set to 1 only on a fresh creation; a clone or a non-create call leaves it
        /// as it is. The assignment runs before base.Initialize.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            if (isCreate && !isClone)
            {
                this.Efficiency = 1;
            }
            base.Initialize(isCreate, isClone);
        }

        /// <summary>
        /// Virtual default code for plain pumps, which Expander overrides.
        /// </summary>
        public virtual string GetMainCode()
        {
            return "PUMPD";
        }
        internal Pump(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Builds the facade with a null accessor and only the implementation object.
        /// </summary>
        internal Pump(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }



        /// <summary>
        /// Typed view of Implementation; throws InvalidCastException if it is not an IImplPump.
        /// </summary>
        private IImplPump Impl
        {
            get
            {
                return ((IImplPump)(this.Implementation));
            }
        }

        /// <summary>
        /// Private null facade typed as Pump, obtained by converting a null implementation through
        /// the host's admin.
        /// </summary>
        private Pump NullObject
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<Pump>(null);
            }
        }

        /// <summary>
        /// The implementation interface a pump facade expects, matching Impl's cast.
        /// </summary>
        public static System.Type InterfaceType
        {
            get
            {
                return typeof(IImplPump);
            }
        }

        [Description("")]
        public BaseCatalogPumpData CatalogData
        {
            get
            {
                // The stored implementation is wrapped by ToFacade on every read rather than kept
                // in a field on this class.
                return this.FacadeAccessor.Host.Admin.ToFacade<BaseCatalogPumpData>(this.Impl.CatalogData);
            }

            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                // The incoming facade is turned back into its implementation and cast to
                // IImplBaseCatalogPumpData. A value whose implementation has another type throws
                // InvalidCastException.
                this.Impl.CatalogData = ((IImplBaseCatalogPumpData)(this.FacadeAccessor.Host.Admin.ToImpl(value)));
            }
        }



        /// <summary>
        /// Validated to the inclusive range 0.01 to 1, with a default of 1 that matches what
        /// Initialize assigns. It carries the Sensitivity arguments eff and REPLACE.
        /// </summary>
        [Description("Efficiency")]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Efficiency")]
        [Sensitivity("eff", "REPLACE")]
        [SensitivityResourceKey("SV_Efficiency")]
        [Validator(GreaterThanOrEqualTo = 0.01, LessThanOrEqualTo = 1)]
        [System.ComponentModel.DefaultValue(1)]
        public double Efficiency
        {
            get
            {
                return this.Impl.Efficiency;
            }

            set
            {
                // In every setter here the write-access check comes before the assignment, so a
                // check that throws leaves the stored value untouched.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                this.Impl.Efficiency = value;
            }
        }



        /// <summary>
        /// Validated from 0 up to the bound in its Validator attribute. The pressure properties
        /// below repeat the same pattern of unit measurement, sensitivity arguments and resource
        /// key.
        /// </summary>
        [Description("Power")]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Power")]
        [Sensitivity("power", "REPLACE")]
        [SensitivityResourceKey("SV_Power")]
        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 7456998715)]
        public double Power
        {
            get
            {
                return this.Impl.Power;
            }

            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                this.Impl.Power = value;
            }
        }



        [Description("Discharge Pressure")]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Pressure")]
        [Sensitivity("pout", "REPLACE")]
        [SensitivityResourceKey("SV_Discharge_Pressure")]
        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1.37895146E+08)]
        public double Pressure
        {
            get
            {
                return this.Impl.Pressure;
            }

            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                this.Impl.Pressure = value;
            }
        }



        /// <summary>
        /// Tagged with the Differential_Pressure unit measurement rather than Pressure.
        /// </summary>
        [Description("Pressure Differential")]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Differential_Pressure")]
        [Sensitivity("dp", "REPLACE")]
        [SensitivityResourceKey("SV_Pressure_Differential")]
        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 68947573)]
        public double PressureDifferential
        {
            get
            {
                return this.Impl.PressureDifferential;
            }

            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                this.Impl.PressureDifferential = value;
            }
        }



        /// <summary>
        /// The only numeric property here without a UnitMeasurement attribute; it is validated from
        /// 0 to 1000.
        /// </summary>
        [Description("Pressure Ratio")]
        [Sensitivity("pratio", "REPLACE")]
        [SensitivityResourceKey("SV_Pressure_Ratio")]
        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1000)]
        public double PressureRatio
        {
            get
            {
                return this.Impl.PressureRatio;
            }

            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                this.Impl.PressureRatio = value;
            }
        }



        /// <summary>
        /// A plain flag with no validator or sensitivity attributes.
        /// </summary>
        [Description("Use Curves")]
        public bool UseCurves
        {
            get
            {
                return this.Impl.UseCurves;
            }

            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                this.Impl.UseCurves = value;
            }
        }



        public static bool operator != (Pump pump1, Pump pump2)
        {
            return !(pump1 == pump2);
        }

        /// <summary>
        /// == defers to OperatorEqualEqualHelper&lt;Pump&gt;, and != is its negation.
        /// </summary>
        public static bool operator ==(Pump pump1, Pump pump2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<Pump>(pump1, pump2);
        }

        /// <summary>
        /// Adds the seven pump entries before calling Equipment's version. Add throws
        /// ArgumentException on a repeated key, so a derived class must not add these names itself;
        /// unlike Expander, Pump does not add DurableId.
        /// </summary>
        protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("Efficiency", (me) => (me as Pump).Efficiency);
            dict.Add("Power", (me) => (me as Pump).Power);
            dict.Add("Pressure", (me) => (me as Pump).Pressure);
            dict.Add("PressureDifferential", (me) => (me as Pump).PressureDifferential);
            dict.Add("PressureRatio", (me) => (me as Pump).PressureRatio);
            dict.Add("UseCurves", (me) => (me as Pump).UseCurves);
            dict.Add("CatalogData", (me) => (me as Pump).CatalogData);
            base.GetAttributeValue(dict);
            return;
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            return;
        }

        /// <summary>
        /// Setters are assigned through the indexer, so they overwrite rather than throw. Each
        /// lambda casts the boxed value, and a wrong type, or null for a value-type property,
        /// throws.
        /// </summary>
        protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["Efficiency"] = (me, value) => { (me as Pump).Efficiency = (double)value; return; };
            dict["Power"] = (me, value) => { (me as Pump).Power = (double)value; return; };
            dict["Pressure"] = (me, value) => { (me as Pump).Pressure = (double)value; return; };
            dict["PressureDifferential"] = (me, value) => { (me as Pump).PressureDifferential = (double)value; return; };
            dict["PressureRatio"] = (me, value) => { (me as Pump).PressureRatio = (double)value; return; };
            dict["UseCurves"] = (me, value) => { (me as Pump).UseCurves = (bool)value; return; };
            dict["CatalogData"] = (me, value) => { (me as Pump).CatalogData = (BaseCatalogPumpData)value; return; };
            base.SetAttributeValue(dict);
            return;
        }

        /// <summary>
        /// Any non-Pump object is unequal. Null and Pump instances, including derived ones such as
        /// Expander, go through the == operator.
        /// </summary>
        public override bool Equals(object o)
        {
            Pump thatAsT = o as Pump;
            if (o != null && thatAsT == null)
            {
                return false;
            }

            return this == thatAsT;
        }

        /// <summary>
        /// The hash depends only on DurableId.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }
    }
}
