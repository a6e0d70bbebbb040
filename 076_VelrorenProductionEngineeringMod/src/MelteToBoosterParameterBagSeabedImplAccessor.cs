/*
 * Maps one entity kind of the domain model onto the Seabed store through the ImplAccessor base. It
 * builds and caches the select queries that list or look up stored rows, creates implementation
 * objects around stored root parts, and translates domain property names into store attribute
 * names. Rows of this kind are picked out by a parent_id equal to the entity type name, so the
 * lookup queries and the criteria queries bind that name as a parameter. The nested QueryProcessor
 * turns a typed criteria object into conditions, orderings and positional parameter bindings.
 * Removal passes from the ImplRemoving event to the facade accessor, which can cancel it, and
 * DeleteImpl deletes the store row before the base bookkeeping runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;


namespace Velroren.Production.Engineering.Model.StandardDomain {
  /// <summary>
  /// <b>MelteToBoosterParameterBagSeabedImplAccessor</b> is the implementation accessor for IImplMelteToBoosterParameterBag
  /// mapped to the Seabed data store.
  /// </summary>
  [ExcludeFromCodeCoverage]
  [Description ("<b>MelteToBoosterParameterBagSeabedImplAccessor</b> is the implementation accessor for IImplMelteToBoosterParameterBag mapped to the Seabed data store.")]
  public class MelteToBoosterParameterBagSeabedImplAccessor: ImplAccessor<IImplMelteToBoosterParameterBag>, IAbstractEntityImplAccessor<IImplBoosterParameterBag>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    #region constructors

    /// <summary>
    /// The constructor is private, so instances come only from Create; it hands the data source,
    /// host and association service unchanged to the base.
    /// </summary>
    private MelteToBoosterParameterBagSeabedImplAccessor(OdtDataSource dataSource,IDomainObjectHost host,IDomainObjectAssociationService<AbstractDOGObject> associationService):
      base(dataSource,host,associationService) {
      // Subscribing here means a removal raised through OnImplRemoving first reaches
      // DispatchOnRemover, which gives the facade layer a chance to veto it.
      ImplRemoving += DispatchOnRemover;
    }

    #endregion
    #region properties

    /// <summary>
    /// Gets the DataModelType for this instance of accessor
    /// </summary>
    protected override StringDataModelType DataModelType {
      get {
        // Returns the shared static instance built from the entity type name, so every accessor of
        // this class presents the same data model type to the cache lookups in FindAllImpl and
        // IsCompatibleRootPart.
        return ms_DataModelType;
      }
       
    }

    #endregion
    #region methods

    /// <summary>
    /// Returns whatever OnImplRemoving reports for the impl; on the way, the handler wired in the
    /// constructor may mark the event arguments as cancelled when the facade accessor refuses the
    /// deletion.
    /// </summary>
    internal Boolean localRemoveImpl(IImplMelteToBoosterParameterBag p_Impl) {
      return OnImplRemoving(p_Impl);
    }
    /// <summary>
    /// Factory used in place of the private constructor; it adds no setup of its own.
    /// </summary>
    internal static MelteToBoosterParameterBagSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) {
      return new MelteToBoosterParameterBagSeabedImplAccessor(dataSource, host, associationService);
    }
    protected override IList<IDictionaryObjectEx> FindAllImpl() {
       
      // The query is built once per meta model and reused, see GetFindAllQuery.
      ISelectQuery query = GetFindAllQuery(OdtDataSource.StarfishMetaModel,StarfishQueryFactory);
      // The single bound value fills parameter 0 of the find-all query, its parent_id slot, with
      // the entity type name, so only rows of this entity kind match; ZERO_OR_MORE lets any number
      // of matches come back, including none.
      return OdtDataSource.Cache.FindObject(DataModelType,OdtDataSource,query,new IValueOperand[]{StarfishQueryFactory .CreateValueOperand (StarfishQueryFactory.CreateDataValue (ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME))},Cardinality.ZERO_OR_MORE);
    }
    /// <summary>
    /// The explicit interface members let code that holds this accessor as an accessor of a base
    /// entity interface reach the same base lookup; the result is the concrete impl seen through
    /// the wider interface.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId p1) {
      return base.GetImpl(p1);

    }


    IImplBoosterParameterBag IAbstractEntityImplAccessor<IImplBoosterParameterBag>.GetImpl(DurableId p_durableId) {
      return base.GetImpl(p_durableId);

    }


    /// <summary>
    /// Maps a domain property name to the store attributes that hold it. A null partName means the
    /// attribute sits on the root table, since this accessor has no part tables, and each match
    /// yields exactly one attribute name. Most branches use the same constant for property and
    /// attribute; the FLOW_LIMIT, DATA_FILE2, NAME and DESCRIPTION branches translate a
    /// PROPERTY_NAME constant into its ENTITY_ATTRIBUTE_NAME counterpart.
    /// </summary>
    protected override Boolean GetPartAndAttributeForProperty(String propertyName, out String partName, out IList<String> attributeNames) {
      if(ModelConstants .ENTITY_ATTRIBUTE_NAME_PUMP_MODEL == propertyName) {
        partName=null;
        attributeNames=new String[]{ModelConstants .ENTITY_ATTRIBUTE_NAME_PUMP_MODEL};
        return true;
      }

      if(ModelConstants .ENTITY_ATTRIBUTE_NAME_DATA_FILE == propertyName) {
        partName=null;
        attributeNames=new String[]{ModelConstants .ENTITY_ATTRIBUTE_NAME_DATA_FILE};
        return true;
      }

      if(ModelConstants .ENTITY_ATTRIBUTE_NAME_FACTOR == propertyName) {
        partName=null;
        attributeNames=new String[]{ModelConstants .ENTITY_ATTRIBUTE_NAME_FACTOR};
        return true;
      }

      if(ModelConstants .ENTITY_ATTRIBUTE_NAME_SPEED_LIMIT == propertyName) {
        partName=null;
        attributeNames=new String[]{ModelConstants .ENTITY_ATTRIBUTE_NAME_SPEED_LIMIT};
        return true;
      }

      if(ModelConstants .ENTITY_ATTRIBUTE_NAME_NUMBER_OF_PARALLEL == propertyName) {
        partName=null;
        attributeNames=new String[]{ModelConstants .ENTITY_ATTRIBUTE_NAME_NUMBER_OF_PARALLEL};
        return true;
      }

      if(ModelConstants .ENTITY_ATTRIBUTE_NAME_RECIRC_FLOW == propertyName) {
        partName=null;
        attributeNames=new String[]{ModelConstants .ENTITY_ATTRIBUTE_NAME_RECIRC_FLOW};
        return true;
      }

      if(ModelConstants .ENTITY_ATTRIBUTE_NAME_DURABLE_ID == propertyName) {
        partName=null;
        attributeNames=new String[]{ModelConstants .ENTITY_ATTRIBUTE_NAME_DURABLE_ID};
        return true;
      }

      // For example, asking for PROPERTY_NAME_FLOW_LIMIT returns true with partName null and
      // attributeNames holding the single entry ENTITY_ATTRIBUTE_NAME_FLOW_LIMIT.
      if(ModelConstants .PROPERTY_NAME_FLOW_LIMIT == propertyName) {
        partName=null;
        attributeNames=new String[]{ModelConstants .ENTITY_ATTRIBUTE_NAME_FLOW_LIMIT};
        return true;
      }

      if(ModelConstants .PROPERTY_NAME_DATA_FILE2 == propertyName) {
        partName=null;
        attributeNames=new String[]{ModelConstants .ENTITY_ATTRIBUTE_NAME_DATA_FILE2};
        return true;
      }

      if(ModelConstants .PROPERTY_NAME_NAME == propertyName) {
        partName=null;
        attributeNames=new String[]{ModelConstants .ENTITY_ATTRIBUTE_NAME_NAME};
        return true;
      }

      if(ModelConstants .PROPERTY_NAME_DESCRIPTION == propertyName) {
        partName=null;
        attributeNames=new String[]{ModelConstants .ENTITY_ATTRIBUTE_NAME_DESCRIPTION};
        return true;
      }

      if(ModelConstants .ENTITY_ATTRIBUTE_NAME_DATA_MODEL_TYPE == propertyName) {
        partName=null;
        attributeNames=new String[]{ModelConstants .ENTITY_ATTRIBUTE_NAME_DATA_MODEL_TYPE};
        return true;
      }

      // Names matched by none of the branches above are left to the base class, which sets both
      // out values and the return value.
      return base.GetPartAndAttributeForProperty(propertyName,out partName,out attributeNames);
    }


    /// <summary>
    /// The entity is stored in one table, so this method adds nothing to the conditions, joins,
    /// bindings or other attributes it is given, and it returns an empty array of part names.
    /// </summary>
    protected override string[] GetPartConditionsAndParameters(String partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<String, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<String> otherAttributes) {
      // this accessor has no part tables

      IEntityDefinition parentEntity=metaModel.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME);
      ISimpleTableReference parentTable = getSimpleTableReference(ModelConstants.ENTITY_ALIAS,parentEntity);

      // An empty or null part name and any named part end the same way, with an empty array.
      if(String.IsNullOrEmpty(partName)) {
        // no part is involved
        return new string[]{};
      }
      return new string[]{};
    }

    bool IAbstractEntityImplAccessor<IImplBoosterParameterBag>.HasImpl(DurableId p1) {

      // Both HasImpl members forward to the base check by durable id, so the answer does not
      // depend on which interface the caller uses.
      return base.HasImpl(p1);

    }


    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId p1) {
      return base.HasImpl(p1);

    }


    /// <summary>
    /// Create the query processor for this accessor
    /// </summary>
    protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
      // Each call builds a fresh QueryProcessor bound to the given meta model; no processor is
      // shared between calls.
      return new MelteToBoosterParameterBagSeabedImplAccessor.QueryProcessor(metaModel);
    }


    #endregion
    #region event handlers

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
    Justification = "This standard event handler does not apply changes.")]
    private void DispatchOnRemover(object o, ImplDeletingEventArgs<IImplMelteToBoosterParameterBag> e) {
      //call remover to remove MelteToBoosterParameterBag instance which is parent of InternalObject
      var parent = Host.Admin.ToFacade <MelteToBoosterParameterBag>(e.Impl);
      // The cast requires the facade accessor for this impl to be the Accessor over
      // MelteToBoosterParameterBag and its impl interface; any other accessor type raises
      // InvalidCastException here.
      var accessorFacade = (Accessor<MelteToBoosterParameterBag,IImplMelteToBoosterParameterBag>)Host.Admin.GetFacadeAccessor(e.Impl);
      // When no facade exists, removal goes ahead unchanged; otherwise a false answer from
      // OnFacadeDeleting cancels the event, and the cancellation is what the raiser of
      // ImplRemoving sees.
      if(parent!=null && !accessorFacade.OnFacadeDeleting(parent)) {
        e.SetCancelled();
      }

    }

    #endregion
    #region Make methods

    /// <summary>
    /// Create a new implementation of kind IImplMelteToBoosterParameterBag
    /// </summary>
    protected override IImplMelteToBoosterParameterBag MakeNewImpl(object[] initValuePairs) {

      // Builds an impl from initial name and value pairs; unlike the root-part overload, this path
      // makes no ImplCache.Register call and no facade itself.
      return (new MelteToBoosterParameterBagSeabedImpl (Cache,this,DataSource ,initValuePairs));


    }

    IImplBoosterParameterBag IAbstractEntityImplAccessor<IImplBoosterParameterBag>.MakeNewImpl(IDictionaryObjectEx p1) {
      // Both explicit MakeNewImpl members pass the root part to the protected root-part overload,
      // so impls made through them are registered and get a facade in the same way.
      return MakeNewImpl(p1);

    }


    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx p1) {
      return MakeNewImpl(p1);

    }


    /// <summary>
    /// Create a new implementation of kind IImplMelteToBoosterParameterBag
    /// </summary>
    protected override IImplMelteToBoosterParameterBag MakeNewImpl(IDictionaryObjectEx rootPart) {
      // Wraps an existing stored root part in a new Seabed impl tied to this accessor, its cache
      // and its data source.
      IImplMelteToBoosterParameterBag newImpl = new MelteToBoosterParameterBagSeabedImpl(Cache,this,DataSource ,rootPart);
      // The impl enters ImplCache before the facade is requested on the next step.
      ImplCache.Register(newImpl);
      //Create a facade instance
      Host.Admin.ToFacade <MelteToBoosterParameterBag>(newImpl);
      return newImpl;
    }


    #endregion
    #region nested types

    /// <summary>
    /// Constructs queries in terms of the specific structure of the data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class QueryProcessor: BoosterParameterBagSeabedImplAccessor.QueryProcessor {
      /// <summary>
      /// Inherits the general criteria handling of the base entity's query processor and narrows it
      /// to this single entity type through the overrides below.
      /// </summary>
      public QueryProcessor(IModel metaModel):
        base(metaModel) {
      }

      /// <summary>
      /// Return the name of the entity type that is the root of the inheritance hierarchy
      /// in the meta model to which this query processor is bound.
      /// </summary>
      protected override String RootEntityTypeName {
        get {
          // The root of the hierarchy is this entity type itself, the same name used for the
          // parent_id filter.
          return ModelConstants.OSBPBAGSEABED_ENTITY_TYPE_NAME;
        }
      }


      /// <summary>
      /// Return the list of entity type names that are the concrete subtypes of the base type as defined in the meta model.
      /// </summary>
      protected override String[] GetConcreteSubtypeNames() {
        // The list has one entry, this entity's own type name, so the base logic treats the type
        // as concrete with no subtypes.
        return MelteToBoosterParameterBagSeabedImplAccessor.QueryProcessor.ms_ConcreteSubtypeNames;
      }

      /// <summary>
      /// Create an IConditional instance corresponding to the Number Of Boosters In Parallel criteria on the query criteria object.
      /// </summary>
      protected  IConditional GetNumberOfBoostersInParallel(MelteToBoosterParameterBagAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
        IConditional conditional=null;
        // The column is resolved on the root table under ENTITY_ALIAS, the same alias the criteria
        // query registers for the root entity.
        ISimpleTableReference tableRef=GetSimpleTableReference(ModelConstants.ENTITY_ALIAS,Model.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME));
        // IS_NULL and IS_NOT_NULL test the column without a value, so they build a unary predicate
        // and add nothing to parameterBindings.
        if(criteria.NumberOfBoostersInParallel.Operator==PredicateOperator.IS_NULL || criteria.NumberOfBoostersInParallel.Operator==PredicateOperator.IS_NOT_NULL) {
          conditional=StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"number_of_parallel"),tableRef), criteria.NumberOfBoostersInParallel.Operator);
          return conditional;
        }
        if(criteria.NumberOfBoostersInParallel.Operator == PredicateOperator.BETWEEN || criteria.NumberOfBoostersInParallel.Operator == PredicateOperator.NOT_BETWEEN) {

          return conditional;
        }

        // The parameter operand takes parameterBindings.Count as its index and the matching value
        // is appended right after, so index and list position stay equal: with two bindings
        // already present, the operand gets index 2 and the new value lands at position 2.
        conditional=StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"number_of_parallel"),tableRef), criteria.NumberOfBoostersInParallel.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER,@"number_of_parallel")  );
        // A non-null set of values is bound as one int array behind the single parameter; the cast
        // needs the set to be an actual Int32 array. Without a set, the singleton value is bound.
        if (criteria.NumberOfBoostersInParallel.SetConstraintValues != null) {
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Int32 [])criteria.NumberOfBoostersInParallel.SetConstraintValues)));
        }
        else {
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.NumberOfBoostersInParallel.SingletonConstraintValue)));
        }
        return conditional;
      }

      /// <summary>
      /// Create an IConditional instance corresponding to the Pump Data File criteria on the query criteria object.
      /// </summary>
      protected  IConditional GetPumpDataFile(MelteToBoosterParameterBagAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
        IConditional conditional=null;
        // Same steps as the integer criterion, on the data_file column with NVARCHAR parameters,
        // plus a case-insensitive mode.
        ISimpleTableReference tableRef=GetSimpleTableReference(ModelConstants.ENTITY_ALIAS,Model.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME));
        if(criteria.PumpDataFile.Operator==PredicateOperator.IS_NULL || criteria.PumpDataFile.Operator==PredicateOperator.IS_NOT_NULL) {
          conditional=StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"data_file"),tableRef), criteria.PumpDataFile.Operator);
          return conditional;
        }
        if(criteria.PumpDataFile.Operator == PredicateOperator.BETWEEN || criteria.PumpDataFile.Operator == PredicateOperator.NOT_BETWEEN) {

          return conditional;
        }

        // Case-insensitive matching wraps the column in UPPER and upper-cases the bound values
        // with String.ToUpper, which follows the current culture: a value of "pump.dat" is bound
        // as "PUMP.DAT" and compared with UPPER of the column.
        if (criteria.PumpDataFile.IsCaseInsensitive) {
          conditional=StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(ModelConstants.ENTITY_ATTRIBUTE_NAME_DATA_FILE),tableRef)),criteria.PumpDataFile.Operator,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.NVARCHAR,ModelConstants.ENTITY_ATTRIBUTE_NAME_DATA_FILE));
          if (criteria.PumpDataFile.SetConstraintValues != null) {

            // The set is copied into a new array before upper-casing, so the values held by the
            // criteria object keep their original case.
            String[] upperCaseVersion= new String[criteria.PumpDataFile.SetConstraintValues.Count];
            criteria.PumpDataFile.SetConstraintValues.CopyTo(upperCaseVersion,0);
            for(int i=0; i < upperCaseVersion.Length; i++) { upperCaseVersion[i]=upperCaseVersion[i].ToUpper();}

            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(upperCaseVersion)));
          }
          else {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PumpDataFile.SingletonConstraintValue.ToUpper() )));
          }
        }
        else {
          // The case-sensitive path compares the column directly and binds the values exactly as
          // given, a set as one string array.
          conditional=StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"data_file"),tableRef), criteria.PumpDataFile.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.NVARCHAR,@"data_file")  );
          if (criteria.PumpDataFile.SetConstraintValues != null) {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String [])criteria.PumpDataFile.SetConstraintValues)));
          }
          else {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PumpDataFile.SingletonConstraintValue)));
          }
        }
        return conditional;
      }

      /// <summary>
      /// Create an IConditional instance corresponding to the Pump Model criteria on the query criteria object.
      /// </summary>
      protected  IConditional GetPumpModel(MelteToBoosterParameterBagAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
        // Follows the same steps as GetPumpDataFile for the PumpModel criterion, including the
        // case-insensitive mode and the string set handling.
        IConditional conditional=null;
        ISimpleTableReference tableRef=GetSimpleTableReference(ModelConstants.ENTITY_ALIAS,Model.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME));
        if(criteria.PumpModel.Operator==PredicateOperator.IS_NULL || criteria.PumpModel.Operator==PredicateOperator.IS_NOT_NULL) {
          conditional=StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"data_file2"),tableRef), criteria.PumpModel.Operator);
          return conditional;
        }
        if(criteria.PumpModel.Operator == PredicateOperator.BETWEEN || criteria.PumpModel.Operator == PredicateOperator.NOT_BETWEEN) {

          return conditional;
        }

        if (criteria.PumpModel.IsCaseInsensitive) {
          conditional=StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(ModelConstants.ENTITY_ATTRIBUTE_NAME_PUMP_MODEL),tableRef)),criteria.PumpModel.Operator,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.NVARCHAR,ModelConstants.ENTITY_ATTRIBUTE_NAME_PUMP_MODEL));
          if (criteria.PumpModel.SetConstraintValues != null) {

            String[] upperCaseVersion= new String[criteria.PumpModel.SetConstraintValues.Count];
            criteria.PumpModel.SetConstraintValues.CopyTo(upperCaseVersion,0);
            for(int i=0; i < upperCaseVersion.Length; i++) { upperCaseVersion[i]=upperCaseVersion[i].ToUpper();}

            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(upperCaseVersion)));
          }
          else {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PumpModel.SingletonConstraintValue.ToUpper() )));
          }
        }
        else {
          conditional=StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"data_file2"),tableRef), criteria.PumpModel.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.NVARCHAR,@"data_file2")  );
          if (criteria.PumpModel.SetConstraintValues != null) {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String [])criteria.PumpModel.SetConstraintValues)));
          }
          else {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PumpModel.SingletonConstraintValue)));
          }
        }
        return conditional;
      }

      /// <summary>
      /// Create an IConditional instance corresponding to the Recirculation Flow Rate criteria on the query criteria object.
      /// </summary>
      protected  IConditional GetRecirculationFlowRate(MelteToBoosterParameterBagAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
        // Same steps as the integer criterion, for the recirc_flow column with a DOUBLE parameter;
        // a set must be a Double array.
        IConditional conditional=null;
        ISimpleTableReference tableRef=GetSimpleTableReference(ModelConstants.ENTITY_ALIAS,Model.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME));
        if(criteria.RecirculationFlowRate.Operator==PredicateOperator.IS_NULL || criteria.RecirculationFlowRate.Operator==PredicateOperator.IS_NOT_NULL) {
          conditional=StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"recirc_flow"),tableRef), criteria.RecirculationFlowRate.Operator);
          return conditional;
        }
        if(criteria.RecirculationFlowRate.Operator == PredicateOperator.BETWEEN || criteria.RecirculationFlowRate.Operator == PredicateOperator.NOT_BETWEEN) {

          return conditional;
        }

        conditional=StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"recirc_flow"),tableRef), criteria.RecirculationFlowRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.DOUBLE,@"recirc_flow")  );
        if (criteria.RecirculationFlowRate.SetConstraintValues != null) {
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double [])criteria.RecirculationFlowRate.SetConstraintValues)));
        }
        else {
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.RecirculationFlowRate.SingletonConstraintValue)));
        }
        return conditional;
      }

      /// <summary>
      /// Create an IConditional instance corresponding to the Speed Limit criteria on the query criteria object.
      /// </summary>
      protected  IConditional GetSpeedLimit(MelteToBoosterParameterBagAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
        // Same steps as the other floating-point criteria, for the speed_limit column with a
        // DOUBLE parameter.
        IConditional conditional=null;
        ISimpleTableReference tableRef=GetSimpleTableReference(ModelConstants.ENTITY_ALIAS,Model.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME));
        if(criteria.SpeedLimit.Operator==PredicateOperator.IS_NULL || criteria.SpeedLimit.Operator==PredicateOperator.IS_NOT_NULL) {
          conditional=StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"speed_limit"),tableRef), criteria.SpeedLimit.Operator);
          return conditional;
        }
        if(criteria.SpeedLimit.Operator == PredicateOperator.BETWEEN || criteria.SpeedLimit.Operator == PredicateOperator.NOT_BETWEEN) {

          return conditional;
        }

        conditional=StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"speed_limit"),tableRef), criteria.SpeedLimit.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.DOUBLE,@"speed_limit")  );
        if (criteria.SpeedLimit.SetConstraintValues != null) {
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double [])criteria.SpeedLimit.SetConstraintValues)));
        }
        else {
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SpeedLimit.SingletonConstraintValue)));
        }
        return conditional;
      }

      /// <summary>
      /// Create an IConditional instance corresponding to the Tuning Factor criteria on the query criteria object.
      /// </summary>
      protected  IConditional GetTuningFactor(MelteToBoosterParameterBagAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
        // Same steps as the other floating-point criteria, for the factor column with a DOUBLE
        // parameter.
        IConditional conditional=null;
        ISimpleTableReference tableRef=GetSimpleTableReference(ModelConstants.ENTITY_ALIAS,Model.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME));
        if(criteria.TuningFactor.Operator==PredicateOperator.IS_NULL || criteria.TuningFactor.Operator==PredicateOperator.IS_NOT_NULL) {
          conditional=StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"factor"),tableRef), criteria.TuningFactor.Operator);
          return conditional;
        }
        if(criteria.TuningFactor.Operator == PredicateOperator.BETWEEN || criteria.TuningFactor.Operator == PredicateOperator.NOT_BETWEEN) {

          return conditional;
        }

        conditional=StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"factor"),tableRef), criteria.TuningFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.DOUBLE,@"factor")  );
        if (criteria.TuningFactor.SetConstraintValues != null) {
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double [])criteria.TuningFactor.SetConstraintValues)));
        }
        else {
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TuningFactor.SingletonConstraintValue)));
        }
        return conditional;
      }


      /// <summary>
      /// Get primary key attributes
      /// </summary>
      public override IOperand[] GetPrimaryKeyAttributes() {
        // The key is the single durable-id attribute of the root entity, read through the
        // ENTITY_ALIAS table reference.
        IEntityDefinition parentEntity=Model.GetEntity(ModelConstants.OSBPBAGSEABED_ENTITY_TYPE_NAME);
        return new IOperand[]{StarfishQueryFactory.CreateAttributeOperand(parentEntity.GetAttribute(ModelConstants.ENTITY_ATTRIBUTE_NAME_DURABLE_ID),GetSimpleTableReference(ModelConstants .ENTITY_ALIAS,parentEntity))};
      }

      /// <summary>
      /// Add the conditions and orderings described by the query criteria.
      /// </summary>
      public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
        IStructuredQueryFactory factory = new StructuredQueryFactory();

        // The cast needs the criteria object to be this entity's QueryCriteria; any other criteria
        // class raises InvalidCastException.
        MelteToBoosterParameterBagAccessor.QueryCriteria criteria = (MelteToBoosterParameterBagAccessor.QueryCriteria)xcriteria;

        // incrementally create query from criteria

        bool success=true;

        // In each block a condition is built only when the criterion has an operator, while its
        // ordering request is passed on in any case, so a criterion can sort without filtering.
        // The block order fixes the binding order: PumpModel, PumpDataFile, TuningFactor,
        // SpeedLimit, NumberOfBoostersInParallel, then RecirculationFlowRate.
        if (criteria.PumpModel != null) {
          if (criteria.PumpModel.Operator != null) {
            AddIfNonNull(conditions,GetPumpModel(criteria,parameterBindings));
          }
          var tableRef = GetSimpleTableReference(ModelConstants .ENTITY_ALIAS,Model.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"data_file2"),tableRef),criteria.PumpModel .Ordering,criteria .PumpModel.OrderRank);
        }

        if(criteria.PumpDataFile != null) {
          if(criteria.PumpDataFile.Operator != null) {
            AddIfNonNull(conditions,GetPumpDataFile(criteria,parameterBindings));
          }
          var tableRef = GetSimpleTableReference(ModelConstants .ENTITY_ALIAS,Model.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"data_file"),tableRef),criteria.PumpDataFile .Ordering,criteria .PumpDataFile.OrderRank);
        }

        // For example, with TuningFactor set to a greater-than test against 1.5 and SpeedLimit set
        // to IS_NULL, two conditions are added but only one binding, 1.5 at index 0, since the
        // null test binds nothing.
        if(criteria.TuningFactor != null) {
          if(criteria.TuningFactor.Operator != null) {
            AddIfNonNull(conditions,GetTuningFactor(criteria,parameterBindings));
          }
          var tableRef = GetSimpleTableReference(ModelConstants .ENTITY_ALIAS,Model.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"factor"),tableRef),criteria.TuningFactor .Ordering,criteria .TuningFactor.OrderRank);
        }

        if(criteria.SpeedLimit != null) {
          if(criteria.SpeedLimit.Operator != null) {
            AddIfNonNull(conditions,GetSpeedLimit(criteria,parameterBindings));
          }
          var tableRef = GetSimpleTableReference(ModelConstants .ENTITY_ALIAS,Model.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"speed_limit"),tableRef),criteria.SpeedLimit .Ordering,criteria .SpeedLimit.OrderRank);
        }

        if(criteria.NumberOfBoostersInParallel != null) {
          if(criteria.NumberOfBoostersInParallel.Operator != null) {
            AddIfNonNull(conditions,GetNumberOfBoostersInParallel(criteria,parameterBindings));
          }
          var tableRef = GetSimpleTableReference(ModelConstants .ENTITY_ALIAS,Model.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"number_of_parallel"),tableRef),criteria.NumberOfBoostersInParallel .Ordering,criteria .NumberOfBoostersInParallel.OrderRank);
        }

        if(criteria.RecirculationFlowRate != null) {
          if(criteria.RecirculationFlowRate.Operator != null) {
            AddIfNonNull(conditions,GetRecirculationFlowRate(criteria,parameterBindings));
          }
          var tableRef = GetSimpleTableReference(ModelConstants .ENTITY_ALIAS,Model.GetEntity(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(@"recirc_flow"),tableRef),criteria.RecirculationFlowRate .Ordering,criteria .RecirculationFlowRate.OrderRank);
        }



        // The base receives the same condition and binding lists, so whatever it contributes for
        // inherited criteria lands after this type's own entries.
        success = base.MakeQueryFromCriteria(xcriteria,conditions,parameterBindings);

        // make sure root entity is there

        // this is a concrete entity type with no subtypes
        TableReferences[ModelConstants .ENTITY_ALIAS] = StarfishQueryFactory.CreateSimpleTableReference (Model.GetEntity (ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME),ModelConstants.ENTITY_ALIAS);

          //make sure the instance is an instance of a given type

          

          var entity =Model.GetEntity (ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME);
          var rootTableRef =GetSimpleTableReference (ModelConstants .ENTITY_ALIAS,entity) ;

          // The type filter, parent_id equal to the entity type name, is added last; its parameter
          // index is read from Count after the base has added its bindings, and the next line
          // fills that slot. After three earlier bindings, for example, it uses index 3.
          conditions.Add(StarfishQueryFactory.CreateBinaryPredicate (StarfishQueryFactory.CreateAttributeOperand (entity.GetAttribute (ModelConstants .ENTITY_ATTRIBUTE_NAME_PARENT_ID),rootTableRef),Velroren .Production .Engineering .Model .Infrastructure .Toolkit .Query .PredicateOperator.EQUAL_TO,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,Velroren.Production.Engineering.Model.Infrastructure .Toolkit.Query.QueryDataTypes .VARCHAR,ModelConstants.ENTITY_ATTRIBUTE_NAME_PARENT_ID,0))  );
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME   )));

        // The result comes from the base call only; the blocks above do not change success.
        return success;

      }

      // constants

      private static String[] ms_ConcreteSubtypeNames=new String[]{ModelConstants.OSBPBAGSEABED_ENTITY_TYPE_NAME};

    }
    #endregion
    #region attributes

    

    #endregion


    // constants

    private static readonly StringDataModelType ms_DataModelType=new StringDataModelType(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME);
    
    /// <summary>
    /// Static cache of the find-all query, shared by all instances and tied to the meta model it
    /// was built from.
    /// </summary>
    static IModel ms_FindAllMetaModel=null;	
    static ISelectQuery ms_FindAllQuery=null;
    
    private static ISelectQuery GetFindAllQuery(IModel metaModel,IStructuredQueryFactory queryFactory) {
      
      // The meta model is compared by reference; passing a different model rebuilds the query and
      // replaces both cached fields.
      if(ms_FindAllQuery!=null && (ms_FindAllMetaModel == metaModel)) {
        return ms_FindAllQuery;
      }
      // The entity is looked up by its literal store name instead of a ModelConstants value, under
      // the table alias "this".
      var entity=metaModel.GetEntity("seabed.os_boost_param_bag");
      var tableRef=(ISimpleTableReference )queryFactory.CreateSimpleTableReference(entity,@"this");
      // The query returns only the class id and durable id of each row.
      var selectedAttributes= queryFactory.CreateAttributeExpression(false,false,new IOperand[]{queryFactory.CreateAttributeOperand(entity.GetAttribute(ModelConstants .ENTITY_ATTRIBUTE_NAME_CLASS_ID),tableRef),queryFactory.CreateAttributeOperand(entity.GetAttribute(ModelConstants .ENTITY_ATTRIBUTE_NAME_DURABLE_ID),tableRef)});
      // The one condition compares parent_id with parameter 0 as VARCHAR, which FindAllImpl fills
      // with the entity type name.
      var query=queryFactory.CreateSelectQuery(selectedAttributes,tableRef,queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(ModelConstants .ENTITY_ATTRIBUTE_NAME_PARENT_ID),tableRef),Velroren.Production .Engineering.Model.Infrastructure .Toolkit.Query.PredicateOperator .EQUAL_TO,queryFactory.CreateParameterOperand(0,Velroren.Production .Engineering.Model.Infrastructure .Toolkit.Query.QueryDataTypes .VARCHAR,ModelConstants .ENTITY_ATTRIBUTE_NAME_PARENT_ID,0)),
                    null);

      // The model is stored with the query, so later calls with the same model return the cached
      // query.
      ms_FindAllMetaModel = metaModel;
      ms_FindAllQuery = query;
      return query;
    }
    /// <summary>
    /// Static cache of the lookup query, tied to its meta model in the same way as the find-all
    /// cache.
    /// </summary>
    static IModel ms_FindByIdMetaModel = null;
    static ISelectQuery ms_FindByIdQuery = null;

    private static ISelectQuery GetFindByIdQuery(IModel metaModel,IStructuredQueryFactory queryFactory) {
      
      if(ms_FindByIdQuery!=null && (ms_FindByIdMetaModel == metaModel)) {
        return ms_FindByIdQuery;
      }
      var entity=metaModel.GetEntity("seabed.os_boost_param_bag");
      var tableRef=(ISimpleTableReference )queryFactory.CreateSimpleTableReference(entity,@"this");
      var selectedAttributes= queryFactory.CreateAttributeExpression(false,false,new IOperand[]{queryFactory.CreateAttributeOperand(entity.GetAttribute(ModelConstants .ENTITY_ATTRIBUTE_NAME_DURABLE_ID),tableRef)});
      // Two positional parameters are ANDed: index 0 is parent_id as VARCHAR and index 1 is the
      // durable id as INTEGER, named this_class_id; callers must bind them in that order.
      var query=queryFactory.CreateSelectQuery(selectedAttributes,tableRef,queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(ModelConstants .ENTITY_ATTRIBUTE_NAME_PARENT_ID),tableRef),Velroren.Production .Engineering.Model.Infrastructure .Toolkit.Query .PredicateOperator .EQUAL_TO,queryFactory.CreateParameterOperand(0,Velroren.Production .Engineering.Model.Infrastructure .Toolkit.Query .QueryDataTypes .VARCHAR,ModelConstants .ENTITY_ATTRIBUTE_NAME_PARENT_ID,0)),
                            Velroren.Production .Engineering.Model.Infrastructure .Toolkit.Query .LogicalOperator .AND,queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(ModelConstants .ENTITY_ATTRIBUTE_NAME_DURABLE_ID),tableRef),Velroren.Production .Engineering.Model.Infrastructure .Toolkit.Query .PredicateOperator .EQUAL_TO,queryFactory.CreateParameterOperand(1,Velroren.Production .Engineering.Model.Infrastructure .Toolkit.Query .QueryDataTypes .INTEGER,@"this_class_id",0))),
                    null);

      // Kept with its meta model so IsCompatibleRootPart reuses the query while the model stays
      // the same.
      ms_FindByIdMetaModel = metaModel;
      ms_FindByIdQuery = query;
      return query;
    }

    [SuppressMessage("Gendarme.Rules.Correctness", "MonoTodoAttributeRule")]
    public override bool DeleteImpl(IImplMelteToBoosterParameterBag impl) {
      // Evaluation short-circuits: an impl that is not IsGood returns false with nothing deleted,
      // the cast needs a MelteToBoosterParameterBagSeabedImpl, and the base runs only after the
      // store Delete succeeds.
      return impl.IsGood &&
        ((MelteToBoosterParameterBagSeabedImpl)impl).Delete() &&
        base.DeleteImpl(impl);
    }
    
    /// <summary>
    /// Perform test to determine if a given object is compatible with a root part of an instance.
    /// for example it can be used in a validating import process.
    /// </summary>
    public override bool IsCompatibleRootPart(IDictionaryObjectEx obj) {
      // The base check runs first, so the store lookup below runs only for objects the base
      // accepts.
      if (!base.IsCompatibleRootPart(obj)) {
        return false;
      }
      //  Check data_model_type here.
      // 'findall' : this.data_model_type=(ENTITY_TYPE_NAME)
      // 'findfirst' : this.parent_id = ENTITY_TYPE_NAME, this.class_id = classId
      var q = GetFindByIdQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

      // The entity type name fills parameter 0 and the integer durable id read from obj fills
      // parameter 1, matching the order of the lookup query; ZERO_OR_ONE allows no match or a
      // single match.
      IList<IDictionaryObjectEx> result = 
        OdtDataSource.Cache.FindObject(DataModelType,OdtDataSource,q,
          new IValueOperand[] {
            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelConstants .OSBPBAGSEABED_ENTITY_TYPE_NAME)),
            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
              obj.GetInt(ModelConstants.ENTITY_ATTRIBUTE_NAME_DURABLE_ID),QueryDataTypes.INTEGER,@"this_class_id"))
          },Cardinality.ZERO_OR_ONE);
      // The object counts as compatible only when the result list contains it, as judged by
      // Contains on the returned list; an empty result yields false.
      return result.Contains(obj);
    }

  }
}
