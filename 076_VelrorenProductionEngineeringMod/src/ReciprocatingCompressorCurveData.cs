/*
 * Wraps the implementation of one curve of a reciprocating compressor catalog entry in a facade.
 * Pressure reads and writes Impl directly, while the catalog link is converted between facade and
 * implementation through the host's ToFacade and ToImpl. Each setter calls Util.WriteAccess before
 * changing Impl. Getter and setter maps keyed by name expose Pressure and the catalog link, while
 * the curve point collection can only be read through them. Equality uses the shared helper,
 * hashing uses DurableId, and OnUncache drops the point collection this object holds.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable()]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class ReciprocatingCompressorCurveData : ModelItem, IReciprocatingCompressorCurveData
    {
        /// <summary>Creation arguments for ReciprocatingCompressorCurveData</summary> 
        [ExcludeFromCodeCoverage]
        public class ReciprocatingCompressorCurveDataCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Stored as given, with no check for null or empty.
            /// </summary>
            private String m_Name;
            public String name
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

        #region Internal helper methods

        /// <summary>
        /// Passes a null accessor to the base; the other constructor passes the caller's accessor.
        /// </summary>
        internal ReciprocatingCompressorCurveData(IDomainObjectImpl domainObjectImpl) :
            base(null, domainObjectImpl)
        {
        }

        internal ReciprocatingCompressorCurveData(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) :
            base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Cast again on every access; an implementation of another type makes it throw
        /// InvalidCastException.
        /// </summary>
        private IImplReciprocatingCompressorCurveData Impl { get { return (IImplReciprocatingCompressorCurveData) Implementation; } }

        public static Type InterfaceType { get { return typeof(IImplReciprocatingCompressorCurveData); } }
        #endregion Internal helper methods

        /// <summary>
        /// The Validator attribute declares a range from 0 to the stated upper limit; the setter
        /// itself assigns any value without checking it.
        /// </summary>
        [Description("Discharge Pressure")]
        [SensitivityAttribute("pout", "REPLACE"), SensitivityResourceKey("SV_Discharge_Pressure")] 
        [UnitMeasurementAttribute("Pressure")] 
        [Validator(GreaterThanOrEqualTo = 0, LessThanOrEqualTo = 1.378951460E8)]
        public double Pressure
        {
            get
            {
                return Impl.Pressure;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.Pressure = value;
            }
        }

        [Description("")]
        public ReciprocatingCompressorCatalogData ReciprocatingCompressorCatalogData
        {
            get
            {
                // Each read asks the host to turn the stored implementation reference into a
                // facade.
                return FacadeAccessor.Host.Admin.ToFacade<ReciprocatingCompressorCatalogData>(Impl.ReciprocatingCompressorCatalogData);
            }
            set
            {
                Util.WriteAccess(this);
                // ToImpl converts the facade back; if its result is not
                // IImplReciprocatingCompressorCatalogData, the cast throws InvalidCastException
                // after WriteAccess has already run.
                Impl.ReciprocatingCompressorCatalogData = (IImplReciprocatingCompressorCatalogData) FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        public virtual ReciprocatingCompressorCurveData NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<ReciprocatingCompressorCurveData>(null); } }

        public static bool operator !=(ReciprocatingCompressorCurveData reciprocatingCompressorCurveData1, ReciprocatingCompressorCurveData reciprocatingCompressorCurveData2)
        {
            return (!(reciprocatingCompressorCurveData1 == reciprocatingCompressorCurveData2));
        }

        public static bool operator ==(ReciprocatingCompressorCurveData reciprocatingCompressorCurveData1, ReciprocatingCompressorCurveData reciprocatingCompressorCurveData2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<ReciprocatingCompressorCurveData>(reciprocatingCompressorCurveData1, reciprocatingCompressorCurveData2);
        }
        /// <summary>
        /// Facade-level collection of curve points held by this object; OnUncache resets it to
        /// null.
        /// </summary>
        private IDomainObjectCollection<ReciprocatingCompressorCurveDataItem> _performanceCurve;

        // ------------------------------------- ModelItem automatic attribute value management

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(nameof(Pressure), me => (me as ReciprocatingCompressorCurveData).Pressure);
            dict.Add(nameof(ReciprocatingCompressorCatalogData), me => (me as ReciprocatingCompressorCurveData).ReciprocatingCompressorCatalogData);
            dict.Add(nameof(PerformanceCurve), me => (me as ReciprocatingCompressorCurveData).PerformanceCurve);
            // Add throws on an existing key, so the durable id entry is added only when nothing
            // has registered it yet.
            if (!dict.ContainsKey(Ref.PropDurableId))
                dict.Add(Ref.PropDurableId, me => (me as ReciprocatingCompressorCurveData).DurableId);
            base.GetAttributeValue(dict);
        }

        // ------------------------------------- OdtObjectBase cache implementation

        protected override void OnUncache()
        {
            base.OnUncache();
            // Reset after the base uncache so the held collection is not reused once the object
            // leaves the cache.
            _performanceCurve = null;
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[nameof(Pressure)] = (me, value) => (me as ReciprocatingCompressorCurveData).Pressure = (double)value;
            // A null value passes the reference cast and goes on to ToImpl, while a value of any
            // other type throws InvalidCastException. PerformanceCurve has no setter entry, so
            // this map cannot replace it.
            dict[nameof(ReciprocatingCompressorCatalogData)] = (me, value) => (me as ReciprocatingCompressorCurveData).ReciprocatingCompressorCatalogData = (ReciprocatingCompressorCatalogData) value;

            base.SetAttributeValue(dict);
        }

        public override bool Equals(Object o)
        {
            var @ref = o as ReciprocatingCompressorCurveData;
            // A non-null object of another type is unequal at once; null falls through to the ==
            // helper.
            if (o != null && @ref == null)
            {
                return false;
            }

            return this == @ref;
        }

        public override int GetHashCode()
        {
            // Hashes by DurableId alone, so facades with the same durable id share a hash code.
            return DurableId.GetHashCode();
        }

        private IDomainObjectCollection<IImplReciprocatingCompressorCurveDataItem> GetImplPerformanceCurve()
        {
            // Returns the implementation-level point collection, whose items are
            // IImplReciprocatingCompressorCurveDataItem rather than facades.
            return Impl.PerformanceCurve;
        }
    }
}
