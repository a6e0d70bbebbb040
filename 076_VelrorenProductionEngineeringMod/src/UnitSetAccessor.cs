namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    /// <summary>
    /// Facade accessor for [UnitSet]
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for UnitSet")]
    [ExcludeFromCodeCoverage]
    public class UnitSetAccessor : Accessor<UnitSet, IImplUnitSet>
    {
        /// <summary>Event handler</summary>
        public new event EventHandler<DomainObjectEventGroup> Created { add { base.Created += value; } remove { base.Created -= value; } }

        /// <summary>Event handler</summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted { add { base.Deleted += value; } remove { base.Deleted -= value; } }

        /// <summary>Event handler</summary>
        public new event EventHandler<DomainObjectEventGroup> Changed { add { base.Changed += value; } remove { base.Changed -= value; } }

        /// <summary>
        /// Default constructor
        /// </summary>
        private UnitSetAccessor(IDomainObjectHost host): base(host)
        {
        }

        /// <summary>Immediate subtypes (if any)</summary>
        protected override IList<Type> ImmediateSubtypes { get { return new Type[0]; } }

        /// <summary>
        /// Internal factory paired with the private constructor, so code outside this assembly
        /// cannot build a second accessor for a host and must go through GetFacadeAccessor.
        /// </summary>
        static internal UnitSetAccessor Create(IDomainObjectHost host)
        {
            return new UnitSetAccessor(host);
        }

        /// <summary>
        /// Gets an facade accessor associated with the specified IDomainObjectHost
        /// Facade accessors are singleton on IDomainObjectHost instances.
        /// </summary>
        /// <param name="host">Target IDomainObjectHost</param>
        /// <returns>IFacadeAccessor</returns>
        new static public UnitSetAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast holds only while the base registry keeps an instance made by Create for
            // this type; any other accessor stored for UnitSet would throw InvalidCastException
            // here.
            return (UnitSetAccessor)Accessor<UnitSet, IImplUnitSet>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Builds the query for all instances of this object that satisfy the specified criteria
        /// </summary>
        /// <param name="dataSource">Data source</param>
        /// <param name="criteria">Query criteria</param>
        /// <param name="parameterBindings">Parameter bindings of the query</param>
        /// <returns></returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Takes the UnitSet-specific QueryCriteria so callers can filter by name, description,
            // reference base name or mappings; parameterBindings is assigned by the base call and
            // must be passed along with the returned query when it is run.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>Materialize (rehydrate) a new facade object from a implementation object</summary>
        override public UnitSet Materialize(IImplUnitSet domainObjectImpl)
        {
            // Each call wraps the implementation in a new facade bound to this accessor, so two
            // materializations of the same record are distinct objects.
            return new UnitSet(this, domainObjectImpl);
        }

        /// <summary>
        /// Query for UnitSet objects in the Domain
        /// </summary>
        public new ICollection<UnitSet> Query(INuDataSource dataSource,
                QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Query for UnitSet objects in the Domain
        /// </summary>
        public new ICollection<UnitSet> Query(INuDataSource dataSource,
                QueryCriteria criteria,
                string[] propertyNames)
        {
            // propertyNames narrows which properties the base query loads; the result is still
            // typed as UnitSet.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Count of UnitSet objects in the Domain
        /// </summary>
        public new int QueryCount(INuDataSource dataSource,
                QueryCriteria criteria)
        {
            // Uses the same criteria type as Query, so a count and a query built from one criteria
            // object cover the same objects.
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>
        /// Specifices the query criteria for executing a query across the UnitSet entity type.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Every constraint starts null; a null field adds no filter, so an empty criteria
            /// object leaves the query unfiltered on these properties.
            /// </summary>
            public QueryConstraint<string> Name = null;
            public QueryConstraint<string> Description = null;
            public QueryConstraint<string> ReferenceBaseName = null;
            /// <summary>
            /// Constrains sets by their UnitSetElement mappings, the counterpart of UnitSet on
            /// UnitSetElementAccessor.QueryCriteria.
            /// </summary>
            public QueryConstraint<UnitSetElement> Mappings = null;
        }
    }
}
