/*
 * Maps the UserEquipment entity onto the Seabed data store. The accessor creates, looks up and
 * deletes UserEquipment implementation objects, and it can cancel their removal. Its nested
 * QueryProcessor turns UserEquipment query criteria into conditions, parameter bindings and
 * orderings against the "UserEquipment" entity under the table alias "tbl". Instances come only
 * from the static Create, and each one subscribes its deletion handler to ImplRemoving at
 * construction, so removals raised through that event first consult the facade accessor, which may
 * veto them. The explicit interface members let the same accessor serve callers that expect an
 * IImplEquipment, IImplNamedItem or IImplModelItem accessor by forwarding to the typed members.
 * Query builders append to shared lists, and each parameter operand takes the list's current count
 * as its index, so the order of the builder calls decides which index each value receives.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// <b>UserEquipmentSeabedImplAccessor</b> is the implementation accessor for IImplUserEquipment mapped to the Seabed data store.
  /// </summary>
  [Description("<b>UserEquipmentSeabedImplAccessor</b> is the implementation accessor for IImplUserEquipment mapped to the Seabed data store.")]
  [ExcludeFromCodeCoverage]
  
  public class UserEquipmentSeabedImplAccessor : ImplAccessor<IImplUserEquipment>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    /// <summary>
    /// Private, so instances are made only through Create. The data source, host and association
    /// service go unchanged to the ImplAccessor base, which exposes them to this class as
    /// DataSource and Host.
    /// </summary>
    private UserEquipmentSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        : base(dataSource, host, associationService)
    {
      // Each instance subscribes its own handler for its whole lifetime, and this class never
      // unsubscribes it. A removal announced through ImplRemoving therefore reaches
      // DeletingEventHandler, which can cancel it.
      ImplRemoving += DeletingEventHandler;
    }

    /// <summary>
    /// Names the data model this accessor serves. Every call returns the single shared
    /// "UserEquipment" instance held in the static field sm_UserEquipmentStringDataModelType, not a
    /// new object.
    /// </summary>
    protected override StringDataModelType DataModelType
    {
      get
      {
        return sm_UserEquipmentStringDataModelType;
      }
    }
  

    /// <summary>
    /// Internal bridge that lets code in this assembly run the protected OnImplRemoving hook for a
    /// given impl and receive its boolean answer. It adds no logic of its own.
    /// </summary>
    internal bool DoOnImplRemoving( IImplUserEquipment impl )
    {
      return OnImplRemoving( impl );
    }

    /// <summary>
    /// UsedImplicitly tells JetBrains code analysis that the member is reached without a visible
    /// call site, so it is not reported as unused. The static "new" modifier hides an inherited
    /// Create with the same signature, so a call through this type binds here and yields this
    /// accessor type.
    /// </summary>
    [UsedImplicitly]
    internal static new UserEquipmentSeabedImplAccessor Create( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
    {
      return new UserEquipmentSeabedImplAccessor(dataSource, host, associationService);
    }
   
    /// <summary>
    /// The three explicit GetImpl members let callers holding this object as an accessor of a more
    /// general impl interface fetch the same object that the typed GetImpl returns. The result is
    /// only viewed through the narrower interface.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl( DurableId durableId )
    {
      return GetImpl( durableId );
    }

    IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl( DurableId durableId )
    {
      return GetImpl( durableId );
    }

    IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl( DurableId durableId )
    {
      return GetImpl( durableId );
    }


    /// <summary>
    /// Resolves a facade property name to the storage attribute that holds it. The checks run top
    /// to bottom and the first equal name wins. Each match sets partName to null, sets a
    /// one-element attribute list and returns true. Both the UserEquipment and Equipment spellings
    /// of KeyInt, CreationDate, CreationUser and ModifiedUser land on the same Equipment_*
    /// attribute, while the modified date is mapped only under its Equipment spelling. A name
    /// matching none of these goes to the base implementation.
    /// </summary>
    protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName, out IList<string> attributeNames )
    {
      // The == operator on strings compares contents ordinally, not references, so a property name
      // built at runtime still matches the constant.
      if ( UserEquipment.XPropertyName.UserEquipmentEquipmentName == propertyName )
      {
        partName = null;
        // A new array is built on every call. A caller may overwrite its element, but cannot add
        // or remove entries, because an array used as an IList is fixed-size.
        attributeNames = new string[] { "Equipment_Name" };
        return true;
      }

      if ( UserEquipment.XPropertyName.UserEquipmentEquipmentSource == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_Source" };
        return true;
      }

      if ( UserEquipment.XPropertyName.UserEquipmentEquipmentEntryPoint == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_EntryPoint" };
        return true;
      }

      if ( UserEquipment.XPropertyName.UserEquipmentEquipmentType == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_Type" };
        return true;
      }

      if ( UserEquipment.XPropertyName.UserEquipmentEquipmentComment == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_Comment" };
        return true;
      }

      // KeyInt is the first of the paired entries. UserEquipmentKeyInt here and
      // EquipmentEquipmentKeyInt below both resolve to Equipment_KeyInt.
      if ( UserEquipment.XPropertyName.UserEquipmentKeyInt == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_KeyInt" };
        return true;
      }

      // Example: a lookup for EquipmentEquipmentKeyInt fails every earlier test, matches here and
      // returns true with the attribute list { "Equipment_KeyInt" }, the same result as
      // UserEquipmentKeyInt above.
      if ( UserEquipment.XPropertyName.EquipmentEquipmentKeyInt == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_KeyInt" };
        return true;
      }

      // The associated-fluid properties map to attributes that the query builders below filter as
      // integer keys of the referenced fluid.
      if ( UserEquipment.XPropertyName.UserEquipmentAssociatedCompositionalFluid == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_CompositionalFluid" };
        return true;
      }

      if ( UserEquipment.XPropertyName.UserEquipmentAssociatedBlackOilFluid == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_BlackOilFluid" };
        return true;
      }

      // The creation date appears under two spellings, this one and EquipmentEquipmentCreationDate
      // below, and both yield Equipment_CreationDate.
      if ( UserEquipment.XPropertyName.UserEquipmentModelItemCreationDate == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_CreationDate" };
        return true;
      }

      if ( UserEquipment.XPropertyName.EquipmentEquipmentCreationDate == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_CreationDate" };
        return true;
      }

      if ( UserEquipment.XPropertyName.UserEquipmentModelItemCreationUser == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_CreationUser" };
        return true;
      }

      if ( UserEquipment.XPropertyName.EquipmentEquipmentCreationUser == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_CreationUser" };
        return true;
      }

      if ( UserEquipment.XPropertyName.UserEquipmentAssociatedMFLFluid == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_MFLFluid" };
        return true;
      }

      // Only the Equipment spelling of the modified date is tested in this chain. Any other
      // spelling of it matches nothing here and reaches the base call.
      if ( UserEquipment.XPropertyName.EquipmentEquipmentModifiedDate == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_ModifiedDate" };
        return true;
      }

      // The modified user is mapped under both spellings, the UserEquipment one here and the
      // Equipment one next.
      if ( UserEquipment.XPropertyName.UserEquipmentModelItemModifiedUser == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_ModifiedUser" };
        return true;
      }

      if ( UserEquipment.XPropertyName.EquipmentEquipmentModifiedUser == propertyName )
      {
        partName = null;
        attributeNames = new string[] { "Equipment_ModifiedUser" };
        return true;
      }

      // Names not listed, including inherited properties, are resolved by the base accessor. C#
      // requires the base to assign both out parameters before it returns, so callers always
      // receive defined values.
      return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
    }


    /// <summary>
    /// Supplies extra conditions for a named part of the entity. The method resolves the
    /// "UserEquipment" entity and its "tbl" reference, then returns an empty array in both
    /// branches. As a result, no part name adds conditions, parameters, joins or attributes through
    /// this method, and the method itself appends nothing to the lists passed in.
    /// </summary>
    protected override string[] GetPartConditionsAndParameters(string partName,
      IModel metaModel,
      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory,
      GetSimpleTableReference getSimpleTableReference,
      IDictionary<string,ISimpleTableReference> tableReferences,
      IList<IValueOperand> parameterBindings,
      IList<IConditional> conditions,
      IList<IJoinedTableReference> joins,
      IList<string> otherAttributes)
    {
      // The entity lookup and the table-reference delegate run before the partName test, so they
      // execute on every call, including calls with an empty name.
      IEntityDefinition userEquipmentEntity = metaModel.GetEntity( "UserEquipment" );
      ISimpleTableReference userEquipmentTable = getSimpleTableReference( "tbl", userEquipmentEntity );

      // Null and the empty string take this early exit. Any other name falls through to the
      // identical empty result below.
      if ( string.IsNullOrEmpty( partName ) )
      {
        return new string[0];
      }

      return new string[0];
    }

    /// <summary>
    /// The explicit HasImpl members forward to the typed HasImpl with the same id, so all four
    /// interface views give the same answer for a given DurableId.
    /// </summary>
    bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl( DurableId durableId )
    {
      return HasImpl( durableId );
    }

    bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl( DurableId durableId )
    {
      return HasImpl( durableId );
    }

    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl( DurableId durableId )
    {
      return HasImpl( durableId );
    }

    /// <summary>
    /// Runs when ImplRemoving fires. It maps the impl to its UserEquipment facade and to that
    /// facade's accessor, then asks the accessor's OnFacadeDeleting whether deletion may go ahead.
    /// A false answer cancels the removal through e.SetCancelled.
    /// </summary>
    private void DeletingEventHandler(object sender, ImplDeletingEventArgs<IImplUserEquipment> e)
    {
      UserEquipment facade = Host.Admin.ToFacade<UserEquipment>( e.Impl );
      // The explicit cast throws InvalidCastException if Host.Admin hands back an accessor of
      // another type. The cast runs before the facade is checked for null.
      Accessor<UserEquipment, IImplUserEquipment> facadeAccessor =
          (Accessor<UserEquipment, IImplUserEquipment>) Host.Admin.GetFacadeAccessor( e.Impl );

      // The && operator ensures OnFacadeDeleting is never called when there is no facade. In that
      // case the event arguments are left untouched and the removal proceeds.
      if( facade != null && !facadeAccessor.OnFacadeDeleting( facade ) )
      {
        e.SetCancelled();
      }
    }

    /// <summary>
    /// Wraps a root data object in a new impl bound to this accessor's Cache, to the accessor
    /// itself and to its DataSource.
    /// </summary>
    protected override IImplUserEquipment MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      // The cast requires rootPart to be a DataObject. Any other IDictionaryObjectEx throws
      // InvalidCastException before anything is registered.
      IImplUserEquipment impl = new UserEquipmentSeabedImpl(Cache, this, DataSource, (DataObject) rootPart);

      // Registration comes before the facade request, so the new impl is already in ImplCache by
      // the time ToFacade runs for it.
      ImplCache.Register(impl);

      // The returned facade is discarded, so only the effect of ToFacade inside Host.Admin matters
      // here.
      Host.Admin.ToFacade<UserEquipment>(impl);

      return impl;
    }

    /// <summary>
    /// Each explicit MakeNewImpl forwards to the rootPart overload. Callers that go through an
    /// interface therefore get the same DataObject cast, cache registration and facade request as
    /// direct callers.
    /// </summary>
    IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return MakeNewImpl( rootPart );
    }

    IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return MakeNewImpl( rootPart );
    }
    /// <summary>
    /// Builds an impl from initialization value pairs. Unlike the rootPart overload, this method
    /// neither registers the impl in ImplCache nor requests a facade for it.
    /// </summary>
    protected override IImplUserEquipment MakeNewImpl(object[] initValuePairs)
    {
      return new UserEquipmentSeabedImpl(Cache, this, DataSource, initValuePairs);
    }

    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return MakeNewImpl( rootPart );
    }


    /// <summary>
    /// Returns a new nested QueryProcessor bound to the given model on every call. Nothing is
    /// cached here.
    /// </summary>
    protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
    {
        return new QueryProcessor(metaModel);
    }
    /// <summary>
    /// Evaluation short-circuits from left to right. An impl whose IsGood is false returns false
    /// untouched. If the Seabed-level Delete returns false, base.DeleteImpl is skipped. The base
    /// removal runs only when both succeed, and its result becomes the return value. The cast
    /// throws InvalidCastException for an impl that is not a UserEquipmentSeabedImpl, but only
    /// after IsGood was true.
    /// </summary>
    public override bool DeleteImpl(IImplUserEquipment impl)
    {
      return impl.IsGood && ( (UserEquipmentSeabedImpl) impl ).Delete() && base.DeleteImpl( impl );
    }
    /// <summary>
    /// Static readonly, so the field is created once when the type initializes and is shared by
    /// every accessor through DataModelType.
    /// </summary>
    private static readonly StringDataModelType sm_UserEquipmentStringDataModelType = 
        new StringDataModelType("UserEquipment");

    /// <summary>
    /// Extends the Equipment query processor with conditions for the criteria that belong to
    /// UserEquipment. It leaves inherited criteria to the base processor through
    /// MakeQueryFromCriteria.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
    {
      public QueryProcessor(IModel metaModel) 
        : base(metaModel)
      {
      }

      /// <summary>
      /// Every builder in this class looks up the same "UserEquipment" entity name under the alias
      /// "tbl".
      /// </summary>
      protected override string RootEntityTypeName
      {
        get
        {
          return "UserEquipment";
        }
      }

      /// <summary>
      /// Builds the condition on the Equipment_BlackOilFluid attribute. IS_NULL and IS_NOT_NULL
      /// need no parameter. EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN bind the BlackOilFluid_KeyInt
      /// integer of each referenced fluid. Any other operator returns null, which
      /// MakeQueryFromCriteria turns into an immediate false.
      /// </summary>
      protected IConditional GetAssociatedBlackOilFluid( UserEquipmentAccessor.QueryCriteria criteria,
                                                     IList<IValueOperand> parameterBindings )
      {
        IEntityDefinition userEquipmentEntity = Model.GetEntity( "UserEquipment" );
        ISimpleTableReference userEquipmentTable = GetSimpleTableReference( "tbl", userEquipmentEntity );
        IModel metaModel = Model;

        // The null tests add nothing to parameterBindings, so the next builder's parameter index
        // stays where it was.
        if( criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IS_NULL )
        {
          IConditional innerConditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_BlackOilFluid" ), userEquipmentTable ),
                                                                          PredicateOperator.IS_NULL );
          return innerConditional;
        }

        if( criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IS_NOT_NULL )
        {
          IConditional innerConditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_BlackOilFluid" ), userEquipmentTable ),
                                                                          PredicateOperator.IS_NOT_NULL );
          return innerConditional;
        }

        if( criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.EQUAL_TO )
        {
          // The operand's index is parameterBindings.Count read before the Add below, so the
          // operand and its value line up. Example: with 3 bindings already present, the operand
          // gets index 3 and the key becomes element 3 of the list.
          IConditional newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_BlackOilFluid" ), userEquipmentTable ),
                                                                              PredicateOperator.EQUAL_TO,
                                                                              StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     "DurableId",
                                                                                                                     0 ) );
          // The fluid facade is turned into its Seabed impl so the stored key can be read. The
          // value bound is that integer key, even though the operand is labelled "DurableId".
          BlackOilFluidSeabedImpl impl = ToImpl<BlackOilFluidSeabedImpl>( criteria.AssociatedBlackOilFluid.SingletonConstraintValue );
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("BlackOilFluid_KeyInt"))));

          return newConditional;
        }

        if( criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.NOT_EQUAL_TO )
        {
          IConditional newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_BlackOilFluid" ), userEquipmentTable ),
                                                                              PredicateOperator.NOT_EQUAL_TO,
                                                                              StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     "DurableId",
                                                                                                                     0 ) );
          // NOT_EQUAL_TO follows the EQUAL_TO steps exactly and differs only in the operator.
          BlackOilFluidSeabedImpl impl = ToImpl<BlackOilFluidSeabedImpl>( criteria.AssociatedBlackOilFluid.SingletonConstraintValue );
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("BlackOilFluid_KeyInt"))));

          return newConditional;
        }

        if( criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IN )
        {
          // IN reserves one parameter for the whole key list rather than one per member, so
          // parameterBindings grows by exactly one.
          IConditional newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_BlackOilFluid" ), userEquipmentTable ),
                                                                              PredicateOperator.IN,
                                                                              StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     "DurableId",
                                                                                                                     0 ) );
          // A null set falls back to the singleton value, which binds a single integer instead of
          // an array.
          if( criteria.AssociatedBlackOilFluid.SetConstraintValues != null )
          {
            // Example: a set of three fluids yields a three-element array in set order, each entry
            // being that fluid's BlackOilFluid_KeyInt. An empty set yields an empty array.
            int[] keyInts = new int[criteria.AssociatedBlackOilFluid.SetConstraintValues.Count];
            for(int i = 0; i < criteria.AssociatedBlackOilFluid.SetConstraintValues.Count; i++)
            {
              // The cast requires SetConstraintValues to implement IList<BlackOilFluid>; any other
              // collection throws InvalidCastException.
              BlackOilFluidSeabedImpl impl = ToImpl<BlackOilFluidSeabedImpl>( ((IList<BlackOilFluid>) criteria.AssociatedBlackOilFluid.SetConstraintValues)[i] );
              keyInts[i] = impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("BlackOilFluid_KeyInt");
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyInts)));
          }
          else
          {
            BlackOilFluidSeabedImpl impl = ToImpl<BlackOilFluidSeabedImpl>( criteria.AssociatedBlackOilFluid.SingletonConstraintValue );
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("BlackOilFluid_KeyInt"))));
          }
          

          return newConditional;
        }

        if( criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.NOT_IN )
        {
          // NOT_IN follows the IN steps exactly, including the singleton fallback, and differs
          // only in the operator.
          IConditional newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_BlackOilFluid" ), userEquipmentTable ),
                                                                              PredicateOperator.NOT_IN,
                                                                              StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     "DurableId",
                                                                                                                     0 ) );
          if( criteria.AssociatedBlackOilFluid.SetConstraintValues != null )
          {
            int[] keyInts = new int[criteria.AssociatedBlackOilFluid.SetConstraintValues.Count];
            for(int i = 0; i < criteria.AssociatedBlackOilFluid.SetConstraintValues.Count; i++)
            {
              BlackOilFluidSeabedImpl impl = ToImpl<BlackOilFluidSeabedImpl>( ((IList<BlackOilFluid>) criteria.AssociatedBlackOilFluid.SetConstraintValues)[i] );
              keyInts[i] = impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("BlackOilFluid_KeyInt");
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyInts)));
          }
          else
          {
            BlackOilFluidSeabedImpl impl = ToImpl<BlackOilFluidSeabedImpl>( criteria.AssociatedBlackOilFluid.SingletonConstraintValue );
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("BlackOilFluid_KeyInt"))));
          }

          return newConditional;
        }

        // Reached by any operator not listed above, such as BETWEEN. No binding has been added at
        // this point.
        return null;
      }

      /// <summary>
      /// Follows the BlackOilFluid scheme for the Equipment_CompositionalFluid attribute, binding
      /// CompositionalFluid_KeyInt values. IS_NULL and IS_NOT_NULL bind nothing, comparisons bind
      /// one integer or one integer array, and other operators return null.
      /// </summary>
      protected IConditional GetAssociatedCompositionalFluid( UserEquipmentAccessor.QueryCriteria criteria,
                                                     IList<IValueOperand> parameterBindings )
      {
        IEntityDefinition userEquipmentEntity = Model.GetEntity( "UserEquipment" );
        ISimpleTableReference userEquipmentTable = GetSimpleTableReference( "tbl", userEquipmentEntity );
        IModel metaModel = Model;

        if( criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IS_NULL )
        {
          IConditional innerConditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_CompositionalFluid" ), userEquipmentTable ),
                                                                          PredicateOperator.IS_NULL );
          return innerConditional;
        }

        if( criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IS_NOT_NULL )
        {
          IConditional innerConditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_CompositionalFluid" ), userEquipmentTable ),
                                                                          PredicateOperator.IS_NOT_NULL );
          return innerConditional;
        }

        if( criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.EQUAL_TO )
        {
          IConditional newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_CompositionalFluid" ), userEquipmentTable ),
                                                                              PredicateOperator.EQUAL_TO,
                                                                              StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     "DurableId",
                                                                                                                     0 ) );
          // As above, the key from the impl's root part is bound at the index captured in the
          // parameter operand just built.
          CompositionalFluidSeabedImpl impl = ToImpl<CompositionalFluidSeabedImpl>( criteria.AssociatedCompositionalFluid.SingletonConstraintValue );
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("CompositionalFluid_KeyInt"))));

          return newConditional;
        }

        if( criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.NOT_EQUAL_TO )
        {
          IConditional newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_CompositionalFluid" ), userEquipmentTable ),
                                                                              PredicateOperator.NOT_EQUAL_TO,
                                                                              StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     "DurableId",
                                                                                                                     0 ) );
          CompositionalFluidSeabedImpl impl = ToImpl<CompositionalFluidSeabedImpl>( criteria.AssociatedCompositionalFluid.SingletonConstraintValue );
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("CompositionalFluid_KeyInt"))));

          return newConditional;
        }

        if( criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IN )
        {
          IConditional newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_CompositionalFluid" ), userEquipmentTable ),
                                                                              PredicateOperator.IN,
                                                                              StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     "DurableId",
                                                                                                                     0 ) );
          // For IN, a non-null set becomes one int[] parameter in set order, and a null set falls
          // back to the singleton key.
          if( criteria.AssociatedCompositionalFluid.SetConstraintValues != null )
          {
            int[] keyInts = new int[criteria.AssociatedCompositionalFluid.SetConstraintValues.Count];
            for(int i = 0; i < criteria.AssociatedCompositionalFluid.SetConstraintValues.Count; i++)
            {
              // The cast requires the set to implement IList<CompositionalFluid>.
              CompositionalFluidSeabedImpl impl = ToImpl<CompositionalFluidSeabedImpl>( ((IList<CompositionalFluid>) criteria.AssociatedCompositionalFluid.SetConstraintValues)[i] );
              keyInts[i] = impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("CompositionalFluid_KeyInt");
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyInts)));
          }
          else
          {
            CompositionalFluidSeabedImpl impl = ToImpl<CompositionalFluidSeabedImpl>( criteria.AssociatedCompositionalFluid.SingletonConstraintValue );
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("CompositionalFluid_KeyInt"))));
          }
          

          return newConditional;
        }

        if( criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.NOT_IN )
        {
          IConditional newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_CompositionalFluid" ), userEquipmentTable ),
                                                                              PredicateOperator.NOT_IN,
                                                                              StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     "DurableId",
                                                                                                                     0 ) );
          if( criteria.AssociatedCompositionalFluid.SetConstraintValues != null )
          {
            int[] keyInts = new int[criteria.AssociatedCompositionalFluid.SetConstraintValues.Count];
            for(int i = 0; i < criteria.AssociatedCompositionalFluid.SetConstraintValues.Count; i++)
            {
              CompositionalFluidSeabedImpl impl = ToImpl<CompositionalFluidSeabedImpl>( ((IList<CompositionalFluid>) criteria.AssociatedCompositionalFluid.SetConstraintValues)[i] );
              keyInts[i] = impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("CompositionalFluid_KeyInt");
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyInts)));
          }
          else
          {
            CompositionalFluidSeabedImpl impl = ToImpl<CompositionalFluidSeabedImpl>( criteria.AssociatedCompositionalFluid.SingletonConstraintValue );
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("CompositionalFluid_KeyInt"))));
          }

          return newConditional;
        }

        // A null result here makes MakeQueryFromCriteria return false.
        return null;
      }

      /// <summary>
      /// Follows the same scheme for the Equipment_MFLFluid attribute, binding MFLFluid_KeyInt
      /// values. It has the same null tests, single-key comparisons, array-valued IN and NOT_IN,
      /// and null for other operators.
      /// </summary>
      protected IConditional GetAssociatedMFLFluid( UserEquipmentAccessor.QueryCriteria criteria,
                                                     IList<IValueOperand> parameterBindings )
      {
        IEntityDefinition userEquipmentEntity = Model.GetEntity( "UserEquipment" );
        ISimpleTableReference userEquipmentTable = GetSimpleTableReference( "tbl", userEquipmentEntity );
        IModel metaModel = Model;

        if( criteria.AssociatedMFLFluid.Operator == PredicateOperator.IS_NULL )
        {
          IConditional innerConditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_MFLFluid" ), userEquipmentTable ),
                                                                          PredicateOperator.IS_NULL );
          return innerConditional;
        }

        if( criteria.AssociatedMFLFluid.Operator == PredicateOperator.IS_NOT_NULL )
        {
          IConditional innerConditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_MFLFluid" ), userEquipmentTable ),
                                                                          PredicateOperator.IS_NOT_NULL );
          return innerConditional;
        }

        if( criteria.AssociatedMFLFluid.Operator == PredicateOperator.EQUAL_TO )
        {
          IConditional newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_MFLFluid" ), userEquipmentTable ),
                                                                              PredicateOperator.EQUAL_TO,
                                                                              StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     "DurableId",
                                                                                                                     0 ) );
          // The index was captured from parameterBindings.Count in the operand above, so this Add
          // fills exactly that slot.
          MFLFluidSeabedImpl impl = ToImpl<MFLFluidSeabedImpl>( criteria.AssociatedMFLFluid.SingletonConstraintValue );
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("MFLFluid_KeyInt"))));

          return newConditional;
        }

        if( criteria.AssociatedMFLFluid.Operator == PredicateOperator.NOT_EQUAL_TO )
        {
          IConditional newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_MFLFluid" ), userEquipmentTable ),
                                                                              PredicateOperator.NOT_EQUAL_TO,
                                                                              StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     "DurableId",
                                                                                                                     0 ) );
          MFLFluidSeabedImpl impl = ToImpl<MFLFluidSeabedImpl>( criteria.AssociatedMFLFluid.SingletonConstraintValue );
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("MFLFluid_KeyInt"))));

          return newConditional;
        }

        if( criteria.AssociatedMFLFluid.Operator == PredicateOperator.IN )
        {
          IConditional newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_MFLFluid" ), userEquipmentTable ),
                                                                              PredicateOperator.IN,
                                                                              StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     "DurableId",
                                                                                                                     0 ) );
          if( criteria.AssociatedMFLFluid.SetConstraintValues != null )
          {
            int[] keyInts = new int[criteria.AssociatedMFLFluid.SetConstraintValues.Count];
            for(int i = 0; i < criteria.AssociatedMFLFluid.SetConstraintValues.Count; i++)
            {
              // The cast requires the set to implement IList<MFLFluid>.
              MFLFluidSeabedImpl impl = ToImpl<MFLFluidSeabedImpl>( ((IList<MFLFluid>) criteria.AssociatedMFLFluid.SetConstraintValues)[i] );
              keyInts[i] = impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("MFLFluid_KeyInt");
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyInts)));
          }
          else
          {
            MFLFluidSeabedImpl impl = ToImpl<MFLFluidSeabedImpl>( criteria.AssociatedMFLFluid.SingletonConstraintValue );
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("MFLFluid_KeyInt"))));
          }
          

          return newConditional;
        }

        if( criteria.AssociatedMFLFluid.Operator == PredicateOperator.NOT_IN )
        {
          IConditional newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( userEquipmentEntity.GetAttribute( "Equipment_MFLFluid" ), userEquipmentTable ),
                                                                              PredicateOperator.NOT_IN,
                                                                              StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     "DurableId",
                                                                                                                     0 ) );
          if( criteria.AssociatedMFLFluid.SetConstraintValues != null )
          {
            int[] keyInts = new int[criteria.AssociatedMFLFluid.SetConstraintValues.Count];
            for(int i = 0; i < criteria.AssociatedMFLFluid.SetConstraintValues.Count; i++)
            {
              MFLFluidSeabedImpl impl = ToImpl<MFLFluidSeabedImpl>( ((IList<MFLFluid>) criteria.AssociatedMFLFluid.SetConstraintValues)[i] );
              keyInts[i] = impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("MFLFluid_KeyInt");
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyInts)));
          }
          else
          {
            MFLFluidSeabedImpl impl = ToImpl<MFLFluidSeabedImpl>( criteria.AssociatedMFLFluid.SingletonConstraintValue );
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(impl.GetRootPart(EntityCreateOption.ReturnNull).GetInt("MFLFluid_KeyInt"))));
          }

          return newConditional;
        }

        // An unsupported operator returns null without touching parameterBindings.
        return null;
      }

      /// <summary>
      /// Tells the base processor which concrete entity names this query covers. Here there is one,
      /// the root entity itself.
      /// </summary>
      protected override string[] GetConcreteSubtypeNames()
      {
        return ms_ConcreteSubtypeNames;
      }
      /// <summary>
      /// Static, so every QueryProcessor instance returns this same array object.
      /// </summary>
      private static string[] ms_ConcreteSubtypeNames = new string[]
          {
            "UserEquipment", 
          };

      /// <summary>
      /// Resolves the entity and table like the other builders but always returns null. A Fluids
      /// criterion therefore contributes no condition and binds no parameter.
      /// </summary>
      protected IConditional GetFluids( UserEquipmentAccessor.QueryCriteria criteria,
                                                     IList<IValueOperand> parameterBindings )
      {
        IEntityDefinition userEquipmentEntity = Model.GetEntity( "UserEquipment" );
        ISimpleTableReference userEquipmentTable = GetSimpleTableReference( "tbl", userEquipmentEntity );
        IModel metaModel = Model;

        return null;
      }
      /// <summary>
      /// Builds the condition for the Equipment_EntryPoint string attribute, bound as NVARCHAR.
      /// </summary>
      protected IConditional GetUserEquipmentEntryPoint(UserEquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional newConditional = null;
        ISimpleTableReference userEquipmentEquipmentTable = GetSimpleTableReference("tbl", Model.GetEntity("UserEquipment"));
        // The null tests pass the criterion's own operator straight through and take no parameter.
        if(criteria.UserEquipmentEntryPoint.Operator == PredicateOperator.IS_NULL || criteria.UserEquipmentEntryPoint.Operator == PredicateOperator.IS_NOT_NULL)
        {
          newConditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(userEquipmentEquipmentTable.QueryEntity.GetAttribute("Equipment_EntryPoint"), userEquipmentEquipmentTable), criteria.UserEquipmentEntryPoint.Operator);
          return newConditional;
        }
        else if(criteria.UserEquipmentEntryPoint.Operator == PredicateOperator.BETWEEN || criteria.UserEquipmentEntryPoint.Operator == PredicateOperator.NOT_BETWEEN)
        {
          // BETWEEN and NOT_BETWEEN return null without adding a binding, so such a criterion
          // contributes no condition.
          return newConditional;
        }
        else
        {
          // Case-insensitive matching wraps the attribute in UPPER and upper-cases every value
          // before binding. Example: a search for "Riser" binds "RISER" and matches stored "riser"
          // as well as "RISER".
          if(criteria.UserEquipmentEntryPoint.IsCaseInsensitive)
          {
            newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateScalarFunctionOperand( ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(userEquipmentEquipmentTable.QueryEntity.GetAttribute("Equipment_EntryPoint"), userEquipmentEquipmentTable) ), criteria.UserEquipmentEntryPoint.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "StringToFind" ));

            if(criteria.UserEquipmentEntryPoint.SetConstraintValues != null)
            {
              // The values are copied into a new array before upper-casing, so the criterion's own
              // collection keeps its original text.
              string[] setConstraintValues = new string[criteria.UserEquipmentEntryPoint.SetConstraintValues.Count];
              criteria.UserEquipmentEntryPoint.SetConstraintValues.CopyTo(setConstraintValues, 0);
              for(int i = 0; i < setConstraintValues.Length; i++)
              {
                // ToUpper() without arguments uses the current culture, while the query applies
                // its own UPPER. A null element throws NullReferenceException here.
                setConstraintValues[i] = setConstraintValues[i].ToUpper();
              }
              parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
            }
            else
            {
              // Precondition: the singleton value must be non-null on this path, because ToUpper
              // is called on it.
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue(criteria.UserEquipmentEntryPoint.SingletonConstraintValue.ToUpper())));
            }
          }
          else
          {
            // The case-sensitive path compares the raw attribute with the raw values, using the
            // same parameter index scheme.
            newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(userEquipmentEquipmentTable.QueryEntity.GetAttribute("Equipment_EntryPoint"), userEquipmentEquipmentTable) , criteria.UserEquipmentEntryPoint.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "StringToFind"));
            if(criteria.UserEquipmentEntryPoint.SetConstraintValues != null)
            {
              // The direct cast requires SetConstraintValues to be a string[] itself; a
              // List<string> throws InvalidCastException. The case-insensitive path has no such
              // requirement, because it copies through CopyTo.
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue((string[]) criteria.UserEquipmentEntryPoint.SetConstraintValues)));
            }
            else
            {
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue(criteria.UserEquipmentEntryPoint.SingletonConstraintValue)));
            }
          }

          return newConditional;
        }
      }
      /// <summary>
      /// Same structure as GetUserEquipmentEntryPoint, applied to the Equipment_Source attribute.
      /// It has null tests without a parameter, null for BETWEEN and NOT_BETWEEN, and upper-cased
      /// or raw NVARCHAR values otherwise.
      /// </summary>
      protected IConditional GetUserEquipmentSource(UserEquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional newConditional = null;
        ISimpleTableReference userEquipmentEquipmentTable = GetSimpleTableReference("tbl", Model.GetEntity("UserEquipment"));
        if(criteria.UserEquipmentSource.Operator == PredicateOperator.IS_NULL || criteria.UserEquipmentSource.Operator == PredicateOperator.IS_NOT_NULL)
        {
          newConditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(userEquipmentEquipmentTable.QueryEntity.GetAttribute("Equipment_Source"), userEquipmentEquipmentTable), criteria.UserEquipmentSource.Operator);
          return newConditional;
        }
        else if(criteria.UserEquipmentSource.Operator == PredicateOperator.BETWEEN || criteria.UserEquipmentSource.Operator == PredicateOperator.NOT_BETWEEN)
        {
          // BETWEEN and NOT_BETWEEN return null with no binding added.
          return newConditional;
        }
        else
        {
          if(criteria.UserEquipmentSource.IsCaseInsensitive)
          {
            newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateScalarFunctionOperand( ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(userEquipmentEquipmentTable.QueryEntity.GetAttribute("Equipment_Source"), userEquipmentEquipmentTable) ), criteria.UserEquipmentSource.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "StringToFind" ));

            if(criteria.UserEquipmentSource.SetConstraintValues != null)
            {
              // Copies the values into a new array before upper-casing, leaving the criterion's
              // collection unchanged.
              string[] setConstraintValues = new string[criteria.UserEquipmentSource.SetConstraintValues.Count];
              criteria.UserEquipmentSource.SetConstraintValues.CopyTo(setConstraintValues, 0);
              for(int i = 0; i < setConstraintValues.Length; i++)
              {
                setConstraintValues[i] = setConstraintValues[i].ToUpper();
              }
              parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
            }
            else
            {
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue(criteria.UserEquipmentSource.SingletonConstraintValue.ToUpper())));
            }
          }
          else
          {
            newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(userEquipmentEquipmentTable.QueryEntity.GetAttribute("Equipment_Source"), userEquipmentEquipmentTable) , criteria.UserEquipmentSource.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "StringToFind"));
            if(criteria.UserEquipmentSource.SetConstraintValues != null)
            {
              // Precondition as for the entry point: on this path the set must be a string[].
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue((string[]) criteria.UserEquipmentSource.SetConstraintValues)));
            }
            else
            {
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue(criteria.UserEquipmentSource.SingletonConstraintValue)));
            }
          }

          return newConditional;
        }
      }
      /// <summary>
      /// Builds the condition for the Equipment_Type attribute, whose criterion holds
      /// UserEquipmentType values. There is no case-insensitive branch. Each value is converted to
      /// its stored text by UserEquipmentSeabedImpl.ConvertToString and bound as NVARCHAR.
      /// </summary>
      protected IConditional GetUserEquipmentType(UserEquipmentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional newConditional = null;
        ISimpleTableReference userEquipmentEquipmentTable = GetSimpleTableReference("tbl", Model.GetEntity("UserEquipment"));
        if(criteria.UserEquipmentType.Operator == PredicateOperator.IS_NULL || criteria.UserEquipmentType.Operator == PredicateOperator.IS_NOT_NULL)
        {
          newConditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(userEquipmentEquipmentTable.QueryEntity.GetAttribute("Equipment_Type"), userEquipmentEquipmentTable), criteria.UserEquipmentType.Operator);
          return newConditional;
        }
        else if(criteria.UserEquipmentType.Operator == PredicateOperator.BETWEEN || criteria.UserEquipmentType.Operator == PredicateOperator.NOT_BETWEEN)
        {
          return newConditional;
        }
        else
        {
          // One parameter slot, indexed by the current binding count, holds either the converted
          // array or the single converted value.
          newConditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(userEquipmentEquipmentTable.QueryEntity.GetAttribute("Equipment_Type"), userEquipmentEquipmentTable) , criteria.UserEquipmentType.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "StringToFind"));
          if(criteria.UserEquipmentType.SetConstraintValues != null)
          {
            string[] setConstraintValues = new string[criteria.UserEquipmentType.SetConstraintValues.Count];
            // The cast requires the set to be a List<UserEquipmentType> or a subclass of it; any
            // other collection throws InvalidCastException.
            List<UserEquipmentType> xlist = (List<UserEquipmentType>)criteria.UserEquipmentType.SetConstraintValues;
            for(int i = 0; i < criteria.UserEquipmentType.SetConstraintValues.Count; i++)
            {
              // Example: a set of two enum values produces a two-element string array in list
              // order, one converted string per value.
              setConstraintValues[i] = UserEquipmentSeabedImpl.ConvertToString(xlist[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue(UserEquipmentSeabedImpl.ConvertToString(criteria.UserEquipmentType.SingletonConstraintValue))));
          }

          return newConditional;
        }
      }
      /// <summary>
      /// The primary key is the single Equipment_KeyInt attribute on alias "tbl", the same
      /// attribute both KeyInt property spellings map to.
      /// </summary>
      public override IOperand[] GetPrimaryKeyAttributes()
      {
          IEntityDefinition userEquipmentEquipmentEntity = Model.GetEntity("UserEquipment");
          return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(userEquipmentEquipmentEntity.GetAttribute("Equipment_KeyInt"), GetSimpleTableReference("tbl", userEquipmentEquipmentEntity))};
      }
      /// <summary>
      /// Translates a UserEquipmentAccessor.QueryCriteria into conditions and bindings. The
      /// criteria are handled in a fixed order: type, source, entry point, the three associated
      /// fluids and Fluids. The same lists then go to the base processor for the inherited
      /// criteria. Because each parameter index is the list length when its operand is created,
      /// this order fixes which index each value receives.
      /// </summary>
      public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
      {
        IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
        // The cast throws InvalidCastException for any other criteria type.
        UserEquipmentAccessor.QueryCriteria criteria = (UserEquipmentAccessor.QueryCriteria)xcriteria;
        bool success = true;

        IEntityDefinition userEquipmentEquipmentEntity = null;
        ISimpleTableReference userEquipmentEquipmentTable = null;
        if(criteria.UserEquipmentType != null)
        {
          // A criterion without an operator adds no condition here and is checked only for
          // ordering.
          if(criteria.UserEquipmentType.Operator != null)
          {
            AddIfNonNull(conditions, GetUserEquipmentType(criteria, parameterBindings));
          }
          // Ordering by type is not supported: any value other than NONE throws
          // NotImplementedException, after its condition may already have been appended.
          if(criteria.UserEquipmentType.Ordering != Ordering.NONE)
          {
            throw new NotImplementedException();
          }
        }
        if(criteria.UserEquipmentSource != null)
        {
          if(criteria.UserEquipmentSource.Operator != null)
          {
            AddIfNonNull(conditions, GetUserEquipmentSource(criteria, parameterBindings));
          }
          // Source can order results. AddOrderingIfNotNone receives the Equipment_Source attribute
          // together with the criterion's ordering and its rank.
          ISimpleTableReference userEquipmentEquipmentTableOrdering = GetSimpleTableReference("tbl", Model.GetEntity("UserEquipment"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(userEquipmentEquipmentTableOrdering.QueryEntity.GetAttribute("Equipment_Source"),userEquipmentEquipmentTableOrdering), criteria.UserEquipmentSource.Ordering, criteria.UserEquipmentSource.OrderRank);

        }
        if(criteria.UserEquipmentEntryPoint != null)
        {
          if(criteria.UserEquipmentEntryPoint.Operator != null)
          {
            AddIfNonNull(conditions, GetUserEquipmentEntryPoint(criteria, parameterBindings));
          }
          ISimpleTableReference userEquipmentEquipmentTableOrdering = GetSimpleTableReference("tbl", Model.GetEntity("UserEquipment"));
          // Entry point ordering works the same way, using the Equipment_EntryPoint attribute and
          // its own rank.
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(userEquipmentEquipmentTableOrdering.QueryEntity.GetAttribute("Equipment_EntryPoint"),userEquipmentEquipmentTableOrdering), criteria.UserEquipmentEntryPoint.Ordering, criteria.UserEquipmentEntryPoint.OrderRank);

        }
        if(criteria.AssociatedBlackOilFluid != null)
        {
          // Fluid criteria are built without checking for an operator.
          IConditional associatedBlackOilFluidConditional = GetAssociatedBlackOilFluid(criteria, parameterBindings);
          if( associatedBlackOilFluidConditional != null)
          {
            AddIfNonNull(conditions, associatedBlackOilFluidConditional);
          }
          else
          {
            // A null conditional makes the method return false at once. The remaining criteria and
            // the base call are skipped, and whatever was already appended stays in conditions and
            // parameterBindings.
            return false;
          }

          // Ordering on an associated fluid throws NotImplementedException once its condition has
          // been added.
          if(criteria.AssociatedBlackOilFluid.Ordering != Ordering.NONE)
          {
            throw new NotImplementedException();
          }
        }
        if(criteria.AssociatedCompositionalFluid != null)
        {
          IConditional associatedCompositionalFluidConditional = GetAssociatedCompositionalFluid(criteria, parameterBindings);
          if( associatedCompositionalFluidConditional != null)
          {
            AddIfNonNull(conditions, associatedCompositionalFluidConditional);
          }
          else
          {
            // Same early false as for the black-oil fluid.
            return false;
          }

          if(criteria.AssociatedCompositionalFluid.Ordering != Ordering.NONE)
          {
            throw new NotImplementedException();
          }
        }
        if(criteria.AssociatedMFLFluid != null)
        {
          IConditional associatedMFLFluidConditional = GetAssociatedMFLFluid(criteria, parameterBindings);
          if( associatedMFLFluidConditional != null)
          {
            AddIfNonNull(conditions, associatedMFLFluidConditional);
          }
          else
          {
            // Same early false for the MFL fluid.
            return false;
          }

          if(criteria.AssociatedMFLFluid.Ordering != Ordering.NONE)
          {
            throw new NotImplementedException();
          }
        }
        if(criteria.Fluids != null)
        {
          if(criteria.Fluids.Operator != null)
          {
            // GetFluids always returns null, so nothing from Fluids reaches conditions.
            AddIfNonNull(conditions, GetFluids(criteria, parameterBindings));
          }
          if(criteria.Fluids.Ordering != Ordering.NONE)
          {
            throw new NotImplementedException();
          }
        }
        // The base handles the inherited Equipment criteria and appends after the UserEquipment
        // ones. Its result becomes the return value.
        success = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
        // After the base has run, the "tbl" entry of TableReferences is replaced with a new simple
        // reference to the UserEquipment entity, overwriting whatever was stored under that alias.
        TableReferences["tbl"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("UserEquipment"), "tbl");
        userEquipmentEquipmentEntity = Model.GetEntity("UserEquipment");
        userEquipmentEquipmentTable = GetSimpleTableReference("tbl", userEquipmentEquipmentEntity);
        return success;
      }
    }
  }
}
