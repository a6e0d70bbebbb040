/*
 * Routes storage requests for abstract geothermal survey objects to the accessor of the concrete
 * survey kind that a record belongs to, and turns survey query criteria into conditions and
 * orderings. The outer accessor reads a type name from a durable id or from a root part's Type. It
 * looks that name up in a lazily built map from the three concrete type names to sub-accessors
 * fetched from Host.Admin, and hands back the first non-null result a sub-accessor gives. The
 * nested QueryProcessor builds predicates on the table reference T1 of the GeothermalSurvey
 * entity. Each predicate claims its parameter index in the same order that its value is appended
 * to the binding list.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Threading;
  using Velroren.Production.Engineering.Model.Infrastructure;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

  /// <summary>
  /// <b>GeothermalSurveySeabedImplAccessor</b> is the implementation accessor for
  /// IImplGeothermalSurvey mapped to the Seabed data store.
  /// </summary>
  [ExcludeFromCodeCoverage]
  [Description("<b>GeothermalSurveySeabedImplAccessor</b> is the implementation accessor for IImplGeothermalSurvey mapped to the Seabed data store.")]
  public partial class GeothermalSurveySeabedImplAccessor : ImplAccessor<IImplGeothermalSurvey>,  IAbstractEntityImplAccessor<IImplGeothermalSurvey>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    #region IAbstractEntityImplAccessor<IImplGeothermalSurvey>

    /// <summary>
    /// Resolves a durable id by asking each sub-accessor registered for the id's type name in turn,
    /// and returns the first non-null result. The map holds exactly one sub-accessor per type name,
    /// so in practice this forwards to that single accessor.
    /// </summary>
    public override IImplGeothermalSurvey GetImpl( DurableId DurableId )
    {
      // The type name comes from the id itself, so it must be BoreholeGeothermalSurvey,
      // FlowlineGeothermalSurvey or SeawaterGeothermalSurvey. Any other name makes the dictionary
      // indexer throw KeyNotFoundException instead of returning null.
      foreach( IAbstractEntityImplAccessor<IImplGeothermalSurvey> compatibleImplAccessor in GetCompatibleImplAccessors( ObjectId.TypeNameOf( DurableId ) ) )
      {
        // A null result is not an error here; the loop simply moves on to the next compatible
        // accessor, and null is returned once the list is used up.
        IImplGeothermalSurvey impl = compatibleImplAccessor.GetImpl( DurableId );
        if( impl != null )
        {
          return impl;
        }
      }
      return null;
    }

    /// <summary>
    /// Same lookup as GetImpl, but it only asks whether a sub-accessor holds the id. It stops at
    /// the first true and returns false when no registered accessor reports it.
    /// </summary>
    public override bool HasImpl( DurableId DurableId )
    {
      foreach( IAbstractEntityImplAccessor<IImplGeothermalSurvey> compatibleImplAccessor in GetCompatibleImplAccessors( ObjectId.TypeNameOf( DurableId ) ) )
      {
        if( compatibleImplAccessor.HasImpl( DurableId ) )
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Builds the in-memory object for an existing stored record by picking a sub-accessor from the
    /// root part's type name. Only an accessor that also accepts the root part through
    /// IsCompatibleRootPart gets to build it.
    /// </summary>
    protected override IImplGeothermalSurvey MakeNewImpl( IDictionaryObjectEx rootPart )
    {

      // rootPart.Type is turned into a string and used as the map key, so it has to match one of
      // the three concrete type names exactly. Otherwise the lookup throws before any accessor is
      // tried.
      foreach( IAbstractEntityImplAccessor<IImplGeothermalSurvey> compatibleImplAccessor in GetCompatibleImplAccessors( rootPart.Type.ToString() ) )
      {
        // Checking compatibility first means an accessor is never asked to build from a root part
        // it would reject. When it declines, or returns null, the next candidate is tried.
        if( compatibleImplAccessor.IsCompatibleRootPart( rootPart ) )
        {
          IImplGeothermalSurvey newImpl = compatibleImplAccessor.MakeNewImpl( rootPart );
          if( newImpl != null )
          {
            return newImpl;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// The abstract survey has no concrete form of its own, so creation from initial name/value
    /// pairs is always refused. Callers must create through the accessor of a concrete subtype.
    /// </summary>
    protected override IImplGeothermalSurvey MakeNewImpl( object[] initValuePairs )
    {
      throw new NotSupportedException( "GeothermalSurvey is abstract; create a concrete subtype instead." );
    }

    /// <summary>
    /// Same dispatch as MakeNewImpl(rootPart), but it returns the broader IDomainObjectImpl that
    /// the sub-accessor's CreateImpl produces. Null comes back when no compatible accessor builds
    /// one.
    /// </summary>
    public override IDomainObjectImpl CreateImpl( IDictionaryObjectEx rootPart )
    {
      foreach( IAbstractEntityImplAccessor<IImplGeothermalSurvey> compatibleImplAccessor in GetCompatibleImplAccessors( rootPart.Type.ToString() ) )
      {
        if( compatibleImplAccessor.IsCompatibleRootPart( rootPart ) )
        {
          IDomainObjectImpl newImpl = compatibleImplAccessor.CreateImpl( rootPart );
          if( newImpl != null )
          {
            return newImpl;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Deletes in three guarded stages joined by &amp;&amp;, so each stage runs only if the one
    /// before it returned true. An impl that is not good returns false and nothing else happens. If
    /// the implementation's own Delete fails, base.DeleteImpl is never called.
    /// </summary>
    public override bool DeleteImpl( IImplGeothermalSurvey impl )
    {
      // The second cast needs impl to actually be a GeothermalSurveySeabedImpl. Any other
      // implementation of the interface throws InvalidCastException at this point, once IsGood has
      // passed.
      return ( ( IDomainObjectImpl ) impl ).IsGood && ( ( GeothermalSurveySeabedImpl ) impl ).Delete() && base.DeleteImpl( impl );
    }

    /// <summary>
    /// Accepts a root part only when its type name is one of the three concrete survey types. The
    /// comparison is an ordinal, case-sensitive string equality, so for example
    /// "boreholeGeothermalSurvey" is rejected.
    /// </summary>
    public override bool IsCompatibleRootPart( IDictionaryObjectEx obj )
    {
      // These three names must stay in step with the keys in BuildCompatibleImplAccessors and with
      // ms_ConcreteSubtypeNames. A name accepted here but missing from the map would pass this
      // check and still fail the dictionary lookup.
      if( "BoreholeGeothermalSurvey" == obj.Type.ToString() )
      {
        return true;
      }
      if( "FlowlineGeothermalSurvey" == obj.Type.ToString() )
      {
        return true;
      }
      if( "SeawaterGeothermalSurvey" == obj.Type.ToString() )
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Explicit interface members forward to the public and protected overrides, so callers holding
    /// only the interface reach the same dispatch logic.
    /// </summary>
    IImplGeothermalSurvey IAbstractEntityImplAccessor<IImplGeothermalSurvey>.GetImpl( DurableId id )
    {
      return GetImpl( id );
    }

    bool IAbstractEntityImplAccessor<IImplGeothermalSurvey>.HasImpl( DurableId id )
    {
      return HasImpl( id );
    }

    /// <summary>
    /// MakeNewImpl is protected on the class, and this explicit implementation is how the interface
    /// exposes it to other accessors.
    /// </summary>
    IImplGeothermalSurvey IAbstractEntityImplAccessor<IImplGeothermalSurvey>.MakeNewImpl( IDictionaryObjectEx rootPart )
    {
      return MakeNewImpl( rootPart );
    }

    #endregion

    #region IAbstractEntityImplAccessor<IImplModelItem>

    /// <summary>
    /// The IImplModelItem view reuses the survey lookup unchanged. The survey result is returned as
    /// IImplModelItem through an implicit reference conversion.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl( DurableId id )
    {
      return GetImpl( id );
    }

    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl( DurableId id )
    {
      return HasImpl( id );
    }

    /// <summary>
    /// Exposes the same root-part dispatch under the IImplModelItem interface, so a
    /// model-item-level caller builds the concrete survey object without knowing its subtype.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl( IDictionaryObjectEx rootPart )
    {
      return MakeNewImpl( rootPart );
    }

    #endregion

    #region constructor hack

    /// <summary>
    /// The constructor is private, so instances come only from the static Create factory below. It
    /// passes the data source, host and association service straight to the base accessor.
    /// </summary>
    private GeothermalSurveySeabedImplAccessor( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
      : base( dataSource, host, associationService )
    {
    }

    /// <summary>
    /// Internal factory that other types in the assembly call to obtain an accessor. Each call
    /// constructs a new instance, and nothing is cached here.
    /// </summary>
    internal static GeothermalSurveySeabedImplAccessor Create( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
    {
      return new GeothermalSurveySeabedImplAccessor( dataSource, host, associationService );
    }

    #endregion

    #region data model and compatible accessors

    /// <summary>
    /// Every instance reports the same static data model type, built once from the name
    /// GeothermalSurvey.
    /// </summary>
    protected override StringDataModelType DataModelType
    {
      get { return ms_DataModelType; }
    }

    /// <summary>
    /// Gives code in the same assembly access to the protected base OnImplRemoving hook and passes
    /// its boolean result back unchanged.
    /// </summary>
    internal bool CallOnImplRemoving( IImplGeothermalSurvey impl )
    {
      return base.OnImplRemoving( impl );
    }

    /// <summary>
    /// Lazily initialised map from concrete type name to the sub-accessors that can serve that
    /// type. It stays null until the first lookup.
    /// </summary>
    private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplGeothermalSurvey>>> CompatibleImplAccessors
    {
      get
      {
        if( m_CompatibleImplAccessors == null )
        {
          // CompareExchange stores the freshly built dictionary only if the field is still null.
          // If two threads race, each may build a map, but only the first one stored is kept and
          // returned to both. The other is discarded.
          Interlocked.CompareExchange( ref m_CompatibleImplAccessors, BuildCompatibleImplAccessors(), null );
        }
        return m_CompatibleImplAccessors;
      }
    }

    /// <summary>
    /// Creates one entry per concrete subtype, each a one-element array holding the accessor that
    /// Host.Admin returns for that subtype's impl interface on this accessor's DataSource.
    /// </summary>
    private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplGeothermalSurvey>>> BuildCompatibleImplAccessors()
    {
      Dictionary<string, IList<IAbstractEntityImplAccessor<IImplGeothermalSurvey>>> accessors = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplGeothermalSurvey>>>();
      // The cast assumes the accessor returned for IImplBoreholeGeothermalSurvey also implements
      // the survey-level accessor interface. If it does not, building the map throws
      // InvalidCastException on first use.
      accessors.Add( "BoreholeGeothermalSurvey", new IAbstractEntityImplAccessor<IImplGeothermalSurvey>[] { ( IAbstractEntityImplAccessor<IImplGeothermalSurvey> ) Host.Admin.GetImplAccessor( DataSource, typeof( IImplBoreholeGeothermalSurvey ) ) } );
      accessors.Add( "FlowlineGeothermalSurvey", new IAbstractEntityImplAccessor<IImplGeothermalSurvey>[] { ( IAbstractEntityImplAccessor<IImplGeothermalSurvey> ) Host.Admin.GetImplAccessor( DataSource, typeof( IImplFlowlineGeothermalSurvey ) ) } );
      accessors.Add( "SeawaterGeothermalSurvey", new IAbstractEntityImplAccessor<IImplGeothermalSurvey>[] { ( IAbstractEntityImplAccessor<IImplGeothermalSurvey> ) Host.Admin.GetImplAccessor( DataSource, typeof( IImplSeawaterGeothermalSurvey ) ) } );
      return accessors;
    }

    /// <summary>
    /// The callers' loops go through whatever list this returns.
    /// </summary>
    private IList<IAbstractEntityImplAccessor<IImplGeothermalSurvey>> GetCompatibleImplAccessors( string typeName )
    {
      // Uses the indexer rather than TryGetValue, so an unknown type name throws
      // KeyNotFoundException instead of producing an empty list.
      return CompatibleImplAccessors[typeName];
    }

    #endregion

    #region property mapping

    /// <summary>
    /// Maps a domain property name to the stored attribute names that back it. Each known property
    /// maps to a single attribute with a null part name, and the method returns true. For example,
    /// "Density" gives partName null and attributeNames ["Density"].
    /// </summary>
    protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName, out IList<string> attributeNames )
    {
      if( "MeasuredDistance" == propertyName )
      {
        // The part name is null for every property handled in this method, and the attribute list
        // always has exactly one entry.
        partName = null;
        attributeNames = new string[] { "MeasuredDistance" };
        return true;
      }
      if( "HorizontalDistance" == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "HorizontalDistance" };
        return true;
      }
      if( "Temperature" == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Temperature" };
        return true;
      }
      if( "CurrentVelocity" == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "CurrentVelocity" };
        return true;
      }
      if( "UCoeff" == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "UCoeff" };
        return true;
      }
      if( "ThermalConductivity" == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "ThermalConductivity" };
        return true;
      }
      if( "Density" == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Density" };
        return true;
      }
      if( "SpecificHeatCapacity" == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "SpecificHeatCapacity" };
        return true;
      }
      if( "Name" == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Name" };
        return true;
      }
      // The four unresolved properties are the only ones whose attribute name differs from the
      // property name: UnresolvedPropertyN maps to UnresolvedAttributeN, for N from 1 to 4.
      if( "UnresolvedProperty1" == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "UnresolvedAttribute1" };
        return true;
      }
      if( "UnresolvedProperty2" == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "UnresolvedAttribute2" };
        return true;
      }
      if( "UnresolvedProperty3" == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "UnresolvedAttribute3" };
        return true;
      }
      if( "UnresolvedProperty4" == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "UnresolvedAttribute4" };
        return true;
      }
      // Names not matched above, including any property declared on a base type, are resolved by
      // the base accessor, which also decides the return value.
      return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
    }

    /// <summary>
    /// Looks up the GeothermalSurvey entity and asks for its T1 table reference through the
    /// supplied delegate. It returns an empty array and adds nothing to the conditions, joins,
    /// parameter bindings or other-attribute lists passed in.
    /// </summary>
    protected override string[] GetPartConditionsAndParameters( string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplGeothermalSurvey>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes )
    {
      IEntityDefinition rootEntityDef = metaModel.GetEntity( "GeothermalSurvey" );
      ISimpleTableReference rootTableRef = getSimpleTableReference( "T1", rootEntityDef );
      return new string[0];
    }

    #endregion

    #region Types and constants

    /// <summary>
    /// This object defines the QueryProcessor for the GeothermalSurveyAccessor
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
    {
      /// <summary>
      /// The meta model is passed straight to the base processor, which keeps it as the Model used
      /// by every lookup below.
      /// </summary>
      public QueryProcessor(IModel metaModel)
        : base(metaModel)
      {
      }

      #region overrides from AbstractQueryProcessor

    

      #region Abstract members from AbstractQueryProcessor

      /// <summary>
      /// Derived query processors must override to return the
      /// fully qualified name of the root entity of the model.
      /// </summary>
      protected override string RootEntityTypeName
      {
        // Used by the base processor as the root entity of the query.
        get { return "GeothermalSurvey"; }
      }

      #endregion


      /// <summary>
      /// Gives the base processor the three concrete survey type names, sharing one static array
      /// across every processor instance.
      /// </summary>
      protected override String[] GetConcreteSubtypeNames()
      {
        return ms_ConcreteSubtypeNames;
      }

      #region property queries

      /// <summary>
      /// Builds the condition for the CurrentVelocity criterion against the T1 reference of
      /// GeothermalSurvey. There are three outcomes: a unary null test with no parameter, a binary
      /// comparison with exactly one parameter appended, or null for BETWEEN and NOT_BETWEEN, which
      /// add no binding.
      /// </summary>
      protected IConditional GetCurrentVelocity( GeothermalSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
      {

        IConditional predicate = null;
        ISimpleTableReference CurrentVelocityTable = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));

        // Check if the operator is IS_NULL or IS_NOT_NULL which doesn't require constraint values
        if( criteria.CurrentVelocity.Operator == PredicateOperator.IS_NULL ||
            criteria.CurrentVelocity.Operator == PredicateOperator.IS_NOT_NULL )
        {
          // IS_NULL and IS_NOT_NULL compare against no value, so the predicate has only the
          // attribute operand and parameterBindings is left unchanged.
          predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( CurrentVelocityTable.QueryEntity.GetAttribute( "CurrentVelocity" ), CurrentVelocityTable ), criteria.CurrentVelocity.Operator );
          return predicate;
        }

        // Every operator apart from the null tests and the two range operators goes down this
        // binary path.
        if( criteria.CurrentVelocity.Operator != PredicateOperator.BETWEEN && criteria.CurrentVelocity.Operator != PredicateOperator.NOT_BETWEEN )
        {
          // The parameter index is read from parameterBindings.Count before the value is added
          // just below, so the index points at the slot that value will fill. With two bindings
          // already present, this predicate uses index 2 and its value becomes entry 2.
          predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( CurrentVelocityTable.QueryEntity.GetAttribute( "CurrentVelocity" ), CurrentVelocityTable ), criteria.CurrentVelocity.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "GeothermalSurveyAccessor.QueryProcessor.GetCurrentVelocity" ) );

          if( criteria.CurrentVelocity.SetConstraintValues != null )
          {
            // When a value set is given, it is cast to double[] and bound as one value, so
            // SetConstraintValues must hold a double array or the cast throws.
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( double[] ) criteria.CurrentVelocity.SetConstraintValues ) ) );
          }
          else
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.CurrentVelocity.SingletonConstraintValue ) ) );
          }

        return predicate;
        }


        return predicate;
      }

      /// <summary>
      /// Builds the Density condition against T1 in the same way as the other numeric getters. The
      /// null tests take no parameter, other non-range operators take exactly one binding, and
      /// BETWEEN or NOT_BETWEEN give back null with no binding added.
      /// </summary>
      protected IConditional GetDensity( GeothermalSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
      {

        IConditional predicate = null;
        ISimpleTableReference DensityTable = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));

        // Check if the operator is IS_NULL or IS_NOT_NULL which doesn't require constraint values
        if( criteria.Density.Operator == PredicateOperator.IS_NULL ||
            criteria.Density.Operator == PredicateOperator.IS_NOT_NULL )
        {
          predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( DensityTable.QueryEntity.GetAttribute( "Density" ), DensityTable ), criteria.Density.Operator );
          return predicate;
        }

        // Reaching this check means the operator is not a null test. Excluding the range operators
        // keeps them away from the single-operand comparison built below.
        if( criteria.Density.Operator != PredicateOperator.BETWEEN && criteria.Density.Operator != PredicateOperator.NOT_BETWEEN )
        {
          predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( DensityTable.QueryEntity.GetAttribute( "Density" ), DensityTable ), criteria.Density.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "GeothermalSurveyAccessor.QueryProcessor.GetDensity" ) );

          if( criteria.Density.SetConstraintValues != null )
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( double[] ) criteria.Density.SetConstraintValues ) ) );
          }
          else
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Density.SingletonConstraintValue ) ) );
          }

        return predicate;
        }


        return predicate;
      }

      /// <summary>
      /// HorizontalDistance condition on T1. The new parameter's index equals the number of
      /// bindings before the call, and the value pushed right after it (an array or a single value)
      /// lands at that index.
      /// </summary>
      protected IConditional GetHorizontalDistance( GeothermalSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
      {

        IConditional predicate = null;
        ISimpleTableReference HorizontalDistanceTable = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));

        // Check if the operator is IS_NULL or IS_NOT_NULL which doesn't require constraint values
        if( criteria.HorizontalDistance.Operator == PredicateOperator.IS_NULL ||
            criteria.HorizontalDistance.Operator == PredicateOperator.IS_NOT_NULL )
        {
          predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( HorizontalDistanceTable.QueryEntity.GetAttribute( "HorizontalDistance" ), HorizontalDistanceTable ), criteria.HorizontalDistance.Operator );
          return predicate;
        }

        if( criteria.HorizontalDistance.Operator != PredicateOperator.BETWEEN && criteria.HorizontalDistance.Operator != PredicateOperator.NOT_BETWEEN )
        {
          predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( HorizontalDistanceTable.QueryEntity.GetAttribute( "HorizontalDistance" ), HorizontalDistanceTable ), criteria.HorizontalDistance.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "GeothermalSurveyAccessor.QueryProcessor.GetHorizontalDistance" ) );

          if( criteria.HorizontalDistance.SetConstraintValues != null )
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( double[] ) criteria.HorizontalDistance.SetConstraintValues ) ) );
          }
          else
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.HorizontalDistance.SingletonConstraintValue ) ) );
          }

        return predicate;
        }


        return predicate;
      }

      /// <summary>
      /// MeasuredDistance condition on T1. A unary predicate for the null tests, otherwise a binary
      /// comparison with one appended binding, or null with no binding for the range operators.
      /// </summary>
      protected IConditional GetMeasuredDistance( GeothermalSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
      {

        IConditional predicate = null;
        ISimpleTableReference MeasuredDistanceTable = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));

        // Check if the operator is IS_NULL or IS_NOT_NULL which doesn't require constraint values
        if( criteria.MeasuredDistance.Operator == PredicateOperator.IS_NULL ||
            criteria.MeasuredDistance.Operator == PredicateOperator.IS_NOT_NULL )
        {
          predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( MeasuredDistanceTable.QueryEntity.GetAttribute( "MeasuredDistance" ), MeasuredDistanceTable ), criteria.MeasuredDistance.Operator );
          return predicate;
        }

        if( criteria.MeasuredDistance.Operator != PredicateOperator.BETWEEN && criteria.MeasuredDistance.Operator != PredicateOperator.NOT_BETWEEN )
        {
          predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( MeasuredDistanceTable.QueryEntity.GetAttribute( "MeasuredDistance" ), MeasuredDistanceTable ), criteria.MeasuredDistance.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "GeothermalSurveyAccessor.QueryProcessor.GetMeasuredDistance" ) );

          if( criteria.MeasuredDistance.SetConstraintValues != null )
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( double[] ) criteria.MeasuredDistance.SetConstraintValues ) ) );
          }
          else
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.MeasuredDistance.SingletonConstraintValue ) ) );
          }

        return predicate;
        }


        return predicate;
      }

      /// <summary>
      /// SpecificHeatCapacity condition on T1. The parameter is typed DOUBLE, and its value comes
      /// from SetConstraintValues cast to double[] when that is set, or from
      /// SingletonConstraintValue otherwise.
      /// </summary>
      protected IConditional GetSpecificHeatCapacity( GeothermalSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
      {

        IConditional predicate = null;
        ISimpleTableReference SpecificHeatCapacityTable = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));

        // Check if the operator is IS_NULL or IS_NOT_NULL which doesn't require constraint values
        if( criteria.SpecificHeatCapacity.Operator == PredicateOperator.IS_NULL ||
            criteria.SpecificHeatCapacity.Operator == PredicateOperator.IS_NOT_NULL )
        {
          predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( SpecificHeatCapacityTable.QueryEntity.GetAttribute( "SpecificHeatCapacity" ), SpecificHeatCapacityTable ), criteria.SpecificHeatCapacity.Operator );
          return predicate;
        }

        if( criteria.SpecificHeatCapacity.Operator != PredicateOperator.BETWEEN && criteria.SpecificHeatCapacity.Operator != PredicateOperator.NOT_BETWEEN )
        {
          predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( SpecificHeatCapacityTable.QueryEntity.GetAttribute( "SpecificHeatCapacity" ), SpecificHeatCapacityTable ), criteria.SpecificHeatCapacity.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "GeothermalSurveyAccessor.QueryProcessor.GetSpecificHeatCapacity" ) );

          if( criteria.SpecificHeatCapacity.SetConstraintValues != null )
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( double[] ) criteria.SpecificHeatCapacity.SetConstraintValues ) ) );
          }
          else
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.SpecificHeatCapacity.SingletonConstraintValue ) ) );
          }

        return predicate;
        }


        return predicate;
      }

      /// <summary>
      /// Temperature condition on T1. Null checks skip parameters; other non-range operators claim
      /// index parameterBindings.Count and then append exactly one value.
      /// </summary>
      protected IConditional GetTemperature( GeothermalSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
      {

        IConditional predicate = null;
        ISimpleTableReference TemperatureTable = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));

        // Check if the operator is IS_NULL or IS_NOT_NULL which doesn't require constraint values
        if( criteria.Temperature.Operator == PredicateOperator.IS_NULL ||
            criteria.Temperature.Operator == PredicateOperator.IS_NOT_NULL )
        {
          predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( TemperatureTable.QueryEntity.GetAttribute( "Temperature" ), TemperatureTable ), criteria.Temperature.Operator );
          return predicate;
        }

        if( criteria.Temperature.Operator != PredicateOperator.BETWEEN && criteria.Temperature.Operator != PredicateOperator.NOT_BETWEEN )
        {
          predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( TemperatureTable.QueryEntity.GetAttribute( "Temperature" ), TemperatureTable ), criteria.Temperature.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "GeothermalSurveyAccessor.QueryProcessor.GetTemperature" ) );

          if( criteria.Temperature.SetConstraintValues != null )
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( double[] ) criteria.Temperature.SetConstraintValues ) ) );
          }
          else
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Temperature.SingletonConstraintValue ) ) );
          }

        return predicate;
        }


        return predicate;
      }

      /// <summary>
      /// ThermalConductivity condition on T1. It follows the same three-way split on the operator
      /// as the other attribute getters and produces at most one predicate and at most one binding.
      /// </summary>
      protected IConditional GetThermalConductivity( GeothermalSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
      {

        IConditional predicate = null;
        ISimpleTableReference ThermalConductivityTable = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));

        // Check if the operator is IS_NULL or IS_NOT_NULL which doesn't require constraint values
        if( criteria.ThermalConductivity.Operator == PredicateOperator.IS_NULL ||
            criteria.ThermalConductivity.Operator == PredicateOperator.IS_NOT_NULL )
        {
          predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( ThermalConductivityTable.QueryEntity.GetAttribute( "ThermalConductivity" ), ThermalConductivityTable ), criteria.ThermalConductivity.Operator );
          return predicate;
        }

        if( criteria.ThermalConductivity.Operator != PredicateOperator.BETWEEN && criteria.ThermalConductivity.Operator != PredicateOperator.NOT_BETWEEN )
        {
          predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( ThermalConductivityTable.QueryEntity.GetAttribute( "ThermalConductivity" ), ThermalConductivityTable ), criteria.ThermalConductivity.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "GeothermalSurveyAccessor.QueryProcessor.GetThermalConductivity" ) );

          if( criteria.ThermalConductivity.SetConstraintValues != null )
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( double[] ) criteria.ThermalConductivity.SetConstraintValues ) ) );
          }
          else
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.ThermalConductivity.SingletonConstraintValue ) ) );
          }

        return predicate;
        }


        return predicate;
      }

      /// <summary>
      /// UCoeff condition on T1. Calling it with BETWEEN or NOT_BETWEEN returns null without
      /// touching parameterBindings, so the binding count stays the same.
      /// </summary>
      protected IConditional GetUCoeff( GeothermalSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
      {

        IConditional predicate = null;
        ISimpleTableReference UCoeffTable = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));

        // Check if the operator is IS_NULL or IS_NOT_NULL which doesn't require constraint values
        if( criteria.UCoeff.Operator == PredicateOperator.IS_NULL ||
            criteria.UCoeff.Operator == PredicateOperator.IS_NOT_NULL )
        {
          predicate = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( UCoeffTable.QueryEntity.GetAttribute( "UCoeff" ), UCoeffTable ), criteria.UCoeff.Operator );
          return predicate;
        }

        if( criteria.UCoeff.Operator != PredicateOperator.BETWEEN && criteria.UCoeff.Operator != PredicateOperator.NOT_BETWEEN )
        {
          predicate = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( UCoeffTable.QueryEntity.GetAttribute( "UCoeff" ), UCoeffTable ), criteria.UCoeff.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "GeothermalSurveyAccessor.QueryProcessor.GetUCoeff" ) );

          if( criteria.UCoeff.SetConstraintValues != null )
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( double[] ) criteria.UCoeff.SetConstraintValues ) ) );
          }
          else
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.UCoeff.SingletonConstraintValue ) ) );
          }

        return predicate;
        }


        return predicate;
      }
      #endregion

      /// <summary>
      /// The primary key is a single attribute operand, the Name attribute of GeothermalSurvey on
      /// table reference T1.
      /// </summary>
      public override IOperand[] GetPrimaryKeyAttributes()
      {
        IEntityDefinition JtRootEntityDef = Model.GetEntity("GeothermalSurvey");
        ISimpleTableReference JtRootTableRef = GetSimpleTableReference("T1", JtRootEntityDef);
        // Builds the operand from the entity definition itself, whereas the property getters read
        // the attribute through the table reference's QueryEntity.
        return new IOperand[]{StarfishQueryFactory.CreateAttributeOperand(JtRootEntityDef.GetAttribute("Name"), JtRootTableRef)};
      }
      /// <summary>
      /// Adds the conditions and orderings requested by the criteria for each
      /// survey attribute, then lets the base processor add its own.
      /// </summary>
      public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
      {
        IStructuredQueryFactory _queryFactory = new StructuredQueryFactory();

        // The cast requires criteria of the survey accessor's own QueryCriteria type; any other
        // AbstractQueryCriteria throws InvalidCastException here.
        GeothermalSurveyAccessor.QueryCriteria criteria = (GeothermalSurveyAccessor.QueryCriteria)xcriteria;

        bool status = false;

        // This default is always overwritten by the base call at the end, so the method's result
        // is whatever the base processor reports.
        status = true; // default of success

        // build conditions 
        if( criteria.MeasuredDistance != null )
        {
          // A criterion object may carry only an ordering. Its condition is built only when an
          // operator is set, while the ordering below is applied whenever the criterion object
          // exists.
          if( criteria.MeasuredDistance.Operator != null )
          {
            AddIfNonNull( conditions, GetMeasuredDistance( criteria, parameterBindings ) );
          }

          // Ordering uses the same T1 reference of GeothermalSurvey as the condition, with the
          // criterion's Ordering and OrderRank decided elsewhere.
          ISimpleTableReference MeasuredDistanceT1 = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(MeasuredDistanceT1.QueryEntity.GetAttribute("MeasuredDistance"), MeasuredDistanceT1), criteria.MeasuredDistance.Ordering, criteria.MeasuredDistance.OrderRank);

        }
        // Properties are visited in a fixed order (MeasuredDistance, HorizontalDistance,
        // Temperature, CurrentVelocity, UCoeff, ThermalConductivity, Density,
        // SpecificHeatCapacity). That order fixes the order of parameter indexes and bindings, so
        // reordering these blocks changes which index each value gets.
        if( criteria.HorizontalDistance != null )
        {
          if( criteria.HorizontalDistance.Operator != null )
          {
            AddIfNonNull( conditions, GetHorizontalDistance( criteria, parameterBindings ) );
          }

          ISimpleTableReference HorizontalDistanceT1 = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(HorizontalDistanceT1.QueryEntity.GetAttribute("HorizontalDistance"), HorizontalDistanceT1), criteria.HorizontalDistance.Ordering, criteria.HorizontalDistance.OrderRank);

        }
        if( criteria.Temperature != null )
        {
          if( criteria.Temperature.Operator != null )
          {
            AddIfNonNull( conditions, GetTemperature( criteria, parameterBindings ) );
          }

          ISimpleTableReference TemperatureT1 = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(TemperatureT1.QueryEntity.GetAttribute("Temperature"), TemperatureT1), criteria.Temperature.Ordering, criteria.Temperature.OrderRank);

        }
        if( criteria.CurrentVelocity != null )
        {
          if( criteria.CurrentVelocity.Operator != null )
          {
            AddIfNonNull( conditions, GetCurrentVelocity( criteria, parameterBindings ) );
          }

          ISimpleTableReference CurrentVelocityT1 = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(CurrentVelocityT1.QueryEntity.GetAttribute("CurrentVelocity"), CurrentVelocityT1), criteria.CurrentVelocity.Ordering, criteria.CurrentVelocity.OrderRank);

        }
        if( criteria.UCoeff != null )
        {
          if( criteria.UCoeff.Operator != null )
          {
            AddIfNonNull( conditions, GetUCoeff( criteria, parameterBindings ) );
          }

          ISimpleTableReference UCoeffT1 = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(UCoeffT1.QueryEntity.GetAttribute("UCoeff"), UCoeffT1), criteria.UCoeff.Ordering, criteria.UCoeff.OrderRank);

        }
        if( criteria.ThermalConductivity != null )
        {
          if( criteria.ThermalConductivity.Operator != null )
          {
            AddIfNonNull( conditions, GetThermalConductivity( criteria, parameterBindings ) );
          }

          ISimpleTableReference ThermalConductivityT1 = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(ThermalConductivityT1.QueryEntity.GetAttribute("ThermalConductivity"), ThermalConductivityT1), criteria.ThermalConductivity.Ordering, criteria.ThermalConductivity.OrderRank);

        }
        if( criteria.Density != null )
        {
          if( criteria.Density.Operator != null )
          {
            AddIfNonNull( conditions, GetDensity( criteria, parameterBindings ) );
          }

          ISimpleTableReference DensityT1 = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(DensityT1.QueryEntity.GetAttribute("Density"), DensityT1), criteria.Density.Ordering, criteria.Density.OrderRank);

        }
        if( criteria.SpecificHeatCapacity != null )
        {
          if( criteria.SpecificHeatCapacity.Operator != null )
          {
            AddIfNonNull( conditions, GetSpecificHeatCapacity( criteria, parameterBindings ) );
          }

          ISimpleTableReference SpecificHeatCapacityT1 = GetSimpleTableReference("T1", Model.GetEntity("GeothermalSurvey"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(SpecificHeatCapacityT1.QueryEntity.GetAttribute("SpecificHeatCapacity"), SpecificHeatCapacityT1), criteria.SpecificHeatCapacity.Ordering, criteria.SpecificHeatCapacity.OrderRank);

        }
        // The base processor runs last, so any conditions and bindings it adds come after the
        // survey-specific ones, and its result becomes this method's return value.
        status = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
        return status;
      }
      #endregion


      #region private data members

      /// <summary>
      /// Must list the same three names as IsCompatibleRootPart and the compatible-accessor map.
      /// </summary>
      private static string[] ms_ConcreteSubtypeNames = new string[] {"BoreholeGeothermalSurvey", "FlowlineGeothermalSurvey", "SeawaterGeothermalSurvey"};
      #endregion
    }
    #endregion

    #region private data members

    /// <summary>
    /// Written only through Interlocked.CompareExchange in CompatibleImplAccessors, and never reset
    /// once set.
    /// </summary>
    private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplGeothermalSurvey>>> m_CompatibleImplAccessors;

    /// <summary>
    /// Shared by all instances and created once when the type is initialised.
    /// </summary>
    private static StringDataModelType ms_DataModelType = new StringDataModelType( "GeothermalSurvey" );

    #endregion
  }
}
