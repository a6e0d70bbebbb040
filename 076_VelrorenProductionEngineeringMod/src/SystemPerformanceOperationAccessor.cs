/*
 * Wraps the generic Accessor base for SystemPerformanceOperation objects, narrowing its queries,
 * counts and events to that entity. Construction goes through the internal CreateAccessor factory,
 * and callers get the host's instance from GetFacadeAccessor. Queries use the nested
 * QueryCriteria, which adds one boolean constraint to the general operation criteria. Materialize
 * binds each implementation object to a new SystemPerformanceOperation that keeps a reference to
 * this accessor.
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
    /// Facade accessor for SystemPerformanceOperation
    /// </summary>
    [Description("Facade accessor for SystemPerformanceOperation")]
    [ExcludeFromCodeCoverage]
    public class SystemPerformanceOperationAccessor : Accessor<SystemPerformanceOperation, IImplSystemPerformanceOperation>
    {
        /// <summary>
        /// Subscriptions land on the base Created event. Deleted and Changed below forward the same
        /// way.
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
 
        private SystemPerformanceOperationAccessor(IDomainObjectHost host) : base(host)
        {
        }
        
        /// <summary>
        /// Allocates an empty Type array on each call, so no subtypes of SystemPerformanceOperation
        /// are listed.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {       
                return new Type[]
                {    };
            }
        }
        
        internal static SystemPerformanceOperationAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new SystemPerformanceOperationAccessor(host);
        }
        
        /// <summary>
        /// Throws InvalidCastException when the base lookup yields an accessor of another class.
        /// </summary>
        public static new SystemPerformanceOperationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (SystemPerformanceOperationAccessor)Accessor<SystemPerformanceOperation, IImplSystemPerformanceOperation>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}
		
		public override SystemPerformanceOperation Materialize(IImplSystemPerformanceOperation domainObjectImpl)
		{
			return new SystemPerformanceOperation(this, domainObjectImpl);
		}
		
		/// <summary>
		/// Accepts only this accessor's nested QueryCriteria, so a criteria object belonging to a
		/// sibling accessor does not compile here.
		/// </summary>
		public new ICollection<SystemPerformanceOperation> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}
		
		public new ICollection<SystemPerformanceOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}

		public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
        
        [ExcludeFromCodeCoverage]
            public new partial class QueryCriteria : OperationAccessor.QueryCriteria
            {
                
                /// <summary>
                /// The only constraint this class adds to those inherited from
                /// OperationAccessor.QueryCriteria.
                /// </summary>
                public QueryConstraint<bool> IsPermutedSensitivity;
            }
    }
}
