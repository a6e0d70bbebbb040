/*
 * Handles persistence access for CompressorCatalogData facades. Events and queries are forwarded
 * to the base accessor with catalog-typed criteria, and implementation objects are wrapped into
 * facades. Deletion is extended to cascade: every entry of the catalog data's PerformanceCurve
 * collection is deleted through the curve accessor inside one transaction. That transaction is
 * committed before the catalog object itself goes to the base Delete. CompressorAccessor calls
 * this deletion when a compressor is removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using AccessorType = Velroren.Production.Engineering.Model.StandardDomain.CompressorCatalogDataAccessor;
using FacadeType = Velroren.Production.Engineering.Model.StandardDomain.CompressorCatalogData;
using ImplFacadeType = Velroren.Production.Engineering.Model.StandardDomain.IImplCompressorCatalogData;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("Facade accessor for CompressorCatalogData")]
    [ExcludeFromCodeCoverage]
    public class CompressorCatalogDataAccessor : Accessor<FacadeType, ImplFacadeType>
    {
        /// <summary>
        /// Forwards subscriptions to the base Created event, and Deleted and Changed below do the
        /// same for theirs.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : BaseCatalogPumpDataAccessor.QueryCriteria
        {
            /// <summary>
            /// Adds flow-rate, head-factor and performance-curve constraints to the inherited base
            /// catalog pump criteria.
            /// </summary>
            public QueryConstraint<double> MaxFlowRate;

            public QueryConstraint<double> MinFlowRate;

            public QueryConstraint<double> HeadFactor;

            public QueryConstraint<CompressorCurveData> PerformanceCurve;
        }

        /// <summary>
        /// The host is taken from the service directory, not from the host this accessor was
        /// constructed with. Curve deletion therefore goes through whatever host the directory
        /// supplies.
        /// </summary>
        public override bool Delete(CompressorCatalogData catalogData)
        {
            IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
            CompressorCurveDataAccessor curveAccessor = CompressorCurveDataAccessor.GetFacadeAccessor(host);
            IDomainObjectCollection<CompressorCurveData> performanceCurve = catalogData.PerformanceCurve;

            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // All curve entries share one transaction and each is locked before its deletion.
                // With an empty collection the loop does nothing and an empty transaction is
                // committed.
                foreach (var item in performanceCurve)
                {
                    transaction.Lock(item);
                    curveAccessor.Delete(item);
                }

                // Commit happens only after every curve entry is deleted. An exception from any
                // Delete leaves without committing and before base.Delete, so the catalog object
                // remains.
                transaction.Commit();
            }

            // The catalog object is deleted after its curves and outside their transaction, and
            // the base result becomes this method's result.
            return base.Delete(catalogData);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Validation of argument is OK in the method")]
        private CompressorCatalogDataAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>
        /// Reports no immediate subtypes, returning a new empty array on each read.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { }; }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Validation of argument is done in the constructor")]
        internal static CompressorCatalogDataAccessor CreateFacadeAccessor(IDomainObjectHost host)
        {
            // The only shown way to build an instance, because the constructor is private.
            return new CompressorCatalogDataAccessor(host);
        }

        public static new CompressorCatalogDataAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast throws InvalidCastException if the base lookup returns an object for host
            // that is not a CompressorCatalogDataAccessor.
            return (CompressorCatalogDataAccessor) Accessor<FacadeType, ImplFacadeType>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// The query members hide the base ones only to take the catalog-specific QueryCriteria,
        /// and each forwards unchanged to the base.
        /// </summary>
        public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public override FacadeType Materialize(ImplFacadeType domainObjectImpl)
        {
            // Builds a new CompressorCatalogData facade around the implementation object, bound to
            // this accessor, on every call.
            return new FacadeType(this, domainObjectImpl);
        }

        public new ICollection<FacadeType> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public new ICollection<FacadeType> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
    }
}
