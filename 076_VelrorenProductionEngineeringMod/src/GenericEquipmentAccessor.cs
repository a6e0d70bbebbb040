/*
 * Gives typed access to GenericEquipment objects in a domain-object host. The class wraps the
 * generic Accessor base: GetFacadeAccessor casts the base's instance for the host, and Query,
 * QueryCount and GetQuery pass the caller's criteria, data source and property names straight
 * through. Materialize builds a GenericEquipment for each implementation object the base returns.
 * The Created, Deleted and Changed events are thin pass-throughs, so adding or removing a handler
 * here changes the base event's handler list. The nested criteria class widens the equipment
 * criteria with discharge, pressure and temperature constraints.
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

[Description("Facade accessor for GenericEquipment")]
[ExcludeFromCodeCoverage]
public class GenericEquipmentAccessor : Accessor<GenericEquipment, IImplGenericEquipment>
{
    /// <summary>
    /// Private, leaving CreateAccessor as the only route to a new instance; the host goes to the
    /// base constructor untouched.
    /// </summary>
    private GenericEquipmentAccessor(IDomainObjectHost host)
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
    /// Returns a newly allocated empty array each time, declaring no immediate subtypes of
    /// GenericEquipment.
    /// </summary>
    protected override System.Collections.Generic.IList<Type> ImmediateSubtypes => new Type[0];

    internal static GenericEquipmentAccessor CreateAccessor(IDomainObjectHost host)
    {
        return new GenericEquipmentAccessor(host);
    }

    public static GenericEquipmentAccessor GetFacadeAccessor(IDomainObjectHost host)
    {
        // An explicit cast, so a base result of a different accessor type throws
        // InvalidCastException, while null is returned as null.
        return (GenericEquipmentAccessor)Accessor<GenericEquipment, IImplGenericEquipment>.GetFacadeAccessor(host);
    }

    public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
    {
        return base.GetQuery(dataSource, criteria, out parameterBindings);
    }

    public override GenericEquipment Materialize(IImplGenericEquipment domainObjectImpl)
    {
        // A new GenericEquipment is created per call, holding both this accessor and the given
        // implementation object.
        return new GenericEquipment(this, domainObjectImpl);
    }

    public ICollection<GenericEquipment> Query(INuDataSource dataSource, QueryCriteria criteria)
    {
        return base.Query(dataSource, criteria);
    }

    public ICollection<GenericEquipment> Query(INuDataSource dataSource, QueryCriteria criteria, String[] propertyNames)
    {
        // The propertyNames array goes unchanged to the base overload, which accepts the same
        // criteria type as the two-argument Query.
        return base.Query(dataSource, criteria, propertyNames);
    }

    public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
    {
        return base.QueryCount(dataSource, criteria);
    }

    [ExcludeFromCodeCoverage]
    public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
    {
        /// <summary>
        /// Every constraint starts at its type's default value; callers assign only the fields they
        /// want to filter on before passing the criteria to a query method.
        /// </summary>
        public QueryConstraint<double> DischargePressure = default(QueryConstraint<double>);
        public QueryConstraint<double> DischargeTemperature = default(QueryConstraint<double>);
        public QueryConstraint<double> Duty = default(QueryConstraint<double>);
        public QueryConstraint<double> PressureDrop = default(QueryConstraint<double>);
        public QueryConstraint<double> PressureRatio = default(QueryConstraint<double>);
        /// <summary>
        /// Unlike the double-valued fields around it, PressureSpec, Route and TemperatureSpec are
        /// constrained by the EquipmentPressureSpec, GenericEquipmentRoute and
        /// EquipmentTemperatureSpec types.
        /// </summary>
        public QueryConstraint<EquipmentPressureSpec> PressureSpec = default(QueryConstraint<EquipmentPressureSpec>);
        public QueryConstraint<GenericEquipmentRoute> Route = default(QueryConstraint<GenericEquipmentRoute>);
        public QueryConstraint<double> TemperatureDifferential = default(QueryConstraint<double>);
        public QueryConstraint<EquipmentTemperatureSpec> TemperatureSpec = default(QueryConstraint<EquipmentTemperatureSpec>);
    }
}
