namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Common.Diagnostics;

    /// <summary>
    /// Contains mechanisms to create, find, update and remove instances of <see cref="Result">Result</see> domain object type.
    /// </summary>
    [Description("Facade accessor for Result")]
    [ExcludeFromCodeCoverage]
    public class ResultAccessor : Infrastructure.Toolkit.Common.Accessor<Result, IImplResult>
    {
        /// <summary>
        /// This event is raised any <see cref="Result">Result</see> domain object is created.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // Handlers are kept on the base Created event; this wrapper exists so the event is
            // reachable with the Result-specific accessor type.
            add { base.Created += value; }
            // Unsubscribing needs the delegate instance that was added, otherwise the handler
            // stays attached to the base event.
            remove { base.Created -= value; }
        }

        /// <summary>
        /// This event is raised any <see cref="Result">Result</see> domain object is deleted.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            // Delete notifications for Result are raised by the base event that these accessors
            // forward to.
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// This event is raised when the state of a <see cref="Result">Result</see> domain object is updated.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            // Because storage is shared with the base, adding the same handler twice results in
            // two calls for each change.
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ResultAccessor" /> class given a domain object host.
        /// </summary>
        /// <param name="host">Domain object host that provides context for this accessor.</param>
        private ResultAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gives all immediate specialized types for <see cref="Result">Result</see>.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            // Result reports no specialized types, so the returned list is empty.
            [ExcludeFromCodeCoverage]
            get
            {
                // A new zero-length array is built on every call; it is fixed size, so adding to
                // it throws NotSupportedException.
                return new Type[0];
            }
        }

        /// <summary>
        /// Creates a new accessor instance bound to the given host.
        /// </summary>
        /// <param name="host">Host for the new accessor to be created.</param>
        /// <returns>ResultAccessor instance created.</returns>
        internal static ResultAccessor CreateAccessor(IDomainObjectHost host)
        {
            // The constructor is private, so accessors are only built here or obtained through
            // GetFacadeAccessor.
            return new ResultAccessor(host);
        }

        /// <summary>
        /// Creates a new instance of <see cref="ResultAccessor">ResultAccessor</see> class.
        /// </summary>
        /// <param name="host">Host for the new accessor to be created.</param>
        /// <returns>ResultAccessor instance created.</returns>
        public static ResultAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast assumes the host returns a ResultAccessor; any other accessor type makes it
            // throw InvalidCastException.
            return (ResultAccessor)Infrastructure.Toolkit.Common.Accessor<Result, IImplResult>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Creates select query for searching <see cref="Result">Result</see> domain objects with the criteria given.
        /// </summary>
        /// <param name="dataSource">Data source used to execute the query.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <param name="parameterBindings">Array of parameters passed to the query as results of this method.</param>
        /// <returns>query instance.</returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The criteria must be a ResultAccessor.QueryCriteria, and parameterBindings holds the
            // values the returned query expects when it runs.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Materializes an implementation for <see cref="Result">Result</see> facade domain object.
        /// </summary>
        /// <remarks>
        /// This method can be useful to create a [Result](./Result.cs.html) 
        /// from a returned value of a Database API or Data Access API.
        /// </remarks>
        /// <param name="domainObjectImpl">Implementation to materialize domain object.</param>
        /// <returns>Result instance facade.</returns>
        public override Result Materialize(IImplResult domainObjectImpl)
        {
            // Materializing never reuses an earlier facade; each call creates a new Result bound
            // to this accessor and the given implementation.
            return new Result(this, domainObjectImpl);
        }

        /// <summary>
        /// Searches for <see cref="Result">Result</see> instances on the specified data source 
        /// that meet the provided criteria.
        /// </summary>
        /// <param name="dataSource">Data source that contains instances to be selected.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <returns>
        /// Collection of Result instances that meet the provided criteria.
        /// </returns>
        public ICollection<Result> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The base performs the search; this overload exists so only Result criteria are
            // accepted.
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Searches for <see cref="Result">Result</see> instances on the specified data source 
        /// that meet the provided criteria and fills the specified properties.
        /// </summary>
        /// <param name="dataSource">Data source that contains instances to be selected.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <param name="propertyNames">Names of properties to be filled.</param>
        /// <returns>
        /// Collection of Result instances that meet the provided criteria.
        /// </returns>
        public ICollection<Result> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Properties not named in propertyNames are not requested as filled by this call.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Gives total number of <see cref="Result">Result</see> instances that meet the criteria specified.
        /// </summary>
        /// <param name="dataSource">Data source where instances are stored.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <returns>Number of instances found.</returns>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The total comes back as an int, so counts above Int32.MaxValue cannot be returned.
            return base.QueryCount(dataSource, criteria);
        }
        #endregion

        #region Query Criteria
        /// <summary>
        /// Contains a set of criteria that can be used to filter instances of <see cref="Result">Result</see> domain object.
        /// Each specified criterion must be met to an object to be selected.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : AbstractQueryCriteria
        {

            /// <summary>
            /// Gives the numeric identifier for matched objects.
            /// </summary>
            public QueryConstraint<int> Id;

            /// <summary>
            /// Gives identifier for the user inserting the matched instance in the data repository.
            /// </summary>
            public QueryConstraint<string> InsertUser;

            /// <summary>
            /// Gives date and time when the inserting instance was inserted in the data repository.
            /// </summary>
            public QueryConstraint<DateTime> InsertDate;

            /// <summary>
            /// Gives identifier for the last user updating the matched instance in the data repository.
            /// </summary>
            public QueryConstraint<string> UpdateUser;

            /// <summary>
            /// Gives date and time when the matched instance was last updated in the data repository.
            /// </summary>
            public QueryConstraint<DateTime> UpdateDate;

            /// <summary>
            /// Gives name for matched objects.
            /// </summary>
            public QueryConstraint<string> Name;

            /// <summary>
            /// Gives end result type for matched objects.
            /// </summary>
            public QueryConstraint<string> ResultType;

            /// <summary>
            /// Gives spot report indicator for matched objects.
            /// </summary>
            public QueryConstraint<bool> HasSpotReport;

            /// <summary>
            /// Gives general use description field for matched objects.
            /// </summary>
            public QueryConstraint<string> Description;

            /// <summary>
            /// Gives general use comments field for matched objects.
            /// </summary>
            public QueryConstraint<string> Comments;

            /// <summary>
            /// Gives time span start in matched objects.
            /// </summary>
            public QueryConstraint<DateTime> StartTime;

            /// <summary>
            /// Gives time span end in matched objects.
            /// </summary>
            public QueryConstraint<DateTime> EndTime;

            /// <summary>
            /// Gives content type for matched objects.
            /// </summary>
            public QueryConstraint<string> ContentType;

            /// <summary>
            /// Gives bulk data for matched objects.
            /// </summary>
            public QueryConstraint<System.IO.Stream> BulkData;

            /// <summary>
            /// Gives the task execution which has created for matched objects.
            /// </summary>
            public QueryConstraint<TaskExecution> TaskExecution;

            /// <summary>
            /// Gives the data values contained as results.
            /// </summary>
            public QueryConstraint<DataItem> ResultItems;

            /// <summary>
            /// Gives the involved entities for each result item.
            /// </summary>
            public QueryConstraint<InvolvedEntity> InvolvedEntities;
        }
        #endregion
    }
}
