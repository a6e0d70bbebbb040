/*
 * Gives typed access to Gauge objects in a domain-object host. The facade instance comes from the
 * base class through GetFacadeAccessor. Queries built from the nested criteria go unchanged to the
 * base Accessor methods, and each object read back is wrapped by Materialize into a Gauge tied to
 * this accessor. The three events only forward subscriptions to the matching base events.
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
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain;

[Description("Facade accessor for Gauge")]
[ExcludeFromCodeCoverage]
public class GaugeAccessor : Accessor<Gauge, IImplGauge>
{
    /// <summary>
    /// Private, so the only way to build an instance here is CreateAccessor, which hands the host
    /// straight to the base constructor.
    /// </summary>
    private GaugeAccessor(IDomainObjectHost host)
        : base(host)
    {
    }

    public event EventHandler<DomainObjectEventGroup> Created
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

    public event EventHandler<DomainObjectEventGroup> Deleted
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

    public event EventHandler<DomainObjectEventGroup> Changed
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
    /// Each read returns a new empty array, so Gauge reports no immediate subtypes.
    /// </summary>
    protected override System.Collections.Generic.IList<Type> ImmediateSubtypes => new Type[0];

    internal static GaugeAccessor CreateAccessor(IDomainObjectHost host)
    {
        return new GaugeAccessor(host);
    }

    public static GaugeAccessor GetFacadeAccessor(IDomainObjectHost host)
    {
        // The explicit cast throws InvalidCastException if the base returns an accessor of another
        // type for this host; a null result passes through as null.
        return (GaugeAccessor)Accessor<Gauge, IImplGauge>.GetFacadeAccessor(host);
    }

    public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
    {
        return base.GetQuery(dataSource, criteria, out parameterBindings);
    }

    /// <summary>
    /// Each call builds a new Gauge around the implementation object, so two calls with the same
    /// implementation give two distinct wrappers.
    /// </summary>
    public override Gauge Materialize(IImplGauge domainObjectImpl)
    {
        return new Gauge(this, domainObjectImpl);
    }

    public ICollection<Gauge> Query(INuDataSource dataSource, QueryCriteria criteria)
    {
        return base.Query(dataSource, criteria);
    }

    public ICollection<Gauge> Query(INuDataSource dataSource, QueryCriteria criteria, String[] propertyNames)
    {
        return base.Query(dataSource, criteria, propertyNames);
    }

    public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
    {
        return base.QueryCount(dataSource, criteria);
    }

    [ExcludeFromCodeCoverage]
    public partial class QueryCriteria : MeasurementPointAccessor.QueryCriteria
    {
        /// <summary>
        /// Adds gauge constraints to those inherited from the measurement point criteria; callers
        /// set these public fields before handing the criteria to Query, QueryCount or GetQuery.
        /// </summary>
        public QueryConstraint<GaugeType> GaugeType = default(QueryConstraint<GaugeType>);
        public QueryConstraint<DateTime> Measured = default(QueryConstraint<DateTime>);
        public QueryConstraint<FlowRateType> CurrentRateType = default(QueryConstraint<FlowRateType>);
    }
}
