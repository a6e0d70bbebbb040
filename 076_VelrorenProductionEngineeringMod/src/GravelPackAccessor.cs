namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;
  using System.Collections.Generic;

  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

  /// <summary>
  /// Facade accessor for GravelPack
  /// </summary>
  /// <remarks>
  /// The auto-generated descendant accessor for <see cref="GravelPack"/> facade.
  /// </remarks>
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  [System.ComponentModel.Description("Facade accessor for GravelPack")]
  public partial class GravelPackAccessor :
    Accessor<GravelPack, IImplGravelPack>
  {
    #region Event handlers

    /// <inheritdoc />
    public new event EventHandler<DomainObjectEventGroup> Created
    {
      // Each event accessor forwards to the base event, so handlers attached through this type and
      // through the base type share one invocation list.
      add { base.Created += value; }
      remove { base.Created -= value; }
    }

    /// <inheritdoc />
    public new event EventHandler<DomainObjectEventGroup> Deleted
    {
      add { base.Deleted += value; }
      remove { base.Deleted -= value; }
    }

    /// <inheritdoc />
    public new event EventHandler<DomainObjectEventGroup> Changed
    {
      add { base.Changed += value; }
      remove { base.Changed -= value; }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// The constructor is private, so instances come only from FromHost or the base
    /// GetFacadeAccessor; callers cannot create an accessor for a host directly.
    /// </summary>
    private GravelPackAccessor(IDomainObjectHost host)
      : base(host)
    {
    }

    #endregion

    #region Subtype-aware

    /// <summary>
    /// Gets immediate sub-facade types
    /// </summary>
    protected override IList<Type> ImmediateSubtypes
    {
      get
      {
        // An empty array means GravelPack has no sub-facade types, so the base class adds no
        // subtype records to queries or events. Add the types here when a subtype appears.
        return new Type[0];
      }
    }

    /// <summary>
    /// Get facade accessor for the specified domain object host
    /// </summary>
    /// <param name="host">The concerned domain object host</param>
    /// <returns>The facade accessor for the specified domain object host</returns>
    internal static new GravelPackAccessor FromHost(
      IDomainObjectHost host)
    {
      // Every call builds a new accessor for the host. Any reuse per host is left to the base
      // GetFacadeAccessor that calls this.
      return new GravelPackAccessor(host);
    }

    /// <summary>
    /// Get facade accessor for the specified domain object host
    /// </summary>
    /// <param name="host">The concerned domain object host</param>
    /// <returns>The facade accessor for the specified domain object host</returns>
    public static new GravelPackAccessor
      GetFacadeAccessor(IDomainObjectHost host)
    {
      // The cast is valid only while the base lookup builds its accessor through this type's
      // FromHost. If it returns a different accessor type, the cast throws InvalidCastException.
      return (GravelPackAccessor)
        Accessor<GravelPack, IImplGravelPack>.GetFacadeAccessor(host);
    }

    /// <summary>
    /// Gets the underlying nuDatID query from criteria.
    /// </summary>
    /// <param name="dataSource">The concerned data source.</param>
    /// <param name="criteria">The query criteria.</param>
    /// <param name="parameterBindings">
    /// The value operands for all the parameterized predicates in the
    /// generated query, forming the 1:1 mapping to their corresponding
    /// placeholder utilized in the query's predicate.
    /// </param>
    /// <returns>The nuDatID query</returns>
    public ISelectQuery GetQuery(
      INuDataSource dataSource,
      QueryCriteria criteria,
      out IValueOperand[] parameterBindings)
    {
      // The criteria parameter is narrowed to the GravelPack QueryCriteria so only gravel fields
      // can be passed. The bindings follow the order of the placeholders in the returned query.
      return base.GetQuery(dataSource, criteria, out parameterBindings);
    }
    #endregion

    /// <summary>
    /// Get materialized facade from the underlying 'domain object
    /// implementation'.
    /// </summary>
    /// <param name="domainObjectImpl">The domain object impl</param>
    /// <returns>The client-consumable, materialized facade</returns>
    public override GravelPack Materialize(
        IImplGravelPack domainObjectImpl)
    {
      // The impl is cast to IDomainObjectImpl because the GravelPack constructor takes that type.
      // An impl that does not also implement it throws InvalidCastException here.
      return new GravelPack(this, (IDomainObjectImpl)domainObjectImpl);
    }

    /// <summary>
    /// Executes criteria-based query against the specified data source.
    /// </summary>
    /// <param name="dataSource">The data source to be queried</param>
    /// <param name="criteria">The query criteria</param>
    /// <returns>The query results</returns>
    public ICollection<GravelPack>
      Query(INuDataSource dataSource, QueryCriteria criteria)
    {
      // This is a typed pass-through, so results come back as GravelPack facades without casts at
      // the call site.
      return base.Query(dataSource, criteria);
    }

    /// <summary>
    /// Executes criteria-based query against the specified data source.
    /// </summary>
    /// <param name="dataSource">The data source to be queried</param>
    /// <param name="criteria">The query criteria</param>
    /// <param name="propertyNames">The property names to be preloaded.
    /// Note that property names uniquely identify the exact property in
    /// those concerned domain objects, including those that may involve
    /// master-detail navigation.</param>
    /// <returns>The query results</returns>
    [CodeAnalyzerHint.TooManyParametersMayBeNeeded(
      "Different master-detail mapping context")]
    public ICollection<GravelPack> Query(
      INuDataSource dataSource, QueryCriteria criteria,
      string[] propertyNames)
    {
      // Preload names must be full property paths, including master-detail navigation, or the
      // property will not match a stored field.
      return base.Query(dataSource, criteria, propertyNames);
    }

    /// <summary>
    /// Executes criteria-based query against the specified data source.
    /// </summary>
    /// <param name="dataSource">The data source to be queried</param>
    /// <param name="criteria">The query criteria</param>
    /// <returns>The number of query results</returns>
    public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
    {
      // This counts matches for the same criteria without materializing any facades.
      return base.QueryCount(dataSource, criteria);
    }

    /// <summary>
    /// Model item query criteria helper class. It can be utilized as a Data
    /// Transfer Object (DTO).
    /// Besides providing an easy combination of all the filtering conditions,
    /// the instance of this class can also be set up to specify the desired
    /// properties that need to be preloaded (as well as the 'load depth' if
    /// the concerned property represents a 'next in line' reference), and be
    /// utilized as the argument in the 'dedicated-query-on-demand' facility
    /// (GetByQuery()).
    ///
    /// The concerned provider data is fetched at defined 'depth'.
    /// Preloaded properties (@see preloadProperties) serve the purpose of
    /// materializing specified properties in one shot, freeing the need to
    /// retrieve them one by one during the service lifetime.
    /// Attention is needed when using this for non-directly contained model.
    /// In that case the property needs to contain the model path and not just
    /// the contained-in model property name.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class QueryCriteria :
      ModelItemAccessor.QueryCriteria
    {
      /// <summary>
      /// Casing id is the bore hole diameter between the casing walls.
      /// </summary>
      public QueryConstraint<double> GravelCasingId;

      /// <summary>
      /// It is perpendicular flow per unit area.
      /// </summary>
      public QueryConstraint<double> GravelPermeability;

      /// <summary>
      /// Size of gravel.
      /// </summary>
      public QueryConstraint<double> GravelScreenSize;

      /// <summary>
      /// Length of gravel tunnel
      /// </summary>
      public QueryConstraint<double> GravelTunnelLength;
    }
  }
}
