namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>
    /// Facade accessor for GenericPump.
    /// </summary>
    [Description("Facade accessor for GenericPump")]
    [ExcludeFromCodeCoverage]
    public class GenericPumpAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<GenericPump, IImplGenericPump>
    {
        /// <summary>
        /// Deletes a <see cref="GenericPump">GenericPump</see> instance.
        /// </summary>
        /// <param name="pump">The <see cref="GenericPump">GenericPump</see> instance.</param>
        /// <returns><c>True</c> if instance successfully deleted.</returns>
        public override bool Delete(GenericPump pump)
        {
            // Curve data goes first, while the pump still holds its CatalogData reference; after
            // base.Delete the catalogue object could no longer be reached through the pump and
            // would be left behind.
            DeleteCurveData(pump);
            return base.Delete(pump);
        }

        /// <summary>
        /// Added following manually to delete the CatalogData as each time Create is performed by the system, a unique GenericPumpCatalogData object is created which should be deleted to avoid memory leaks.
        /// </summary>
        /// <param name="pump">The <see cref="GenericPump">GenericPump</see> instance.</param>
        public static void DeleteCurveData(GenericPump pump)
        {
            // Only a GenericPumpCatalogData is removed here. A null CatalogData, or one of any
            // other type, fails this test and the method does nothing, so the pump delete still
            // goes ahead.
            if (pump.CatalogData is GenericPumpCatalogData)
            {
                GenericPumpCatalogData cateloga = (GenericPumpCatalogData)pump.CatalogData;
                // The host is fetched from the service directory because this method is static and
                // has no accessor instance whose host it could reuse.
                var _dHost = Velroren.Production.Engineering.Model.Infrastructure.Basics.ServiceDirectory.GetService<Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost>();
                // The catalogue delete runs and commits in its own transaction, apart from the
                // pump delete. If base.Delete later fails, the curve data stays deleted.
                using (var _tx = NuDataManager.NewTransaction())
                {
                    // The catalogue object is locked inside the transaction before it is deleted.
                    _tx.Lock(cateloga);
                    GenericPumpCatalogDataAccessor.GetFacadeAccessor(_dHost).Delete(cateloga);
                    // Leaving the using block without Commit, for example when Delete throws,
                    // disposes the transaction uncommitted.
                    _tx.Commit();
                }
            }
        }

        /// <summary>
        /// The Created, Deleted and Changed events only forward subscriptions to the base accessor,
        /// so handlers attached here are raised by the base class.
        /// </summary>
        public event EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        public event EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        public event EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// The constructor is private; instances come from CreateAccessor, and callers get the
        /// shared one through GetFacadeAccessor.
        /// </summary>
        private GenericPumpAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : base(host)
        {
        }

        /// <summary>
        /// The empty array means GenericPump has no immediate subtypes.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                // Any new subtype of GenericPump has to be listed in this array.
                Type[] result = new Type[] {
                    };

                return result;
            }
        }

        internal static GenericPumpAccessor CreateAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return new GenericPumpAccessor(host);
        }
        /// <summary>
        /// Gets the <see cref="GenericPumpAccessor">GenericPumpAccessor</see> singleton instance.
        /// </summary>
        /// <param name="host">.</param>
        /// <returns>The singleton instance.</returns>
        public static new GenericPumpAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            // The cast holds only while the base class returns the accessor built by
            // CreateAccessor for this type; any other accessor registered here would throw
            // InvalidCastException.
            return (GenericPumpAccessor) Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<GenericPump, IImplGenericPump>.GetFacadeAccessor(host);
        }
        /// <summary>
        /// Builds a query based on given query criteria.
        /// </summary>
        /// <param name="dataSource"><see cref="INuDataSource">INuDataSource</see> object that is used by data
        /// source.</param>
        /// <param name="criteria">The <see cref="QueryCriteria">QueryCriteria</see> object contains the criteria
        /// of query.</param>
        /// <param name="parameterBindings">.</param>
        /// <returns>A <see cref="ISelectQuery">ISelectQuery</see> object.</returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The nested QueryCriteria hides the inherited one, so this wrapper and the Query and
            // QueryCount wrappers take criteria that can carry the GenericPumpRoute constraint.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        /// <summary>
        /// Creates a <see cref="GenericPump">GenericPump</see> instance from the implementation object.
        /// </summary>
        /// <param name="domainObjectImpl">.</param>
        /// <returns>A <see cref="GenericPump">GenericPump</see> instance.</returns>
        public override GenericPump Materialize(IImplGenericPump domainObjectImpl)
        {
            // The implementation object is passed as IDomainObjectImpl, the type the GenericPump
            // constructor takes, with this accessor as its owner.
            return new GenericPump(this, (Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)domainObjectImpl);
        }
        /// <summary>
        /// Gets a collection of <see cref="GenericPump">GenericPump</see> instances according to the filtering
        /// criteria.
        /// </summary>
        /// <param name="dataSource"><see cref="INuDataSource">INuDataSource</see> object that is used by data
        /// source.</param>
        /// <param name="criteria">The <see cref="QueryCriteria">QueryCriteria</see> object contains the criteria
        /// of query.</param>
        /// <returns>A collection of <see cref="GenericPump">GenericPump</see> instances according to the filtering
        /// criteria.</returns>
        public ICollection<GenericPump> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// Gets a collection of <see cref="GenericPump">GenericPump</see> instances according to the filtering
        /// criteria.
        /// </summary>
        /// <param name="dataSource"><see cref="INuDataSource">INuDataSource</see> object that is used by data
        /// source.</param>
        /// <param name="criteria">The <see cref="QueryCriteria">QueryCriteria</see> object contains the criteria
        /// of query.</param>
        /// <param name="propertyNames">A list of property names, only these properties values will be read
        /// from database and all other properties of <see cref="GenericPump">GenericPump</see> instance
        /// will be set to their default values.</param>
        /// <returns>A collection of <see cref="GenericPump">GenericPump</see> instances according to the filtering
        /// criteria.</returns>
        public ICollection<GenericPump> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Properties not named in propertyNames are left at their default values, so a pump
            // read this way should not be saved back as if it were complete.
            return base.Query(dataSource, criteria, propertyNames);
        }
        /// <summary>
        /// Gets the count of <see cref="GenericPump">GenericPump</see> instances according to the filtering
        /// criteria.
        /// </summary>
        /// <param name="dataSource"><see cref="INuDataSource">INuDataSource</see> object that is used by data
        /// source.</param>
        /// <param name="criteria">The <see cref="QueryCriteria">QueryCriteria</see> object contains the criteria
        /// of query.</param>
        /// <returns>A count of <see cref="GenericPump">GenericPump</see> instances according to the filtering
        /// criteria.</returns>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>
        /// GenericPump queries criteria.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : PumpAccessor.QueryCriteria
        {
            /// <summary>
            /// This constraint adds filtering by GenericPumpRoute to the pump criteria inherited
            /// from PumpAccessor.QueryCriteria.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.GenericPumpRoute> GenericPumpRoute;
        }
    }
}
