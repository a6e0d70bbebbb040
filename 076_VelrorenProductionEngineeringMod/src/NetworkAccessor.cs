namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.ServiceModel;
    using System.Data;

    /// <summary>
    /// Facade accessor for Network
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for Network")]
    public class NetworkAccessor : Accessor<Network, IImplNetwork>
    {
        public static IEnumerable<Equipment> PrimeEquipment(IEnumerable<Network> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "Equipment", propertyNames).Cast<Equipment>();
        }
        public static IEnumerable<Zone> PrimeZones(IEnumerable<Network> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "Zones", propertyNames).Cast<Zone>();
        }
        public static IEnumerable<Connection> PrimeConnections(IEnumerable<Network> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "Connections", propertyNames).Cast<Connection>();
        }
        /// <summary>
        /// Event that provides notification when objects of this class are created, edited, or deleted.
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
        /// <summary>
        /// Event that provides notification when objects of this class are created, edited, or deleted.
        /// </summary>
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
        /// <summary>
        /// Event that provides notification when objects of this class are created, edited, or deleted.
        /// </summary>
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

        NetworkAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] {
                };
            }
        }

        internal static NetworkAccessor Create(IDomainObjectHost host)
        {
            return new NetworkAccessor(host);
        }

        /// <summary>
        /// Returns objects representing instances of the domain object, including inherited properties
        /// </summary>
        /// <param name="host">host to use for the new instances</param>
        /// <returns>NetworkAccessor</returns>
        new public static NetworkAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (NetworkAccessor)Accessor<Network, IImplNetwork>.GetFacadeAccessor(host);
        }

        #region public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        /// <summary>
        /// Returns a query that can be used to retrieve objects of this class
        /// </summary>
        /// <param name="dataSource">The data source of the query</param>
        /// <param name="criteria">The criteria filtering the objects of interest</param>
        /// <param name="parameterBindings">Query variable parameter bindings</param>
        /// <returns>The records query</returns>
        new public ISelectQuery GetQuery(INuDataSource dataSource, NetworkAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        #endregion

        #region public Network Materialize(IImplNetwork domainObjectImpl)
        /// <summary>
        /// Materialize a facade from an implementation
        /// </summary>
        /// <param name="domainObjectImpl">The impl</param>
        /// <returns>The facade</returns>
        public override Network Materialize(IImplNetwork domainObjectImpl)
        {
            return new Network(this, domainObjectImpl);
        }
        #endregion

        #region public ICollection<Network> Query(INuDataSource dataSource, QueryCriteria criteria)
        /// <summary>
        /// Queries data source for objects satisfying the given criteria.
        /// </summary>
        /// <param name="dataSource">The data source to query</param>
        /// <param name="criteria">The criteria that must be satisfied</param>
        /// <returns>The query result object set</returns>
        new public ICollection<Network> Query(INuDataSource dataSource, NetworkAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        #endregion

        #region public ICollection<Network> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        /// <summary>
        /// Queries data source for objects satisfying the given criteria.
        /// </summary>
        /// <param name="dataSource">The data source to query</param>
        /// <param name="criteria">The criteria that must be satisfied</param>
        /// <param name="propertyNames">The property names to prefetch</param>
        /// <returns>The query result object set</returns>
        new public ICollection<Network> Query(INuDataSource dataSource, NetworkAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        #endregion

        #region public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        /// <summary>
        /// Queries data source for the number of objects satisfying the given criteria.
        /// </summary>
        /// <param name="dataSource">The data source to query</param>
        /// <param name="criteria">The criteria that must be satisfied</param>
        /// <returns>The query result count</returns>
        new public int QueryCount(INuDataSource dataSource, NetworkAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        #endregion

        /// <summary>
        /// Specifies criteria by which the database should be queried
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            public QueryConstraint<string> Name;
            public QueryConstraint<Model> Model;
            public QueryConstraint<Connection> Connections;
            public QueryConstraint<Equipment> Equipment;
            public QueryConstraint<FlowCorrelation> FlowCorrelations;
            public QueryConstraint<NetworkView> NetworkViews;
            public QueryConstraint<Pipe> Pipes;
            public QueryConstraint<Zone> Zones;
        }
    }
}
