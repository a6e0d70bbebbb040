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
    /// DownholeLocation
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [Description("Facade accessor for DownholeLocation")]
    public  class DownholeLocationAccessor : Accessor<DownholeLocation, IImplDownholeLocation>
    {
        
        /// <summary>
        /// Occurs when a new DownholeLocation is created in the registered host.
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
        /// Occurs when a DownholeLocation is deleted from the registered host.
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
        /// Occurs when a one or more DownholeLocation instance in the registered host has changed.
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
        
        private DownholeLocationAccessor(IDomainObjectHost host) : 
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
        internal static DownholeLocationAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new DownholeLocationAccessor(host);
        }
        
        /// <summary>
        /// Facade accessor for the specified host.
        /// </summary>
        public new static DownholeLocationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (DownholeLocationAccessor)(Accessor<DownholeLocation, IImplDownholeLocation>.GetFacadeAccessor(host));
        }
        
        /// <summary>
        /// Prepare parameter bindings and query for the list of all DownholeLocation matching
        /// the Criteria.
        /// </summary>
        public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        public override DownholeLocation Materialize(IImplDownholeLocation domainObjectImpl)
        {
            return new DownholeLocation(this, domainObjectImpl);
        }
        
        /// <summary>
        /// Query the database for all DownholeLocation matching the Criteria.
        /// </summary>
        public new ICollection<DownholeLocation> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// Query the database for all DownholeLocation matching the Criteria. Avoid
        /// querying columns not contained within propertyNames. Not all mappings support shrinking the column list.
        /// </summary>
        public new ICollection<DownholeLocation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Query the database for all DownholeLocation matching the Criteria. Like QueryCount(INuDataSource
        /// dataSource, QueryCriteria criteria).
        /// </summary>
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : EquipmentLocationAccessor.QueryCriteria
        {
            /// <summary>
            /// TopMeasuredDepth query constraint. Matches the 'TopMeasuredDepth' field.
            /// </summary>
            public QueryConstraint<double> TopMeasuredDepth;
            
            /// <summary>
            /// BottomMeasuredDepth query constraint. Matches the 'BottomMeasuredDepth' field.
            /// </summary>
            public QueryConstraint<double> BottomMeasuredDepth;
        }
    }
}
