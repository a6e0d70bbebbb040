/*
 * Maps BoundaryPair domain properties onto attributes of the main-loop bundle boundary pair entity
 * in the Seabed store, and creates, removes, deletes and queries the matching
 * BoundaryPairSeabedImpl objects. Create builds the accessor, whose constructor subscribes a
 * handler to ImplRemoving so that the facade accessor can veto a removal started through OnRemove.
 * GetPartAndAttributeForProperty turns a property name into an attribute name, and the nested
 * QueryProcessor turns criteria into query predicates on those attributes. The two explicit
 * interface implementations let callers that hold only the named-item or model-item view get, test
 * for and make boundary pairs through the same typed members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using PredicateOperator = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// <b>BoundaryPairSeabedImplAccessor</b> is the implementation accessor for IImplBoundaryPair mapped to the Seabed data store.
  /// </summary>
  public partial class BoundaryPairSeabedImplAccessor : ImplAccessor<IImplBoundaryPair>,
    IAbstractEntityImplAccessor<IImplNamedItem>,
    IAbstractEntityImplAccessor<IImplModelItem>
  {
    #region class-level mappings

    /// <summary>
    /// Shared by every instance; DataModelType returns it to identify this accessor's data model
    /// type as "BoundaryPair".
    /// </summary>
    private static readonly StringDataModelType sm_dataModelType_1 = new StringDataModelType( "BoundaryPair" );

    protected override StringDataModelType DataModelType
    {
      get { return sm_dataModelType_1; }
    }

    #endregion

    /// <summary>
    /// Private, so instances come only from Create; the handler stays subscribed for the accessor's
    /// lifetime, so each removal raised through this accessor is offered to OnImplRemovingHandler
    /// for veto.
    /// </summary>
    private BoundaryPairSeabedImplAccessor( OdtDataSource dataSource, IDomainObjectHost host,
                                            IDomainObjectAssociationService<AbstractDOGObject> associationService )
      : base( dataSource, host, associationService )
    {
      ImplRemoving += OnImplRemovingHandler;
    }

    #region Static factory creator method

    /// <summary>
    /// Internal factory; it passes its arguments straight to the private constructor, so the
    /// removal handler is wired on every instance it returns.
    /// </summary>
    internal static BoundaryPairSeabedImplAccessor Create( OdtDataSource odtDataSource, IDomainObjectHost host,
                                                           IDomainObjectAssociationService<AbstractDOGObject>
                                                             associationService )
    {
      return new BoundaryPairSeabedImplAccessor( odtDataSource, host, associationService );
    }

    #endregion

    #region IAbstractEntityImplAccessor<IImplModelItem> Members

    /// <summary>
    /// Forwards to the typed GetImpl; the result converts implicitly because IImplBoundaryPair must
    /// be assignable to IImplModelItem for this to compile.
    /// </summary>
    IImplModelItem
      IAbstractEntityImplAccessor<IImplModelItem>.GetImpl( DurableId id )
    {
      return GetImpl( id );
    }

    #endregion

    #region IAbstractEntityImplAccessor<IImplNamedItem> Members

    /// <summary>
    /// Same forwarding as the model-item view, exposing the boundary pair through the named-item
    /// interface.
    /// </summary>
    IImplNamedItem
      IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl( DurableId id )
    {
      return GetImpl( id );
    }

    #endregion

    /// <summary>
    /// Internal entry point for a removal; it returns the base OnImplRemoving result, which the
    /// subscribed handler can turn into a refusal by cancelling.
    /// </summary>
    internal bool OnRemove( IImplBoundaryPair impl )
    {
      return OnImplRemoving( impl );
    }

    /// <summary>
    /// Each recognised property maps to exactly one attribute with a null part name, and the method
    /// returns true; names are compared with ordinal, case-sensitive string equality, and any other
    /// name falls to the base mapping. For example, BEANSIZE gives attributeNames containing only
    /// MainLoopBundleBoundaryPairBeanSize.
    /// </summary>
    protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName,
                                                            out IList<string> attributeNames )
    {
      if ( BoundaryPairAccessor.BEANSIZE == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairBeanSize};
        return true;
      }
      if ( BoundaryPairAccessor.BUNDLESEAGAP == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairBundleSeaGap};
        return true;
      }
      if ( BoundaryPairAccessor.COMMENT == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairComment};
        return true;
      }
      if ( BoundaryPairAccessor.CREATIONDATE == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairCreationDate};
        return true;
      }
      if ( BoundaryPairAccessor.DATAPROVENANCESEABED_59 == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairDataProvenance};
        return true;
      }
      if ( BoundaryPairAccessor.DATEMODIFIED == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairDateModified};
        return true;
      }
      if ( BoundaryPairAccessor.DEPTH == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairDepth};
        return true;
      }
      if ( BoundaryPairAccessor.DESCRIPTION == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairDescription};
        return true;
      }
      if ( BoundaryPairAccessor.ESSENTIAL == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairEssential};
        return true;
      }
      // The four extent properties map to the Node*Farfield and Node*Nearfield attributes, so the
      // property and attribute names differ here, and a rename on either side has to keep this
      // pairing.
      if ( BoundaryPairAccessor.EXTENTXFARFIELD == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairNodeXFarfield};
        return true;
      }
      if ( BoundaryPairAccessor.EXTENTXNEARFIELD == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairNodeXNearfield};
        return true;
      }
      if ( BoundaryPairAccessor.EXTENTYFARFIELD == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairNodeYFarfield};
        return true;
      }
      if ( BoundaryPairAccessor.EXTENTYNEARFIELD == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairNodeYNearfield};
        return true;
      }
      if ( BoundaryPairAccessor.HEATING == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairHeating};
        return true;
      }
      if ( BoundaryPairAccessor.HEIGHT == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairHeight};
        return true;
      }
      if ( BoundaryPairAccessor.INTERNALID == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairInternalId};
        return true;
      }
      if ( BoundaryPairAccessor.ITERATIONS == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairIterations};
        return true;
      }
      if ( BoundaryPairAccessor.MATERIAL == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairMaterial};
        return true;
      }
      if ( BoundaryPairAccessor.NODEXDIST == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairNodeXDist};
        return true;
      }
      if ( BoundaryPairAccessor.NODEYDIST == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairNodeYDist};
        return true;
      }
      if ( BoundaryPairAccessor.OVERALLLENGTH == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairOverallLength};
        return true;
      }
      if ( BoundaryPairAccessor.OVERALLWIDTH == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairOverallWidth};
        return true;
      }
      if ( BoundaryPairAccessor.RADIAL == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairRadial};
        return true;
      }
      if ( BoundaryPairAccessor.RECORDID == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairRecordId};
        return true;
      }
      if ( BoundaryPairAccessor.ROW == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairRow};
        return true;
      }
      // The two name properties map to the VelrorenInternalName and VelrorenPublicName attributes
      // despite their differing property names.
      if ( BoundaryPairAccessor.SLBINTERNALNAME == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairVelrorenInternalName};
        return true;
      }
      if ( BoundaryPairAccessor.SLBPUBLICNAME == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairVelrorenPublicName};
        return true;
      }
      if ( BoundaryPairAccessor.SPOOLID == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairSpoolId};
        return true;
      }
      // THERMALDATA and THERMALDATAID both resolve to the ThermalDataId attribute, so either
      // property reads and writes the same stored value.
      if ( BoundaryPairAccessor.THERMALDATA == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairThermalDataId};
        return true;
      }
      if ( BoundaryPairAccessor.THERMALDATAID == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairThermalDataId};
        return true;
      }
      if ( BoundaryPairAccessor.TIMEMODIFIED == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairTimeModified};
        return true;
      }
      if ( BoundaryPairAccessor.WIDTH == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairWidth};
        return true;
      }
      if ( BoundaryPairAccessor.WSLINK == propertyName )
      {
        partName = null;
        attributeNames = new[] {Attributes.MainLoopBundleBoundaryPairWsLink};
        return true;
      }
      return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
    }

    /// <summary>
    /// Resolves the root entity and its table reference through the supplied delegate, then returns
    /// an empty array and adds nothing to the conditions, joins, bindings or attribute lists,
    /// whatever partName is.
    /// </summary>
    protected override String[] GetPartConditionsAndParameters( string partName, IModel metaModel,
                                                                IStructuredQueryFactory queryFactory,
                                                                ImplAccessor<IImplBoundaryPair>.
                                                                  GetSimpleTableReference getSimpleTableReference,
                                                                IDictionary<string, ISimpleTableReference>
                                                                  tableReferences,
                                                                IList<IValueOperand> parameterBindings,
                                                                IList<IConditional> conditions,
                                                                IList<IJoinedTableReference> joins,
                                                                IList<string> otherAttributes )
    {
      IEntityDefinition entity = metaModel.GetEntity( EntityTypes.MainLoopBundleBoundaryPair );
      ISimpleTableReference tableReference = getSimpleTableReference( EntityTypes.MainLoopBundleBoundaryPair,
                                                                       entity );
      bool useDefaultPart = String.IsNullOrEmpty( partName );
      return new String[0];
    }

    /// <summary>
    /// Both HasImpl views forward to the same base lookup, so they always agree for a given id.
    /// </summary>
    bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl( DurableId id )
    {
      return HasImpl( id );
    }

    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl( DurableId id )
    {
      return HasImpl( id );
    }

    /// <summary>
    /// Runs before an impl is removed: it finds the facade and its accessor, and cancels the
    /// removal when the facade accessor refuses the deletion. The accessor is fetched and cast
    /// before the facade is checked, so the cast runs even when no facade exists and throws if the
    /// accessor is of another type.
    /// </summary>
    private void OnImplRemovingHandler( object sender, ImplDeletingEventArgs<IImplBoundaryPair> ea )
    {
      BoundaryPair facade = Host.Admin.ToFacade<BoundaryPair>( ea.Impl );
      Accessor<BoundaryPair, IImplBoundaryPair> accessor = (Accessor<BoundaryPair, IImplBoundaryPair>)
                                                           Host.Admin.GetFacadeAccessor( ea.Impl );
      // With no facade there is nothing to ask, so the removal proceeds uncancelled.
      if ( facade != null && !accessor.OnFacadeDeleting( facade ) )
      {
        ea.SetCancelled();
        return;
      }
    }

    /// <summary>
    /// Forwards to the protected IDictionaryObjectEx overload, so an impl made through the
    /// named-item view is also registered in ImplCache and gets a facade.
    /// </summary>
    IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl( IDictionaryObjectEx initValuePairs )
    {
      return MakeNewImpl( initValuePairs );
    }

    /// <summary>
    /// Unlike the IDictionaryObjectEx overload, this one only constructs the impl: it neither
    /// registers it in ImplCache nor creates its facade.
    /// </summary>
    protected override IImplBoundaryPair MakeNewImpl( object[] initValuePairs )
    {
      return new BoundaryPairSeabedImpl( Cache, this, DataSource, initValuePairs );
    }

    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl( IDictionaryObjectEx rootPart )
    {
      return MakeNewImpl( rootPart );
    }

    protected override IImplBoundaryPair MakeNewImpl( IDictionaryObjectEx rootPart )
    {
      // The cast to IDictionaryObject fails at runtime if rootPart does not also implement that
      // interface.
      IImplBoundaryPair impl = new BoundaryPairSeabedImpl( Cache, this, DataSource, (IDictionaryObject)rootPart );
      // The impl is registered before the facade is created, and the ToFacade result is not used;
      // the call is made only for its effect of creating or looking up the facade for the new
      // impl.
      ImplCache.Register( impl );
      Host.Admin.ToFacade<BoundaryPair>( impl );
      return impl;
    }

    /// <summary>
    /// Each call returns a new QueryProcessor bound to the given meta-model.
    /// </summary>
    protected override AbstractQueryProcessor MakeQueryProcessor( IModel metaModel )
    {
      return new QueryProcessor( metaModel );
    }

    /// <summary>
    /// Short-circuit order: a stale impl (IsGood false) is rejected first, then the impl's own
    /// Delete must succeed before the base deletion runs; if Delete returns false, the base is
    /// skipped and false is returned. The cast throws for any other IImplBoundaryPair
    /// implementation.
    /// </summary>
    public override bool DeleteImpl( IImplBoundaryPair impl )
    {
      return impl.IsGood && ( (BoundaryPairSeabedImpl)impl ).Delete() && base.DeleteImpl( impl );
    }

    /// <summary>
    /// For the spool relationship, each BoundaryPairSeabedImpl in objects contributes its spool
    /// impl, in input order; other impl types are skipped by OfType, and propertyNames is not used.
    /// An entry is null when the returned object is not an IDomainObjectImpl, because of the as
    /// conversion. Any other relationship goes to the base.
    /// </summary>
    public override ICollection<IDomainObjectImpl> PrimeRelationship( IEnumerable<IImplBoundaryPair> objects,
                                                                      string relationshipName,
                                                                      string[] propertyNames )
    {
      if ( relationshipName == BoundaryPairAccessor.SPOOLID )
        return
          objects.OfType<BoundaryPairSeabedImpl>()
            .Select( x => x.GetImplSpoolId() as IDomainObjectImpl )
            .ToList();

      return base.PrimeRelationship( objects, relationshipName, propertyNames );
    }

    internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
    {
      /// <summary>
      /// Passes the meta-model to the named-item query processor, which supplies Model and the
      /// shared query helpers.
      /// </summary>
      public QueryProcessor( IModel metaModel )
        : base( metaModel )
      {
      }

      /// <summary>
      /// Makes the main-loop bundle boundary pair the root entity for queries built by this
      /// processor.
      /// </summary>
      protected override String RootEntityTypeName
      {
        get { return EntityTypes.MainLoopBundleBoundaryPair; }
      }

      /// <summary>
      /// Builds the BeanSize condition in three cases: IS_NULL and IS_NOT_NULL give a unary
      /// predicate with no parameter; BETWEEN and NOT_BETWEEN give null; any other operator gives a
      /// binary predicate against a DOUBLE parameter. The parameter index is
      /// parameterBindings.Count taken before the value is added, so the index equals the binding's
      /// position: with two bindings already present, the parameter gets index 2 and its value
      /// lands at index 2.
      /// </summary>
      protected IConditional GetBeanSize( BoundaryPairAccessor.QueryCriteria criteria,
                                          IList<IValueOperand> parameterBindings )
      {
        IConditional result = null;
        ISimpleTableReference tableReference = GetSimpleTableReference( EntityTypes.MainLoopBundleBoundaryPair,
                                                                         Model.GetEntity(
                                                                           EntityTypes.MainLoopBundleBoundaryPair ) );
        if ( criteria.BeanSize.Operator == PredicateOperator.IS_NULL ||
             criteria.BeanSize.Operator == PredicateOperator.IS_NOT_NULL )
        {
          result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(
                                                           tableReference.QueryEntity.GetAttribute(
                                                             Attributes.MainLoopBundleBoundaryPairBeanSize ),
                                                           tableReference ),
                                                         criteria.BeanSize.Operator );
          return result;
        }
        if ( criteria.BeanSize.Operator != PredicateOperator.BETWEEN &&
             criteria.BeanSize.Operator != PredicateOperator.NOT_BETWEEN )
        {
          result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                                                                 tableReference.QueryEntity.GetAttribute(
                                                                   Attributes.MainLoopBundleBoundaryPairBeanSize ),
                                                                 tableReference ),
                                                               criteria.BeanSize.Operator,
                                                               StarfishQueryFactory.CreateParameterOperand(
                                                                 parameterBindings.Count,
                                                                 QueryDataTypes.DOUBLE,
                                                                 Attributes.MainLoopBundleBoundaryPairBeanSize ) );
          // A non-null SetConstraintValues is bound as a Double array for set-valued operators,
          // and the cast throws if it holds another array type; otherwise the single constraint
          // value is bound. Exactly one binding is added in either branch, which keeps the
          // parameter index in step.
          if ( criteria.BeanSize.SetConstraintValues != null )
            parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                                     StarfishQueryFactory.CreateDataValue( (Double[])criteria.BeanSize.
                                                                                            SetConstraintValues ) ) );
          else
          parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                                   StarfishQueryFactory.CreateDataValue( criteria.BeanSize.
                                                                           SingletonConstraintValue ) ) );
          return result;
        }
        return result;
      }
    }
  }
}
