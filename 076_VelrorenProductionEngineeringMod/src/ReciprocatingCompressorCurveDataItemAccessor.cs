using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;



namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for <see cref="ReciprocatingCompressorCurveDataItem"/>.
    /// </summary>
    [Description("Facade accessor for ReciprocatingCompressorCurveDataItem")]
    [ExcludeFromCodeCoverage]
    public class ReciprocatingCompressorCurveDataItemAccessor
        : Accessor<ReciprocatingCompressorCurveDataItem, IImplReciprocatingCompressorCurveDataItem>
    {
        /// <summary>
        /// Is raised when any change event is raised on any object of public model type ReciprocatingCompressorCurveDataItem that is created by the Host to which this accessor instance is bound.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            // Handlers are stored on the base accessor, so subscribing through this class or
            // through the base reaches the same list; removing must use the same delegate instance
            // that was added.
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Is raised when any change event is raised on any object of public model type ReciprocatingCompressorCurveDataItem that is deleted by the Host to which this accessor instance is bound.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Is raised when any change event is raised on any object of public model type ReciprocatingCompressorCurveDataItem that is changed by the Host to which this accessor instance is bound.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        
        /// <summary>
        /// Private constructor for <see cref="ReciprocatingCompressorCurveDataItemAccessor"/>.
        /// </summary>
        private ReciprocatingCompressorCurveDataItemAccessor(IDomainObjectHost host) : base(host) { }

        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                // An empty array, not null, so the base accessor treats this type as a leaf with
                // no derived types to include when querying or dispatching.
                return new Type[] { };
            }
        }

        /// <summary>
        /// Static creator method.
        /// </summary>
        internal static ReciprocatingCompressorCurveDataItemAccessor CreateAccessor(IDomainObjectHost host)
        {
            // The constructor is private, so this factory is the only way to create an instance.
            return new ReciprocatingCompressorCurveDataItemAccessor(host);
        }

        /// <summary>
        /// Retrieves the (singleton) ReciprocatingCompressorCurveDataItemAccessor instance associated with the specified IDomainObjectHost.
        /// </summary>
        public static new ReciprocatingCompressorCurveDataItemAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base lookup returns the accessor registered for the host; the cast holds only
            // because this type is created through CreateAccessor, so a different registration
            // would throw InvalidCastException here.
            return (ReciprocatingCompressorCurveDataItemAccessor)Accessor<ReciprocatingCompressorCurveDataItem, IImplReciprocatingCompressorCurveDataItem>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Queries datasource using specified criteria. For every argument not specified Wildcard operator and * for string will be used.
        /// </summary>
        public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The new modifier hides the base member so callers see this accessor's own
            // QueryCriteria type; the work stays in the base.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public override ReciprocatingCompressorCurveDataItem Materialize(IImplReciprocatingCompressorCurveDataItem domainObjectImpl)
        {
            // Each call wraps the implementation object in a new facade bound to this accessor; it
            // does not look up an existing instance.
            return new ReciprocatingCompressorCurveDataItem(this, domainObjectImpl);
        }

        /// <summary>
        /// Queries datasource using specified criteria. For every argument not specified Wildcard operator and * for string will be used.
        /// </summary>
        public new ICollection<ReciprocatingCompressorCurveDataItem> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Queries datasource using specified criteria. For every argument not specified Wildcard operator and * for string will be used
        /// </summary>
        public new ICollection<ReciprocatingCompressorCurveDataItem> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // propertyNames limits which properties are requested; the base decides what an empty
            // or null array means.
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Queries datasource using specified criteria and returns number of IDomainObjects matching the query. For every argument not specified Wildcard operator and * for string will be used
        /// </summary>
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // Uses the same wildcard rules as Query, so the count matches the number of items
            // Query would return for the same criteria.
            return base.QueryCount(dataSource, criteria);
        }
        

        /// <summary>
        /// Holds search criteria for queries via <see cref="Query(INuDataSource, QueryCriteria)"/>
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Fields left unset act as wildcards, so a criteria object with nothing set matches
            /// every data item.
            /// </summary>
            public QueryConstraint<double> Flowrate;
            public QueryConstraint<double> SuctionPressure;
            public QueryConstraint<double> Efficiency;
            public QueryConstraint<double> Power;
            /// <summary>
            /// Constrains by the owning curve object rather than by a numeric value.
            /// </summary>
            public QueryConstraint<ReciprocatingCompressorCurveData> ReciprocatingCompressorCurveData;
        }

    }
}
