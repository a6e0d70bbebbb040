/*
 * Maps Forchheimer completion model impls onto the completion-model element of the data store: it
 * creates impls, says which stored attribute holds each domain property, and builds queries over
 * that element. The accessor also answers for the completion model and model item interfaces, and
 * those explicit interface calls forward to its own GetImpl, HasImpl and MakeNewImpl. An impl
 * built from a root part is registered in the impl cache and given a facade at once. Removal goes
 * through the ImplRemoving event, so the facade accessor can cancel it. The nested QueryProcessor
 * turns criteria on coefficients A and F into conditions, parameter bindings and orderings, then
 * lets the base processor add its own, all against the table alias "referer".
 */
#region using
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using PredicateOperator = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator;
using System.ComponentModel;
#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [Description( "<b>ForchheimerCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplForchheimerCompletionModel mapped to the Seabed data store." )]
  [ExcludeFromCodeCoverage]
  [SuppressMessage( "Gendarme.Rules.Maintainability.ComplexMethodsShouldBeReviewed", "ComplexConditionRule" /* Condition has 5 or more operators */ )]
  [SuppressMessage( "Gendarme.Rules.Maintainability.ComplexMethodsShouldBeReviewed", "ComplexMethodRule" /* We define the complexity of a method as the sum of NPath of all blocks */ )]
  [SuppressMessage( "Gendarme.Rules.Maintainability.ComplexMethodsShouldBeReviewed", "CyclomaticComplexityRule" /* You are doing too many things at once in the block */ )]
  [SuppressMessage( "Gendarme.Rules.Maintainability.ComplexMethodsShouldBeReviewed", "LongMethodRule" /* Review methods closely to determine that line length does not detract from readability */ )]
  [SuppressMessage( "Gendarme.Rules.Maintainability.ComplexMethodsShouldBeReviewed", "MethodWithTooManyParametersRule" /* Method has too many parameters. Consider changing Parameters to Properties */ )]
  [SuppressMessage( "Gendarme.Rules.Maintainability.ComplexMethodsShouldBeReviewed", "TryCatchThrowRule" /* Usage of 'throw' can probably be replace by a call to another method. */ )]
  public class ForchheimerCompletionModelSeabedImplAccessor : ImplAccessor<IImplForchheimerCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    /// <summary>
    /// Returns the single static instance keyed on the completion-model element name, so every
    /// accessor of this type reports the same data model type.
    /// </summary>
    protected override StringDataModelType DataModelType
    {
      get
      {
        return ms_StringDataModelType;
      }
    }

    /// <summary>
    /// Gives code in the same assembly internal access to the base OnImplRemoving for a Forchheimer
    /// impl, and returns whatever the base returns.
    /// </summary>
    [SuppressMessage( "Gendarme.Rules.Suspicious", "InconsistentNamingRule" /* Public methods start with an upper case */ )]
    internal bool OnImplRemoving( IImplForchheimerCompletionModel impl )
    {
      return base.OnImplRemoving( impl );
    }

    #region methods
    /// <summary>
    /// The constructor is private, so this is the only way in. Each call builds a new accessor, and
    /// that accessor hooks up its own removal handler.
    /// </summary>
    internal static ForchheimerCompletionModelSeabedImplAccessor Create( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
    {
      return new ForchheimerCompletionModelSeabedImplAccessor( dataSource, host, associationService );
    }
    /// <summary>
    /// The typed GetImpl result is returned as the wider model item interface, so callers that use
    /// that interface get the same impl object.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl( DurableId id )
    {
      return GetImpl( id );
    }

    IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.GetImpl( DurableId id )
    {
      return GetImpl( id );
    }

    /// <summary>
    /// Every property handled here lives on the root part, so partName is null and the list holds
    /// exactly one attribute. For example, COEFFICIENT_F gives null, {COEFFICIENT_F} and true. Any
    /// other name falls through to the base, which decides for inherited properties and sets both
    /// out values.
    /// </summary>
    protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName, out IList<string> attributeNames )
    {
      #region InupdatableDefaultAttributes
      if ( PropertyNames.NAME == propertyName )
      {
        partName = null;
        attributeNames = new string[] {AttributeNames.NAME};
        return true;
      }

      // The model id property maps to the ID attribute, the same attribute that
      // QueryProcessor.GetPrimaryKeyAttributes returns as the key.
      if ( PropertyNames.COMPLETION_MODEL_ID == propertyName )
      {
        partName = null;
        attributeNames = new string[] {AttributeNames.ID};
        return true;
      }

      #endregion
      #region CalculatedAttributes
      // The calculated values (coefficients, model error, timestamp, units system and well name)
      // are stored as plain root attributes, the same as the name and id above.
      if ( PropertyNames.COEFFICIENT_A == propertyName )
      {
        partName = null;
        attributeNames = new string[] {AttributeNames.COEFFICIENT_A};
        return true;
      }

      if ( PropertyNames.COEFFICIENT_F == propertyName )
      {
        partName = null;
        attributeNames = new string[] {AttributeNames.COEFFICIENT_F};
        return true;
      }

      if ( PropertyNames.MODEL_ERROR == propertyName )
      {
        partName = null;
        attributeNames = new string[] {AttributeNames.MODEL_ERROR};
        return true;
      }

      if ( PropertyNames.TIMESTAMP == propertyName )
      {
        partName = null;
        attributeNames = new string[] {AttributeNames.TIMESTAMP};
        return true;
      }

      if ( PropertyNames.UNITS_SYSTEM == propertyName )
      {
        partName = null;
        attributeNames = new string[] {AttributeNames.UNITS_SYSTEM};
        return true;
      }

      if ( PropertyNames.WELL_this_NAME == propertyName )
      {
        partName = null;
        attributeNames = new string[] {AttributeNames.WELL_this_NAME};
        return true;
      }

      #endregion
      return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
    }

    /// <summary>
    /// Both return paths give an empty array for every part name, including null or empty. This
    /// accessor therefore adds no part-specific conditions, joins or parameters.
    /// </summary>
    protected override string[] GetPartConditionsAndParameters(
        string partName,
        IModel metaModel,
        IStructuredQueryFactory queryFactory,
        GetSimpleTableReference getSimpleTableReference,
        IDictionary<string, ISimpleTableReference> tableReferences,
        IList<IValueOperand> parameterBindings,
        IList<IConditional> conditions,
        IList<IJoinedTableReference> joins,
        IList<string> otherAttributes )
    {
      IEntityDefinition entity = metaModel.GetEntity( EntityNames.elem_COMPLETION_MODEL );
      ISimpleTableReference referer = getSimpleTableReference( "referer", entity );

      if ( string.IsNullOrEmpty( partName ) )
      {
        return new string[0];
      }

      return new string[0];
    }

    bool IAbstractEntityImplAccessor<IImplCompletionModel>.HasImpl( DurableId id )
    {
      return HasImpl( id );
    }

    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl( DurableId id )
    {
      return HasImpl( id );
    }

    /// <summary>
    /// If a facade exists for the impl being removed, its facade accessor gets a veto, and a false
    /// result from OnFacadeDeleting cancels the removal. The cast through object makes the facade
    /// accessor the typed Forchheimer accessor, and it throws InvalidCastException if the host
    /// returns another accessor type.
    /// </summary>
    private void impl_Removing( object sender, ImplDeletingEventArgs<IImplForchheimerCompletionModel> impl_RemovingEventArguments )
    {
      ForchheimerCompletionModel facade = Host.Admin.ToFacade<ForchheimerCompletionModel>( impl_RemovingEventArguments.Impl );
      Accessor<ForchheimerCompletionModel, IImplForchheimerCompletionModel> facadeAccessor = (Accessor<ForchheimerCompletionModel, IImplForchheimerCompletionModel>)(object)Host.Admin.GetFacadeAccessor( impl_RemovingEventArguments.Impl );

      // When no facade exists, the removal goes ahead without asking the facade accessor.
      if ( facade != null && !facadeAccessor.OnFacadeDeleting( facade ) )
      {
        impl_RemovingEventArguments.SetCancelled();
      }
    }

    /// <summary>
    /// Forwards to the typed root-part overload, so the completion model interface gets the same
    /// cache registration and facade creation.
    /// </summary>
    IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.MakeNewImpl( IDictionaryObjectEx rootPart )
    {
      return MakeNewImpl( rootPart );
    }

    /// <summary>
    /// This overload only constructs the impl from its init value pairs. It does not register the
    /// impl in ImplCache or create a facade itself.
    /// </summary>
    protected override IImplForchheimerCompletionModel MakeNewImpl( object[] initValuePairs )
    {
      return new ForchheimerCompletionModelSeabedImpl( Cache, this, DataSource, initValuePairs );
    }

    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl( IDictionaryObjectEx rootPart )
    {
      return MakeNewImpl( rootPart );
    }

    /// <summary>
    /// The cast to IDictionaryObject throws if the root part does not implement it. The impl is
    /// registered in ImplCache before ToFacade runs, and the facade that ToFacade returns is thrown
    /// away.
    /// </summary>
    protected override IImplForchheimerCompletionModel MakeNewImpl( IDictionaryObjectEx rootPart )
    {
      IImplForchheimerCompletionModel impl = new ForchheimerCompletionModelSeabedImpl( Cache, this, DataSource, (IDictionaryObject)rootPart );
      ImplCache.Register( impl );

      // Query boost instantiation of ForchheimerCompletionModel facade
      Host.Admin.ToFacade<ForchheimerCompletionModel>( impl );

      return impl;
    }

    /// <summary>
    /// Each call builds a new QueryProcessor over the meta model it is given.
    /// </summary>
    protected override AbstractQueryProcessor MakeQueryProcessor( IModel metaModel )
    {
      return new QueryProcessor( metaModel );
    }

    #endregion

    /// <summary>
    /// Subscribing here means every accessor made by Create sends each impl removal through
    /// impl_Removing and its facade veto.
    /// </summary>
    private ForchheimerCompletionModelSeabedImplAccessor( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
      : base( dataSource, host, associationService )
    {
      ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplForchheimerCompletionModel>>( impl_Removing );
    }

    /// <summary>
    /// Deletes an impl requested by an impl (e.g. a composite model's parts collection) because it's the impl's (e.g. the parts collection's) parent
    /// which is being deleted directly by the client.
    /// </summary>
    /// <param name="impl">The impl to delete.</param>
    /// <returns>Whether the indirect delete was performed successfully.</returns>
    public override bool DeleteImpl( IImplForchheimerCompletionModel impl )
    {
      // The && chain runs in order and stops at the first false. An impl that is not IsGood fails
      // without touching storage. If the impl's own Delete fails, base.DeleteImpl is skipped. The
      // cast throws InvalidCastException for impls of any other class.
      return impl.IsGood &&

             ((ForchheimerCompletionModelSeabedImpl)impl).Delete() &&

             base.DeleteImpl( impl );
    }

    #region nested classes
    /// <summary>
    /// Extends the completion model query processor with filtering and ordering on the coefficient
    /// A and F attributes.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [SuppressMessage( "Gendarme.Rules.Maintainability.ComplexMethodsShouldBeReviewed", "ComplexConditionRule" /* Condition has 5 or more operators */ )]
    [SuppressMessage( "Gendarme.Rules.Maintainability.ComplexMethodsShouldBeReviewed", "ComplexMethodRule" /* We define the complexity of a method as the sum of NPath of all blocks */ )]
    [SuppressMessage( "Gendarme.Rules.Maintainability.ComplexMethodsShouldBeReviewed", "CyclomaticComplexityRule" /* You are doing too many things at once in the block */ )]
    [SuppressMessage( "Gendarme.Rules.Maintainability.ComplexMethodsShouldBeReviewed", "LongMethodRule" /* Review methods closely to determine that line length does not detract from readability */ )]
    [SuppressMessage( "Gendarme.Rules.Maintainability.ComplexMethodsShouldBeReviewed", "MethodWithTooManyParametersRule" /* Method has too many parameters. Consider changing Parameters to Properties */ )]
    [SuppressMessage( "Gendarme.Rules.Maintainability.ComplexMethodsShouldBeReviewed", "TryCatchThrowRule" /* Usage of 'throw' can probably be replace by a call to another method. */ )]
    internal class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
    {
      #region methods
      /// <summary>
      /// Has three outcomes. IS_NULL and IS_NOT_NULL give a unary predicate and bind no parameter.
      /// BETWEEN and NOT_BETWEEN give null, which MakeQueryFromCriteria's AddIfNonNull then skips.
      /// Any other operator gives a binary predicate against a new double parameter.
      /// </summary>
      [SuppressMessage( "Gendarme.Rules.Correctness", "MethodCanBeMadeStaticRule" /* Cannot be static because some code calls through the mutator object */ )]
      protected IConditional GetCoefficientA( ForchheimerCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
      {
        IConditional conditional = null;
        ISimpleTableReference referer = GetSimpleTableReference( "referer", Model.GetEntity( EntityNames.elem_COMPLETION_MODEL ) );

        if ( criteria.CoefficientA.Operator == PredicateOperator.IS_NULL ||

             criteria.CoefficientA.Operator == PredicateOperator.IS_NOT_NULL )
        {
          conditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( referer.QueryEntity.GetAttribute( AttributeNames.COEFFICIENT_A ), referer ), criteria.CoefficientA.Operator );

          return conditional;
        }

        if ( criteria.CoefficientA.Operator != PredicateOperator.BETWEEN &&

             criteria.CoefficientA.Operator != PredicateOperator.NOT_BETWEEN )
        {
          // The parameter index is read from parameterBindings.Count before the value is added, so
          // the operand and its binding share a position. For example, with 2 bindings already
          // present, the operand gets index 2 and the value becomes the third entry.
          conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( referer.QueryEntity.GetAttribute( AttributeNames.COEFFICIENT_A ), referer ),
                                                                    criteria.CoefficientA.Operator,
                                                                    StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "Coefficient A" ) );

          // If set constraint values are present, the whole array is bound as one value, and the
          // cast to double[] throws for any other array type. Otherwise the single constraint
          // value is bound.
          if ( criteria.CoefficientA.SetConstraintValues != null )
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (double[])criteria.CoefficientA.SetConstraintValues ) ) );
          }
          else
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.CoefficientA.SingletonConstraintValue ) ) );
          }

          return conditional;
        }

        return conditional;
      }

      /// <summary>
      /// Uses the same three outcomes and the same parameter indexing as GetCoefficientA, but
      /// against the COEFFICIENT_F attribute and criteria.CoefficientF.
      /// </summary>
      [SuppressMessage( "Gendarme.Rules.Correctness", "MethodCanBeMadeStaticRule" /* Cannot be static because some code calls through the mutator object */ )]
      protected IConditional GetCoefficientF( ForchheimerCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
      {
        IConditional conditional = null;
        ISimpleTableReference referer = GetSimpleTableReference( "referer", Model.GetEntity( EntityNames.elem_COMPLETION_MODEL ) );

        if ( criteria.CoefficientF.Operator == PredicateOperator.IS_NULL ||

             criteria.CoefficientF.Operator == PredicateOperator.IS_NOT_NULL )
        {
          conditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( referer.QueryEntity.GetAttribute( AttributeNames.COEFFICIENT_F ), referer ), criteria.CoefficientF.Operator );

          return conditional;
        }

        if ( criteria.CoefficientF.Operator != PredicateOperator.BETWEEN &&

             criteria.CoefficientF.Operator != PredicateOperator.NOT_BETWEEN )
        {
          conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( referer.QueryEntity.GetAttribute( AttributeNames.COEFFICIENT_F ), referer ),
                                                                    criteria.CoefficientF.Operator,
                                                                    StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "Coefficient A" ) );

          if ( criteria.CoefficientF.SetConstraintValues != null )
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (double[])criteria.CoefficientF.SetConstraintValues ) ) );
          }
          else
          {
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.CoefficientF.SingletonConstraintValue ) ) );
          }

          return conditional;
        }

        return conditional;
      }

      /// <summary>
      /// Returns the shared static array, which holds only the completion-model element.
      /// </summary>
      protected override string[] GetConcreteSubtypeNames()
      {
        return ms_ConcreteSubtypeNames;
      }

      /// <summary>
      /// The key is a single operand, the ID attribute seen through the "referer" alias that the
      /// coefficient conditions also use.
      /// </summary>
      public override IOperand[] GetPrimaryKeyAttributes()
      {
        IEntityDefinition element = Model.GetEntity( EntityNames.elem_COMPLETION_MODEL );
        ISimpleTableReference referer = GetSimpleTableReference( "referer", element );

        return new IOperand[] {StarfishQueryFactory.CreateAttributeOperand( element.GetAttribute( AttributeNames.ID ), referer )};
      }

      /// <summary>
      /// Constructs a query from a <see cref="ForchheimerCompletionModelAccessor.QueryCriteria"/> specification.
      /// </summary>
      /// <remarks>
      /// <para>
      ///   This method has public visibility so we can build queries in tests without actually instantiating the accessors,
      ///   hooking them into the domain, etc.
      /// </para>
      /// </remarks>
      public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings )
      {
        IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

        // Throws InvalidCastException if the criteria object is not the Forchheimer criteria type.
        ForchheimerCompletionModelAccessor.QueryCriteria criteria = (ForchheimerCompletionModelAccessor.QueryCriteria)xcriteria;

        // This starting value is overwritten by the base call below, so the method returns the
        // base result.
        bool errorEncountered = true;

        #region Attribute Mutators
        #region INSERT INUPDATABLE ATTRIBUTES MUTATORS HERE

        // A null coefficient criterion adds nothing. A criterion with a null operator still hands
        // its ordering and rank to AddOrderingIfNotNone but adds no condition. Coefficient A is
        // processed before F, so A's parameter binding, if any, comes first.
        if ( criteria.CoefficientA != null )
        {
          if ( criteria.CoefficientA.Operator != null )
          {
            AddIfNonNull( conditions, GetCoefficientA( criteria, parameterBindings ) );
          }

          ISimpleTableReference referer = GetSimpleTableReference( "referer", Model.GetEntity( EntityNames.elem_COMPLETION_MODEL ) );

          AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( referer.QueryEntity.GetAttribute( AttributeNames.COEFFICIENT_A ), referer ),
                                criteria.CoefficientA.Ordering,
                                criteria.CoefficientA.OrderRank );
        }

        if ( criteria.CoefficientF != null )
        {
          if ( criteria.CoefficientF.Operator != null )
          {
            AddIfNonNull( conditions, GetCoefficientF( criteria, parameterBindings ) );
          }

          ISimpleTableReference referer = GetSimpleTableReference( "referer", Model.GetEntity( EntityNames.elem_COMPLETION_MODEL ) );

          AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( referer.QueryEntity.GetAttribute( AttributeNames.COEFFICIENT_F ), referer ),
                                criteria.CoefficientF.Ordering,
                                criteria.CoefficientF.OrderRank );
        }

        #endregion
        #endregion

        // The base adds its own conditions after these, so any parameters it binds get indices
        // that follow the coefficient bindings.
        errorEncountered = base.MakeQueryFromCriteria( xcriteria, conditions, parameterBindings );

        // Once the base has run, the "referer" entry is replaced with a new simple table reference
        // for the completion-model element.
        TableReferences["referer"] = StarfishQueryFactory.CreateSimpleTableReference( Model.GetEntity( EntityNames.elem_COMPLETION_MODEL ), "referer" );
        
        IEntityDefinition entity = Model.GetEntity( EntityNames.elem_COMPLETION_MODEL );
        ISimpleTableReference referer2 = GetSimpleTableReference( "referer", entity );

        return errorEncountered;
      }

      #endregion

      #region constructors
      public QueryProcessor( IModel metaModel )
        : base( metaModel )
      {
      }
      #endregion

      #region properties
      /// <summary>
      /// The root entity is the completion-model element, the same entity the "referer" alias
      /// points at throughout this processor.
      /// </summary>
      protected override string RootEntityTypeName
      {
        get
        {
          return EntityNames.elem_COMPLETION_MODEL;
        }
      }
      #endregion

      #region variables
      /// <summary>
      /// Holds exactly one subtype name, so queries cover only the completion-model element.
      /// </summary>
      private static string[] ms_ConcreteSubtypeNames =
      {
        EntityNames.elem_COMPLETION_MODEL,
      };
      #endregion
    }
    #endregion

    /// <summary>
    /// Built once per type and shared by every accessor through DataModelType.
    /// </summary>
    private static readonly StringDataModelType ms_StringDataModelType = new StringDataModelType( EntityNames.elem_COMPLETION_MODEL );
  }
}
