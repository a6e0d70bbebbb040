using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Common.Diagnostics;







namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// Facade accessor for DataMatchingOperation
  /// </summary>
  [Description( "Facade accessor for DataMatchingOperation" )]
  [ExcludeFromCodeCoverage]
  public partial class DataMatchingOperationAccessor : Accessor<DataMatchingOperation,IImplDataMatchingOperation>
  {
   #region Primer implementation
    public static void Prime(IEnumerable<DataMatchingOperation> objects)
    {
      List<DataMatchingOperation> operations = objects.ToList();

      using (FacadeAccessor.StartPriming())
      {
        string [] propertyNames =
        {
          Expressions.GetPropertyName<DataMatchingOperation, IDomainObjectCollection<BoundaryPair>>( e => e.BoundaryConditions ),
          Expressions.GetPropertyName<DataMatchingOperation, Equipment>( e => e.BranchTerminator ),
          Expressions.GetPropertyName<DataMatchingOperation, Equipment>( e => e.Producer ),
          Expressions.GetPropertyName<DataMatchingOperation, string>( e => e.WellLevelSurveyDataGuid ),
          Expressions.GetPropertyName<DataMatchingOperation, string>( e => e.FlowlineSurveyDataGuid ),
          Expressions.GetPropertyName<DataMatchingOperation, double>( e => e.PressureWeightFactor ),
          Expressions.GetPropertyName<DataMatchingOperation, double>( e => e.TemperatureWeightFactor ),
          Expressions.GetPropertyName<DataMatchingOperation, double>( e => e.LiquidHoldupWeightFactor ),
          Expressions.GetPropertyName<DataMatchingOperation, CalculationVariable>( e => e.VerticalFrictionFactor ),
          Expressions.GetPropertyName<DataMatchingOperation, CalculationVariable>( e => e.HorizontalFrictionFactor ),
          Expressions.GetPropertyName<DataMatchingOperation, CalculationVariable>( e => e.VerticalHoldupFactor ),
          Expressions.GetPropertyName<DataMatchingOperation, CalculationVariable>( e => e.HorizontalHoldupFactor ),
          Expressions.GetPropertyName<DataMatchingOperation, CalculationVariable>( e => e.UValue ),
        };
        FacadeAccessor.PrimeProperties( operations, propertyNames );
      }

      using (FacadeAccessor.StartPriming())
      {
        PrimeBoundaryNodes( operations );
        PrimeCalculationVariables( operations );
      }
    }
    
    private static void PrimeCalculationVariables( List<DataMatchingOperation> operations )
    {
      string [] propertyNames =
      {
        Expressions.GetPropertyName<CalculationVariable, string>( e => e.DisplayName ),
        Expressions.GetPropertyName<CalculationVariable, bool>( e => e.IsEnabled ),
        Expressions.GetPropertyName<CalculationVariable, double>( e => e.MaxValue ),
        Expressions.GetPropertyName<CalculationVariable, double>( e => e.MinValue ),
      };

      List<CalculationVariable> variables = 
        new List<CalculationVariable> ();
        
      variables.AddRange( operations.Select( e => e.HorizontalFrictionFactor ) );
      variables.AddRange( operations.Select( e => e.VerticalFrictionFactor ) );
      variables.AddRange( operations.Select( e => e.HorizontalHoldupFactor ) );
      variables.AddRange( operations.Select( e => e.VerticalHoldupFactor ) );
      variables.AddRange( operations.Select( e => e.UValue ) );

      FacadeAccessor.PrimeProperties(variables, propertyNames);
    }

    private static void PrimeBoundaryNodes( List<DataMatchingOperation> operations )
    {
      string [] all =
      {
        Expressions.GetPropertyName<BoundaryPair, bool>( e => e.BoundaryNode.IsActive ),
        Expressions.GetPropertyName<BoundaryPair, string>( e => e.BoundaryNode.Name ),
      };
      
      BoundaryPairAccessor.PrimeBoundaryNode( operations.SelectMany(e => e.BoundaryConditions), all );
    }
    #endregion // Primer implementation
    #region Events handling

    public new event EventHandler<DomainObjectEventGroup> Created 
    { 
      add { base.Created += value; }
      remove{ base.Created -= value; }
    }

    public new event EventHandler<DomainObjectEventGroup> Deleted 
    { 
      add { base.Deleted += value; }
      remove{ base.Deleted -= value; }
    }

    public new event EventHandler<DomainObjectEventGroup> Changed 
    { 
      add { base.Changed += value; }
      remove{ base.Changed -= value; }
    }

    #endregion // Events handling

    #region Constructors
    private DataMatchingOperationAccessor( IDomainObjectHost host ) : base( host )
    {
    }
    #endregion // Constructors
    #region Internal implementation
    protected override IList<Type> ImmediateSubtypes { get { return new Type[] { }; } }

    internal static DataMatchingOperationAccessor Create( IDomainObjectHost host )
    {
      return new DataMatchingOperationAccessor( host );
    }

    public static new DataMatchingOperationAccessor GetFacadeAccessor( IDomainObjectHost host )
    {
      return (DataMatchingOperationAccessor)Accessor<DataMatchingOperation,IImplDataMatchingOperation>.GetFacadeAccessor( host );
    }

    /// <summary>
    /// Gets an <see cref="ISelectQuery"/> to be used for querying the data source.
    /// </summary>
    /// <param name="dataSource">The data source, for which the query will be issued.</param>
    /// <param name="criteria">Specifies selection criteria to filter the items which are returned.</param>
    /// <param name="parameterBindings">Outputs the values to be bound to the query's
    /// <see cref="IQuery.Parameters"/>. This output is always expected to be an array with
    /// the same length as the <see cref="IQuery.Parameters"/> returned in the IQuery output.</param>
    public ISelectQuery GetQuery(INuDataSource dataSource, DataMatchingOperationAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
    {
      return base.GetQuery(dataSource, criteria, out parameterBindings );
    }

    /// <summary>
    /// Materializes the <see cref="DataMatchingOperation"/> bound to the specified implementation object.
    /// </summary>
    public override DataMatchingOperation Materialize( IImplDataMatchingOperation domainObjectImpl )
    {
      return new DataMatchingOperation( this, domainObjectImpl );
    }

    /// <summary>
    /// Retrieves instances of <see cref="DataMatchingOperation"/> based on the values of specified criteria, using
    /// the  specified soure of data.
    /// </summary>
    /// <param name="criteria">Specifies selection criteria to filter the items which are returned.</param>
    /// <param name="dataSource">The source of data to be used in the query.</param>
    /// <exception cref="ArgumentNullException"><paramref name="criteria"/> is null.</exception>
    /// <exception cref="ArgumentNullException"><paramref name="dataSource"/> is null.</exception>
    public ICollection<DataMatchingOperation> Query(INuDataSource dataSource, DataMatchingOperationAccessor.QueryCriteria criteria)
    {
      return base.Query(dataSource, criteria);
    }

    /// <summary>
    /// Retrieves instances of <see cref="DataMatchingOperation"/> based on the values of specified criteria, using
    /// the  specified soure of data.
    /// </summary>
    /// <param name="criteria">Specifies selection criteria to filter the items which are returned.</param>
    /// <param name="dataSource">The source of data to be used in the query.</param>
    /// <param name="propertyNames">Property names to be primed.</param>
    /// <exception cref="ArgumentNullException"><paramref name="criteria"/> is null.</exception>
    /// <exception cref="ArgumentNullException"><paramref name="dataSource"/> is null.</exception>
    public ICollection<DataMatchingOperation> Query(INuDataSource dataSource, DataMatchingOperationAccessor.QueryCriteria criteria, string [] propertyNames)
    {
      return base.Query(dataSource, criteria, propertyNames);
    }

    /// <summary>
    /// Retrieves the count of <see cref="DataMatchingOperation"/> instances matching the criteria.
    /// </summary>
    /// <param name="dataSource">The source of data to be used in the query.</param>
    public int QueryCount(INuDataSource dataSource, DataMatchingOperationAccessor.QueryCriteria criteria)
    {
      return base.QueryCount(dataSource, criteria );
    }

    #endregion // Internal implementation
    /// <summary>
    /// AbstractQueryCriteria for the parent domain object's properties
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class QueryCriteria : ModelCalibrationOperationAccessor.QueryCriteria
    {
      public QueryConstraint<double> PressureWeightFactor;        
      public QueryConstraint<double> TemperatureWeightFactor;        
      public QueryConstraint<double> LiquidHoldupWeightFactor;        
      public QueryConstraint<double> MeasuredLiquidFlowRate;        
      public QueryConstraint<double> MeasuredProductionPressure;        
      public QueryConstraint<CalculationVariable> UValue;        
      public QueryConstraint<CalculationVariable> VerticalFrictionFactor;        
      public QueryConstraint<CalculationVariable> VerticalHoldupFactor;        
      public QueryConstraint<CalculationVariable> HorizontalFrictionFactor;        
      public QueryConstraint<CalculationVariable> HorizontalHoldupFactor;        

      /// <summary>
      /// Creates an instance of <see cref="DataMatchingOperationAccessor.QueryCriteria"/> class.
      /// </summary>
      public QueryCriteria()
      {
      }
    }

  }
}
