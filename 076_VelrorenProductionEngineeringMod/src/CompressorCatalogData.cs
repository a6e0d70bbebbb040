/*
 * Catalog data for a compressor, built on BaseCatalogPumpData. Its HeadFactor, MaxFlowRate and
 * MinFlowRate are forwarded to an implementation object, each setter behind a write-access check.
 * A newly created, non-cloned instance starts with a HeadFactor of 1.0. GetCrvName appends the
 * factor to Model only when the factor is a real number other than 1. The attribute dictionaries
 * expose the three numbers for reading and writing and PerformanceCurve for reading only.
 * Uncaching clears the cached performance-curve collection, and equality and hashing follow the
 * same helper and DurableId rule as the other facades.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade.
    /// </summary>
    [Serializable]
    [Description("")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class CompressorCatalogData : BaseCatalogPumpData, ICompressorCatalogData
    {
        /// <summary>
        /// Holds the facade collection of performance curves. OnUncache resets it to null.
        /// </summary>
        private IDomainObjectCollection<CompressorCurveData> performanceCurve;

        /// <summary>
        /// CompressorCatalogData Initialize
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            // Cloned and loaded instances keep their copied or stored factor. Only a brand-new
            // object gets the default, which matches the DefaultValue(1) on HeadFactor.
            if (isCreate && !isClone)
            {
                HeadFactor = 1.0;
            }
        }

        public override string GetCrvName()
        {
            // NaN and 1 both leave the name unchanged. For example, Model "X" with HeadFactor 0.85
            // becomes "X Eff:0.85", where the invariant culture keeps the dot as the separator in
            // every locale.
            if (!double.IsNaN(HeadFactor) && HeadFactor != 1)
            {
                return Model + " Eff:" + HeadFactor.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return Model;
        }

        /// <summary>
        /// CompressorCatalogData CreateArgs.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class CompressorCatalogDataCreateArgs : ICreateArgs
        {
            private string m_Name;
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }

        internal CompressorCatalogData(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }

        internal CompressorCatalogData(IDomainObjectImpl domainObjectImpl) : this(null, domainObjectImpl)
        {
        }

        //Properties...
        private IImplCompressorCatalogData CatalogDataImpl
        {
            get
            {
                // The cast assumes that Implementation is an IImplCompressorCatalogData; otherwise
                // it throws InvalidCastException.
                return ((IImplCompressorCatalogData)(this.Implementation));
            }
        }

        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplCompressorCatalogData);
            }
        }

        [Description("Head Factor")]
        [DefaultValue(1)]
        public double HeadFactor
        {
            get
            {
                return CatalogDataImpl.HeadFactor;
            }
            set
            {
                // WriteAccess is called before the implementation value changes, and all three
                // setters here keep this order.
                Toolkit.DataObjectManagement.Util.WriteAccess(this);
                CatalogDataImpl.HeadFactor = value;
            }
        }

        /// <summary>
        /// MaxFlowRate and MinFlowRate are both tagged with the surface gas flow rate unit
        /// category. This code does not check that the minimum stays below the maximum.
        /// </summary>
        [UnitMeasurement("Surface_Gas_Flowrate")]
        [Description("Maximum Flowrate")]
        public double MaxFlowRate
        {
            get
            {
                return CatalogDataImpl.MaxFlowRate;
            }
            set
            {
                Toolkit.DataObjectManagement.Util.WriteAccess(this);
                CatalogDataImpl.MaxFlowRate = value;
            }
        }

        [UnitMeasurement("Surface_Gas_Flowrate")]
        [Description("Minimum Flowrate")]
        public double MinFlowRate
        {
            get
            {
                return CatalogDataImpl.MinFlowRate;
            }
            set
            {
                Toolkit.DataObjectManagement.Util.WriteAccess(this);
                CatalogDataImpl.MinFlowRate = value;
            }
        }

        public virtual CompressorCatalogData NullObject
        {
            get
            {
                // Passing null to ToFacade gives this type's null object.
                return FacadeAccessor.Host.Admin.ToFacade<CompressorCatalogData>(null);
            }
        }

        public static bool operator !=(CompressorCatalogData compressorCatalogData1, CompressorCatalogData compressorCatalogData2)
        {
            return !(compressorCatalogData1 == compressorCatalogData2);
        }

        public static bool operator ==(CompressorCatalogData compressorCatalogData1, CompressorCatalogData compressorCatalogData2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(compressorCatalogData1, compressorCatalogData2);
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(ResourceStrings.MaxFlowRate, (Object me) => { return (me as CompressorCatalogData).MaxFlowRate; });
            dict.Add(ResourceStrings.MinFlowRate, (Object me) => { return (me as CompressorCatalogData).MinFlowRate; });
            dict.Add(ResourceStrings.HeadFactor, (Object me) => { return (me as CompressorCatalogData).HeadFactor; });
            // PerformanceCurve has a getter but no setter entry, so generic attribute access can
            // read the collection but cannot replace it.
            dict.Add(ResourceStrings.PerformanceCurve, (Object me) => { return (me as CompressorCatalogData).PerformanceCurve; });
            // DurableId is added only when it is absent, which avoids the exception that Add
            // throws on duplicate keys.
            if (!dict.ContainsKey(ResourceStrings.DurableId))
            {
                dict.Add(ResourceStrings.DurableId, (Object me) => { return ((OdtDomainObjectBase)(me as CompressorCatalogData)).DurableId; });
            }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            performanceCurve = null;
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The casts to Double unbox the value and throw InvalidCastException for any other
            // boxed type, including an int.
            dict[ResourceStrings.MaxFlowRate] = (Object me, Object value) => { (me as CompressorCatalogData).MaxFlowRate = (Double)(value); };
            dict[ResourceStrings.MinFlowRate] = (Object me, Object value) => { (me as CompressorCatalogData).MinFlowRate = (Double)(value); };
            dict[ResourceStrings.HeadFactor] = (Object me, Object value) => { (me as CompressorCatalogData).HeadFactor = (Double)(value); };
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            CompressorCatalogData removeme = o as CompressorCatalogData;
            // Any non-null object that is not a CompressorCatalogData compares unequal, and null
            // goes on to the == helper.
            if (o != null && null == removeme)
                return false;
            return this == removeme;
        }

        public override int GetHashCode()
        {
            // The hash comes from DurableId to match the identity-based equality.
            return DurableId.GetHashCode();
        }

        private IDomainObjectCollection<IImplCompressorCurveData> GetPerformanceCurveImpl()
        {
            // Returns the implementation's collection of implementation items as it is, not the
            // facade-typed collection held in performanceCurve.
            return CatalogDataImpl.PerformanceCurve;
        }
    }
}
