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
    /// DoubleValue
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [Description("Facade accessor for DoubleValue")]
    public  class DoubleValueAccessor : Accessor<DoubleValue, IImplDoubleValue>
    {
        
        /// <summary>
        /// Occurs when a new DoubleValue is created in the registered host.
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
        /// Occurs when a DoubleValue is deleted from the registered host.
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
        /// Occurs when a one or more DoubleValue instance in the registered host has changed.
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
        
        private DoubleValueAccessor(IDomainObjectHost host) : 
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
        internal static DoubleValueAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new DoubleValueAccessor(host);
        }
        
        /// <summary>
        /// Facade accessor for the specified host.
        /// </summary>
        public new static DoubleValueAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (DoubleValueAccessor)(Accessor<DoubleValue, IImplDoubleValue>.GetFacadeAccessor(host));
        }
        
        /// <summary>
        /// Prepare parameter bindings and query for the list of all DoubleValue matching
        /// the Criteria.
        /// </summary>
        public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        public override DoubleValue Materialize(IImplDoubleValue domainObjectImpl)
        {
            return new DoubleValue(this, domainObjectImpl);
        }
        
        /// <summary>
        /// Query the database for all DoubleValue matching the Criteria.
        /// </summary>
        public new ICollection<DoubleValue> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// Query the database for all DoubleValue matching the Criteria. Avoid
        /// querying columns not contained within propertyNames. Not all mappings support shrinking the column list.
        /// </summary>
        public new ICollection<DoubleValue> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Query the database for all DoubleValue matching the Criteria. Like QueryCount(INuDataSource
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
            /// Value query constraint. Matches the 'Value' field.
            /// </summary>
            public QueryConstraint<double> Value;
            
            /// <summary>
            /// Variable query constraint. Matches the 'Variable' field.
            /// </summary>
            public QueryConstraint<SensitivityVariable> Variable;
        }
    }
}
