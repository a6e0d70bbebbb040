using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
// Source file: StandardDomain/Equipment_Flow.cs
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for Sink
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for Sink")]
    public class SinkAccessor : Accessor<Sink, IImplSink>
    {
        /// <summary>
        /// Raised when Sink objects are created
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // The accessor stores no handlers of its own. Subscriptions go to the base event, so
            // adding here or on the base type reaches the same list, and removal must use the same
            // delegate instance.
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Raised when Sink objects are deleted
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Raised when Sink objects are changed
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// Private so that instances come only from CreateAccessor, keeping one construction path
        /// for the framework to use.
        /// </summary>
        private SinkAccessor(IDomainObjectHost host) : base(host) { }
        protected override IList<Type> ImmediateSubtypes
        {
            // No subtypes are declared, so this accessor only ever materializes Sink itself and a
            // query never has to fan out to derived types. A new array is returned on each get, so
            // callers cannot alter a shared list.
            get { return new Type[0]; }
        }

        /// <summary>
        /// Create a new facade accessor for specified domain object host.
        /// </summary>
        /// <param name="host">Object service host</param>
        /// <returns>New accessor for domain object</returns>
        internal static SinkAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new SinkAccessor(host);
        }

        /// <summary>
        /// Get facade accessor for specified domain object host. This method will be looked up through reflection by Engine framework.
        /// </summary>
        /// <param name="host">Object service host</param>
        /// <returns>Type-specific accessor for domain object</returns>
        public new static SinkAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base lookup is typed to the generic accessor; the cast holds only when the
            // instance registered for this host was built by CreateAccessor here. If the host
            // hands back another accessor type, this throws InvalidCastException.
            return (SinkAccessor)Accessor<Sink, IImplSink>.GetFacadeAccessor(host);
        }

		
		
        /// <summary>
        /// Get query from data source using query criteria.
        /// The query is compiled and cached for reuse when it is executed again with different data source and/or criteria.
        /// The return data source is responsible for perform the actual query.
        /// </summary>
        /// <param name="dataSource">Data service to query from</param>
        /// <param name="criteria">Criteria to build the query</param>
        /// <param name="parameterBindings">Ordered query parameters</param>
        /// <returns>A query/command ready to be executed on the data source</returns>
		public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Hides the base overload so that only this type's QueryCriteria, with its Sink
            // fields, can be passed; the work is left entirely to the base.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

		
        /// <summary>
        /// Materialize domain object impl into facade
        /// </summary>
        /// <param name="domainObjectImpl">Domain object impl to materialize</param>
        /// <returns>Facade object</returns>
        public override Sink Materialize(IImplSink domainObjectImpl)
        {
            // Every call builds a fresh facade tied to this accessor, so two materializations of
            // one impl are separate objects.
            return new Sink(this, domainObjectImpl);
        }

        /// <summary>
        /// Find a collection of Sink from source that match the conditions specified by criteria.
        /// </summary>
        /// <param name="dataSource">Source to query from</param>
        /// <param name="criteria">Query criteria</param>
        /// <returns>A collection of Sink webhosting the facts from query.</returns>
        public new ICollection<Sink> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Find a collection of Sink from source that match the conditions specified by criteria.
        /// </summary>
        /// <param name="dataSource">Source to query from</param>
        /// <param name="criteria">Query criteria</param>
        /// <param name="propertyNames">Properties to return. Return all source if left empty</param>
        /// <returns>A collection of Sink webhosting the facts from query.</returns>
        public new ICollection<Sink> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // The propertyNames array limits which properties are loaded; an empty array loads all
            // of them, as the summary states.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Count Sink from source that match the conditions specified by criteria.
        /// </summary>
        /// <param name="dataSource">Source to query from</param>
        /// <param name="criteria">Query criteria</param>
        /// <returns>The number of Sink from the query.</returns>
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        
        /// <summary>
        /// Extends the Equipment criteria, so the shared Equipment constraints can be combined with
        /// the Sink-specific ones below in one query.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field is a separate constraint on one property; a field left null is expected
            /// to add no condition for that property.
            /// </summary>
            public QueryConstraint<double> GasFlowRate;
            public QueryConstraint<double> LiquidFlowRate;
            public QueryConstraint<double> MassFlowRate;
            public QueryConstraint<double> Pressure;
            /// <summary>
            /// Constrains the FlowRateType value, which is distinct from the three rate fields
            /// above.
            /// </summary>
            public QueryConstraint<FlowRateType> FlowrateType;
        }
    }
    /// <summary>
    /// Facade accessor for SlidingSleeve
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for SlidingSleeve")]
    public class SlidingSleeveAccessor : Accessor<SlidingSleeve, IImplSlidingSleeve>
    {
        /// <summary>
        /// Raised when SlidingSleeve objects are created
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // Subscriptions go to the base event, so adding here or on the base type reaches the
            // same list, and removal must use the same delegate instance.
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Raised when SlidingSleeve objects are deleted
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Raised when SlidingSleeve objects are changed
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// Private so that instances come only from CreateAccessor, keeping one construction path
        /// for the framework to use.
        /// </summary>
        private SlidingSleeveAccessor(IDomainObjectHost host) : base(host) { }
        protected override IList<Type> ImmediateSubtypes
        {
            // No subtypes are declared, so this accessor only ever materializes SlidingSleeve
            // itself. A new array is returned on each get, so callers cannot alter a shared list.
            get { return new Type[0]; }
        }

        /// <summary>
        /// Create a new facade accessor for specified domain object host.
        /// </summary>
        /// <param name="host">Object service host</param>
        /// <returns>New accessor for domain object</returns>
        internal static SlidingSleeveAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new SlidingSleeveAccessor(host);
        }

        /// <summary>
        /// Get facade accessor for specified domain object host. This method will be looked up through reflection by Engine framework.
        /// </summary>
        /// <param name="host">Object service host</param>
        /// <returns>Type-specific accessor for domain object</returns>
        public new static SlidingSleeveAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast holds only when the instance registered for this host was built by
            // CreateAccessor here; any other accessor type makes it throw InvalidCastException.
            return (SlidingSleeveAccessor)Accessor<SlidingSleeve, IImplSlidingSleeve>.GetFacadeAccessor(host);
        }

		
		
        /// <summary>
        /// Get query from data source using query criteria.
        /// The query is compiled and cached for reuse when it is executed again with different data source and/or criteria.
        /// The return data source is responsible for perform the actual query.
        /// </summary>
        /// <param name="dataSource">Data service to query from</param>
        /// <param name="criteria">Criteria to build the query</param>
        /// <param name="parameterBindings">Ordered query parameters</param>
        /// <returns>A query/command ready to be executed on the data source</returns>
		public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Hides the base overload so that only SlidingSleeve criteria can be passed; the work
            // is left entirely to the base.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

		
        /// <summary>
        /// Materialize domain object impl into facade
        /// </summary>
        /// <param name="domainObjectImpl">Domain object impl to materialize</param>
        /// <returns>Facade object</returns>
        public override SlidingSleeve Materialize(IImplSlidingSleeve domainObjectImpl)
        {
            // Every call builds a fresh facade tied to this accessor, so two materializations of
            // one impl are separate objects.
            return new SlidingSleeve(this, domainObjectImpl);
        }

        /// <summary>
        /// Find a collection of SlidingSleeve from source that match the conditions specified by criteria.
        /// </summary>
        /// <param name="dataSource">Source to query from</param>
        /// <param name="criteria">Query criteria</param>
        /// <returns>A collection of SlidingSleeve webhosting the facts from query.</returns>
        public new ICollection<SlidingSleeve> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Find a collection of SlidingSleeve from source that match the conditions specified by criteria.
        /// </summary>
        /// <param name="dataSource">Source to query from</param>
        /// <param name="criteria">Query criteria</param>
        /// <param name="propertyNames">Properties to return. Return all source if left empty</param>
        /// <returns>A collection of SlidingSleeve webhosting the facts from query.</returns>
        public new ICollection<SlidingSleeve> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // The propertyNames array limits which properties are loaded; an empty array loads all
            // of them, as the summary states.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Count SlidingSleeve from source that match the conditions specified by criteria.
        /// </summary>
        /// <param name="dataSource">Source to query from</param>
        /// <param name="criteria">Query criteria</param>
        /// <returns>The number of SlidingSleeve from the query.</returns>
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        
        /// <summary>
        /// Extends the Equipment criteria, so the shared Equipment constraints can be combined with
        /// the open-state constraint below.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            /// <summary>
            /// When left null, both open and closed sleeves are expected to match.
            /// </summary>
            public QueryConstraint<bool> IsOpen;
        }
    }
}
