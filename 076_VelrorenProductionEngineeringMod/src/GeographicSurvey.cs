/*
 * Adds latitude, longitude and a vertex flag to a deviation survey. It is an abstract facade, so
 * only derived types are created, and each of its properties reads from or writes to an
 * implementation object cast to IImplGeographicSurvey. Each setter calls Util.WriteAccess before
 * it writes the value through. The getter and setter dictionaries gain three keyed delegates
 * before the base class adds its own, and equality and hashing follow the same pattern as the
 * other facades, via OperatorEqualEqualHelper and DurableId.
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
    public abstract class GeographicSurvey : DeviationSurvey, IGeographicSurvey {
        internal GeographicSurvey(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {
        }

        /// <summary>
        /// Passes a null accessor to the base, so this path builds the facade from the
        /// implementation alone.
        /// </summary>
        internal GeographicSurvey(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {
        }

        /// <summary>
        /// Casts on every access, so an implementation of the wrong type throws
        /// InvalidCastException at the first property read or write.
        /// </summary>
        private IImplGeographicSurvey ImplGeographicSurvey {
            get {
                return (IImplGeographicSurvey)this.Implementation;
            }
        }

        /// <summary>
        /// Static, so it names the implementation interface without needing an instance of this
        /// abstract type.
        /// </summary>
        public static Type InterfaceType {
            get {
                return typeof(IImplGeographicSurvey);
            }
        }

        [DescriptionAttribute("Point is a Vertex")]
        public bool IsVertex {
            get {
                return this.ImplGeographicSurvey.IsVertex;
            }
            set {
                // Called before the new flag reaches the implementation, so it sees the old value
                // still in place.
                Util.WriteAccess(this);
                this.ImplGeographicSurvey.IsVertex = value;
            }
        }

        [UnitMeasurementAttribute("Latitude")]
        [DescriptionAttribute("Latitude")]
        public double Latitude {
            get {
                return this.ImplGeographicSurvey.Latitude;
            }
            set {
                // The double is passed through unchanged; no range is checked here, so
                // out-of-range or NaN values reach the implementation as given.
                Util.WriteAccess(this);
                this.ImplGeographicSurvey.Latitude = value;
            }
        }

        [UnitMeasurementAttribute("Longitude")]
        [DescriptionAttribute("Longitude")]
        public double Longitude {
            get {
                return this.ImplGeographicSurvey.Longitude;
            }
            set {
                Util.WriteAccess(this);
                this.ImplGeographicSurvey.Longitude = value;
            }
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict) {
            // All three keys use Add with no ContainsKey guard, so a key already registered by a
            // derived override throws ArgumentException.
            dict.Add(StringResolver.mf5ztghr("", 11302), me => (me as GeographicSurvey).Latitude);
            dict.Add(StringResolver.mf5ztghr("", 18387), me => (me as GeographicSurvey).Longitude);
            dict.Add(StringResolver.mf5ztghr("", 55554), me => (me as GeographicSurvey).IsVertex);
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Adds nothing of its own to the base behaviour.
        /// </summary>
        protected override void OnUncache() {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict) {
            // Each unbox needs an exact match: a boxed float or int passed for Latitude throws
            // InvalidCastException, and me of another type makes the as-cast null and throws
            // NullReferenceException.
            dict[StringResolver.mf5ztghr("", 11302)] = (me, value) => { (me as GeographicSurvey).Latitude = (double)value; };
            dict[StringResolver.mf5ztghr("", 18387)] = (me, value) => { (me as GeographicSurvey).Longitude = (double)value; };
            dict[StringResolver.mf5ztghr("", 55554)] = (me, value) => { (me as GeographicSurvey).IsVertex = (bool)value; };
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o) {
            GeographicSurvey survey = o as GeographicSurvey;
            // For example, a Gauge argument is non-null but not a GeographicSurvey, so the result
            // is false before == is reached.
            if (o != null && (object)survey == null) {
                return false;
            }
            return this == survey;
        }

        public override int GetHashCode() {
            // Uses DurableId alone, so facades that share it fall into the same hash bucket.
            return this.DurableId.GetHashCode();
        }

        public static bool operator !=(GeographicSurvey geographicSurvey1, GeographicSurvey geographicSurvey2) {
            return !(geographicSurvey1 == geographicSurvey2);
        }

        /// <summary>
        /// Both arguments go to the shared helper, which also receives the null cases.
        /// </summary>
        public static bool operator ==(GeographicSurvey geographicSurvey1, GeographicSurvey geographicSurvey2) {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<GeographicSurvey>(geographicSurvey1, geographicSurvey2);
        }
    }
}
