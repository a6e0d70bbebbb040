/*
 * Exposes the GroupItemId domain type through a per-host accessor that turns implementation
 * objects into facades, runs typed queries and relays lifecycle events. Callers get the accessor
 * from GetFacadeAccessor, which asks the generic base for the accessor of an IDomainObjectHost and
 * narrows it to this class. New instances come only from CreateAccessor, because the constructor
 * is private. A query is described by filling the nested QueryCriteria fields and passing them to
 * Query, QueryCount or GetQuery, which all hand the work to Accessor<GroupItemId,
 * IImplGroupItemId>.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Tracing;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    
    /// <summary>
    /// Facade accessor for GroupItemId
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for GroupItemId")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class GroupItemIdAccessor : Accessor<GroupItemId, IImplGroupItemId>
    {
        /// <summary>
        /// Add and remove pass straight to the base Created event, so a handler attached here or
        /// through a base-typed reference lands in the same invocation list; this class stores no
        /// handlers of its own.
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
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
        /// Deleted follows the same forwarding, so the handler list lives in the base event.
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted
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
        /// Changed forwards the same way; all three events share the DomainObjectEventGroup
        /// argument type.
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed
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
        
        /// <summary>
        /// The constructor is private, so outside code cannot create accessors directly; the host
        /// is handed to the base constructor unchanged.
        /// </summary>
        private GroupItemIdAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host)
        {
        }
        
        /// <summary>
        /// A new empty array is returned on every read, meaning GroupItemId lists no direct
        /// subtypes; because it is an array, Add or Remove called through IList throws
        /// NotSupportedException.
        /// </summary>
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] {
                };
            }
        }
        
        /// <summary>
        /// This is the only way to get a new instance from outside the class, and internal limits
        /// it to this assembly.
        /// </summary>
        internal static GroupItemIdAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new GroupItemIdAccessor(host);
        }
        
        /// <summary>
        /// Gets the GroupItemIdAccessor for a particular hosting context.
        /// </summary>
        /// <param name="host">a hosting context as an instance of IDomainObjectHost</param>
        /// <returns>the GroupItemIdAccessor for the current hosting context</returns>
        new public static GroupItemIdAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            // The base returns the accessor typed as Accessor<GroupItemId, IImplGroupItemId>; this
            // cast narrows it and would throw InvalidCastException if the base returned an
            // accessor of any other class.
            return ((GroupItemIdAccessor)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<GroupItemId, IImplGroupItemId>.GetFacadeAccessor(host)));
        }
        
        /// <summary>
        /// Builds the select query without running it; the criteria go to the base, and the base
        /// must assign parameterBindings before returning.
        /// </summary>
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        /// <summary>
        /// Creates a new GroupItemId on each call and passes this accessor along with the
        /// implementation object.
        /// </summary>
        public override GroupItemId Materialize(IImplGroupItemId domainObjectImpl)
        {
            return new GroupItemId(this, domainObjectImpl);
        }
        
        /// <summary>
        /// The parameter is this class's nested QueryCriteria, so criteria built for another
        /// accessor's nested type do not compile here; the collection comes straight from the base.
        /// </summary>
        public System.Collections.Generic.ICollection<GroupItemId> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// Same as the two-argument overload, but propertyNames is also forwarded to the base
        /// unchanged.
        /// </summary>
        public System.Collections.Generic.ICollection<GroupItemId> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Returns the base's count for the same criteria; this method never calls Materialize.
        /// </summary>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        
        /// <summary>
        /// Defines a criteria for querying GroupItemId instances.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : AbstractQueryCriteria
        {
            
            /// <summary>
            /// Each field is generic over its property's type, so a constraint on Id takes int
            /// values and one on InsertDate takes DateTime values.
            /// </summary>
            public QueryConstraint<int> Id;
            
            public QueryConstraint<string> InsertUser;
            
            public QueryConstraint<System.DateTime> InsertDate;
            
            public QueryConstraint<string> UpdateUser;
            
            public QueryConstraint<System.DateTime> UpdateDate;
            
            public QueryConstraint<string> Value;
            
            /// <summary>
            /// This constraint is typed by the GroupEntity domain class rather than a scalar, so a
            /// query can filter by a related object.
            /// </summary>
            public QueryConstraint<GroupEntity> GroupEntity;
        }
    }
}
