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
  /// Facade accessor for ForchheimerCompletionModel
  /// </summary>
  [Description("Facade accessor for ForchheimerCompletionModel")]
  [ExcludeFromCodeCoverage]
  public class ForchheimerCompletionModelAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<ForchheimerCompletionModel, IImplForchheimerCompletionModel>
  {
    /// <inheritdoc/>
    public new event EventHandler<DomainObjectEventGroup> Created
    {
      // Redeclared with new only to expose the base Created event on the typed accessor; handlers
      // are stored on the base.
      add { base.Created += value; }
      remove { base.Created -= value; }
    }

    /// <inheritdoc/>
    public new event EventHandler<DomainObjectEventGroup> Deleted
    {
      // Forwards to the base Deleted event; adding and removing must go through the same event to
      // pair up.
      add { base.Deleted += value; }
      remove { base.Deleted -= value; }
    }

    /// <inheritdoc/>
    public new event EventHandler<DomainObjectEventGroup> Changed
    {
      // Forwards to the base Changed event with no storage of its own.
      add { base.Changed += value; }
      remove { base.Changed -= value; }
    }

    /// <summary>
    /// Private so that only Create builds instances.
    /// </summary>
    private ForchheimerCompletionModelAccessor(IDomainObjectHost host)
      : base(host)
    {
    }

    /// <inheritdoc/>
    protected override IList<Type> ImmediateSubtypes => 
      new Type[0];

    /// <summary>
    /// Builds a new accessor on every call; the shared one per host comes from GetFacadeAccessor.
    /// </summary>
    internal static ForchheimerCompletionModelAccessor Create(IDomainObjectHost host)
    {
      return new ForchheimerCompletionModelAccessor(host);
    }

    /// <summary>
    /// Returns the facade accessor of the specified host
    /// </summary>
    /// <param name="host">the specified host</param>
    /// <returns>ForchheimerCompletionModelAccessor instance</returns>
    public static ForchheimerCompletionModelAccessor GetFacadeAccessor(IDomainObjectHost host)
    {
      // Throws InvalidCastException if the accessor the base returns for this host is not of this
      // exact type.
      return (ForchheimerCompletionModelAccessor)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<ForchheimerCompletionModel, IImplForchheimerCompletionModel>.GetFacadeAccessor(host);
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
      // The criteria parameter is limited to this type's QueryCriteria, which extends the
      // completion-model criteria with the two coefficient constraints.
      return base.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
    }

    /// <summary>
    /// Typed query result implementation
    /// </summary>
    /// <param name="domainObjectImpl"></param>
    /// <returns></returns>
    public override ForchheimerCompletionModel Materialize(IImplForchheimerCompletionModel domainObjectImpl)
    {
      // Each materialization creates a new facade around the implementation object, bound to this
      // accessor.
      return new ForchheimerCompletionModel((IFacadeAccessor)this, (IDomainObjectImpl)domainObjectImpl);
    }

    /// <summary>
    /// Issues a query for a collection of ForchheimerCompletionModel with the specified criteria on the specified data source
    /// </summary>
    /// <param name="dataSource">the data source</param>
    /// <param name="criteria">the criteria with which to query</param>
    /// <returns></returns>
    public ICollection<ForchheimerCompletionModel> Query(INuDataSource dataSource, QueryCriteria criteria)
    {
      // Typed overload; the cast to the abstract criteria cannot fail and null passes through.
      return base.Query(dataSource, (AbstractQueryCriteria)criteria);
    }

    /// <inheritdoc/>
    public ICollection<ForchheimerCompletionModel> Query(
      INuDataSource dataSource,
      QueryCriteria criteria,
      string[] propertyNames)
    {
      // Forwards the property names unchanged to the base query.
      return base.Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
    }

    /// <inheritdoc/>
    public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
    {
      // Uses the same criteria type as Query, so a count matches the query that the same criteria
      // object would run.
      return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria);
    }

    /// <summary>
    /// Query criteria for ForchheimerCompletionModel
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class QueryCriteria : CompletionModelAccessor.QueryCriteria
    {
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> CoefficientA;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> CoefficientF;
    }
  }
}
