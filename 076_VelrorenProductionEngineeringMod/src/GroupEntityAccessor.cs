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
  /// Facade accessor for GroupEntity
  /// </summary>
  /// <remarks>
  /// The auto-generated descendant accessor for <see cref="GroupEntity"/> facade.
  /// </remarks>
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  [System.ComponentModel.Description("Facade accessor for GroupEntity")]
  public class GroupEntityAccessor :
    Accessor<GroupEntity, IImplGroupEntity>
  {
    #region Event handlers

    /// <inheritdoc />
    public new event EventHandler<DomainObjectEventGroup> Created
    {
      // Each event accessor forwards to the base event, so subscribing through this type or the
      // base type reaches the same handlers. Removing a handler that was never added is harmless
      // for ordinary delegate removal.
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
    /// GetFacadeAccessor for a host.
    /// </summary>
    private GroupEntityAccessor(IDomainObjectHost host)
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
        // An empty array means GroupEntity has no sub-facade types, so queries and events cover
        // this type alone. Add the types here if a subtype is introduced.
        return new Type[0];
      }
    }

    /// <summary>
    /// Get facade accessor for the specified domain object host
    /// </summary>
    /// <param name="host">The concerned domain object host</param>
    /// <returns>The facade accessor for the specified domain object host</returns>
    internal static new GroupEntityAccessor FromHost(
      IDomainObjectHost host)
    {
      // Every call builds a new accessor for the host. Any sharing per host depends on the base
      // GetFacadeAccessor that calls this.
      return new GroupEntityAccessor(host);
    }

    /// <summary>
    /// Get facade accessor for the specified domain object host
    /// </summary>
    /// <param name="host">The concerned domain object host</param>
    /// <returns>The facade accessor for the specified domain object host</returns>
    public static new GroupEntityAccessor
      GetFacadeAccessor(IDomainObjectHost host)
    {
      // The cast holds only while the base lookup builds this accessor through FromHost. Any other
      // accessor type makes it throw InvalidCastException.
      return (GroupEntityAccessor)
        Accessor<GroupEntity, IImplGroupEntity>.GetFacadeAccessor(host);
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
      // The typed criteria restrict filters to GroupEntity fields such as Name, ConstraintType,
      // Operation and GroupItemIds. The bindings map one to one, in order, onto the placeholders
      // in the returned query.
      return base.GetQuery(dataSource, criteria, out parameterBindings);
    }
    #endregion

    /// <summary>
    /// Get materialized facade from the underlying 'domain object
    /// implementation'.
    /// </summary>
    /// <param name="domainObjectImpl">The domain object impl</param>
    /// <returns>The client-consumable, materialized facade</returns>
    public override GroupEntity Materialize(
        IImplGroupEntity domainObjectImpl)
    {
      // The impl must also implement IDomainObjectImpl, because the facade constructor takes that
      // type. Otherwise the cast throws InvalidCastException.
      return new GroupEntity(this, (IDomainObjectImpl)domainObjectImpl);
    }

    /// <summary>
    /// Executes criteria-based query against the specified data source.
    /// </summary>
    /// <param name="dataSource">The data source to be queried</param>
    /// <param name="criteria">The query criteria</param>
    /// <returns>The query results</returns>
    public ICollection<GroupEntity>
      Query(INuDataSource dataSource, QueryCriteria criteria)
    {
      // This is a typed pass-through that returns GroupEntity facades without casts at the call
      // site.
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
    public ICollection<GroupEntity> Query(
      INuDataSource dataSource, QueryCriteria criteria,
      string[] propertyNames)
    {
      // Preload names must give the whole property path, including master-detail navigation, to
      // match the intended field.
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
      // This returns only the number of matches for the criteria and builds no facades. It is
      // cheaper than taking Query(...).Count.
      return base.QueryCount(dataSource, criteria);
    }

    /// <summary>
    /// Facade query criteria helper class. It can be utilized as a Data Transfer Object (DTO).
    /// Besides providing an easy combination of all the filtering conditions,
    /// the instance of this class can also be set up to specify the desired
    /// properties that need to be preloaded (as well as the 'load depth' if
    /// the concerned property represents a 'next in line' reference), and be
    /// utilized as the argument in the 'dedicated-query-on-demand' facility
    /// (GetByQuery()).
    /// 
    /// The concerned provider data is fetched at defined 'depth'. Preloaded
    /// properties (@see preloadProperties) serve the purpose of materializing
    /// specified properties in one shot, freeing the need to retrieve them one
    /// by one during the service lifetime.
    /// 
    /// Attention is needed when using this for non-directly contained model.
    /// In that case the property needs to contain the model path and not just
    /// the contained-in model property name.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class QueryCriteria :
      AbstractQueryCriteria
    {
      /// <summary>
      /// Id.
      /// </summary>
      public QueryConstraint<int> Id;

      /// <summary>
      /// URL for backlink to user information of user who inserted this row.
      /// </summary>
      public QueryConstraint<string> InsertUser;

      /// <summary>
      /// The insert date & time-stamp.
      /// </summary>
      public QueryConstraint<DateTime> InsertDate;

      /// <summary>
      /// URL for backlink to user information of user who last updated this
      /// row.
      /// </summary>
      public QueryConstraint<string> UpdateUser;

      /// <summary>
      /// The update date & time-stamp.
      /// </summary>
      public QueryConstraint<DateTime> UpdateDate;

      /// <summary>
      /// Name of the entity item.
      /// </summary>
      public QueryConstraint<string> Name;

      /// <summary>
      /// The Column to hold the constraint type.
      /// </summary>
      public QueryConstraint<OptimizerConstraintTypes> ConstraintType;

      /// <summary>
      /// The Column to hold the constraint operation.
      /// </summary>
      public QueryConstraint<WellOptimizerOperation> Operation;

      /// <summary>
      /// The Column to hold the group constraint value.
      /// </summary>
      public QueryConstraint<GroupItemId> GroupItemIds;
    }
  }
}
