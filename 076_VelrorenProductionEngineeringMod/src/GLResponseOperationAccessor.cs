using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// Facade accessor for GLResponseOperation
  /// </summary>
  [Description("Facade accessor for GLResponseOperation")]
  [ExcludeFromCodeCoverage]
  public class GLResponseOperationAccessor : Accessor<GLResponseOperation, IImplGLResponseOperation>
  {
    #region Event handling
    /// <summary> A domain object event. </summary> 
    public event EventHandler<DomainObjectEventGroup> Created
    {
      // Forwards to the base Created event; both references share one subscription list.
      add { base.Created += value; }
      remove { base.Created -= value; }
    }
    /// <summary> A domain object event. </summary> 
    public event EventHandler<DomainObjectEventGroup> Deleted
    {
      // Forwards to the base Deleted event; both references share one subscription list.
      add { base.Deleted += value; }
      remove { base.Deleted -= value; }
    }
    /// <summary> A domain object event. </summary> 
    public event EventHandler<DomainObjectEventGroup> Changed
    {
      // Forwards to the base Changed event; both references share one subscription list.
      add { base.Changed += value; }
      remove { base.Changed -= value; }
    }
    #endregion // Event handling


    /// <summary>
    /// The constructor is private so instances come only from Create or GetFacadeAccessor, which
    /// keeps construction tied to a host.
    /// </summary>
    private GLResponseOperationAccessor(IDomainObjectHost host) : base(host) { }
    /// <summary>
    /// Retrieves a list of immediate (first generation) subtypes of the type for which 
    /// this accessor is written.
    /// </summary>
    protected override IList<Type> ImmediateSubtypes { get { return new Type[0]; } }
    /// <summary>
    /// Creates a new instance of this class.
    /// </summary>
    /// <param name="host">The current host.</param>
    /// <returns>A new instance of this class.</returns>
    internal static GLResponseOperationAccessor Create(IDomainObjectHost host) { return new GLResponseOperationAccessor(host); }
    /// <summary>
    /// Gets the current query session and if not present, creates one.
    /// </summary>
    /// <param name="host">The current host.</param>
    /// <returns>The current query session or a new query session.</returns>
    public static new GLResponseOperationAccessor GetFacadeAccessor(IDomainObjectHost host) { return (GLResponseOperationAccessor) Accessor<GLResponseOperation, IImplGLResponseOperation>.GetFacadeAccessor(host); }

    /// <summary>
    /// A query criteria object that can be used to find instances of GLResponseOperation.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class QueryCriteria : SingleBranchOperationAccessor.QueryCriteria
    {
      #region Properties
      /// <summary>
      /// Each null field adds no constraint, so an empty criteria object matches every
      /// GLResponseOperation that the inherited constraints allow.
      /// </summary>
      public QueryConstraint<double> OutletPressure;
      public QueryConstraint<SolutionPointType> SolutionPointType;
      public QueryConstraint<double> OperatingInjPressure;
      public QueryConstraint<double> SurfaceGasTemperature;
      public QueryConstraint<double> TargetInjectionRate;
      public QueryConstraint<double> GasSpecificGravity;
      public QueryConstraint<PressureGradientType> PressureGradientType;
      /// <summary>
      /// MaxInjectonTVD is spelled as it stands and must not be renamed without also renaming every
      /// matching reference.
      /// </summary>
      public QueryConstraint<double> MaxInjectonTVD;
      /// <summary>
      /// A bool constraint filters on an explicit true or false; leaving it null leaves the flag
      /// unfiltered.
      /// </summary>
      public QueryConstraint<bool> UseBracketingOption;
      public QueryConstraint<double> MinValveInjectionDP;
      public QueryConstraint<double> LiquidProdRate;
      public QueryConstraint<DesignSpacingType> DesignSpacingType;
      #endregion // Properties

    }


    /// <summary>
    /// Gets the IValueOperands against which a query was filtered and the current ISelectQuery used by the
    /// data source to find objects.
    /// </summary>
    /// <param name="dataSource">The data source to get the objects from.</param>
    /// <param name="criteria">The criteria object</param>
    /// <param name="parameterBindings">An array of IValueOperands against which the criteria was filtered.</param>
    /// <returns>The current ISelectQuery used by the data source to find objects.</returns>
    [ExcludeFromCodeCoverage]
    public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
    {
      // The out bindings are filled by the base call and line up with the parameters in the
      // returned query, so they must be kept together when the query is run.
      return base.GetQuery(dataSource, criteria, out parameterBindings);
    }

    /// <summary>
    /// Creates an instance of GLResponseOperation to wrap a corresponding instance 
    /// of IImplGLResponseOperation.
    /// </summary>
    /// <param name="domainObjectImpl">The instance of IImplGLResponseOperation to be wrapped.</param>
    /// <returns>An instance of GLResponseOperation that wraps the 
    /// instance of IImplGLResponseOperation provided.</returns>
    public override GLResponseOperation Materialize(IImplGLResponseOperation domainObjectImpl)
    {
      // The cast to IDomainObjectImpl assumes every IImplGLResponseOperation implementation also
      // implements that interface; otherwise this throws InvalidCastException.
      return new GLResponseOperation(this, (IDomainObjectImpl) domainObjectImpl);
    }
    /// <summary>
    /// Finds zero or more instances of GLResponseOperation using the criteria provided.
    /// </summary>
    /// <param name="dataSource">The data source from which the instances 
    /// will be retrieved. This cannot be null.</param>
    /// <param name="criteria"> A QueryCriteria object that describes the constraints 
    /// that the instance must meet. This cannot be null.</param>
    /// <returns> An IList containing zero or more instances of GLResponseOperation 
    /// that meet the constraints provided. </returns>
    [ExcludeFromCodeCoverage]
    public ICollection<GLResponseOperation> Query(INuDataSource dataSource, QueryCriteria criteria)
    {
      // Returns an empty collection, not null, when nothing matches the criteria.
      return base.Query(dataSource, criteria);
    }


    /// <summary>
    /// Finds zero or more instances of GLResponseOperation using the criteria provided.
    /// </summary>
    /// <param name="dataSource">The data source from which the 
    /// instances will be retrieved. This cannot be null.</param>
    /// <param name="criteria"> A QueryCriteria object that describes the constraints 
    /// that the instance must meet. This cannot be null.</param>
    /// <param name="propertyNames">An array of property names to be loaded along with the instance.</param>
    /// <returns> An IList containing zero or more instances of GLResponseOperation 
    /// that meet the constraints provided along with related instances where the associations are loaded. </returns>
    [ExcludeFromCodeCoverage]
    public ICollection<GLResponseOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
    {
      // Names in propertyNames are loaded with each result, so associations read later need no
      // extra round trip.
      return base.Query(dataSource, criteria, propertyNames);
    }

    /// <summary>
    /// Finds count of the instances of GLResponseOperation using the criteria provided.
    /// </summary>
    /// <param name="dataSource">The data source from which the instances 
    /// will be retrieved. This cannot be null.</param>
    /// <param name="criteria"> A QueryCriteria object that describes the constraints 
    /// that the instance must meet. This cannot be null.</param>
    /// <returns> An IList containing zero or more instances of GLResponseOperation 
    /// that meet the constraints provided. </returns>
    [ExcludeFromCodeCoverage]
    public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
    {
      // Counts with the same criteria as Query, so the number equals the size Query would return
      // for unchanged data.
      return base.QueryCount(dataSource, criteria);
    }

  }
}
