/*
 * Defines PQCurve and PQData as thin facades over the implementation objects held by ModelItem:
 * every property getter reads straight from the cast implementation, and every setter first calls
 * Util.WriteAccess and then writes through. Each class also fills string-keyed getter and setter
 * tables, so generic code can read or write attributes by name instead of through the typed
 * properties. PQData points back to its curve through a navigation property that converts between
 * facade and implementation with the host's ToFacade and ToImpl. Equality goes through
 * OperatorEqualEqualHelper in both classes, and hashing uses DurableId.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using JetBrains.Annotations;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Common;

#pragma warning disable 1591
#pragma warning disable 3001
#pragma warning disable 3002

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    [Description("")]
    public partial class PQCurve : ModelItem, IPQCurve
    {
#region Private Members
        /// <summary>
        /// Holds the curve's cached list of points; OnUncache sets it back to null.
        /// </summary>
        IDomainObjectCollection<PQData> pqList;
#endregion
#region Constructors
        internal PQCurve(IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}

        /// <summary>
        /// Passes a null accessor to the base, so FacadeAccessor is not set by this constructor.
        /// </summary>
        internal PQCurve(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {}

        [ExcludeFromCodeCoverage]
        public class PQCurveCreateArgs:ICreateArgs
        {
            /// <summary>
            /// The create arguments carry only a name.
            /// </summary>
            public string name {get; set;}
            public PQCurveCreateArgs() {}
        }
#endregion
#region interface IPQCurve

        /// <summary>
        /// Gets(sets) attribute value.
        /// </summary>
        [Description("FlowRate Type")]
        public FlowRateType FlowRateType
        {
            get { return GetImpl().FlowRateType; }
            set
            {
                // The write-access check runs before the implementation is touched, so no value
                // changes ahead of it.
                Util.WriteAccess(this);
                GetImpl().FlowRateType = value;
            }
        }

        /// <summary>
        /// Returns an object which is same as null.
        /// </summary>
        public virtual PQCurve NullObject
        {
            // Asks the host to map a null implementation to a PQCurve facade; what comes back is
            // whatever the host returns for null.
            get { return this.FacadeAccessor.Host.Admin.ToFacade<PQCurve>((Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)null); }
        }
#endregion
        /// <summary>
        /// Returns the type of the implementation class of this object.
        /// </summary>
        public static Type InterfaceType { get { return typeof(IImplPQCurve); } }

        /// <summary>
        /// A direct cast: if Implementation is not an IImplPQCurve, it throws InvalidCastException.
        /// </summary>
        private IImplPQCurve GetImpl()
        {
            return (IImplPQCurve) Implementation;
        }

        /// <summary>
        /// Uses Add, which throws if a key is already there, so attrFlowRateType and pQList must
        /// not be registered before this runs. sysDurableId is guarded with ContainsKey, so a
        /// getter the caller already put in keeps precedence. The base call comes last and adds its
        /// own keys.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("attrFlowRateType", (me) => { return (me as PQCurve).FlowRateType; });
            dict.Add("pQList", (me) => { return (me as PQCurve).PQList; });
            if (!dict.ContainsKey("sysDurableId")) {
                dict.Add("sysDurableId", (me) => { return (me as PQCurve).DurableId; });
            }
            base.GetAttributeValue(dict);
        }

#region OnUncache
        protected override void OnUncache()
        {
            base.OnUncache();
            // The base cleanup runs first, then the cached list is dropped.
            pqList = null;
        }
#endregion
        /// <summary>
        /// Uses the indexer rather than Add, so registering a key again overwrites it instead of
        /// throwing. Only the flow rate type is writable by name; pQList has a getter here but no
        /// setter. The value must unbox to FlowRateType, or the cast throws.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string,OdtDictionaryBase.Setter> dict)
        {
            dict["attrFlowRateType"] = (me, value) => { (me as PQCurve).FlowRateType = (FlowRateType)value; };
            base.SetAttributeValue(dict);
        }
#region Operators
        /// <summary>
        /// A non-null object of another type gives false right away. Null or a PQCurve falls
        /// through to ==. For example, Equals(null) skips the early return and leaves the answer to
        /// OperatorEqualEqualHelper.
        /// </summary>
        public override bool Equals(object o)
        {
            PQCurve pqcurve = o as PQCurve;
            // if object cannot be cast
            if(null != o && null == (object)pqcurve) return  false;
            return  this == pqcurve;
        }
        public override int GetHashCode()
        {
            // Hash-based collections stay consistent only if objects the helper treats as equal
            // share a DurableId.
            return DurableId.GetHashCode();
        }

        public static bool operator !=(PQCurve pQCurve1, PQCurve pQCurve2)
        {
            // Defined as the negation of ==, so the two operators can never disagree.
            return !(pQCurve1 == pQCurve2);
        }

        public static bool operator ==(PQCurve pQCurve1, PQCurve pQCurve2)
        {
            return OperatorEqualEqualHelper(pQCurve1, pQCurve2);
        }
#endregion

        /// <summary>
        /// Implementation of getter for cached property 'PQList'
        /// </summary>
        /// <returns>Property value</returns>
        private IDomainObjectCollection<IImplPQData> GetPQListImpl()
        {
            // Returns the implementation-level collection of IImplPQData, not facades.
            return GetImpl().PQList;
        }

    }

    /// <summary>
    /// One point on a curve: a pressure paired with gas, liquid and mass flow rates. The validator
    /// attributes declare each value non-negative, and they give pressure an upper bound as well.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    [Description("")]
    public class PQData : ModelItem, IPQData
    {
#region Constructors
        internal PQData(IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}

        internal PQData(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {}

        [ExcludeFromCodeCoverage]
        public class PQDataCreateArgs:ICreateArgs
        {
            public string name {get; set;}
            public PQDataCreateArgs() {}
        }
#endregion
#region interface IPQData

        /// <summary>
        /// Gets(sets) attribute value.
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        [Description("Gas flowrate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double GasFlowRate
        {
            // Reads the implementation directly; no access check is made on reads.
            get { return this.GetImpl().GasFlowRate; }
            set
            {
                // The check comes before the write, as with every setter in these classes.
                Util.WriteAccess(this);
                this.GetImpl().GasFlowRate = value;
            }
        }

        /// <summary>
        /// Gets(sets) attribute value.
        /// </summary>
        [UnitMeasurement("Liquid_Flowrate")]
        [Description("Liquid flowrate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double LiquidFlowRate
        {
            get { return this.GetImpl().LiquidFlowRate; }
            set
            {
                Util.WriteAccess(this);
                this.GetImpl().LiquidFlowRate = value;
            }
        }

        /// <summary>
        /// Gets(sets) attribute value.
        /// </summary>
        [UnitMeasurement("Mass_Flowrate")]
        [Description("Mass flowrate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double MassFlowRate
        {
            get { return this.GetImpl().MassFlowRate; }
            set
            {
                Util.WriteAccess(this);
                this.GetImpl().MassFlowRate = value;
            }
        }

        /// <summary>
        /// Returns an object which is same as null.
        /// </summary>
        public virtual PQData NullObject
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<PQData>((Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)null); }
        }

        /// <summary>
        /// Gets(sets) navigation value.
        /// </summary>
        [Description("")]
        public PQCurve PQCurve
        {
            // The implementation's curve is turned into a PQCurve facade by the host on each read.
            get { return this.FacadeAccessor.Host.Admin.ToFacade<PQCurve>(this.GetImpl().PQCurve); }
            set
            {
                Util.WriteAccess(this);
                // The facade is converted back to its implementation by the host, then cast to
                // IImplPQCurve. That cast throws if the host returns a different type.
                GetImpl().PQCurve = ((IImplPQCurve)this.FacadeAccessor.Host.Admin.ToImpl(value));
            }
        }

        /// <summary>
        /// Gets(sets) attribute value.
        /// </summary>
        [UnitMeasurement("Pressure")]
        [Description("Pressure")]
        [Validator(GreaterThanOrEqualTo = 0, LessThan = 344737864.0)]
        [Sensitivity("pres", "inlet")]
        [SensitivityResourceKey("SV_Pressure")]
        public double Pressure
        {
            get { return this.GetImpl().Pressure; }
            set
            {
                Util.WriteAccess(this);
                this.GetImpl().Pressure = value;
            }
        }
#endregion
        /// <summary>
        /// Returns the type of the implementation class of this object.
        /// </summary>
        public static Type InterfaceType { get { return typeof(IImplPQData); } }

        private IImplPQData GetImpl()
        {
            // Throws InvalidCastException if Implementation is not an IImplPQData.
            return (IImplPQData) Implementation;
        }
#region Operators
        public static bool operator !=(PQData pQData1, PQData pQData2)
        {
            return !(pQData1 == pQData2);
        }

        public static bool operator ==(PQData pQData1, PQData pQData2)
        {
            return OperatorEqualEqualHelper(pQData1, pQData2);
        }
#endregion
        /// <summary>
        /// Registers five attribute readers with Add, so none of those keys may already be present.
        /// sysDurableId is added only when missing.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("attrGasFlowRate", (me) => { return (me as PQData).GasFlowRate; });
            dict.Add("attrLiquidFlowRate", (me) => { return (me as PQData).LiquidFlowRate; });
            dict.Add("attrMassFlowRate", (me) => { return (me as PQData).MassFlowRate; });
            dict.Add("attrPressure", (me) => { return (me as PQData).Pressure; });
            dict.Add("attrPQCurve", (me) => { return (me as PQData).PQCurve; });

            if (!dict.ContainsKey("sysDurableId")) {
                dict.Add("sysDurableId", (me) => { return (me as PQData).DurableId; });
            }
            base.GetAttributeValue(dict);
        }

#region OnUncache
        protected override void OnUncache()
        {
            // There is no cached state in PQData, so only the base cleanup runs.
            base.OnUncache();
        }
#endregion
        /// <summary>
        /// Each double setter unboxes the value, so it must be a boxed double. For example,
        /// attrPressure with a boxed 5.0 sets 5, but a boxed int 5 throws InvalidCastException.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string,OdtDictionaryBase.Setter> dict)
        {
            dict["attrGasFlowRate"] = (me, value) => { (me as PQData).GasFlowRate = (double)value; };
            dict["attrLiquidFlowRate"] = (me, value) => { (me as PQData).LiquidFlowRate = (double)value; };
            dict["attrMassFlowRate"] = (me, value) => { (me as PQData).MassFlowRate = (double)value; };
            dict["attrPressure"] = (me, value) => { (me as PQData).Pressure = (double)value; };
            // A null value passes the cast and reaches the PQCurve setter, where the host's ToImpl
            // is given null.
            dict["attrPQCurve"] = (me, value) => { (me as PQData).PQCurve = (PQCurve)value; };

            base.SetAttributeValue(dict);
        }
#region Operators
        /// <summary>
        /// It has the same type check as PQCurve.Equals: another type gives false, while null or a
        /// PQData goes to ==.
        /// </summary>
        public override bool Equals(object o)
        {
            PQData pqdata = o as PQData;
            // if object cannot be cast
            if(null != o && null == (object)pqdata) return  false;
            return  this == pqdata;
        }
        public override int GetHashCode()
        {
            // The hash comes from DurableId, matching PQCurve, so equal points must share one.
            return DurableId.GetHashCode();
        }
#endregion

    }
}

#pragma warning restore 1591
#pragma warning restore 3001
#pragma warning restore 3002
