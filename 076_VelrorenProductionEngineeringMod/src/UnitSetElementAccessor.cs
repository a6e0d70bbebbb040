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
    /// Facade accessor for [UnitSetElement]
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for UnitSetElement")]
    [ExcludeFromCodeCoverage]
    public class UnitSetElementAccessor : Accessor<UnitSetElement, IImplUnitSetElement>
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
        private UnitSetElementAccessor(IDomainObjectHost host): base(host)
        {
        }

        /// <summary>Immediate subtypes (if any)</summary>
        protected override IList<Type> ImmediateSubtypes { get { return new Type[0]; } }

        /// <summary>
        /// Internal factory paired with the private constructor, so code outside this assembly
        /// cannot create accessors and must use GetFacadeAccessor for the per-host instance.
        /// </summary>
        static internal UnitSetElementAccessor Create(IDomainObjectHost host)
        {
            return new UnitSetElementAccessor(host);
        }

        /// <summary>
        /// Gets an facade accessor associated with the specified IDomainObjectHost
        /// Facade accessors are singleton on IDomainObjectHost instances.
        /// </summary>
        /// <param name="host">Target IDomainObjectHost</param>
        /// <returns>IFacadeAccessor</returns>
        new static public UnitSetElementAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast succeeds only if the base registry holds an instance created by Create for
            // this element type; a different registered accessor would cause InvalidCastException.
            return (UnitSetElementAccessor)Accessor<UnitSetElement, IImplUnitSetElement>.GetFacadeAccessor(host);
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
            // Accepts the element-specific criteria so filters on measure name, unit symbol or
            // owning set reach the base query builder; parameterBindings is set by the base call
            // and must accompany the query at execution.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>Materialize (rehydrate) a new facade object from a implementation object</summary>
        override public UnitSetElement Materialize(IImplUnitSetElement domainObjectImpl)
        {
            // Returns a new facade on every call, bound to this accessor, so identity comparison
            // between separately materialized elements fails even for one record.
            return new UnitSetElement(this, domainObjectImpl);
        }

        /// <summary>
        /// Query for UnitSetElement objects in the Domain
        /// </summary>
        public new ICollection<UnitSetElement> Query(INuDataSource dataSource,
                QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Query for UnitSetElement objects in the Domain
        /// </summary>
        public new ICollection<UnitSetElement> Query(INuDataSource dataSource,
                QueryCriteria criteria,
                string[] propertyNames)
        {
            // propertyNames limits the properties the base query loads; the returned items are
            // still UnitSetElement facades.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Count of UnitSetElement objects in the Domain
        /// </summary>
        public new int QueryCount(INuDataSource dataSource,
                QueryCriteria criteria)
        {
            // Shares the criteria type with Query, so a count and a query from one criteria object
            // describe the same set of elements.
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>
        /// Specifices the query criteria for executing a query across the UnitSetElement entity type.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Null by default, meaning no filter; only assigned constraints narrow the query, so
            /// an empty criteria matches every element.
            /// </summary>
            public QueryConstraint<string> MeasureName = null;
            public QueryConstraint<string> UnitSymbol = null;
            /// <summary>
            /// Filters elements by owning UnitSet, the reverse of the Mappings constraint on
            /// UnitSetAccessor.QueryCriteria.
            /// </summary>
            public QueryConstraint<UnitSet> UnitSet = null;
        }
    }
}
