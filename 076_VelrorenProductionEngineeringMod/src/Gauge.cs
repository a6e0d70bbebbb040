/*
 * Exposes a gauge measurement point as a facade whose three typed properties (gauge type, measured
 * time and current rate type) read from and write to a backing implementation object cast to
 * IImplGauge. Every setter calls Util.WriteAccess on the facade before it writes the value
 * through. The getter and setter dictionary overrides register delegates under keys from
 * StringResolver, so the three values can be read and set by key, and then pass the dictionary on
 * to the base class. Equality goes through OperatorEqualEqualHelper, and hashing uses DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using JetBrains.Annotations;

    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    [Serializable]
    [DescriptionAttribute("")]
    [ExcludeFromCodeCoverage()]
    public class Gauge : MeasurementPoint, IGauge {
        /// <summary>
        /// The accessor goes to the base as given; the overload below passes null in its place.
        /// </summary>
        internal Gauge(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {
        }

        internal Gauge(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {
        }

        /// <summary>
        /// Casts the base Implementation on every read, so an implementation that is not an
        /// IImplGauge throws InvalidCastException on the first property access.
        /// </summary>
        private IImplGauge ImplGauge {
            get {
                return (IImplGauge)this.Implementation;
            }
        }

        /// <summary>
        /// Static, so it is read from the type without an instance; it names the interface that
        /// ImplGauge casts to.
        /// </summary>
        public static Type InterfaceType {
            get {
                return typeof(IImplGauge);
            }
        }

        [DescriptionAttribute("Current Rate Type")]
        public FlowRateType CurrentRateType {
            get {
                return this.ImplGauge.CurrentRateType;
            }
            set {
                // Runs before the value is handed on, so it sees the facade while the old value is
                // still held.
                Util.WriteAccess(this);
                this.ImplGauge.CurrentRateType = value;
            }
        }

        [DescriptionAttribute("Gauge Type")]
        public GaugeType GaugeType {
            get {
                return this.ImplGauge.GaugeType;
            }
            set {
                Util.WriteAccess(this);
                this.ImplGauge.GaugeType = value;
            }
        }

        [DescriptionAttribute("Measured")]
        public DateTime Measured {
            get {
                return this.ImplGauge.Measured;
            }
            set {
                Util.WriteAccess(this);
                this.ImplGauge.Measured = value;
            }
        }

        public virtual Gauge NullObject {
            get {
                // Asks the host admin, reached through FacadeAccessor, for a Gauge facade built on
                // a null implementation.
                return this.FacadeAccessor.Host.Admin.ToFacade<Gauge>((IDomainObjectImpl)null);
            }
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict) {
            // Add throws on a key that is already present, and these entries go in before base
            // adds its own.
            dict.Add(StringResolver.mf5ztghr("", 46944), me => (me as Gauge).GaugeType);
            dict.Add(StringResolver.mf5ztghr("", 38142), me => (me as Gauge).Measured);
            dict.Add(StringResolver.mf5ztghr("", 48875), me => (me as Gauge).CurrentRateType);
            // Only this key is guarded, because it may already be in the dictionary when this
            // runs; without the check, Add would throw ArgumentException.
            if (!dict.ContainsKey(StringResolver.mf5ztghr("", 63954))) {
                dict.Add(StringResolver.mf5ztghr("", 63954), me => (me as Gauge).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache() {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict) {
            // The indexer replaces any existing entry, so a later assignment of the same key by
            // base wins; each cast unboxes and throws InvalidCastException if value holds another
            // type.
            dict[StringResolver.mf5ztghr("", 46944)] = (me, value) => { (me as Gauge).GaugeType = (GaugeType)value; };
            dict[StringResolver.mf5ztghr("", 38142)] = (me, value) => { (me as Gauge).Measured = (DateTime)value; };
            dict[StringResolver.mf5ztghr("", 48875)] = (me, value) => { (me as Gauge).CurrentRateType = (FlowRateType)value; };
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o) {
            // For example, a string argument gives a non-null o and a null gauge, so the result is
            // false, while a null argument reaches == with null.
            Gauge gauge = o as Gauge;
            if (o != null && (object)gauge == null) {
                return false;
            }
            return this == gauge;
        }

        public override int GetHashCode() {
            // Depends only on DurableId, so two facades with the same DurableId hash alike.
            return this.DurableId.GetHashCode();
        }

        public static bool operator !=(Gauge gauge1, Gauge gauge2) {
            // Defined through ==, so the two operators cannot disagree.
            return !(gauge1 == gauge2);
        }

        public static bool operator ==(Gauge gauge1, Gauge gauge2) {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<Gauge>(gauge1, gauge2);
        }

        [ExcludeFromCodeCoverage()]
        public class GaugeCreateArgs : ICreateArgs {
            private string m_Name;
            public string name {
                get {
                    return this.m_Name;
                }
                set {
                    this.m_Name = value;
                }
            }
        }
    }
}
