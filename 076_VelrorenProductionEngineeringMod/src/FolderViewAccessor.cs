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
  /// Facade accessor for FolderView
  /// </summary>
  [Description("Facade accessor for FolderView")]
  [ExcludeFromCodeCoverage]
  public class FolderViewAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<FolderView, IImplFolderView>
  {
    /// <inheritdoc/>
    public new event EventHandler<DomainObjectEventGroup> Created
    {
      // The event is redeclared with new only to expose it on the typed accessor; handlers are
      // stored on the base event, so subscribing here or through the base type reaches the same
      // list.
      add { base.Created += value; }
      remove { base.Created -= value; }
    }

    /// <inheritdoc/>
    public new event EventHandler<DomainObjectEventGroup> Deleted
    {
      // Forwards to the base Deleted event, so a handler added here must also be removed here or
      // through the base to stop receiving notifications.
      add { base.Deleted += value; }
      remove { base.Deleted -= value; }
    }

    /// <inheritdoc/>
    public new event EventHandler<DomainObjectEventGroup> Changed
    {
      // Forwards to the base Changed event; no separate storage exists in this class.
      add { base.Changed += value; }
      remove { base.Changed -= value; }
    }

    /// <summary>
    /// The constructor is private so instances come only from Create, keeping construction in one
    /// place for the host.
    /// </summary>
    private FolderViewAccessor(IDomainObjectHost host)
      : base(host)
    {
    }

    /// <inheritdoc/>
    protected override IList<Type> ImmediateSubtypes => 
      new Type[0];

    /// <summary>
    /// Internal factory for the host side; each call builds a new accessor, so callers wanting the
    /// shared instance use GetFacadeAccessor instead.
    /// </summary>
    internal static FolderViewAccessor Create(IDomainObjectHost host)
    {
      return new FolderViewAccessor(host);
    }

    /// <summary>
    /// Returns the facade accessor of the specified host
    /// </summary>
    /// <param name="host">the specified host</param>
    /// <returns>FolderViewAccessor instance</returns>
    public static FolderViewAccessor GetFacadeAccessor(IDomainObjectHost host)
    {
      // The cast assumes the base lookup returns this exact type for the host; any other accessor
      // registered for FolderView makes it throw InvalidCastException.
      return (FolderViewAccessor)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<FolderView, IImplFolderView>.GetFacadeAccessor(host);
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
      // Narrows the base signature to this type's criteria; the upcast to AbstractQueryCriteria
      // always succeeds and passes null through unchanged.
      return base.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
    }

    /// <summary>
    /// Typed query result implementation
    /// </summary>
    /// <param name="domainObjectImpl"></param>
    /// <returns></returns>
    public override FolderView Materialize(IImplFolderView domainObjectImpl)
    {
      // Wraps the implementation object in a new facade bound to this accessor, so every call
      // yields a distinct FolderView instance.
      return new FolderView((IFacadeAccessor)this, (IDomainObjectImpl)domainObjectImpl);
    }

    /// <summary>
    /// Issues a query for a collection of FolderView with the specified criteria on the specified data source
    /// </summary>
    /// <param name="dataSource">the data source</param>
    /// <param name="criteria">the criteria with which to query</param>
    /// <returns></returns>
    public ICollection<FolderView> Query(INuDataSource dataSource, QueryCriteria criteria)
    {
      // Typed overload that keeps callers from passing criteria for some other domain type.
      return base.Query(dataSource, (AbstractQueryCriteria)criteria);
    }

    /// <inheritdoc/>
    public ICollection<FolderView> Query(
      INuDataSource dataSource,
      QueryCriteria criteria,
      string[] propertyNames)
    {
      // Forwards the property-name list unchanged to the base query.
      return base.Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
    }

    /// <inheritdoc/>
    public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
    {
      // Counts with the same criteria type the Query overloads take, so a count and a query built
      // from one criteria object use the same filter.
      return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria);
    }

    /// <summary>
    /// Query criteria for FolderView
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
    {
      /// <summary>Query constraint</summary>
      public QueryConstraint<bool> IsExpanded;
      /// <summary>Query constraint</summary>
      public QueryConstraint<string> Name;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> X;
      /// <summary>Query constraint</summary>
      public QueryConstraint<double> Y;
      /// <summary>Query constraint</summary>
      public QueryConstraint<NetworkView> NetworkView;
      /// <summary>Query constraint</summary>
      public QueryConstraint<FolderView> ParentFolder;
      /// <summary>Query constraint</summary>
      public QueryConstraint<FolderView> SubFolders;
      /// <summary>Query constraint</summary>
      public QueryConstraint<ItemView> Items;
    }
  }
}
