/*
 * Creates, deletes and queries WaterTempVelocitySurvey implementations held in the Seabed data
 * store, where each survey is stored as a row of the ModelItem entity in ModelItemTable. The
 * static Create is the only way to build the accessor, and its constructor hooks the removal event
 * so the facade's accessor can veto a deletion. New impls are built either from init value pairs
 * or from a root part, and the root part path also registers the impl in the cache and requests
 * its facade. The nested QueryProcessor turns query criteria into conditions and positional
 * parameter bindings. IsGlobal is matched against GLOBAL_QI and Flowline against ParentItemId,
 * using the UniqueId of the referenced flowline, before the work passes to the ModelItem base
 * processor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Threading;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
/// <summary>
/// <b>WaterTempVelocitySurveySeabedImplAccessor</b> is the implementation accessor for IImplWaterTempVelocitySurvey mapped to the Seabed data store.
/// </summary>

[Description("<b>WaterTempVelocitySurveySeabedImplAccessor</b> is the implementation accessor for IImplWaterTempVelocitySurvey mapped to the Seabed data store.")]
[ExcludeFromCodeCoverage]
public class WaterTempVelocitySurveySeabedImplAccessor : ImplAccessor<IImplWaterTempVelocitySurvey>, IAbstractEntityImplAccessor<IImplModelItem>
{
 //======================================================================================  
 #region private
    
 private WaterTempVelocitySurveySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
 {
   // The handler is attached in the constructor, so every instance obtained through Create has it
   // in place before any impl can be removed. OnImplDeleting can cancel the removal.
   ImplRemoving += OnImplDeleting;
 }

 #endregion
 
 #region Protected Region - Accessor Accessors 

 /// <summary>
 /// Model type string
 /// </summary>
 [ExcludeFromCodeCoverage]
 protected override StringDataModelType DataModelType { get { return ms_DataModelType; } }
 
 #endregion
 
 #region Protected Region - ImplAccessor interception 
 
 /// <summary>
 /// Delete the referenced implementation
 /// </summary>
 /// <param name="impl">the implementation to delete</param>
 [ExcludeFromCodeCoverage]
 internal bool BaseOnImplRemoving(IImplWaterTempVelocitySurvey impl) 
 { 
   // Passes straight through to the base OnImplRemoving and returns its result unchanged, which
   // gives internal callers access to the base removal step.
   return base.OnImplRemoving(impl);
 }

 #endregion

 #region Factory 

 /// <summary>
 /// Factory method for WaterTempVelocitySurveySeabedImplAccessor
 /// </summary>
 /// <param name="dataSource">OdtDataSource for Seabed</param>
 /// <param name="host">DomainObjectHost host...</param>
 /// <param name="associationService">IDomainObjectAssociationService for cross-file composition parts</param>
 internal static WaterTempVelocitySurveySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
 {
  // The constructor is private, so this factory is the only way to get an instance.
  return new WaterTempVelocitySurveySeabedImplAccessor(dataSource, host, associationService);
 }

 #endregion
 
 //======================================================================================  
 #region IAbstractEntityAccessor interface

 /// See base class definition
 [ExcludeFromCodeCoverage] // Starfish Codegen Override
 IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
 {
  // The explicit interface member returns the typed impl from the class's own GetImpl, exposed as
  // the broader IImplModelItem.
  return GetImpl(durableId);
 }

 #endregion
 
 #region IAbstractEntityAccessor interface

 /// See base class definition
 [ExcludeFromCodeCoverage] // Starfish Codegen Override
 protected override bool GetPartAndAttributeForProperty(string propertyName,out string partName, out IList<string> attributeNames)
 {
  // Each recognised property maps to a single attribute with a null part name, so the value is
  // read from the root row rather than from a separate part. A match returns true at once, and the
  // attribute names equal the property names except for IsGlobal.
  if ( (@"Flowline") == propertyName )
  {
   partName = null;
   attributeNames = new string [] { @"Flowline" };
   return true;
  }
  if ( (@"UniqueId") == propertyName )
  {
   partName = null;
   attributeNames = new string [] { @"UniqueId" };
   return true;
  }
  if ( (@"IsGlobal") == propertyName )
  {
   partName = null;
   // IsGlobal is stored as GLOBAL_QI, the same column that GetIsGlobal filters on and that
   // MakeQueryFromCriteria orders by.
   attributeNames = new string [] { @"GLOBAL_QI" };
   return true;
  }
  if ( (@"Simulator") == propertyName )
  {
   partName = null;
   attributeNames = new string [] { @"Simulator" };
   return true;
  }
  if ( (@"SurveyIdentifier") == propertyName )
  {
   partName = null;
   attributeNames = new string [] { @"SurveyIdentifier" };
   return true;
  }
  if ( (@"PipelineType") == propertyName )
  {
   partName = null;
   attributeNames = new string [] { @"PipelineType" };
   return true;
  }
  if ( (@"SurveyData") == propertyName )
  {
   partName = null;
   attributeNames = new string [] { @"SurveyData" };
   return true;
  }
  // The two custom data properties get no mapping here. Like any unrecognised name, they fall
  // through to the base class lookup below, which sets the out values and decides the result.
  if ( (@"CustomGroupsData") == propertyName ||
       (@"CustomPropertiesData") == propertyName )
  {
   // INTENTIONALLY LEFT EMPTY
  }
  return base.GetPartAndAttributeForProperty(propertyName,out partName,out attributeNames);
 }

 #endregion
 
 #region protected members from AbstractAccessor

 /// <summary>
 /// Returns the name/value combinations required to retrieve the correct
 /// dataset for processing.
 /// </summary>
 /// <param name="partName">the name of the part to retrieve</param>
 /// <param name="metaModel">performs the lookup on the object's part to determine the dataName name needed to locate the object.</param>
 /// <param name="queryFactory">QueryFactory is the object that the data source expects to provide IQuery implementations when performing searches.</param>
 /// <param name="getSimpleTableReference"></param>
 /// <param name="tableReferences"></param>
 /// <param name="parameterBindings"></param>
 /// <param name="conditions"></param>
 /// <param name="joins"></param>
 /// <param name="otherAttributes"></param>
 /// <returns>array of strings representing the dataset used to look up the object</returns>
 [ExcludeFromCodeCoverage] // Starfish Codegen Override
 protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
 {
   // The ModelItem entity and its ModelItemTable reference are resolved here. Nothing is added to
   // the passed lists of conditions, joins, parameters or attributes, and an empty array is
   // returned for every part name, including null or empty.
   var modelItemEntity = metaModel.GetEntity(@"ModelItem");
   var modelItemTableReference = getSimpleTableReference(@"ModelItemTable", modelItemEntity);

  if (String.IsNullOrEmpty(partName))
  {
    // This cannot have a part name
  }
  return new string[] { };
 }

 #endregion
 
 #region protected members from AbstractAccessor

 /// <summary>
 /// Determines if the accessor can produce the specific object implementation
 /// identified by the durableId.
 /// </summary>
 /// <param name="durableId">the persistent identifier of an instance of an object implementation</param>
 /// <returns>true if the implementation exists; false otherwise.</returns>
 [ExcludeFromCodeCoverage] // Starfish Codegen Override
 bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
 {
  // Delegates to the class's own HasImpl, so the interface and typed answers always agree.
  return HasImpl(durableId);
 }

 #endregion
 

 #region Protected Methods - Event Handlers

 /// <summary>
 /// Handler for ImplRemoving, attached in the constructor. It turns the impl into its facade and
 /// asks that facade's accessor whether the deletion may go ahead, and a false answer cancels the
 /// event. When no facade comes back, the removal proceeds without a check.
 /// </summary>
 [ExcludeFromCodeCoverage]
 private void OnImplDeleting(object sender, ImplDeletingEventArgs<IImplWaterTempVelocitySurvey> e)
 {
  WaterTempVelocitySurvey waterTempVelocitySurvey = Host.Admin.ToFacade<WaterTempVelocitySurvey>(e.Impl);
  // The accessor is cast to the generic facade accessor type before the facade's null check, so
  // the cast runs on every removal.
  var waterTempVelocitySurveyAccessor = (Accessor<WaterTempVelocitySurvey, IImplWaterTempVelocitySurvey>)Host.Admin.GetFacadeAccessor(e.Impl);
  if (waterTempVelocitySurvey != null)
  {
    if ( !waterTempVelocitySurveyAccessor.OnFacadeDeleting(waterTempVelocitySurvey) )
    {
      // Cancelling marks the event arguments, so the removal that raised the event sees the veto.
      e.SetCancelled();
      return;
    }
  }
 }
 #endregion

 //======================================================================================  
 #region Protected Members from ImplAccessor

 /// See base class definition
 [ExcludeFromCodeCoverage]
 protected override IImplWaterTempVelocitySurvey MakeNewImpl(object[] initValuePairs)
 {
  // Builds an impl from init value pairs. Unlike the root part overload, this overload does not
  // register the impl in ImplCache or request its facade.
  return new WaterTempVelocitySurveySeabedImpl(Cache, this, DataSource, initValuePairs);
 }

 /// See base class definition
 [ExcludeFromCodeCoverage]
 protected override IImplWaterTempVelocitySurvey MakeNewImpl(IDictionaryObjectEx rootPart)
 {
  var newImpl = new WaterTempVelocitySurveySeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
  // The impl is registered before ToFacade is called, so it is already in the cache while its
  // facade is being built.
  ImplCache.Register(newImpl);
  // access the facade to finish its construction
  Host.Admin.ToFacade<WaterTempVelocitySurvey>(newImpl);
  return newImpl;
 }

 /// See base class definition
 public override bool DeleteImpl(IImplWaterTempVelocitySurvey impl)
 {
  // The steps short-circuit in order. An impl that is not IsGood returns false with nothing
  // touched, and if the Seabed impl's own Delete fails, base.DeleteImpl is never reached. The cast
  // expects a WaterTempVelocitySurveySeabedImpl, the only type this accessor's MakeNewImpl
  // overloads create.
  return impl.IsGood && ((WaterTempVelocitySurveySeabedImpl)impl).Delete() && base.DeleteImpl(impl);
 }

 #endregion
 //======================================================================================  
 #region IAbstractEntityAccessor interface

 /// See base class definition
 [ExcludeFromCodeCoverage]
 IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
 {
  // The interface version delegates to the root part overload, so cache registration and facade
  // creation also happen on this path.
  return MakeNewImpl(rootPart);
 }

 #endregion
 //======================================================================================  
 #region Query Processor
 /// <summary>
 /// Instantiate and return a new and clean instance of an AbstractQueryProcessor for use in an accessor.
 /// </summary>
 /// <param name="metaModel">Meta model for query processing/model validation</param>
 /// <returns>instance of an AbstractQueryProcessor</returns>
 [ExcludeFromCodeCoverage]
 protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
 {
  // Each call returns a new processor bound to the given meta model, so no criteria state carries
  // over between accessors.
  return new QueryProcessor(metaModel);
 }

 /// <summary>
 /// Accessor implementing IAbstractEntityAccessor interface (through intermediary interfaces)
 /// must include a queryprocessor that implements IAbstractEntityQueryProcessor interface.
 /// It is naturally, the implementation based on appropriate APIINTF spec for query processor.
 /// Quering and parameter based on property values of the generated facade class
 /// as defined in the model.
 /// Any valid IQuery implemention by using starfish query factory.
 /// This is auto-generated from the apiIntf spec.
 /// </summary>
 [ExcludeFromCodeCoverage]
 internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
 { 
  /// <summary>
  /// MakaQueryProcessor instance.
  /// </summary>
  /// <param name="metaModel">Meta model instance</param>
  public QueryProcessor(IModel metaModel) : base(metaModel) { }

  /// See base class definition
  [ExcludeFromCodeCoverage]
  protected override string RootEntityTypeName { get { return @"ModelItem"; } }

  /// See base class definition
  protected override string[] GetConcreteSubtypeNames()
  {
   // ModelItem is the only concrete subtype listed, which matches RootEntityTypeName.
   return ms_ConcreteSubtypeNames;
  }

  /// <summary>
  /// Contruct query for criteria Flowline
  /// </summary>
  protected IConditional GetFlowline(WaterTempVelocitySurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) 
  {
    // Flowline criteria are matched against the ParentItemId column of ModelItemTable. A
    // referenced flowline stands for the UniqueId integer read from its Seabed root part. Any
    // operator not handled below yields null, which makes MakeQueryFromCriteria return false.
    var modelItemEntity = Model.GetEntity(@"ModelItem");
    var modelItemTable = GetSimpleTableReference(@"ModelItemTable", modelItemEntity);
    var metaModel = this.Model;

    if (criteria.Flowline.Operator == PredicateOperator.IS_NULL)
    {
      // The null tests need no value, so nothing is added to parameterBindings and the binding
      // positions stay unchanged.
      IConditional isNull = StarfishQueryFactory.CreatePredicate( 
        StarfishQueryFactory.CreateAttributeOperand(
          modelItemEntity.GetAttribute(@"ParentItemId"),
          modelItemTable), 
        PredicateOperator.IS_NULL);
      return isNull;
    }
    else if (criteria.Flowline.Operator == PredicateOperator.IS_NOT_NULL)
    {
      IConditional isNotNull = StarfishQueryFactory.CreatePredicate( 
        StarfishQueryFactory.CreateAttributeOperand(
          modelItemEntity.GetAttribute(@"ParentItemId"),
          modelItemTable), 
        PredicateOperator.IS_NOT_NULL);
      return isNotNull;
    }
    else if (criteria.Flowline.Operator == PredicateOperator.EQUAL_TO)
    {
        // The parameter index is parameterBindings.Count taken before the value is added, so it
        // points at the value appended next. With two bindings already present, the placeholder
        // gets index 2 and the flowline's UniqueId is stored at position 2.
        IConditional isEqual = StarfishQueryFactory.CreateBinaryPredicate( 
          StarfishQueryFactory.CreateAttributeOperand(
          modelItemEntity.GetAttribute(@"ParentItemId"),
          modelItemTable), 
          PredicateOperator.EQUAL_TO, 
          StarfishQueryFactory.CreateParameterOperand(
            parameterBindings.Count,
            QueryDataTypes.INTEGER,
            null,
            0));
            
        // The flowline facade is converted to its Seabed impl, and its root part is read with
        // DEFAULTVALUES creation. Its UniqueId then becomes the bound integer.
        parameterBindings.Add(  
          StarfishQueryFactory.CreateValueOperand(
            StarfishQueryFactory.CreateDataValue(((FlowlineSeabedImpl)ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue)).GetRootPart(createOption: EntityCreateOption.DEFAULTVALUES).GetInt(@"UniqueId"))));
            
        return isEqual;
    }
    else if (criteria.Flowline.Operator == PredicateOperator.NOT_EQUAL_TO)
    {
        // Built exactly like EQUAL_TO, with the operator reversed and the same index-then-append
        // order.
        IConditional isNotEqual = StarfishQueryFactory.CreateBinaryPredicate( 
          StarfishQueryFactory.CreateAttributeOperand(
            modelItemEntity.GetAttribute(@"ParentItemId"),
            modelItemTable), 
          PredicateOperator.NOT_EQUAL_TO, 
          StarfishQueryFactory.CreateParameterOperand(
            parameterBindings.Count,
            QueryDataTypes.INTEGER,
            null,
            0));
            
        parameterBindings.Add(  
          StarfishQueryFactory.CreateValueOperand(
            StarfishQueryFactory.CreateDataValue(((FlowlineSeabedImpl)ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue)).GetRootPart(createOption: EntityCreateOption.DEFAULTVALUES).GetInt(@"UniqueId"))));
            
       return isNotEqual;
    }
    else if (criteria.Flowline.Operator == PredicateOperator.IN)
    {

      IConditional isIn = StarfishQueryFactory.CreateBinaryPredicate( 
      StarfishQueryFactory.CreateAttributeOperand(
        modelItemEntity.GetAttribute(@"ParentItemId"),
        modelItemTable), 
        PredicateOperator.IN, 
        StarfishQueryFactory.CreateParameterOperand(
              parameterBindings.Count,
              QueryDataTypes.INTEGER,
              null,
              0));
             
        // When a set is given, it is bound as one int array parameter; when the set is null, the
        // single constraint value is bound instead. For example, flowlines with UniqueIds 4, 9 and
        // 12 produce one binding holding {4, 9, 12}.
        if (criteria.Flowline.SetConstraintValues != null) 
        {
          var values = new int[criteria.Flowline.SetConstraintValues.Count];
          for (int i = 0; i < criteria.Flowline.SetConstraintValues.Count; i++)
          {
            values[i] = ((FlowlineSeabedImpl)ToImpl<FlowlineSeabedImpl>(((IList<Flowline>)criteria.Flowline.SetConstraintValues)[i])).GetRootPart(createOption: EntityCreateOption.DEFAULTVALUES).GetInt(@"UniqueId");
          }

          parameterBindings.Add(  
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(values)));
        }
        else
        {

         parameterBindings.Add(  
           StarfishQueryFactory.CreateValueOperand(
             StarfishQueryFactory.CreateDataValue(((FlowlineSeabedImpl)ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue)).GetRootPart(createOption: EntityCreateOption.DEFAULTVALUES).GetInt(@"UniqueId"))));
        } 
          
        return isIn;
    }
    else if (criteria.Flowline.Operator == PredicateOperator.NOT_IN)
    {
     
      IConditional isNotIn = StarfishQueryFactory.CreateBinaryPredicate( 
        StarfishQueryFactory.CreateAttributeOperand(
        modelItemEntity.GetAttribute(@"ParentItemId"),
        modelItemTable), 
        PredicateOperator.NOT_IN, 
        StarfishQueryFactory.CreateParameterOperand(
          parameterBindings.Count,
          QueryDataTypes.INTEGER,
          null,
          0));
        
        // NOT_IN follows the IN steps, including the fallback to the single value when no set is
        // given.
        if (criteria.Flowline.SetConstraintValues != null) 
        {
          var values = new int[criteria.Flowline.SetConstraintValues.Count];
          for (int i = 0; i < criteria.Flowline.SetConstraintValues.Count; i++)
          {
            values[i] = ((FlowlineSeabedImpl)ToImpl<FlowlineSeabedImpl>(((IList<Flowline>)criteria.Flowline.SetConstraintValues)[i])).GetRootPart(createOption: EntityCreateOption.DEFAULTVALUES).GetInt(@"UniqueId");
          }

          parameterBindings.Add(  
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(values)));
        }
        else
        {
     
         parameterBindings.Add(  
           StarfishQueryFactory.CreateValueOperand(
             StarfishQueryFactory.CreateDataValue(((FlowlineSeabedImpl)ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue)).GetRootPart(createOption: EntityCreateOption.DEFAULTVALUES).GetInt(@"UniqueId"))));
        }

      return isNotIn;
    }

    // Reached for any operator other than the six handled above.
    return null;
  }

 
  /// <summary>
  /// Contruct query for criteria IsGlobal
  /// </summary>
  protected IConditional GetIsGlobal(WaterTempVelocitySurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) 
  {
    // result starts as null and stays null for operators that no branch below handles.
    IConditional result = null;
    var waterTempVelocitySurveyTable = GetSimpleTableReference(@"ModelItemTable", Model.GetEntity(@"ModelItem"));

    // Null tests pass the operator through unchanged and add no binding.
    if (criteria.IsGlobal.Operator == PredicateOperator.IS_NULL || 
         criteria.IsGlobal.Operator == PredicateOperator.IS_NOT_NULL)
    {
      result = StarfishQueryFactory.CreatePredicate( 
        StarfishQueryFactory.CreateAttributeOperand(
          waterTempVelocitySurveyTable.QueryEntity.GetAttribute(@"GLOBAL_QI"),
          waterTempVelocitySurveyTable), 
        criteria.IsGlobal.Operator);

        return result;
    }
    
    // BETWEEN and NOT_BETWEEN skip this block, so null is returned and MakeQueryFromCriteria adds
    // no IsGlobal condition.
    if (criteria.IsGlobal.Operator != PredicateOperator.BETWEEN && 
         criteria.IsGlobal.Operator != PredicateOperator.NOT_BETWEEN )
    {
      result = StarfishQueryFactory.CreateBinaryPredicate( 
        StarfishQueryFactory.CreateAttributeOperand(
          waterTempVelocitySurveyTable.QueryEntity.GetAttribute(@"GLOBAL_QI"),
          waterTempVelocitySurveyTable), 
        criteria.IsGlobal.Operator, 
        StarfishQueryFactory.CreateParameterOperand(
          parameterBindings.Count,
          QueryDataTypes.INTEGER,
          null));


      // A set of flags is cast to List<bool>, and each flag is converted through
      // ConvertToInt32Internal into one int array binding. With no set, only the single value is
      // converted and bound.
      if (criteria.IsGlobal.SetConstraintValues != null) 
      {
          int[] values = new int[criteria.IsGlobal.SetConstraintValues.Count];
          List<bool> constraints = (List<bool>)criteria.IsGlobal.SetConstraintValues;
          for (int i = 0; i < criteria.IsGlobal.SetConstraintValues.Count; i++)
          {
            values[i] = WaterTempVelocitySurveySeabedImpl.ConvertToInt32Internal(constraints[i]);
          }

          parameterBindings.Add(  
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(values)));
       }
        else
        {
          parameterBindings.Add(  
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(WaterTempVelocitySurveySeabedImpl.ConvertToInt32Internal(criteria.IsGlobal.SingletonConstraintValue))));
        } 

      return result;
    }
    return result;
  }
  /// <summary>
  /// Contruct query for criteria SurveyData
  /// </summary>
  protected IConditional GetSurveyData(WaterTempVelocitySurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) 
  {
    // The entity and table are resolved, but the method always returns null. AddIfNonNull in
    // MakeQueryFromCriteria therefore adds no SurveyData condition.
    var waterTempVelocitySurveyEntity = Model.GetEntity(@"ModelItem");
    var waterTempVelocitySurveyTable = GetSimpleTableReference(@"ModelItemTable", waterTempVelocitySurveyEntity);
    var metaModel = this.Model;

    return null;  // CODEGEN NOT_SUPPORTED
  }

  /// See base class definition
  public override IOperand[] GetPrimaryKeyAttributes()
  {
    // The primary key is the single UniqueId column of ModelItemTable.
    var modelItemEntity = Model.GetEntity(@"ModelItem");
    IOperand[] ret = new IOperand[] {
      StarfishQueryFactory.CreateAttributeOperand(
        modelItemEntity.GetAttribute(@"UniqueId"),
        GetSimpleTableReference(@"ModelItemTable", modelItemEntity))};
    return ret;
  }

  /// See base class definition
    public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, /* out */ IList<IConditional> conditions, /* out */ IList<IValueOperand> parameterBindings)
    {
      // Criteria are handled in a fixed order: IsGlobal, then Flowline, then SurveyData.
      // Conditions and their parameter values are appended in that same order, which keeps each
      // placeholder index in line with its binding before the base processor adds its own.
      var queryFactory = new StructuredQueryFactory();
      // The cast throws if the criteria object is not a
      // WaterTempVelocitySurveyAccessor.QueryCriteria.
      var criteria = (WaterTempVelocitySurveyAccessor.QueryCriteria)xcriteria;
      bool result = true;
     if (criteria.IsGlobal != null)
     {
       if (criteria.IsGlobal.Operator != null)
       {
         AddIfNonNull(conditions, GetIsGlobal(criteria, parameterBindings));
         
       }
       var modelItemTable = GetSimpleTableReference(@"ModelItemTable", Model.GetEntity(@"ModelItem"));
       // Ordering on GLOBAL_QI is added whenever an IsGlobal criterion exists, even when it has no
       // operator.
       AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(@"GLOBAL_QI"), modelItemTable), criteria.IsGlobal.Ordering, criteria.IsGlobal.OrderRank);
       
     }
     if (criteria.Flowline != null)
     {
      var getFlowlineReturnValue = GetFlowline(criteria, parameterBindings);
      if (getFlowlineReturnValue != null)
      {
        AddIfNonNull(conditions, getFlowlineReturnValue);
      }
      else 
      { 
        // Returns before SurveyData and the base processing run, and leaves any IsGlobal
        // conditions and bindings already added in the lists.
        return false; 
      }
      
       // CODEGEN NOT_SUPPORTED
       if (criteria.Flowline.Ordering != Ordering.NONE)
       { 
         // Ordering by Flowline throws NotSupportedException, and this happens after its condition
         // has already been added.
         throw new NotSupportedException();
       }
       
     }
     if (criteria.SurveyData != null)
     {
       if (criteria.SurveyData.Operator != null)
       {
         AddIfNonNull(conditions, GetSurveyData(criteria, parameterBindings));
         
       }
       // CODEGEN NOT_SUPPORTED
       if (criteria.SurveyData.Ordering != Ordering.NONE)
       { 
         // Ordering by SurveyData is rejected in the same way.
         throw new NotSupportedException();
       }
       
     }

     // The base call's result becomes the method's result.
     result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
     // After the base call, the ModelItemTable key in TableReferences is set to a newly created
     // simple table reference for ModelItem, replacing any entry stored under that key before.
     TableReferences[@"ModelItemTable"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(@"ModelItem"), @"ModelItemTable");

      var waterTempVelocitySurveyEntity = Model.GetEntity(@"ModelItem");
      var waterTempVelocitySurveyTable = GetSimpleTableReference(@"ModelItemTable", waterTempVelocitySurveyEntity);

     return result;
    }

  /// <summary>
  /// Entities making up the class.
  ///    used by the Make method for each concrete boject
  /// </summary>
  private static string[] ms_ConcreteSubtypeNames = new string[]{
    @"ModelItem"
  };
 #endregion
 }
 
  #region private      
  /// <summary>
  /// One shared instance naming the ModelItem entity, returned to every accessor through
  /// DataModelType.
  /// </summary>
  private static StringDataModelType ms_DataModelType = new StringDataModelType(@"ModelItem");
 #endregion
 
}
}
