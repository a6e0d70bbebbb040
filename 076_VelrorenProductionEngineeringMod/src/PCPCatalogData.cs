/*
 * Exposes pump catalog data that has a performance curve as a facade over an IImplPCPCatalogData
 * implementation, layered on BaseCatalogPumpData. It registers a PerformanceCurve getter ahead of
 * the base entries in the name-keyed getter table, adds no setters of its own, and resets its
 * locally held curve field after the base uncache runs. Equality goes through
 * OperatorEqualEqualHelper and hashing through DurableId.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SystemInterfaces = System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [System.ComponentModel.Description("")]
    [ExcludeFromCodeCoverage]
    public partial class PCPCatalogData : BaseCatalogPumpData, IPCPCatalogData
    {
        /// <summary>
        /// Locally held performance curve collection, set back to null in OnUncache.
        /// </summary>
        IDomainObjectCollection<CurveData> m_PerformanceCurve;

        /// <summary>
        /// Casts Implementation on each access, so it throws InvalidCastException whenever the
        /// current implementation is not an IImplPCPCatalogData.
        /// </summary>
        private IImplPCPCatalogData m_ImplPCPCatalogData
        {
            get
            {
                return (IImplPCPCatalogData)Implementation;
            }
        }


        /// <summary>
        /// Must be implemented to allow access to the Impl interface of this class. Accomplished by (1) ensuring the impl
        /// type is registered with the host and (2) returning the type from this property.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplPCPCatalogData);
            }
        }

        /// <summary>
        /// The single-argument form hands the base a null facade accessor.
        /// </summary>
        internal PCPCatalogData(
             Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal PCPCatalogData(
             Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor,
             Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Returns a facade proxy that if not set explicitly returns a value of null for all properties
        /// </summary>
        public virtual PCPCatalogData NullObject
        {
            get
            {
                // The proxy is requested from the host on every get; FacadeAccessor and its Host
                // must be non-null for the call chain to succeed.
                return FacadeAccessor.Host.Admin.ToFacade<PCPCatalogData>(null);
            }
        }

        public static bool operator !=(PCPCatalogData pCPCatalogData1, PCPCatalogData pCPCatalogData2)
        {
            return !(pCPCatalogData1 == pCPCatalogData2);
        }

        public static bool operator ==(PCPCatalogData pCPCatalogData1, PCPCatalogData pCPCatalogData2)
        {
            // Calls the helper because using == on the parameters here would re-enter this
            // operator.
            return OperatorEqualEqualHelper(pCPCatalogData1, pCPCatalogData2);
        }

        /// <summary>
        /// Registers its own entry first and then the base's. DurableId is added only when absent
        /// because Add throws on a duplicate key, and PerformanceCurve can be read by name but has
        /// no setter entry.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("PerformanceCurve", me => (me as PCPCatalogData).PerformanceCurve);
            if (!dict.ContainsKey("DurableId")) dict.Add("DurableId", me => (me as PCPCatalogData).DurableId);
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            m_PerformanceCurve = null;
        }

        /// <summary>
        /// Adds nothing, so the names that can be set are exactly those the base registers.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            // A non-null argument of another type gives false; null or a PCPCatalogData is decided
            // by ==.
            PCPCatalogData other = (o as PCPCatalogData);
            if (o != null && other == null)
            {
                return false;
            }
            return (this == other);
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// Returns the implementation's curve collection typed as IImplCurveData rather than
        /// CurveData.
        /// </summary>
        private IDomainObjectCollection<IImplCurveData> GetImplPerformanceCurve()
        {
            return m_ImplPCPCatalogData.PerformanceCurve;
        }

        /// <summary>
        /// Creation arguments carrying only a name; it is not validated and stays null after the
        /// parameterless constructor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class PCPCatalogDataCreateArgs : Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs
        {
            private string m_Name;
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
            public PCPCatalogDataCreateArgs()
            {
            }
        }
    }
}
