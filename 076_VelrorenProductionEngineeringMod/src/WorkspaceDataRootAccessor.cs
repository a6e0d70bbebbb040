/*
 * Exposes WorkspaceDataRoot objects of an IDomainObjectHost through the shared Accessor base, with
 * every public member here delegating to it. Its events relay subscriptions to the base events,
 * and the static GetFacadeAccessor narrows the base lookup to this type. Queries, counts and query
 * building accept only this class's nested QueryCriteria. That criteria type starts from
 * AbstractQueryCriteria, so it declares its own identity, audit, stream and relation constraints.
 * Results become WorkspaceDataRoot instances through Materialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for <see cref="WorkspaceDataRoot"/>.
    /// </summary>
    [Description("Facade accessor for WorkspaceDataRoot")]
    [ExcludeFromCodeCoverage]
    public class WorkspaceDataRootAccessor : Accessor<WorkspaceDataRoot, IImplWorkspaceDataRoot>
    {
        #region Events

        /// <summary>
        /// Subscribing here subscribes on the base Created event, so both names refer to one
        /// handler list.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        #endregion

        /// <summary>
        /// The internal factory is needed because the constructor below is private; code outside
        /// this class cannot call it.
        /// </summary>
        internal static WorkspaceDataRootAccessor Create(IDomainObjectHost host)
        {
            return new WorkspaceDataRootAccessor(host);
        }

        #region Construction

        private WorkspaceDataRootAccessor(IDomainObjectHost host)
            : base(host)
        { }

        /// <summary>
        /// The empty list tells the base that no type derives directly from WorkspaceDataRoot. A
        /// new array is allocated per read.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[]
                {
                };
            }
        }

        #endregion

        /// <summary>
        /// This casts the base accessor for the host to WorkspaceDataRootAccessor. A non-null
        /// object of another type throws InvalidCastException.
        /// </summary>
        public static new WorkspaceDataRootAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (WorkspaceDataRootAccessor)Accessor<WorkspaceDataRoot, IImplWorkspaceDataRoot>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// parameterBindings is filled by the base and returned to the caller through out, together
        /// with the select query built from the criteria.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// The base calls this to wrap implementation objects. Each call creates a separate
        /// WorkspaceDataRoot around the given impl.
        /// </summary>
        public override WorkspaceDataRoot Materialize(IImplWorkspaceDataRoot domainObjectImpl)
        {
            return new WorkspaceDataRoot(this, domainObjectImpl);
        }

        /// <summary>
        /// Typing criteria as the nested QueryCriteria means the compiler rejects criteria made for
        /// other accessors.
        /// </summary>
        public ICollection<WorkspaceDataRoot> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        public ICollection<WorkspaceDataRoot> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Counts matches under the same criteria rules as Query, delegated to the base.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : AbstractQueryCriteria
        {
            /// <summary>
            /// Because the parent is AbstractQueryCriteria rather than another accessor's criteria,
            /// Id and the insert/update user and date fields are declared here instead of
            /// inherited.
            /// </summary>
            public QueryConstraint<System.Int32> Id;
            public QueryConstraint<System.String> InsertUser;
            public QueryConstraint<System.DateTime> InsertDate;
            public QueryConstraint<System.String> UpdateUser;
            public QueryConstraint<System.DateTime> UpdateDate;
            public QueryConstraint<System.String> Name;
            public QueryConstraint<System.String> WorkspaceGuid;

            /// <summary>
            /// Gets or sets the workspace state data.
            /// </summary>
            /// <value>The workspace state data.</value>
            public QueryConstraint<System.IO.Stream> WorkspaceStateData;
            /// <summary>
            /// CoordSystem is matched as a string, and WorkspaceType below as its own type.
            /// </summary>
            public QueryConstraint<System.String> CoordSystem;
            public QueryConstraint<WorkspaceType> WorkspaceType;
            public QueryConstraint<Study> OpenStudy;

            /// <summary>
            /// Gets or sets the model.
            /// </summary>
            /// <value>The model.</value>
            public QueryConstraint<Model> Model;

            /// <summary>
            /// Gets or sets the studies.
            /// </summary>
            /// <value>The studies.</value>
            public QueryConstraint<Study> Studies;
        }
    }
}
