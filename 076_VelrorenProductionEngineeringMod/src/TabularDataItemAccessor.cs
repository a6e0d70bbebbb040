/*
 * Provides a TabularDataItem-specific facade over the generic Accessor base, forwarding events,
 * queries and counts to it. The internal CreateAccessor factory is the only construction path, and
 * GetFacadeAccessor returns the instance a host already holds, cast to this class. The nested
 * QueryCriteria extends the data item criteria with two array constraints. Materialize builds a
 * TabularDataItem from each implementation object and links it to this accessor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
 
    
    /// <summary>
    /// Facade accessor for TabularDataItem
    /// </summary>
    [Description("Facade accessor for TabularDataItem")]
    [ExcludeFromCodeCoverage]
    public class TabularDataItemAccessor : Accessor<TabularDataItem, IImplTabularDataItem>
    {
        /// <summary>
        /// Handlers go into the base Created event. The Deleted and Changed events below forward
        /// identically.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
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
 
        private TabularDataItemAccessor(IDomainObjectHost host) : base(host)
        {
        }
        
        /// <summary>
        /// Returns a new empty array, declaring that nothing derives directly from TabularDataItem.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {       
                return new Type[]
                {    };
            }
        }
        
        internal static TabularDataItemAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new TabularDataItemAccessor(host);
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the host's accessor for this entity is of a
        /// different class.
        /// </summary>
        public static new TabularDataItemAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (TabularDataItemAccessor)Accessor<TabularDataItem, IImplTabularDataItem>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}
		
		/// <summary>
		/// Creates one TabularDataItem per call. The same implementation object passed twice yields
		/// two distinct wrappers.
		/// </summary>
		public override TabularDataItem Materialize(IImplTabularDataItem domainObjectImpl)
		{
			return new TabularDataItem(this, domainObjectImpl);
		}
		
		public new ICollection<TabularDataItem> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}
		
		public new ICollection<TabularDataItem> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}

		/// <summary>
		/// Passes the typed criteria straight to the base count and returns its int unchanged.
		/// </summary>
		public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
        
        [ExcludeFromCodeCoverage]
            public new partial class QueryCriteria : DataItemAccessor.QueryCriteria
            {
                
                /// <summary>
                /// Both constraints are typed by ArrayDimension and add to those inherited from
                /// DataItemAccessor.QueryCriteria.
                /// </summary>
                public QueryConstraint<ArrayDimension> IndexArray;
                
                public QueryConstraint<ArrayDimension> ValueArrays;
            }
    }
}
