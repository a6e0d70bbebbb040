/*
 * Gives typed access to IPRModelDataPoint objects held by a domain object host. Each query, count
 * and event member forwards to the generic Accessor base, with the criteria narrowed to this
 * class's QueryCriteria so callers can constrain the three flow rates, the flowing pressure and
 * the completion model. Materialize wraps a host-supplied implementation in a new
 * IPRModelDataPoint bound to this accessor.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Timers;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("Facade accessor for IPRModelDataPoint")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class IPRModelDataPointAccessor : Accessor<IPRModelDataPoint, IImplIPRModelDataPoint>
    {
        /// <summary>
        /// Private, so other code gets instances only through CreateInstance or the base-class
        /// facade lookup.
        /// </summary>
        private IPRModelDataPointAccessor(IDomainObjectHost host) : base(host) { }

        /// <summary>
        /// An empty array is built on each read, telling the base that this type has no subtypes to
        /// include.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes { get { return new Type[0]; } }

        internal static IPRModelDataPointAccessor CreateInstance(IDomainObjectHost host)
        {
            return new IPRModelDataPointAccessor(host);
        }

        //
        // Facade accessor initialization.
        //
        public static new IPRModelDataPointAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base lookup is typed to the generic accessor, so its result is cast back to this
            // class; the cast throws if the host registered some other accessor type.
            return (IPRModelDataPointAccessor) Accessor<IPRModelDataPoint,IImplIPRModelDataPoint>.GetFacadeAccessor(host);
        }

        //
        // Query data member options.
        //
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {  // per type:  Data Members
            /// <summary>
            /// Each field left unset presumably adds no condition to the query.
            /// </summary>
            public QueryConstraint<double> GasFlowRate;
            public QueryConstraint<double> OilFlowRate;
            public QueryConstraint<double> WaterFlowRate;
            public QueryConstraint<double> BottomHoleFlowingPressure;

            /// <summary>
            /// Constrains data points by the multi-point IPR model they belong to.
            /// </summary>
            public QueryConstraint<MultiPointIPRModel> CompletionModel;

            public QueryCriteria() {}
        }

        //
        // Query Accessor Specific Functions.
        //
        public ISelectQuery GetQuery(INuDataSource dataSource, IPRModelDataPointAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The parameter bindings come back through the out argument, for the caller to supply
            // when running the returned query.
            return base.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
        }

        public override IPRModelDataPoint Materialize(IImplIPRModelDataPoint domainObjectImpl)
        {
            // The new object keeps this accessor as its facade, tying it to this accessor's host.
            return new IPRModelDataPoint((IFacadeAccessor)this, (IDomainObjectImpl)domainObjectImpl);
        }

        public ICollection<IPRModelDataPoint> Query(INuDataSource dataSource, IPRModelDataPointAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, (AbstractQueryCriteria) criteria);
        }

        public ICollection<IPRModelDataPoint> Query(INuDataSource dataSource, IPRModelDataPointAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            // The propertyNames are passed through unchanged to the base query.
            return base.Query(dataSource, (AbstractQueryCriteria) criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, IPRModelDataPointAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, (AbstractQueryCriteria) criteria);
        }

        //
        // Accessor/Facade Interface accessible events.
        //
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // The new keyword hides the base event, and the forwarding keeps both names on the
            // same subscriber list.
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
    }
}
