/*
 * Exposes SystemAnalysisOperation objects through a typed facade over the generic Accessor base,
 * which does the actual querying, counting and event raising. The private constructor and the
 * internal CreateAccessor keep construction inside the assembly. Public callers reach the accessor
 * registered with a host through GetFacadeAccessor. Criteria built from the nested QueryCriteria
 * go through Query, QueryCount or GetQuery. Materialize turns each implementation object into a
 * SystemAnalysisOperation tied to this accessor.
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
    /// Facade accessor for SystemAnalysisOperation
    /// </summary>
    [Description("Facade accessor for SystemAnalysisOperation")]
    [ExcludeFromCodeCoverage]
    public class SystemAnalysisOperationAccessor : Accessor<SystemAnalysisOperation, IImplSystemAnalysisOperation>
    {
        /// <summary>
        /// Add and remove forward to the inherited event, so the handler list is the one kept by
        /// the base class. The other two events follow the same pattern.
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
 
        private SystemAnalysisOperationAccessor(IDomainObjectHost host) : base(host)
        {
        }
        
        /// <summary>
        /// Returns a fresh zero-length array each time, so SystemAnalysisOperation is declared to
        /// have no direct subtypes.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {       
                return new Type[]
                {    };
            }
        }
        
        internal static SystemAnalysisOperationAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new SystemAnalysisOperationAccessor(host);
        }
        
        /// <summary>
        /// The base returns its accessor for the host. The downcast throws InvalidCastException if
        /// that object is not a SystemAnalysisOperationAccessor.
        /// </summary>
        public static new SystemAnalysisOperationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (SystemAnalysisOperationAccessor)Accessor<SystemAnalysisOperation, IImplSystemAnalysisOperation>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Returns the query built by the base and sets parameterBindings through the base call's
        /// out argument. Neither value is altered here.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}
		
		public override SystemAnalysisOperation Materialize(IImplSystemAnalysisOperation domainObjectImpl)
		{
			return new SystemAnalysisOperation(this, domainObjectImpl);
		}
		
		public new ICollection<SystemAnalysisOperation> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}
		
		/// <summary>
		/// Passes the propertyNames array to the base exactly as given.
		/// </summary>
		public new ICollection<SystemAnalysisOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}

		public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
        
        [ExcludeFromCodeCoverage]
            public new partial class QueryCriteria : SingleBranchOperationAccessor.QueryCriteria
            {
                
                /// <summary>
                /// Starts the operation-specific constraints. The constraints inherited from
                /// SingleBranchOperationAccessor.QueryCriteria remain available on the same object.
                /// </summary>
                public QueryConstraint<double> GasFlowRate;
                
                public QueryConstraint<double> LiquidFlowRate;
                
                public QueryConstraint<double> MassFlowRate;
                
                public QueryConstraint<double> InletPressure;
                
                public QueryConstraint<double> OutletPressure;
                
                /// <summary>
                /// Constrained by SystemSensitivityMethod and FlowRateType values rather than by
                /// doubles, unlike the five fields above.
                /// </summary>
                public QueryConstraint<SystemSensitivityMethod> SensitivityMethod;
                
                public QueryConstraint<FlowRateType> FlowRateType;
            }
    }
}
