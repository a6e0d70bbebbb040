namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using Velroren.Production.Engineering.Model.Infrastructure;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

  /// <summary>
  /// Facade accessor for GasLiftInjection
  /// </summary>
  [Description("Facade accessor for GasLiftInjection")]
  [ExcludeFromCodeCoverage]
  public class GasLiftInjectionAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<GasLiftInjection, IImplGasLiftInjection>
  {
    /// <inheritdoc/>
    public new event EventHandler<DomainObjectEventGroup> Created
    {
      // Redeclared with new only to give the typed accessor the base Created event; the handler
      // list lives on the base.
      add { base.Created += value; }
      remove { base.Created -= value; }
    }

    /// <inheritdoc/>
    public new event EventHandler<DomainObjectEventGroup> Deleted
    {
      // Forwards to the base Deleted event; a handler added here can be removed through either
      // this event or the base one.
      add { base.Deleted += value; }
      remove { base.Deleted -= value; }
    }

    /// <inheritdoc/>
    public new event EventHandler<DomainObjectEventGroup> Changed
    {
      // Forwards to the base Changed event.
      add { base.Changed += value; }
      remove { base.Changed -= value; }
    }

    /// <summary>
    /// Private so that instances come only from Create.
    /// </summary>
    private GasLiftInjectionAccessor(IDomainObjectHost host)
      : base(host)
    {
    }

    /// <inheritdoc/>
    protected override IList<Type> ImmediateSubtypes => 
      new Type[0];

    /// <summary>
    /// Builds a fresh accessor on every call; use GetFacadeAccessor for the one the host already
    /// holds.
    /// </summary>
    internal static GasLiftInjectionAccessor Create(IDomainObjectHost host)
    {
      return new GasLiftInjectionAccessor(host);
    }

    /// <summary>
    /// Returns the facade accessor of the specified host
    /// </summary>
    /// <param name="host">the specified host</param>
    /// <returns>GasLiftInjectionAccessor instance</returns>
    public static GasLiftInjectionAccessor GetFacadeAccessor(IDomainObjectHost host)
    {
      // The cast throws InvalidCastException if the base returns an accessor of another type for
      // this host.
      return (GasLiftInjectionAccessor)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<GasLiftInjection, IImplGasLiftInjection>.GetFacadeAccessor(host);
    }

    /// <summary>
    /// Returns an ISelectQuery instance that represents a query for 
    /// the current member with the specified query criteria
    /// </summary>
    /// <param name="dataSource">the INuDataSource instance</param>
    /// <param name="criteria">the query criteria</param>
    /// <param name="parameterBindings">IValueOperand array instance returned along with the ISelectQuery result</param>
    /// <returns>an ISelectQuery instance</returns>
    public ISelectQuery GetQuery(
      INuDataSource dataSource,
      QueryCriteria criteria,
      out IValueOperand[] parameterBindings)
    {
      // Accepts only GasLiftInjection criteria, which extend the equipment criteria with the valve
      // and gas-rate constraints; the upcast always succeeds.
      return base.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
    }

    /// <summary>
    /// Typed query result implementation
    /// </summary>
    /// <param name="domainObjectImpl"></param>
    /// <returns></returns>
    public override GasLiftInjection Materialize(IImplGasLiftInjection domainObjectImpl)
    {
      // Returns a new facade on each call, bound to this accessor, around the given implementation
      // object.
      return new GasLiftInjection((IFacadeAccessor)this, (IDomainObjectImpl)domainObjectImpl);
    }

    /// <summary>
    /// Issues a query for a collection of GasLiftInjection with the specified criteria on the specified data source
    /// </summary>
    /// <param name="dataSource">the data source</param>
    /// <param name="criteria">the criteria with which to query</param>
    /// <returns></returns>
    public ICollection<GasLiftInjection> Query(INuDataSource dataSource, QueryCriteria criteria)
    {
      // Typed overload so callers cannot pass criteria for another domain type; null criteria pass
      // through unchanged.
      return base.Query(dataSource, (AbstractQueryCriteria)criteria);
    }

    /// <inheritdoc/>
    public ICollection<GasLiftInjection> Query(
      INuDataSource dataSource,
      QueryCriteria criteria,
      string[] propertyNames)
    {
      // Forwards the property-name list to the base query without changing it.
      return base.Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
    }

    /// <inheritdoc/>
    public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
    {
      // Counts with the same criteria type as Query, so a count and a query built from one
      // criteria object apply the same filter.
      return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria);
    }

    /// <summary>
    /// Query criteria for GasLiftInjection
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
    {
      /// <summary>Query constraint</summary>
      public QueryConstraint<GasLiftType> GasLiftType;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> GasRate;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> GLR;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> GLRIncrease;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> ValveDiameter;
      /// <summary>Query constraint</summary>
      public QueryConstraint<string> Manufacturer;
      /// <summary>Query constraint</summary>
      public QueryConstraint<string> Series;
      /// <summary>Query constraint</summary>
      public QueryConstraint<string> ValveType;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> ValveSize;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> PortSize;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> PortArea;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> BellowArea;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> DischargeCoefficient;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> DischargeToFullyOpen;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> Ptro;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> ValveChoke;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> SpringPressure;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> TuningFactor;
      /// <summary>Query constraint</summary>
      public QueryConstraint<VpcGasLiftValve> VpcGasLiftValve;
    }
  }
}
