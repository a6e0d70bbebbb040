namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    using System;
    using System.ComponentModel;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// Facade accessor for
    /// EmulsionCollection
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [Description("Facade accessor for EmulsionCollection")]
    public  class EmulsionCollectionAccessor : Accessor<EmulsionCollection, IImplEmulsionCollection>
    {
        
        /// <summary>
        /// Occurs when a new EmulsionCollection is created in the registered host.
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
        /// Occurs when a EmulsionCollection is deleted from the registered host.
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
        /// Occurs when a one or more EmulsionCollection instance in the registered host has changed.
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
        
        private EmulsionCollectionAccessor(IDomainObjectHost host) : 
                base(host)
        {
        }
        
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { }; }
        }
        
        /// <summary>
        /// Creates a new accessor for the specified host.
        /// </summary>
        internal static EmulsionCollectionAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new EmulsionCollectionAccessor(host);
        }
        
        /// <summary>
        /// Facade accessor for the specified host.
        /// </summary>
        public new static EmulsionCollectionAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (EmulsionCollectionAccessor)(Accessor<EmulsionCollection, IImplEmulsionCollection>.GetFacadeAccessor(host));
        }
        
        /// <summary>
        /// Prepare parameter bindings and query for the list of all EmulsionCollection matching
        /// the Criteria.
        /// </summary>
        public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        public override EmulsionCollection Materialize(IImplEmulsionCollection domainObjectImpl)
        {
            return new EmulsionCollection(this, domainObjectImpl);
        }
        
        /// <summary>
        /// Query the database for all EmulsionCollection matching the Criteria.
        /// </summary>
        public new ICollection<EmulsionCollection> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// Query the database for all EmulsionCollection matching the Criteria. Avoid
        /// querying columns not contained within propertyNames. Not all mappings support shrinking the column list.
        /// </summary>
        public new ICollection<EmulsionCollection> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Query the database for all EmulsionCollection matching the Criteria. Like QueryCount(INuDataSource
        /// dataSource, QueryCriteria criteria).
        /// </summary>
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Points query constraint. Matches the 'Points' field.
            /// </summary>
            public QueryConstraint<EmulsionPoint> Points;
        }
    }
}
