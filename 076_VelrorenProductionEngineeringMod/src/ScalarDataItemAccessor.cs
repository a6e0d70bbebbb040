namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Common.Diagnostics;

    /// <summary>
    /// Contains mechanisms to create, find, update and remove instances of <see cref="ScalarDataItem">ScalarDataItem</see> domain object type.
    /// </summary>
    [Description("Facade accessor for ScalarDataItem")]
    [ExcludeFromCodeCoverage]
    public class ScalarDataItemAccessor : Infrastructure.Toolkit.Common.Accessor<ScalarDataItem, IImplScalarDataItem>
    {
        /// <summary>
        /// This event is raised any <see cref="ScalarDataItem">ScalarDataItem</see> domain object is created.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // Subscribers are held on the base Created event; this wrapper gives the
            // ScalarDataItem accessor a typed entry point.
            add { base.Created += value; }
            // The delegate passed here must be the one that was added, or the handler remains
            // attached.
            remove { base.Created -= value; }
        }

        /// <summary>
        /// This event is raised any <see cref="ScalarDataItem">ScalarDataItem</see> domain object is deleted.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            // Deletion of ScalarDataItem objects is signalled through the base Deleted event.
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// This event is raised when the state of a <see cref="ScalarDataItem">ScalarDataItem</see> domain object is updated.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            // With storage on the base, each added handler is called once per change for every
            // time it was added.
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ScalarDataItemAccessor" /> class given a domain object host.
        /// </summary>
        /// <param name="host">Domain object host that provides context for this accessor.</param>
        private ScalarDataItemAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gives all immediate specialized types for <see cref="ScalarDataItem">ScalarDataItem</see>.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            // ScalarDataItem reports no specialized types through this list.
            [ExcludeFromCodeCoverage]
            get
            {
                // Every call allocates a new empty array; being fixed size, it rejects Add with
                // NotSupportedException.
                return new Type[0];
            }
        }

        /// <summary>
        /// Creates a new accessor instance bound to the given host.
        /// </summary>
        /// <param name="host">Host for the new accessor to be created.</param>
        /// <returns>ScalarDataItemAccessor instance created.</returns>
        internal static ScalarDataItemAccessor CreateAccessor(IDomainObjectHost host)
        {
            // This is the only way in the assembly to reach the private constructor.
            return new ScalarDataItemAccessor(host);
        }

        /// <summary>
        /// Creates a new instance of <see cref="ScalarDataItemAccessor">ScalarDataItemAccessor</see> class.
        /// </summary>
        /// <param name="host">Host for the new accessor to be created.</param>
        /// <returns>ScalarDataItemAccessor instance created.</returns>
        public static ScalarDataItemAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base result is cast to ScalarDataItemAccessor, and an accessor of another type
            // throws InvalidCastException.
            return (ScalarDataItemAccessor)Infrastructure.Toolkit.Common.Accessor<ScalarDataItem, IImplScalarDataItem>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Creates select query for searching <see cref="ScalarDataItem">ScalarDataItem</see> domain objects with the criteria given.
        /// </summary>
        /// <param name="dataSource">Data source used to execute the query.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <param name="parameterBindings">Array of parameters passed to the query as results of this method.</param>
        /// <returns>query instance.</returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Criteria include the inherited unstructured data item filters; parameterBindings
            // carries the values the returned query needs.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Materializes an implementation for <see cref="ScalarDataItem">ScalarDataItem</see> facade domain object.
        /// </summary>
        /// <remarks>
        /// This method can be useful to create a [ScalarDataItem](./ScalarDataItem.cs.html) 
        /// from a returned value of a Database API or Data Access API.
        /// </remarks>
        /// <param name="domainObjectImpl">Implementation to materialize domain object.</param>
        /// <returns>ScalarDataItem instance facade.</returns>
        public override ScalarDataItem Materialize(IImplScalarDataItem domainObjectImpl)
        {
            // Each call produces a distinct ScalarDataItem facade bound to this accessor, even for
            // the same implementation.
            return new ScalarDataItem(this, domainObjectImpl);
        }

        /// <summary>
        /// Searches for <see cref="ScalarDataItem">ScalarDataItem</see> instances on the specified data source 
        /// that meet the provided criteria.
        /// </summary>
        /// <param name="dataSource">Data source that contains instances to be selected.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <returns>
        /// Collection of ScalarDataItem instances that meet the provided criteria.
        /// </returns>
        public ICollection<ScalarDataItem> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            // This overload forwards to the base search and only fixes the criteria type.
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Searches for <see cref="ScalarDataItem">ScalarDataItem</see> instances on the specified data source 
        /// that meet the provided criteria and fills the specified properties.
        /// </summary>
        /// <param name="dataSource">Data source that contains instances to be selected.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <param name="propertyNames">Names of properties to be filled.</param>
        /// <returns>
        /// Collection of ScalarDataItem instances that meet the provided criteria.
        /// </returns>
        public ICollection<ScalarDataItem> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // Properties not listed in propertyNames are not requested as filled here.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Gives total number of <see cref="ScalarDataItem">ScalarDataItem</see> instances that meet the criteria specified.
        /// </summary>
        /// <param name="dataSource">Data source where instances are stored.</param>
        /// <param name="criteria">Criteria used to filter instances to be selected.</param>
        /// <returns>Number of instances found.</returns>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The count is an int, so it cannot exceed Int32.MaxValue.
            return base.QueryCount(dataSource, criteria);
        }
        #endregion

        #region Query Criteria
        /// <summary>
        /// Contains a set of criteria that can be used to filter instances of <see cref="ScalarDataItem">ScalarDataItem</see> domain object.
        /// Each specified criterion must be met to an object to be selected.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : UnstructureDataItemAccessor.QueryCriteria
        {

            /// <summary>
            /// Gives double value value for matched objects.
            /// </summary>
            public QueryConstraint<double> DoubleValue;

            /// <summary>
            /// Gives integer value value for matched objects.
            /// </summary>
            public QueryConstraint<int> IntegerValue;

            /// <summary>
            /// Gives boolean value value for matched objects.
            /// </summary>
            public QueryConstraint<bool> BooleanValue;

            /// <summary>
            /// Gives string value value for matched objects.
            /// </summary>
            public QueryConstraint<string> StringValue;

            /// <summary>
            /// Gives measurement for matched objects.
            /// </summary>
            public QueryConstraint<string> ItemValueMeasurement;

            /// <summary>
            /// Gives the value type code for matched objects.
            /// </summary>
            public QueryConstraint<TypeCode> ItemValueType;
        }
        #endregion
    }
}
