/*
 * Supplies the typed accessor for Study domain objects over Accessor<Study, IImplStudy>. The
 * host's instance is obtained through GetFacadeAccessor, which casts the base lookup, and new
 * instances come only from the internal CreateAccessor. Callers describe a search with
 * StudyAccessor.QueryCriteria and pass it to Query, QueryCount or GetQuery, which all defer to the
 * base class. Materialize converts each result into a Study bound to this accessor. Unlike
 * criteria that extend another accessor's criteria, this one derives from AbstractQueryCriteria
 * and declares its own identity, audit, name and relationship constraints.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The two literals form one constant string at compile time, as attribute arguments require.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Facade accessor for " + "Study")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class StudyAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<Study, IImplStudy>
    {
        /// <summary>
        /// This declaration hides the base event, but its accessors forward every handler to
        /// base.Created, so there is one underlying event.
        /// </summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += (value);
            }
            remove
            {
                base.Created -= (value);
            }
        }
        /// <summary>
        /// This uses the same forwarding as Created, aimed at base.Deleted.
        /// </summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += (value);
            }
            remove
            {
                base.Deleted -= (value);
            }
        }
        /// <summary>
        /// This uses the same forwarding, aimed at base.Changed. A handler is removed only by
        /// passing the delegate that was added.
        /// </summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += (value);
            }
            remove
            {
                base.Changed -= (value);
            }
        }
        /// <summary>
        /// The constructor is private and keeps no fields. The host is passed to the base
        /// constructor.
        /// </summary>
        private StudyAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host)
        {
        }
        /// <summary>
        /// Study is reported as having no immediate subtypes. A new empty array is returned on each
        /// read.
        /// </summary>
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                return new System.Type[0];
            }
        }
        /// <summary>
        /// A new StudyAccessor is returned per call. Code that needs the host's shared instance
        /// uses GetFacadeAccessor instead.
        /// </summary>
        internal static StudyAccessor CreateAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return new StudyAccessor(host);
        }
        /// <summary>
        /// This casts the base lookup result. Null is returned as null, and an accessor of a
        /// different type throws InvalidCastException.
        /// </summary>
        public static StudyAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return ((StudyAccessor) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<Study, IImplStudy>.GetFacadeAccessor(host)));
        }
        /// <summary>
        /// The Study-specific criteria type is the only one accepted. The base constructs the query
        /// and assigns parameterBindings through the out argument.
        /// </summary>
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, StudyAccessor.QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        /// <summary>
        /// Each call makes a new Study around the given implementation, tied to this accessor.
        /// </summary>
        public override Study Materialize(IImplStudy domainObjectImpl)
        {
            return new Study(this, domainObjectImpl);
        }
        public System.Collections.Generic.ICollection<Study> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, StudyAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// The propertyNames array is forwarded unchanged to the base query.
        /// </summary>
        public System.Collections.Generic.ICollection<Study> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, StudyAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        /// <summary>
        /// This returns the base count for the same criteria type used by Query.
        /// </summary>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, StudyAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
        public partial class QueryCriteria : AbstractQueryCriteria
        {
            /// <summary>
            /// The base is AbstractQueryCriteria rather than another accessor's criteria, so Id and
            /// the audit fields that follow are declared here instead of inherited.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<int> Id;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> InsertUser;
            /// <summary>
            /// InsertDate and UpdateDate are constrained as System.DateTime values, while the
            /// matching user fields are constrained as strings.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<System.DateTime> InsertDate;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> UpdateUser;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<System.DateTime> UpdateDate;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> Name;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> Description;
            /// <summary>
            /// Workspace and TaskExecutions constrain by related domain objects rather than scalar
            /// values, typed as WorkspaceDataRoot and TaskExecution respectively.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<WorkspaceDataRoot> Workspace;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<TaskExecution> TaskExecutions;
            public QueryCriteria()
            {
            }
        }
    }
}
