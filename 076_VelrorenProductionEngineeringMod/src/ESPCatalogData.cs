/*
 * Presents an ESP catalog pump entry as a domain object whose properties read from and write to a
 * typed implementation object reached through the base class. Each setter calls Util.WriteAccess
 * on this object before changing the implementation. CreateCurveData makes new curve data only
 * after a transaction check, and links it back to this entry. Name-keyed getter and setter
 * delegates expose the same properties to generic attribute access. Two cached collection fields
 * are cleared when the object is uncached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class ESPCatalogData : BaseCatalogPumpData, IESPCatalogData
    {
        /// <summary>
        /// Create arguments that carry only a name, stored in m_Name and exposed through the
        /// lower-case name property.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class ESPCatalogDataCreateArgs : ICreateArgs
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
        }

        /// <summary>
        /// Cached coefficient collection, set back to null by OnUncache.
        /// </summary>
        private IDomainObjectCollection<ESPCoefficient> m_Coefficients;

        /// <summary>
        /// Cached performance curve collection, set back to null by OnUncache together with
        /// m_Coefficients.
        /// </summary>
        private IDomainObjectCollection<CurveData> m_PerformanceCurve;

        public CurveData CreateCurveData()
        {
            // The transaction check comes before Create, so a failed check leaves no new curve
            // object behind.
            HostingUtil.CheckTransaction();
            CurveData curveData = base.FacadeAccessor.Create<CurveData>(((DomainObjectBase)this).DataSource);
            // Linking the new curve to this entry here means the caller gets it already attached.
            curveData.ESPCatalogData = this;
            return curveData;
        }

        /// <summary>
        /// Passes a null accessor to the base, unlike the two-argument constructor below.
        /// </summary>
        internal ESPCatalogData(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal ESPCatalogData(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// A direct cast, so it throws InvalidCastException if Implementation is not an
        /// IImplESPCatalogData.
        /// </summary>
        private IImplESPCatalogData TypedImplementation
        {
            get
            {
                return (IImplESPCatalogData)this.Implementation;
            }
        }

        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplESPCatalogData);
            }
        }

        [Description("Base Stages")]
        public int BaseStages
        {
            get
            {
                return TypedImplementation.BaseStages;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess((IDomainObject)this);
                TypedImplementation.BaseStages = value;
            }
        }

        public virtual ESPCatalogData NullObject
        {
            get
            {
                // Builds the facade for a null implementation through the host's admin.
                return base.FacadeAccessor.Host.Admin.ToFacade<ESPCatalogData>(null);
            }
        }

        [Description("Compute Curves from Coefficients")]
        public bool UseCoefficients
        {
            get
            {
                return TypedImplementation.UseCoefficients;
            }
            set
            {
                Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess((IDomainObject)this);
                TypedImplementation.UseCoefficients = value;
            }
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree.
        /// </summary>
        public static bool operator !=(ESPCatalogData eSPCatalogData1, ESPCatalogData eSPCatalogData2)
        {
            return !(eSPCatalogData1 == eSPCatalogData2);
        }

        public static bool operator ==(ESPCatalogData eSPCatalogData1, ESPCatalogData eSPCatalogData2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<ESPCatalogData>(eSPCatalogData1, eSPCatalogData2);
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("BaseStages", (object me) =>
            {
                return (me as ESPCatalogData).BaseStages;
            });
            dict.Add("UseCoefficients", (object me) =>
            {
                return (me as ESPCatalogData).UseCoefficients;
            });
            dict.Add("PerformanceCurve", (object me) =>
            {
                return (me as ESPCatalogData).PerformanceCurve;
            });
            dict.Add("Coefficients", (object me) =>
            {
                return (me as ESPCatalogData).Coefficients;
            });
            // Add throws on a duplicate key, so DurableId is added only when no earlier entry has
            // it. The four Add calls above would throw if their keys were already present.
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", (object me) =>
                {
                    return ((OdtDomainObjectBase)(me as ESPCatalogData)).DurableId;
                });
            }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            m_PerformanceCurve = null;
            m_Coefficients = null;
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment replaces any existing entry instead of throwing as Add does. The
            // unboxing casts throw InvalidCastException for a value of another boxed type, such as
            // a long, and NullReferenceException for null.
            dict["BaseStages"] = delegate(object me, object value)
            {
                (me as ESPCatalogData).BaseStages = (int)value;
            };
            dict["UseCoefficients"] = delegate(object me, object value)
            {
                (me as ESPCatalogData).UseCoefficients = (bool)value;
            };
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            ESPCatalogData eSPCatalogData = o as ESPCatalogData;
            // A non-null argument of another type returns false at once, so Equals("x") is false.
            // A null argument falls through to == as this == null.
            if (o != null && ReferenceEquals(eSPCatalogData, null))
            {
                return false;
            }
            return this == eSPCatalogData;
        }

        public override int GetHashCode()
        {
            // The hash comes only from DurableId, so two facades with the same DurableId hash
            // alike.
            return ((OdtDomainObjectBase)this).DurableId.GetHashCode();
        }

        /// <summary>
        /// Returns the implementation-level coefficient collection rather than the facade
        /// collection.
        /// </summary>
        private IDomainObjectCollection<IImplESPCoefficient> GetImplCoefficients()
        {
            return TypedImplementation.Coefficients;
        }

        private IDomainObjectCollection<IImplCurveData> GetImplPerformanceCurve()
        {
            return TypedImplementation.PerformanceCurve;
        }
    }
}
