/*
 * Wraps an IImplReciprocatingCompressorCatalogData implementation object in a facade. Each scalar
 * property getter reads straight from Impl, and each setter calls Util.WriteAccess on this object
 * before assigning to Impl. GetAttributeValue and SetAttributeValue register lambdas keyed by
 * property name, so generic ModelItem code can read and write the same properties without knowing
 * this type. Equality goes through the shared helper, hashing uses DurableId, and OnUncache drops
 * the curve collection this object holds.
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
    public partial class ReciprocatingCompressorCatalogData : BaseCatalogPumpData, IReciprocatingCompressorCatalogData
    {
        /// <summary>Creation arguments for ReciprocatingCompressorCatalogData</summary> 
        [ExcludeFromCodeCoverage]
        public class ReciprocatingCompressorCatalogDataCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Backing field for name; the setter stores any value, including null, without checks.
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
        /// Passes a null facade accessor to the base, so only the implementation is supplied; the
        /// other constructor passes the caller's accessor as well.
        /// </summary>
        internal ReciprocatingCompressorCatalogData(IDomainObjectImpl domainObjectImpl) :
            base(null, domainObjectImpl)
        {
        }

        internal ReciprocatingCompressorCatalogData(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) :
            base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// The base Implementation is cast again on every access; an implementation that is not
        /// IImplReciprocatingCompressorCatalogData makes the cast throw InvalidCastException rather
        /// than return null.
        /// </summary>
        private IImplReciprocatingCompressorCatalogData Impl { get { return (IImplReciprocatingCompressorCatalogData) Implementation; } }

        public static Type InterfaceType { get { return typeof(IImplReciprocatingCompressorCatalogData); } }
        #endregion Internal helper methods

        [Description("Absolute Maximum Capacity")]
        [UnitMeasurementAttribute("Gas_Flowrate")] 
        public double AbsMaxCapacity
        {
            get
            {
                return Impl.AbsMaxCapacity;
            }
            set
            {
                // WriteAccess runs while the old value is still in Impl, and every setter in this
                // type keeps that order.
                Util.WriteAccess(this);
                Impl.AbsMaxCapacity = value;
            }
        }

        [Description("Absolute Minimum Suction Pressure")]
        [UnitMeasurementAttribute("Pressure")] 
        public double AbsMinSuctionPressure
        {
            get
            {
                return Impl.AbsMinSuctionPressure;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.AbsMinSuctionPressure = value;
            }
        }

        /// <summary>
        /// The Validator attribute only declares a lower bound of 0; this setter assigns any value
        /// it is given, including a negative one.
        /// </summary>
        [Description("Interstage Temperature")]
        [UnitMeasurementAttribute("Temperature")] 
        [Validator(GreaterThanOrEqualTo = 0)]
        public double InterstageTemperature
        {
            get
            {
                return Impl.InterstageTemperature;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.InterstageTemperature = value;
            }
        }

        [Description("Number of Stages")]
        [SensitivityAttribute("stages", "REPLACE"), SensitivityResourceKey("SV_Number_of_Stages")] 
        public int NumberStages
        {
            get
            {
                return Impl.NumberStages;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.NumberStages = value;
            }
        }

        public virtual ReciprocatingCompressorCatalogData NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<ReciprocatingCompressorCatalogData>(null); } }
        public static bool operator !=(ReciprocatingCompressorCatalogData reciprocatingCompressorCatalogData1, ReciprocatingCompressorCatalogData reciprocatingCompressorCatalogData2)
        {
            // Defined as the negation of ==, so the two operators always agree.
            return (!(reciprocatingCompressorCatalogData1 == reciprocatingCompressorCatalogData2));
        }
        public static bool operator ==(ReciprocatingCompressorCatalogData reciprocatingCompressorCatalogData1, ReciprocatingCompressorCatalogData reciprocatingCompressorCatalogData2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<ReciprocatingCompressorCatalogData>(reciprocatingCompressorCatalogData1, reciprocatingCompressorCatalogData2);
        }

        /// <summary>
        /// Facade-level curve collection held by this object; OnUncache sets it back to null.
        /// </summary>
        private IDomainObjectCollection<ReciprocatingCompressorCurveData> _performanceCurves;

        // ------------------------------------- ModelItem automatic attribute value management

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(nameof(AbsMinSuctionPressure), me => (me as ReciprocatingCompressorCatalogData).AbsMinSuctionPressure);
            dict.Add(nameof(AbsMaxCapacity), me => (me as ReciprocatingCompressorCatalogData).AbsMaxCapacity);
            dict.Add(nameof(NumberStages), me => (me as ReciprocatingCompressorCatalogData).NumberStages);
            dict.Add(nameof(InterstageTemperature), me => (me as ReciprocatingCompressorCatalogData).InterstageTemperature);
            dict.Add(nameof(PerformanceCurves), me => (me as ReciprocatingCompressorCatalogData).PerformanceCurves);
            // IDictionary.Add throws on a key that is already present, so the durable id entry is
            // added only when nothing has registered it yet; the type-specific keys above are
            // added unguarded and would throw if already present.
            if (!dict.ContainsKey(Ref.PropDurableId))
                dict.Add(Ref.PropDurableId, me => (me as ReciprocatingCompressorCatalogData).DurableId);
            base.GetAttributeValue(dict);
        }

        // ------------------------------------- OdtObjectBase cache implementation

        protected override void OnUncache()
        {
            base.OnUncache();
            // Cleared after the base uncache so the held collection is not reused once the object
            // leaves the cache.
            _performanceCurves = null;
        }

        // ------------------------------------- ModelItem automatic attribute value management

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment replaces an existing entry instead of throwing. The casts unbox
            // exactly: a boxed double 5.0 works, but a boxed int 5 for AbsMaxCapacity throws
            // InvalidCastException. PerformanceCurves has no setter entry, so it cannot be written
            // through this map.
            dict[nameof(AbsMinSuctionPressure)] = (me, value) => (me as ReciprocatingCompressorCatalogData).AbsMinSuctionPressure = (double)value;
            dict[nameof(AbsMaxCapacity)] = (me, value) => (me as ReciprocatingCompressorCatalogData).AbsMaxCapacity = (double)value;
            dict[nameof(NumberStages)] = (me, value) => (me as ReciprocatingCompressorCatalogData).NumberStages = (int)value;
            dict[nameof(InterstageTemperature)] = (me, value) => (me as ReciprocatingCompressorCatalogData).InterstageTemperature = (double)value;

            base.SetAttributeValue(dict);
        }

        public override bool Equals(Object o)
        {
            var @ref = o as ReciprocatingCompressorCatalogData;
            // A non-null object of another type is unequal at once; a null argument falls through
            // and is compared with == as a null reference.
            if (o != null && @ref == null)
            {
                return false;
            }

            return this == @ref;
        }

        public override int GetHashCode()
        {
            // Hashes by DurableId only, so two facades with the same durable id share a hash code.
            return DurableId.GetHashCode();
        }

        private IDomainObjectCollection<IImplReciprocatingCompressorCurveData> GetImplPerformanceCurves()
        {
            // Returns the implementation-level collection, whose items are
            // IImplReciprocatingCompressorCurveData rather than facade objects.
            return Impl.PerformanceCurves;
        }
    }
}
