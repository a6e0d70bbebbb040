/*
 * Connects implementation objects for WellCalibrationTestData records to a Seabed data store and
 * turns typed query criteria into structured query conditions. An accessor is built through
 * Create, and its constructor hooks a removal handler that lets the matching facade veto a
 * removal. New implementations are built either from initial value pairs or from an existing data
 * object; only the data-object path registers the result in the impl cache. The nested
 * QueryProcessor visits the criteria fields in a fixed order and builds one predicate per
 * constrained field. Each predicate's parameter ordinal is the current count of the shared
 * parameterBindings list, so every ordinal must be taken before its value is added.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   using System;
   using System.Linq;
   using System.Collections.Generic;
   using System.Collections.Immutable;
   
   using Velroren.Production.Engineering.Model.Infrastructure.Data;
   using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  
   
      /// <summary>
      /// Accessor for WellCalibrationTestData implementations. It also implements the untyped
      /// IImplModelItem accessor interface by forwarding each of those members to the typed method
      /// of the same name.
      /// </summary>
      [System.ComponentModel.Description(@"<b>WellCalibrationTestDataSeabedImplAccessor</b> is the implementation accessor for IImplWellCalibrationTestData mapped to the Seabed data store.")]
	  [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
      public class WellCalibrationTestDataSeabedImplAccessor : ImplAccessor<IImplWellCalibrationTestData>, 
 IAbstractEntityImplAccessor<IImplModelItem>
 {
     #region Construction and genesis
 
    /// <summary>
    /// The constructor has no access modifier, so it is private and Create is the only way to build
    /// an instance. Each instance subscribes its own removal handler once, here.
    /// </summary>
    WellCalibrationTestDataSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
         {
           // Without this subscription, removals would go ahead without the facade's
           // OnFacadeDeleting check in handleImplRemoving.
           ImplRemoving += handleImplRemoving;
         }
         
		/// <summary>
        /// Implementation method.
        /// </summary>
        internal static WellCalibrationTestDataSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            // Passes the data source, host and association service straight to the private
            // constructor.
            return new WellCalibrationTestDataSeabedImplAccessor(dataSource, host, associationService);
        }
	 
       
		/// <summary>
		/// Implementation method.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			// Lets callers that only know IImplModelItem fetch an implementation by durable id
			// through the typed GetImpl.
			return GetImpl(durableId);
		}
    
        /// <summary>
        /// Maps a public property name to a storage part and attribute list. Each recognised name
        /// gets a null part and a one-element array holding that same name. For example, "Date"
        /// yields part null and attributes ["Date"], and the method returns true. A fresh array is
        /// built on every call.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string name, out string part, out System.Collections.Generic.IList<string> propertyAttributes)
        {
            #region ACCESSORGEN TAGGED CODE SUPPORT
            if(name == "IsActive")
            {
                part = null;
                propertyAttributes =  new string[] { "IsActive" };
                return true;
            }
            if(name == "Comments")
            {
                part = null;
                propertyAttributes =  new string[] { "Comments" };
                return true;
            }          
            if(name == "ΣΤΙʿϣτΘϙϏϘΈϿ")
            {
                part = null;
                propertyAttributes =  new string[] { "ΣΤΙʿϣτΘϙϏϘΈϿ" };
                return true;
            }
            if(name == "WellCalibrationOperation")
            {
                part = null;
                propertyAttributes =  new string[] { "WellCalibrationOperation" };
                return true;
            }
            if(name == "Date")
            {
                part = null;
                propertyAttributes =  new string[] { "Date" };
                return true;
            }
            if(name == "DataSource")
            {
                part = null;
                propertyAttributes =  new string[] { "DataSource" };
                return true;
            }           
            if(name == "ParameterFactors")
            {
                part = null;
                propertyAttributes =  new string[] { "ParameterFactors" };
                return true;
            }
            if(name == "TestDataPoints")
            {
                part = null;
                propertyAttributes =  new string[] { "TestDataPoints" };
                return true;
            }
            if(name == "ParameterFactor")
            {
                part = null;
                propertyAttributes =  new string[] { "ParameterFactor" };
                return true;
            }
            #endregion
            // Names not matched above go to the base class, which sets the out values and decides
            // the return value.
            return base.GetPartAndAttributeForProperty(name, out part, out propertyAttributes);
        }
    
     /// <summary>
     /// Looks up the entity definition and its unaliased table reference, then returns an empty
     /// array. Nothing is added to conditions, joins or otherAttributes, so this entity contributes
     /// no extra part conditions.
     /// </summary>
     protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, /* out */ IList<IConditional> conditions, IList<IJoinedTableReference> joins, /* out */ IList<string> otherAttributes)
     {
      IEntityDefinition wellCalibrationTestDataDef = metaModel.GetEntity("WellCalibrationTestData");
      ISimpleTableReference wellCalibrationTestDataTable = getSimpleTableReference("", wellCalibrationTestDataDef);
      return new string[] { };
 }
    
 bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
 {
     // Forwards the untyped existence check to the typed HasImpl.
     return HasImpl(durableId);
 }
     #endregion
 
    #region MODEL SUPPORT
   
        /// <summary>
        /// Gives internal callers access to the protected base removal logic without going through
        /// the ImplRemoving event.
        /// </summary>
        internal bool OnImplRemovingInternal(IImplWellCalibrationTestData impl)
        {
            return base.OnImplRemoving(impl);
        }
       
   		/// <summary>
   		/// Runs on every ImplRemoving event for this accessor. It asks the host for the facade and
   		/// its accessor, and marks the event cancelled when the facade's own deletion check
   		/// refuses.
   		/// </summary>
   		private void handleImplRemoving(object sender, ImplDeletingEventArgs<IImplWellCalibrationTestData> implDeletingEventArgs)
		{
			// The facade may be null. In that case the condition below is false and the removal is
			// not cancelled.
			var facade = Host.Admin.ToFacade<WellCalibrationTestData>(implDeletingEventArgs.Impl);
		    // The cast requires the facade accessor to be an Accessor<WellCalibrationTestData,
		    // IImplWellCalibrationTestData>. Any other accessor type throws InvalidCastException.
		    var accessor = (Accessor<WellCalibrationTestData, IImplWellCalibrationTestData>)Host.Admin.GetFacadeAccessor(implDeletingEventArgs.Impl);
			// Because && short-circuits, OnFacadeDeleting is called only when a facade exists. A
			// false result from it is the only case that cancels.
			if( facade != null && !accessor.OnFacadeDeleting(facade) )
			{
				implDeletingEventArgs.SetCancelled();
			}
		}

		   
		/// <summary>
		/// Builds a new implementation from initial value pairs. Unlike the data-object overload
		/// below, this one does not register the result in ImplCache or request a facade.
		/// </summary>
		protected override IImplWellCalibrationTestData MakeNewImpl(params object[] initValuePairs)
        {
            return new WellCalibrationTestDataSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Wraps an existing data object in an implementation. The cast requires dataRoot to be a
        /// DataObject; any other IDictionaryObjectEx throws InvalidCastException.
        /// </summary>
        protected override IImplWellCalibrationTestData MakeNewImpl(IDictionaryObjectEx dataRoot)
        {
		    IImplWellCalibrationTestData impl = new WellCalibrationTestDataSeabedImpl(Cache, this, DataSource, (DataObject)dataRoot);
            
			// Registration happens before the facade request, so the new implementation is already
			// in the impl cache when the host is asked for its facade.
			ImplCache.Register(impl);
 
			// The returned facade is not kept. The call is made only for its effect on the host.
			Host.Admin.ToFacade<WellCalibrationTestData>(impl);
			
			return impl;
        }

        /// <summary>
        /// Gives untyped callers the same registering data-object path as the typed overload.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx dataRoot)
        {
            return MakeNewImpl(dataRoot);
        }

        /// <summary>
        /// Each call returns a new nested QueryProcessor bound to the given meta model.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
		#endregion
		
		#region ModelItemAccessor
		
		/// <summary>
		/// Deletion runs in three short-circuited steps: the implementation must report IsGood,
		/// then its own Delete must succeed, and only then does the base accessor delete it. If
		/// either earlier step is false, the later steps do not run and the method returns false.
		/// </summary>
		public override bool DeleteImpl(IImplWellCalibrationTestData impl)
		{
		    // The cast requires every implementation passed here to be a
		    // WellCalibrationTestDataSeabedImpl.
		    return impl.IsGood && ((WellCalibrationTestDataSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
		#endregion
		
		#region Implementation of Store

		#region QueryProcessor
        /// <summary>
        /// Builds conditions, parameter bindings and orderings for WellCalibrationTestData
        /// criteria. It reuses the ModelItem query processor for base fields and inherited
        /// behaviour.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
 {
         #region Construction and genesis
         public QueryProcessor(IModel metaModel) : base(metaModel)
         {
         }
         #endregion /* Construction and genesis */

         #region IKnownTypeQueryProcessor
        protected override string RootEntityTypeName
        { 
        get 
        {
        // This entity name is the one used for every table lookup in this processor.
        return "WellCalibrationTestData";
        } 
        }

        protected override string[] GetConcreteSubtypeNames()
        {
            // Returns the shared static array rather than a copy, so all callers see the same
            // single entry.
            return ms_ConcreteSubtypeNames;
        }
        #endregion
        

         #region Attribute operators
         /// <summary>
         /// Turns the Comments criterion into a predicate on the Comments column, using one bound
         /// parameter unless the operator is a null test.
         /// </summary>
         protected IConditional GetComments(WellCalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
             IConditional conditional= null;
             ISimpleTableReference wellCalibrationTestDataTable= GetSimpleTableReference("", Model.GetEntity("WellCalibrationTestData"));
             // The null tests compare the column alone, so they need no parameter and add nothing
             // to parameterBindings.
             if(criteria.Comments.Operator == PredicateOperator.IS_NULL || criteria.Comments.Operator == PredicateOperator.IS_NOT_NULL)
             {
             conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestDataTable.QueryEntity.GetAttribute("Comments"), wellCalibrationTestDataTable), criteria.Comments.Operator);
             return conditional;
             }
             // BETWEEN and NOT_BETWEEN return the still-null conditional, and no binding is added
             // for them.
             if(criteria.Comments.Operator == PredicateOperator.BETWEEN || criteria.Comments.Operator == PredicateOperator.NOT_BETWEEN)
             {
             return conditional;
             }
             // Case-insensitive matching is the default here, because the test is != false rather
             // than == true.
             if(criteria.Comments.IsCaseInsensitive != false)
             {
             // Wraps the column in UPPER so that it can match upper-cased values. The parameter
             // ordinal is taken from parameterBindings.Count before the value is added. For
             // example, with two bindings already present, the ordinal is 2 and the value added
             // below becomes binding 2.
             conditional = StarfishQueryFactory.CreateBinaryPredicate(
             StarfishQueryFactory.CreateScalarFunctionOperand(
             ScalarFunctionType.UPPER,
             StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestDataTable.QueryEntity.GetAttribute("Comments"), wellCalibrationTestDataTable)),
             criteria.Comments.Operator, 
             StarfishQueryFactory.CreateParameterOperand(
             parameterBindings.Count,
             QueryDataTypes.NVARCHAR,
             "Comments"));
              if(criteria.Comments.SetConstraintValues != null)
              {
              // Copies the set into a new array so that the values can be upper-cased without
              // changing the criteria's own collection.
              string[] toUpperStringValues= new string[criteria.Comments.SetConstraintValues.Count];
              criteria.Comments.SetConstraintValues.CopyTo(toUpperStringValues, 0);
              for (int i= 0; i < toUpperStringValues.Length; i++)
              {
                // ToUpper uses the current culture. With "abc" and "Abc" in the set, both become
                // "ABC" and match the upper-cased column. A null element would throw
                // NullReferenceException here.
                toUpperStringValues[i] = toUpperStringValues[i].ToUpper();
              }
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(toUpperStringValues)));
              }
              else
              {
              // With no set, the single value is upper-cased, so a null singleton throws
              // NullReferenceException.
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(
              criteria.Comments.SingletonConstraintValue.ToUpper())));
              }
             }
             else
             {
             // The case-sensitive path compares the raw column against the parameter, taking the
             // ordinal from the current binding count as above.
             conditional = StarfishQueryFactory.CreateBinaryPredicate(
             StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestDataTable.QueryEntity.GetAttribute("Comments"), wellCalibrationTestDataTable),
             criteria.Comments.Operator, 
             StarfishQueryFactory.CreateParameterOperand(
             parameterBindings.Count,
             QueryDataTypes.NVARCHAR,
             "Comments"));
              if(criteria.Comments.SetConstraintValues != null)
              {
              // The set is cast directly to string[], so this path requires the criteria to hold
              // an array. Other collection types throw InvalidCastException.
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(
              (string[])
            criteria.Comments.SetConstraintValues)));
              }
              else
              {
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(
              criteria.Comments.SingletonConstraintValue)));
              }
             }
             return conditional;
         }
         /// <summary>
         /// Builds the Date predicate in the same shape as Comments, but with no case handling and
         /// a DATE parameter.
         /// </summary>
         protected IConditional GetDate(WellCalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
             IConditional conditional= null;
             ISimpleTableReference wellCalibrationTestDataTable= GetSimpleTableReference("", Model.GetEntity("WellCalibrationTestData"));
             if(criteria.Date.Operator == PredicateOperator.IS_NULL || criteria.Date.Operator == PredicateOperator.IS_NOT_NULL)
             {
             conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestDataTable.QueryEntity.GetAttribute("Date"), wellCalibrationTestDataTable), criteria.Date.Operator);
             return conditional;
             }
             // BETWEEN and NOT_BETWEEN give a null result, as they do for Comments.
             if(criteria.Date.Operator == PredicateOperator.BETWEEN || criteria.Date.Operator == PredicateOperator.NOT_BETWEEN)
             {
             return conditional;
             }
             // The parameter operand is created before its value is added, so its ordinal matches
             // the index that value will occupy.
             conditional = StarfishQueryFactory.CreateBinaryPredicate(
             StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestDataTable.QueryEntity.GetAttribute("Date"), wellCalibrationTestDataTable),
             criteria.Date.Operator, 
             StarfishQueryFactory.CreateParameterOperand(
             parameterBindings.Count,
             QueryDataTypes.DATE,
             "Datum"));
              if(criteria.Date.SetConstraintValues != null)
              {
              // The set must be a DateTime[] for this cast; any other collection type throws
              // InvalidCastException.
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(
              (DateTime[])
            criteria.Date.SetConstraintValues)));
              }
              else
              {
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(
              criteria.Date.SingletonConstraintValue)));
              }
             return conditional;
         }
         /// <summary>
         /// Builds the IsActive predicate. The boolean column is bound as an INTEGER parameter, so
         /// every value goes through the implementation's int conversion.
         /// </summary>
         protected IConditional GetIsActive(WellCalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
             IConditional conditional= null;
             ISimpleTableReference wellCalibrationTestDataTable= GetSimpleTableReference("", Model.GetEntity("WellCalibrationTestData"));
             if(criteria.IsActive.Operator == PredicateOperator.IS_NULL || criteria.IsActive.Operator == PredicateOperator.IS_NOT_NULL)
             {
             conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestDataTable.QueryEntity.GetAttribute("IsActive"), wellCalibrationTestDataTable), criteria.IsActive.Operator);
             return conditional;
             }
             if(criteria.IsActive.Operator == PredicateOperator.BETWEEN || criteria.IsActive.Operator == PredicateOperator.NOT_BETWEEN)
             {
             return conditional;
             }
             // The ordinal is taken from the current binding count, exactly as in the other
             // attribute predicates.
             conditional = StarfishQueryFactory.CreateBinaryPredicate(
             StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestDataTable.QueryEntity.GetAttribute("IsActive"), wellCalibrationTestDataTable),
             criteria.IsActive.Operator, 
             StarfishQueryFactory.CreateParameterOperand(
             parameterBindings.Count,
             QueryDataTypes.INTEGER,
             "IsActive"));
              if(criteria.IsActive.SetConstraintValues != null)
              {
              // The int array is sized from the set's Count, and one slot is filled per boolean.
              int[] intParameters= new int[criteria.IsActive.SetConstraintValues.Count];
              // This cast requires the set to be a List<bool>; any other collection type throws
              // InvalidCastException.
              var values = (System.Collections.Generic.List<bool>) criteria.IsActive.SetConstraintValues;
              for (int i = 0; i < criteria.IsActive.SetConstraintValues.Count; i++)
              {
                  // Uses the same conversion as the implementation, so query values have the same
                  // int form as the stored values.
                  intParameters[i] = WellCalibrationTestDataSeabedImpl.ConvertToInt32Internal(values[i]);
              }
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intParameters)));
              }
              else
              {
              // The single value goes through the same int conversion as each member of a set.
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(
              WellCalibrationTestDataSeabedImpl.ConvertToInt32Internal(criteria.IsActive.SingletonConstraintValue))));
              }
             return conditional;
         }
         #endregion
         #region Referential operators - computed/default values
         #region set ReferentialOperator.paths computed operator
         
         /// <summary>
         /// Looks up the base entity and table, then returns null for any criteria.
         /// MakeQueryFromCriteria therefore adds no condition from ParameterFactors.
         /// </summary>
         protected IConditional GetParameterFactors(WellCalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
             IEntityDefinition baseEntity = Model.GetEntity("WellCalibrationTestData");
             var baseEntityTable = GetSimpleTableReference("", baseEntity);
             var model = Model;
             return null;
         }
         
 
         /// <summary>
         /// Like GetParameterFactors, this returns null regardless of the criteria.
         /// </summary>
         protected IConditional GetTestDataPoints(WellCalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
             IEntityDefinition baseEntity = Model.GetEntity("WellCalibrationTestData");
             var baseEntityTable = GetSimpleTableReference("", baseEntity);
             var model = Model;
             return null;
         }
 
         /// <summary>
         /// Builds a predicate on the WellCalibrationOperation_pk column. Each referenced operation
         /// is converted to its Seabed implementation, and the integer WellCalibrationOperation_ccc
         /// is read from that implementation's root part.
         /// </summary>
         protected IConditional GetWellCalibrationOperation(WellCalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
             IEntityDefinition wellCalibrationTestData = Model.GetEntity("WellCalibrationTestData");
             var wellCalibrationTestDataTable = GetSimpleTableReference("", wellCalibrationTestData);
             var model = Model;
             // The null tests need no parameter and return at once.
             if (criteria.WellCalibrationOperation.Operator == PredicateOperator.IS_NULL)
             {
                 return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestData.GetAttribute("WellCalibrationOperation_pk"), wellCalibrationTestDataTable), PredicateOperator.IS_NULL);
             }
             if (criteria.WellCalibrationOperation.Operator == PredicateOperator.IS_NOT_NULL)
             {
                 return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestData.GetAttribute("WellCalibrationOperation_pk"), wellCalibrationTestDataTable), PredicateOperator.IS_NOT_NULL);
             }
             // EQUAL_TO binds one integer read from the singleton operation. The ordinal is the
             // binding count taken before the Add below.
             if (criteria.WellCalibrationOperation.Operator == PredicateOperator.EQUAL_TO)
             {
                 var result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestData.GetAttribute("WellCalibrationOperation_pk"), wellCalibrationTestDataTable), 
                     PredicateOperator.EQUAL_TO, 
                     StarfishQueryFactory.CreateParameterOperand(
                         parameterBindings.Count,
                         QueryDataTypes.INTEGER,
                         "WellCalibrationOperation_ccc", 0));
                 // The root part is fetched with DoNotCreate. The singleton must be an
                 // IDomainObject whose implementation is a WellCalibrationOperationSeabedImpl,
                 // otherwise the casts throw.
                 parameterBindings.Add(
                         StarfishQueryFactory.CreateValueOperand(
                             StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<WellCalibrationOperationSeabedImpl>((IDomainObject)criteria.WellCalibrationOperation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("WellCalibrationOperation_ccc"))));
                 return result;
             }
             // NOT_EQUAL_TO mirrors EQUAL_TO and differs only in the operator.
             if (criteria.WellCalibrationOperation.Operator == PredicateOperator.NOT_EQUAL_TO)
             {
                 var result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestData.GetAttribute("WellCalibrationOperation_pk"), wellCalibrationTestDataTable), 
                     PredicateOperator.NOT_EQUAL_TO, 
                     StarfishQueryFactory.CreateParameterOperand(
                         parameterBindings.Count,
                         QueryDataTypes.INTEGER,
                         "WellCalibrationOperation_ccc", 0));
                 parameterBindings.Add(
                         StarfishQueryFactory.CreateValueOperand(
                             StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<WellCalibrationOperationSeabedImpl>((IDomainObject)criteria.WellCalibrationOperation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("WellCalibrationOperation_ccc"))));
                 return result;
             }
             // IN binds an int array when a set is given, or one int from the singleton otherwise.
             // In both cases exactly one binding is added.
             if (criteria.WellCalibrationOperation.Operator == PredicateOperator.IN)
             {
                 var result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestData.GetAttribute("WellCalibrationOperation_pk"), wellCalibrationTestDataTable), 
                     PredicateOperator.IN, 
                     StarfishQueryFactory.CreateParameterOperand(
                         parameterBindings.Count,
                         QueryDataTypes.INTEGER,
                         "WellCalibrationOperation_ccc", 0));
                 // The set must be castable to IList<WellCalibrationOperation>. Each element is
                 // resolved the same way as the singleton.
                 if (criteria.WellCalibrationOperation.SetConstraintValues != null)
                 {
                 var intValues= new int[criteria.WellCalibrationOperation.SetConstraintValues.Count];
                 for (int i= 0; i < criteria.WellCalibrationOperation.SetConstraintValues.Count; i++)
                 {
                 // Example: for a set of two operations whose root parts hold 7 and 9, intValues
                 // becomes [7, 9], and the whole array is one binding.
                 intValues[i] = ((AbstractDOGObject)ToImpl<WellCalibrationOperationSeabedImpl>((IDomainObject)((System.Collections.Generic.IList<WellCalibrationOperation>) criteria.WellCalibrationOperation.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("WellCalibrationOperation_ccc");
                 }
                 parameterBindings.Add(
                         StarfishQueryFactory.CreateValueOperand(
                             StarfishQueryFactory.CreateDataValue(intValues)));
                 }
                 else
                 {
                 // When no set is given, IN falls back to binding the singleton's integer alone.
                 parameterBindings.Add(
                         StarfishQueryFactory.CreateValueOperand(
                             StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<WellCalibrationOperationSeabedImpl>((IDomainObject)criteria.WellCalibrationOperation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("WellCalibrationOperation_ccc"))));
                 }
                 return result;
             }
             // NOT_IN follows the same steps as IN, with the negated operator.
             if (criteria.WellCalibrationOperation.Operator == PredicateOperator.NOT_IN)
             {
                 var result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(wellCalibrationTestData.GetAttribute("WellCalibrationOperation_pk"), wellCalibrationTestDataTable), 
                     PredicateOperator.NOT_IN, 
                     StarfishQueryFactory.CreateParameterOperand(
                         parameterBindings.Count,
                         QueryDataTypes.INTEGER,
                         "WellCalibrationOperation_ccc", 0));
                 if (criteria.WellCalibrationOperation.SetConstraintValues != null)
                 {
                 var intValues= new int[criteria.WellCalibrationOperation.SetConstraintValues.Count];
                 for (int i= 0; i < criteria.WellCalibrationOperation.SetConstraintValues.Count; i++)
                 {
                 intValues[i] = ((AbstractDOGObject)ToImpl<WellCalibrationOperationSeabedImpl>((IDomainObject)((System.Collections.Generic.IList<WellCalibrationOperation>) criteria.WellCalibrationOperation.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("WellCalibrationOperation_ccc");
                 }
                 parameterBindings.Add(
                         StarfishQueryFactory.CreateValueOperand(
                             StarfishQueryFactory.CreateDataValue(intValues)));
                 }
                 else
                 {
                 parameterBindings.Add(
                         StarfishQueryFactory.CreateValueOperand(
                             StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<WellCalibrationOperationSeabedImpl>((IDomainObject)criteria.WellCalibrationOperation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("WellCalibrationOperation_ccc"))));
                 }
                 return result;
             }
             // Any other operator, including an unset one, returns null. MakeQueryFromCriteria
             // reacts to that null by returning false.
             return null;
         }
         #endregion
         #endregion
 
        #region Support for unified element queries
        
        /// <summary>
        /// Returns a single operand on the DataSource_pk column of the unaliased
        /// WellCalibrationTestData table.
        /// </summary>
        public override IOperand[] GetPrimaryKeyAttributes()
        {
            IEntityDefinition wellCalibrationTestData = Model.GetEntity("WellCalibrationTestData");
            return new IOperand[] 
            {
                StarfishQueryFactory.CreateAttributeOperand(
                        wellCalibrationTestData.GetAttribute("DataSource_pk"),
                        GetSimpleTableReference("", wellCalibrationTestData))
               };
        }
 
        /// <summary>
        /// Builds conditions in a fixed order: Date, IsActive, Comments, WellCalibrationOperation,
        /// TestDataPoints, ParameterFactors, then the base fields. The order matters because each
        /// parameter ordinal is the binding count at the moment that predicate is built.
        /// </summary>
        public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
        {
             var structuredQueryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
             // The cast requires this processor's own criteria type; any other
             // AbstractQueryCriteria throws InvalidCastException.
             WellCalibrationTestDataAccessor.QueryCriteria criteria= (WellCalibrationTestDataAccessor.QueryCriteria) xcriteria;
             bool result= true;
          {
           // Ordering is registered whenever the field is present, even if it has no operator, so
           // a criterion can be used for sorting only.
           if (criteria.Date != null)
           {
           if(criteria.Date.Operator != null)
           {
           AddIfNonNull(conditions, GetDate(criteria, parameterBindings));
           }
           // The ordering operand uses the same unaliased table reference as the Date predicate.
           var orderingTable = GetSimpleTableReference("", Model.GetEntity("WellCalibrationTestData"));
           AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderingTable.QueryEntity.GetAttribute("Date"), orderingTable), criteria.Date.Ordering, criteria.Date.OrderRank);
           }
           if (criteria.IsActive != null)
           {
           if(criteria.IsActive.Operator != null)
           {
           AddIfNonNull(conditions, GetIsActive(criteria, parameterBindings));
           }
           var orderingTable = GetSimpleTableReference("", Model.GetEntity("WellCalibrationTestData"));
           AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderingTable.QueryEntity.GetAttribute("IsActive"), orderingTable), criteria.IsActive.Ordering, criteria.IsActive.OrderRank);
           }
           if (criteria.Comments != null)
           {
           if(criteria.Comments.Operator != null)
           {
           AddIfNonNull(conditions, GetComments(criteria, parameterBindings));
           }
           var orderingTable = GetSimpleTableReference("", Model.GetEntity("WellCalibrationTestData"));
           AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderingTable.QueryEntity.GetAttribute("Comments"), orderingTable), criteria.Comments.Ordering, criteria.Comments.OrderRank);
           }
           // For this reference, a predicate is requested whenever the field is present. A null
           // result ends the method with false before base fields are added or the Impl table is
           // set.
           if (criteria.WellCalibrationOperation != null)
           {
            IConditional conditional = GetWellCalibrationOperation(criteria, parameterBindings);
            if (conditional != null)
            {
                AddIfNonNull(conditions, conditional);
            }
            else
            {
                // This early return leaves any conditions and bindings already added by the
                // earlier fields in the lists.
                return false;
            }
           // Sorting on a reference is refused with NotSupportedException, raised after its
           // condition has been added.
           if(criteria.WellCalibrationOperation.Ordering != Ordering.None)
           {
           throw new System.NotSupportedException("Ordering by WellCalibrationOperation is not supported.");
           }
           }
           // Collection fields may carry an operator but never an ordering. Their helpers return
           // null, so no condition is built from them.
           if (criteria.TestDataPoints != null)
           {
           if(criteria.TestDataPoints.Operator != null)
           {
           AddIfNonNull(conditions, GetTestDataPoints(criteria, parameterBindings));
           }
           if(criteria.TestDataPoints.Ordering != Ordering.None)
           {
           throw new System.NotSupportedException("Ordering by TestDataPoints is not supported.");
           }
           }
           if (criteria.ParameterFactors != null)
           {
           if(criteria.ParameterFactors.Operator != null)
           {
           AddIfNonNull(conditions, GetParameterFactors(criteria, parameterBindings));
           }
           if(criteria.ParameterFactors.Ordering != Ordering.None)
           {
           throw new System.NotSupportedException("Ordering by ParameterFactors is not supported.");
           }
           }
           // The base fields are added last, so their parameter ordinals follow all of the
           // ordinals used above.
           result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
          }
          // Registers the entity table under the alias "Impl". This runs only if no early return
          // or exception happened above.
          TableReferences["Impl"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("WellCalibrationTestData"), "Impl");
          var wellCalibrationTestDataDef = Model.GetEntity("WellCalibrationTestData");
          var wellCalibrationTestDataTable = GetSimpleTableReference("", wellCalibrationTestDataDef);
          return result;
        }
        #endregion /* support for unified queries */
     #region caching and data accessors
      /// <summary>
      /// Single entry, because WellCalibrationTestData is the only concrete subtype listed.
      /// </summary>
      private static string[] ms_ConcreteSubtypeNames = new string[] { "WellCalibrationTestData" };
     #endregion
 }
 #endregion /* QueryProcessor */
		
			#endregion  /* Implementation of Store */
       /// <summary>
       /// Created once and shared by every accessor instance through the DataModelType override.
       /// </summary>
       private static readonly StringDataModelType wellCalibrationTestDataModelType = new StringDataModelType("WellCalibrationTestData");
        protected override StringDataModelType DataModelType
        {
            get { return wellCalibrationTestDataModelType; }
        }
	} /* WellCalibrationTestDataSeabedImplAccessor */
               
}
