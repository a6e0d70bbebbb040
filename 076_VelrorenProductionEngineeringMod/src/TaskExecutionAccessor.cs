/*
 * Gives typed access to TaskExecution objects by forwarding every call to the generic Accessor
 * base. The private constructor and the internal CreateAccessor confine construction to the
 * assembly, and GetFacadeAccessor hands public callers the host's instance, cast to this class.
 * Query, QueryCount and GetQuery accept the nested QueryCriteria. Unlike the other criteria
 * classes, this one derives directly from AbstractQueryCriteria, so it declares the whole
 * constraint set itself. Materialize turns each implementation object into a TaskExecution bound
 * to this accessor.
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
    /// Facade accessor for TaskExecution
    /// </summary>
    [Description("Facade accessor for TaskExecution")]
    [ExcludeFromCodeCoverage]
    public class TaskExecutionAccessor : Accessor<TaskExecution, IImplTaskExecution>
    {
        /// <summary>
        /// Hides the base event while storing handlers there, so one handler list serves both
        /// references. Deleted and Changed below do the same.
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
 
        /// <summary>
        /// Only CreateAccessor, inside this class, calls this constructor.
        /// </summary>
        private TaskExecutionAccessor(IDomainObjectHost host) : base(host)
        {
        }
        
        /// <summary>
        /// Returns an empty array built on each call, so TaskExecution is declared to have no
        /// direct subtypes.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {       
                return new Type[]
                {    };
            }
        }
        
        internal static TaskExecutionAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new TaskExecutionAccessor(host);
        }
        
        /// <summary>
        /// Throws InvalidCastException if the base returns an accessor that is not a
        /// TaskExecutionAccessor.
        /// </summary>
        public static new TaskExecutionAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (TaskExecutionAccessor)Accessor<TaskExecution, IImplTaskExecution>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// The base fills parameterBindings through the out argument, and both it and the returned
        /// query reach the caller untouched.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}
		
		/// <summary>
		/// Each call wraps the implementation in a new TaskExecution that refers back to this
		/// accessor.
		/// </summary>
		public override TaskExecution Materialize(IImplTaskExecution domainObjectImpl)
		{
			return new TaskExecution(this, domainObjectImpl);
		}
		
		public new ICollection<TaskExecution> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}
		
		/// <summary>
		/// Forwards propertyNames to the base as given.
		/// </summary>
		public new ICollection<TaskExecution> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			return base.Query(dataSource, criteria, propertyNames);
		}

		public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
        
        [ExcludeFromCodeCoverage]
            public new partial class QueryCriteria : AbstractQueryCriteria
            {
                
                /// <summary>
                /// Because this criteria class inherits nothing beyond AbstractQueryCriteria, Id
                /// and the insert and update audit fields are declared here rather than inherited.
                /// </summary>
                public QueryConstraint<int> Id;
                
                public QueryConstraint<string> InsertUser;
                
                public QueryConstraint<System.DateTime> InsertDate;
                
                public QueryConstraint<string> UpdateUser;
                
                public QueryConstraint<System.DateTime> UpdateDate;
                
                public QueryConstraint<string> ConfigurationReference;
                
                public QueryConstraint<string> TaskName;
                
                public QueryConstraint<bool> IsTransient;
                
                public QueryConstraint<string> Status;
                
                public QueryConstraint<string> Description;
                
                public QueryConstraint<string> Comments;
                
                public QueryConstraint<string> Type;
                
                /// <summary>
                /// Constrains a Stream-typed value, unlike the scalar fields above it.
                /// </summary>
                public QueryConstraint<System.IO.Stream> InputData;
                
                /// <summary>
                /// Study, InvolvedEntities and Results are constrained by domain object types
                /// rather than by scalar values.
                /// </summary>
                public QueryConstraint<Study> Study;
                
                public QueryConstraint<InvolvedEntity> InvolvedEntities;
                
                public QueryConstraint<Result> Results;
            }
    }
}
