/*
 * Gives typed access to GenericBoosterParameterBag objects in a domain-object host by delegating
 * to the generic Accessor base. Callers fetch the shared instance with GetFacadeAccessor, fill in
 * the nested criteria, and run Query, QueryCount or GetQuery. Each of these forwards the same
 * arguments to the base, and Materialize turns every implementation object read back into a
 * GenericBoosterParameterBag bound to this accessor. Subscribing to Created, Deleted or Changed
 * here adds the handler to the base event of the same name.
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

[Description("Facade accessor for GenericBoosterParameterBag")]
[ExcludeFromCodeCoverage]
public class GenericBoosterParameterBagAccessor : Accessor<GenericBoosterParameterBag, IImplGenericBoosterParameterBag>
{
    /// <summary>
    /// Kept private so that construction goes through CreateAccessor.
    /// </summary>
    private GenericBoosterParameterBagAccessor(IDomainObjectHost host)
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
    /// A fresh empty array on every read, so no immediate subtypes are reported for this type.
    /// </summary>
    protected override System.Collections.Generic.IList<Type> ImmediateSubtypes => new Type[0];

    internal static GenericBoosterParameterBagAccessor CreateAccessor(IDomainObjectHost host)
    {
        return new GenericBoosterParameterBagAccessor(host);
    }

    public static GenericBoosterParameterBagAccessor GetFacadeAccessor(IDomainObjectHost host)
    {
        // The cast assumes the base holds a GenericBoosterParameterBagAccessor for this host; any
        // other accessor type makes it throw InvalidCastException.
        return (GenericBoosterParameterBagAccessor)Accessor<GenericBoosterParameterBag, IImplGenericBoosterParameterBag>.GetFacadeAccessor(host);
    }

    public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
    {
        // The parameterBindings out value is filled by the base call and returned to the caller as
        // is.
        return base.GetQuery(dataSource, criteria, out parameterBindings);
    }

    public override GenericBoosterParameterBag Materialize(IImplGenericBoosterParameterBag domainObjectImpl)
    {
        // Pairs this accessor with the implementation in a new wrapper on every call; no instance
        // is reused.
        return new GenericBoosterParameterBag(this, domainObjectImpl);
    }

    public ICollection<GenericBoosterParameterBag> Query(INuDataSource dataSource, QueryCriteria criteria)
    {
        return base.Query(dataSource, criteria);
    }

    public ICollection<GenericBoosterParameterBag> Query(INuDataSource dataSource, QueryCriteria criteria, String[] propertyNames)
    {
        // The property-name array is passed to the base overload unchanged.
        return base.Query(dataSource, criteria, propertyNames);
    }

    public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
    {
        return base.QueryCount(dataSource, criteria);
    }

    [ExcludeFromCodeCoverage]
    public partial class QueryCriteria : BoosterParameterBagAccessor.QueryCriteria
    {
        /// <summary>
        /// Extends the booster parameter bag criteria with two double-valued constraints, each
        /// starting at the default QueryConstraint&lt;double&gt;.
        /// </summary>
        public QueryConstraint<double> Efficiency = default(QueryConstraint<double>);
        public QueryConstraint<double> BoosterEfficiency = default(QueryConstraint<double>);
    }
}
