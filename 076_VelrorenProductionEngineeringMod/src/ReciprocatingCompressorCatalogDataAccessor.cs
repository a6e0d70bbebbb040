/*
 * Provides typed data access for ReciprocatingCompressorCatalogData on top of the generic Accessor
 * base, to which nearly every member delegates. Query, QueryCount and GetQuery accept only this
 * class's QueryCriteria and cast it to AbstractQueryCriteria for the base, while Materialize turns
 * implementation objects into facade objects bound to this accessor. Delete first removes the
 * entry's performance curves in a transaction and commits it, and only then deletes the entry
 * itself. Instances come only from CreateAccessor or GetFacadeAccessor, because the constructor is
 * private.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>
    /// Facade accessor for ReciprocatingCompressorCatalogData
    /// </summary>
    [Description("Facade accessor for ReciprocatingCompressorCatalogData")]
    [ExcludeFromCodeCoverage()]
    public partial class ReciprocatingCompressorCatalogDataAccessor : Accessor<ReciprocatingCompressorCatalogData, IImplReciprocatingCompressorCatalogData>
    {
        /// <summary>
        /// The curve deletions and the base delete are not one atomic step: the curves are
        /// committed before base.Delete runs, so if that call fails they stay deleted.
        /// </summary>
        public override bool Delete(ReciprocatingCompressorCatalogData catalogData)
        {
            // The curve accessor comes from the host found through ServiceDirectory, not from the
            // host this accessor was constructed with.
            IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
            ReciprocatingCompressorCurveDataAccessor performanceCurvesAccessor = ReciprocatingCompressorCurveDataAccessor.GetFacadeAccessor(host);
            // If the entry has no curves, the loop does nothing and an empty transaction is still
            // committed.
            IDomainObjectCollection<ReciprocatingCompressorCurveData> performanceCurves = catalogData.PerformanceCurves;

            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                foreach (ReciprocatingCompressorCurveData performanceCurvesItem in performanceCurves)
                {
                    // Each curve is locked in this transaction before it is deleted, so the delete
                    // runs under that lock.
                    txn.Lock(performanceCurvesItem);
                    performanceCurvesAccessor.Delete(performanceCurvesItem);
                }

                txn.Commit();
            }

            return base.Delete(catalogData);
        }

        /// <summary>
        /// These event redeclarations only forward subscriptions to the base events, so subscribing
        /// here is the same as subscribing on the base.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += value;
            }

            remove
            {
                base.Created -= value;
            }
        }

        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += value;
            }

            remove
            {
                base.Deleted -= value;
            }
        }

        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += value;
            }

            remove
            {
                base.Changed -= value;
            }
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                // An empty array tells the base that this type has no subtypes.
                Type[] subtypes = new Type[]
                {
                    };
                return subtypes;
            }
        }

        /// <summary>
        /// Private, so callers must use CreateAccessor for a new instance or GetFacadeAccessor for
        /// the one the host hands out.
        /// </summary>
        private ReciprocatingCompressorCatalogDataAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        internal static ReciprocatingCompressorCatalogDataAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new ReciprocatingCompressorCatalogDataAccessor(host);
        }

        public static new ReciprocatingCompressorCatalogDataAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base returns its generic type, and the cast exposes this class's typed queries
            // and cascading Delete.
            return (ReciprocatingCompressorCatalogDataAccessor)Accessor<ReciprocatingCompressorCatalogData, IImplReciprocatingCompressorCatalogData>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, ReciprocatingCompressorCatalogDataAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The query methods below all cast the typed criteria to AbstractQueryCriteria and
            // pass the base's result through unchanged.
            return base.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
        }

        public override ReciprocatingCompressorCatalogData Materialize(IImplReciprocatingCompressorCatalogData domainObjectImpl)
        {
            // Every call creates a new facade object around the given implementation object.
            return new ReciprocatingCompressorCatalogData(this, domainObjectImpl);
        }

        public ICollection<ReciprocatingCompressorCatalogData> Query(INuDataSource dataSource, ReciprocatingCompressorCatalogDataAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, (AbstractQueryCriteria)criteria);
        }

        public ICollection<ReciprocatingCompressorCatalogData> Query(INuDataSource dataSource, ReciprocatingCompressorCatalogDataAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, ReciprocatingCompressorCatalogDataAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria);
        }

        [ExcludeFromCodeCoverage()]
        public partial class QueryCriteria : BaseCatalogPumpDataAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field constrains one property of the catalog entry; PerformanceCurves
            /// constrains by related curve objects rather than by a scalar value.
            /// </summary>
            public QueryConstraint<double> AbsMinSuctionPressure;

            public QueryConstraint<double> AbsMaxCapacity;

            public QueryConstraint<int> NumberStages;

            public QueryConstraint<double> InterstageTemperature;

            public QueryConstraint<ReciprocatingCompressorCurveData> PerformanceCurves;

            public QueryCriteria()
                : base()
            {
            }
        }
    }
}
