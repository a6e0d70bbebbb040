/*
 * Maps the WorkspaceDataRoot domain type onto one main table in the Seabed store. The outer
 * accessor creates, wraps, registers and deletes implementation objects, and tells the framework
 * which column holds each persistent property. The nested QueryProcessor turns a
 * WorkspaceDataRootAccessor.QueryCriteria into a list of conditionals plus positional parameter
 * bindings. Instances come only from the internal Create factory, whose private constructor hooks
 * a removal handler so that a facade accessor can cancel a delete. Every query term targets the
 * table alias "this", which MakeQueryFromCriteria registers after all terms are built. Each
 * parameter operand takes its index from the current size of the shared parameterBindings list,
 * and its value is appended right after, so conditions and values stay in step.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   using System; 
   using System.Collections.Generic; 

   using System.Data.Common; 
   using System.Diagnostics.CodeAnalysis;
   using Velroren.Production.Engineering.Common;
   using Velroren.Production.Engineering.Model.Infrastructure; 
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
   using M = Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query; 
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl; 
 
 
 
   using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

   using System.ComponentModel;

   /// <summary>
   /// <b>WorkspaceDataRootSeabedImplAccessor</b> is the implementation accessor 
   /// for IImplWorkspaceDataRoot mapped to the Seabed data store. 
   /// </summary>
   [DescriptionAttribute("<b>WorkspaceDataRootSeabedImplAccessor</b> is the implementation accessor for IImplWorkspaceDataRoot mapped to the Seabed data store.")]
   [ExcludeFromCodeCoverage]
   public class WorkspaceDataRootSeabedImplAccessor : ImplAccessor<IImplWorkspaceDataRoot> 
   {
      #region Singleton

      /// <summary>
      /// Private, so Create is the only way to obtain an instance. The data source, host and
      /// association service go straight to the base accessor. The subscription in the body routes
      /// each ImplRemoving raised by the base through OnImplRemoving_delegate, which may cancel the
      /// removal.
      /// </summary>
      private WorkspaceDataRootSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
         : base(dataSource, host, associationService)
      {
        // Subscribing here puts the handler in place before the accessor can hand out or remove
        // any impl. Without it, the facade accessor's OnFacadeDeleting would never be asked
        // whether a removal raised through this accessor may go ahead.
        base.ImplRemoving += OnImplRemoving_delegate;
      }

      #endregion

      /// <summary>
      /// Identifies the data model this accessor serves. It returns the shared static
      /// StringDataModelType built from the name WorkspaceDataRoot, so every call and every
      /// instance gets the same object.
      /// </summary>
      protected override StringDataModelType DataModelType
      {
         get
         {
            return StringDataModelType_WorkspaceDataRoot;
         }
      }

      #region Overridden to enable coordinator pattern 

      /// <summary> 
      /// Marked internal to enable the Coordinator Pattern. 
      /// </summary>
      internal bool InvokeOnImplRemovingFromCoordinator(IImplWorkspaceDataRoot impl)
      {
        // Passes the impl straight to the protected OnImplRemoving and returns its verdict
        // unchanged. This gives internal callers in the same assembly a member that is otherwise
        // visible only to subclasses.
        return this.OnImplRemoving(impl);
      }

      

      #endregion
 
      /// <summary>
      /// Built once when the type is initialised and shared by all accessor instances.
      /// DataModelType returns this object rather than creating a new one per call.
      /// </summary>
      private static StringDataModelType StringDataModelType_WorkspaceDataRoot = new StringDataModelType("WorkspaceDataRoot");

      /// <summary>
      /// Internal factory and the only caller of the private constructor. Each call builds a new
      /// accessor with its own ImplRemoving subscription, so two calls give two independent
      /// accessors, each with its own handler.
      /// </summary>
      internal static WorkspaceDataRootSeabedImplAccessor Create(OdtDataSource dataSource, 
                                                                  IDomainObjectHost host, 
                                                                  IDomainObjectAssociationService<AbstractDOGObject> associationService)
      {
         return new WorkspaceDataRootSeabedImplAccessor(dataSource, host, associationService);
      }
      /// <summary>
      /// Get the name of the part (child table) and the list of attributes 
      /// in it that together hold the value of the named persistent property. 
      /// The concrete enities with 1-to-N relationships off the main entity are 
      /// referred to as "parts" (as in "master-detail"). The list of AttributeNames, if 
      /// more than 1, must appear in a a predefined order. 
      /// If the result is false then the function could find no such part or attribute
      /// in this DataModel that holds the values, partName is an empty string 
      /// and attributeNames is an empty list. This implies that the named 
      /// property is not a regular persistent property, and caller me continue 
      /// to look at other data models if any. 
      /// <b>This function is called only when the backend stores multiple tables.</b>
      /// </summary> 
      protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)  
      {
         // Each recognised property lives in the main table, which is signalled by a null
         // partName. Each is stored in a single column of the same name, so the list always has
         // exactly one entry. The string comparisons are ordinal and case-sensitive: "name"
         // matches nothing and falls through to the false result.
         if (("Id" == propertyName))
         {
            partName = null; 
            attributeNames = new string[] {"Id"}; 
            return true;  
         }
         if (("WorkspaceGuid" == propertyName))
         {
            partName = null; 
            attributeNames = new string[] {"WorkspaceGuid"}; 
            return true;  
         }
         if (("InsertUser" == propertyName))
         {
            partName = null; 
            attributeNames = new string[] {"InsertUser"}; 
            return true;  
         }
         if (("InsertDate" == propertyName))
         {
            partName = null; 
            attributeNames = new string[] {"InsertDate"}; 
            return true;  
         }
         if (("UpdateUser" == propertyName))
         {
            partName = null; 
            attributeNames = new string[] {"UpdateUser"}; 
            return true;  
         }
         if (("UpdateDate" == propertyName))
         {
            partName = null; 
            attributeNames = new string[] {"UpdateDate"}; 
            return true;  
         }
         if (("Name" == propertyName))
         {
            partName = null; 
            attributeNames = new string[] {"Name"}; 
            return true;  
         }
         if (("CoordSystem" == propertyName))
         {
            partName = null; 
            attributeNames = new string[] {"CoordSystem"}; 
            return true;  
         }
         if (("UseHAPIForDataAccess" == propertyName))
         {
            partName = null; 
            attributeNames = new string[] {"UseHAPIForDataAccess"}; 
            return true; 
         }
         // WorkspaceType is also reported as one main-table column. On the query side, this column
         // is compared against strings produced by WorkspaceDataRootSeabedImpl.ConvertToString,
         // not against enum values.
         if (("WorkspaceType" == propertyName))
         {
            partName = null; 
            attributeNames = new string[] {"WorkspaceType"}; 
            return true; 
         }
         
         // Fallback for every other name, including the reference properties Model, OpenStudy and
         // Studies that the query processor handles through its own getters. Unlike the success
         // cases, partName becomes an empty string rather than null, so callers must rely on the
         // return value to tell a hit from a miss. Example: "Model" returns false with partName ""
         // and an empty list.
         partName = string.Empty; 
         attributeNames = new List<string>(); 
         return false;
      }
      // ------------------------- 
      
      /// <summary> 
      /// Get the DB-level conditionals for the given part/table.  
      /// A condition is an sql boolean expression involving the table/part. 
      /// The semantics are that the conditions apply when the part is (either implicitly or 
      /// explicitly) outer-joined with the main part. Parsing the statement  
      /// places the conditions in the ON of the outer joins.
      /// </summary>
      /// <param name="partName">The part/table name for which the the conditions apply.</param>
      /// <param name="metaModel">The meta model needed to build new query entities and query attributes.</param>
      /// <param name="queryFactory">The query factory needed to build new query entities and query attributes.</param> 
      /// <param name="parameterBindings">this will be an empty list that we should fill in the order
      /// in which the Conditional parameters appear.</param>
      /// <returns>Zero or more conditions for this part/table.</returns>
      protected override string[] GetPartConditionsAndParameters(string partName, //mandatory 
                                                                IModel metaModel, 
                                                                IStructuredQueryFactory queryFactory, 
                                                                GetSimpleTableReference getSimpleTableReference,
                                                                IDictionary<string, ISimpleTableReference> tableReferences, 
                                                                IList<IValueOperand> parameterBindings,
                                                                IList<IConditional> conditions,
                                                                IList<IJoinedTableReference> joins,
                                                                IList<string> otherAttributes)
      {
         // Resolves the main entity and its "this" table reference through the caller-supplied
         // delegate before branching on the part name. The delegate lets the caller keep one table
         // reference per alias across parts.
         IEntityDefinition entityMainTable = metaModel.GetEntity("WorkspaceDataRoot");
         ISimpleTableReference rdm_given_part = getSimpleTableReference("this", entityMainTable);

         // Whether partName is empty (the main part) or names a child part, the result is an empty
         // array. parameterBindings, conditions, joins and otherAttributes are left as passed in,
         // so this entity adds no ON-clause predicates to any outer join.
         if (string.IsNullOrEmpty(partName))
         {
            // organize the part-specific predicates, even if there are none, 
            // with the main part 
         }
         else
         {
            string[] aConditions;

            aConditions = new string[0]; 
            return aConditions; 
         }
         return new string[0];
      }
      // ------------------------- 
      
      /// <summary> 
      /// Delegated method to handle the ImplRemoving event. 
      /// </summary>
      private void OnImplRemoving_delegate(object sender, ImplDeletingEventArgs<IImplWorkspaceDataRoot> e)
      {
        // Finds the facade that wraps the impl being removed. The impl is passed as
        // M.IDomainObjectImpl, the type that both ToFacade and GetFacadeAccessor take.
        WorkspaceDataRoot facade = this.Host.Admin.ToFacade<WorkspaceDataRoot>(e.Impl
 as M.IDomainObjectImpl);
        // The facade accessor is fetched with an as-cast to the WorkspaceDataRoot accessor type.
        // It is consulted below only when a facade was found for the impl.
        Accessor<WorkspaceDataRoot, IImplWorkspaceDataRoot> facadeAccessor = 
           this.Host.Admin.GetFacadeAccessor(e.Impl
 as M.IDomainObjectImpl) as
           Accessor<WorkspaceDataRoot, IImplWorkspaceDataRoot>;
        // The removal is cancelled only when a facade exists and its accessor's OnFacadeDeleting
        // answers false. A null facade lets the removal go ahead without asking. Example: a facade
        // is present and OnFacadeDeleting returns true, so e is not cancelled and the base
        // continues removing the impl.
        if ((null != facade) && (!facadeAccessor.OnFacadeDeleting(facade)))
        {
           e.SetCancelled();
        }
      }

      /// <summary>
      /// Factory method to create a new Seabed Impl to reference a new IDD object. 
      /// </summary>
      /// <param name="initValuePairs">A list of initial values in pairs, 
      /// the first being the name of a persistent property, 
      /// and the second the initial value for it. The list must contain 
      /// all the required value pairs</param>
      /// <returns>the new SeabedImpl just created</returns> 
      /// <seealso cref="IDomainObjectImplAccessor.NewImpl"/> 
      protected override IImplWorkspaceDataRoot MakeNewImpl(object[] initValuePairs)
      {
         // Builds a brand-new impl from alternating property-name/value pairs, sharing this
         // accessor's cache and data source. This overload returns the impl directly. Unlike the
         // rootPart overload below, it does not register the impl in ImplCache or request a facade
         // here.
         return new WorkspaceDataRootSeabedImpl(base.Cache, this, base.DataSource, initValuePairs); 
      }

      /// <summary>
      /// Factory method to wrap an existing SeabedImpl around a existing IDD object. 
      /// </summary>
      /// <returns>the new SeabedImpl just created</returns> 
      /// <seealso cref="IDomainObjectImplAccessor.NewImpl"/> 
      protected override IImplWorkspaceDataRoot MakeNewImpl(IDictionaryObjectEx rootPart) // rootPart - the "root" dictionary 
      {
         // The root dictionary is cast to DataObject, so passing any other IDictionaryObjectEx
         // implementation throws InvalidCastException at this line, before anything is registered.
         IImplWorkspaceDataRoot newImpl = new WorkspaceDataRootSeabedImpl(base.Cache, this, base.DataSource, (DataObject)rootPart) as IImplWorkspaceDataRoot;
         // The new wrapper is registered in ImplCache first, and a facade is requested for it
         // second. The facade that ToFacade returns is discarded, so the call is made only for its
         // effect of tying a facade to this impl.
         base.ImplCache.Register(newImpl); 
         this.Host.Admin.ToFacade<WorkspaceDataRoot>(newImpl as M.IDomainObjectImpl); 
         return newImpl; 
      }


      /// <summary>
      /// Factory method to make a concrete AbstractQueryProcessor 
      /// for the main table.    
      /// </summary> 
      /// <param name="metaModel">The standard or derived meta model being used in this query.</param>
      /// <returns>a fully built concrete QueryProcessor</returns> 
      protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
      {
         // Creates a new processor on each call, bound to the meta model supplied for that query,
         // so each query gets its own processor object and table-reference state.
         return new QueryProcessor(metaModel);
      }
      public override bool DeleteImpl(IImplWorkspaceDataRoot impl)
      {
         // Short-circuit chain. An impl that is not IsGood returns false at once. Otherwise the
         // impl's own Delete runs, and base.DeleteImpl runs only if Delete succeeded. Example:
         // IsGood true and Delete false gives false, and the base step is skipped. Both casts
         // require impl to be a WorkspaceDataRootSeabedImpl that also implements
         // M.IDomainObjectImpl; any other type throws InvalidCastException.
         return ((M.IDomainObjectImpl)impl).IsGood && ((WorkspaceDataRootSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
      }

      /// <summary>
      /// Per-query builder for WorkspaceDataRoot. Each Get&lt;Property&gt; method turns one
      /// criterion term into a conditional against alias "this" and appends the matching bound
      /// value or values. MakeQueryFromCriteria calls them in a fixed order. A getter returns null
      /// for an operator it cannot express.
      /// </summary>
      [ExcludeFromCodeCoverage]
      internal class QueryProcessor : AbstractQueryProcessor
      {
         /// <summary>
         /// Only forwards the meta model to the base; the getters read it back through the Model
         /// property for every entity lookup.
         /// </summary>
         public QueryProcessor(IModel metaModel)
            : base(metaModel)
         {

         }

         #region Query Support 

         /// <summary>
         /// Name of the entity the query starts from. The same literal is passed to every
         /// Model.GetEntity call in this class, so renaming the entity means changing all of them
         /// together.
         /// </summary>
         protected override string RootEntityTypeName
         {
            get
            { 
               return "WorkspaceDataRoot"; 
            }
         }
         
         /// <summary>
         /// Returns the shared static array directly, so a query over this root covers only the
         /// single concrete type listed there.
         /// </summary>
         protected override string[] GetConcreteSubtypeNames()
         {
            return ms_ConcreteSubtypeNames;
         }




         /// <summary>
         /// String-valued term on the CoordSystem column. IS_NULL and IS_NOT_NULL need no
         /// parameter. BETWEEN and NOT_BETWEEN match neither branch and leave condition null. Every
         /// other operator gets one NVARCHAR parameter whose index is parameterBindings.Count, read
         /// before the value is appended, so operand and value share a slot. Example: with two
         /// bindings already present, the operand gets index 2 and its value lands at position 2.
         /// </summary>
         protected IConditional GetCoordSystem(WorkspaceDataRootAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional condition = null;
            ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));
            if ((criteria.CoordSystem.Operator == PredicateOperator.IS_NULL) ||
                (criteria.CoordSystem.Operator == PredicateOperator.IS_NOT_NULL))
            {
               //no constraint value(s) needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("CoordSystem"), tableRef), criteria.CoordSystem.Operator);
            }
            else if ((criteria.CoordSystem.Operator != PredicateOperator.BETWEEN) &&
                     (criteria.CoordSystem.Operator != PredicateOperator.NOT_BETWEEN))
            {
               //at least one constraint value is needed; set the predicate operator
               if (criteria.CoordSystem.IsCaseInsensitive)
               {
                  // Case-insensitive matching upper-cases both sides. The column is wrapped in the
                  // UPPER scalar function, and the constraint values are upper-cased in memory
                  // with ToUpper, which follows the current culture. Example: the criterion "utm"
                  // binds "UTM" and matches a stored "Utm".
                  condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(
                     ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("CoordSystem"), tableRef)),
                     criteria.CoordSystem.Operator,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "0")
                     );
                  //set the constraint value(s)
                  if (null != criteria.CoordSystem.SetConstraintValues)
                  {
                     //IN
                     string[] tempValues = new string[criteria.CoordSystem.SetConstraintValues.Count];
                     // The set is copied into a new array before upper-casing, so the criterion's
                     // own values are left unchanged. A null element in the set throws
                     // NullReferenceException at ToUpper.
                     criteria.CoordSystem.SetConstraintValues.CopyTo(tempValues, 0);
                     for (int i = 0; i < tempValues.Length; ++i)
                     {
                        tempValues[i] = tempValues[i].ToUpper();
                     }
                     // All set members are bound as one array-valued parameter, so an IN list of
                     // any length still uses the single parameter index reserved above.
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(tempValues)));
                  }
                  else
                  {
                     //EQUAL_TO
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.CoordSystem.SingletonConstraintValue.ToUpper())));
                  }
               }
               else
               {
                  // The case-sensitive path compares the raw column. The set is cast straight to
                  // string[], which succeeds only when the collection held by the criterion really
                  // is a string array.
                  condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("CoordSystem"), tableRef),
                     criteria.CoordSystem.Operator,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "0")
                     );
                  //set the constraint value(s)
                  if (null != criteria.CoordSystem.SetConstraintValues)
                  {
                     //IN
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.CoordSystem.SetConstraintValues)));
                  }
                  else
                  {
                     //EQUAL_TO
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.CoordSystem.SingletonConstraintValue)));
                  }
               }
               return condition;
            }
            
            return condition;
         }

         /// <summary>
         /// Integer key term, built like the string getters but without a case-insensitive branch.
         /// The parameter is typed INTEGER. An IN set must be an int[] for its cast to succeed.
         /// BETWEEN and NOT_BETWEEN again produce a null condition.
         /// </summary>
         protected IConditional GetId(WorkspaceDataRootAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional condition = null;
            ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));
            if ((criteria.Id.Operator == PredicateOperator.IS_NULL) ||
                (criteria.Id.Operator == PredicateOperator.IS_NOT_NULL))
            {
               //no constraint value(s) needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Id"), tableRef), criteria.Id.Operator);
            }
            else if ((criteria.Id.Operator != PredicateOperator.BETWEEN) &&
                     (criteria.Id.Operator != PredicateOperator.NOT_BETWEEN))
            {
               //at least one constraint value is needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                  AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Id"), tableRef),
                  criteria.Id.Operator,
                  AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1")
                  );
               //set the constraint value(s)
               if (null != criteria.Id.SetConstraintValues)
               {
                  //IN
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((int[])criteria.Id.SetConstraintValues)));
               }
               else
               {
                  //EQUAL_TO
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue)));
               }
               return condition;
            }
            
            return condition;
         }

         /// <summary>
         /// Date term. The parameter is typed DATE, and values are bound as a single DateTime or a
         /// DateTime[] for sets. Otherwise it follows GetId, including the null result for the two
         /// range operators.
         /// </summary>
         protected IConditional GetInsertDate(WorkspaceDataRootAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional condition = null;
            ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));
            if ((criteria.InsertDate.Operator == PredicateOperator.IS_NULL) ||
                (criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL))
            {
               //no constraint value(s) needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("InsertDate"), tableRef), criteria.InsertDate.Operator);
            }
            else if ((criteria.InsertDate.Operator != PredicateOperator.BETWEEN) &&
                     (criteria.InsertDate.Operator != PredicateOperator.NOT_BETWEEN))
            {
               //at least one constraint value is needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                  AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("InsertDate"), tableRef),
                  criteria.InsertDate.Operator,
                  AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, "date")
                  );
               //set the constraint value(s)
               if (null != criteria.InsertDate.SetConstraintValues)
               {
                  //IN
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((DateTime[])criteria.InsertDate.SetConstraintValues)));
               }
               else
               {
                  //EQUAL_TO
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue)));
               }
               return condition;
            }
            
            return condition;
         }

         /// <summary>
         /// Same string handling as GetCoordSystem, applied to the InsertUser column. This includes
         /// the optional UPPER wrapping and the upper-cased copy of the values when the criterion
         /// is case-insensitive.
         /// </summary>
         protected IConditional GetInsertUser(WorkspaceDataRootAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional condition = null;
            ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));
            if ((criteria.InsertUser.Operator == PredicateOperator.IS_NULL) ||
                (criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL))
            {
               //no constraint value(s) needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("InsertUser"), tableRef), criteria.InsertUser.Operator);
            }
            else if ((criteria.InsertUser.Operator != PredicateOperator.BETWEEN) &&
                     (criteria.InsertUser.Operator != PredicateOperator.NOT_BETWEEN))
            {
               //at least one constraint value is needed; set the predicate operator
               if (criteria.InsertUser.IsCaseInsensitive)
               {
                  condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(
                     ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("InsertUser"), tableRef)),
                     criteria.InsertUser.Operator,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "0")
                     );
                  //set the constraint value(s)
                  if (null != criteria.InsertUser.SetConstraintValues)
                  {
                     //IN
                     string[] tempValues = new string[criteria.InsertUser.SetConstraintValues.Count];
                     criteria.InsertUser.SetConstraintValues.CopyTo(tempValues, 0);
                     for (int i = 0; i < tempValues.Length; ++i)
                     {
                        tempValues[i] = tempValues[i].ToUpper();
                     }
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(tempValues)));
                  }
                  else
                  {
                     //EQUAL_TO
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper())));
                  }
               }
               else
               {
                  condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("InsertUser"), tableRef),
                     criteria.InsertUser.Operator,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "0")
                     );
                  //set the constraint value(s)
                  if (null != criteria.InsertUser.SetConstraintValues)
                  {
                     //IN
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.InsertUser.SetConstraintValues)));
                  }
                  else
                  {
                     //EQUAL_TO
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue)));
                  }
               }
               return condition;
            }
            
            return condition;
         }

         /// <summary>
         /// Reference term for the Model association. Domain objects are not compared directly:
         /// each Model facade is mapped to its ModelSeabedImpl, that impl's root part is read, and
         /// the part's integer "Id" is bound against the ModelID column. Six operators are handled:
         /// IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN. Any other operator returns
         /// null, which makes MakeQueryFromCriteria return false.
         /// </summary>
         protected IConditional GetModel(WorkspaceDataRootAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IEntityDefinition entity = Model.GetEntity("WorkspaceDataRoot");
            ISimpleTableReference tableRef = GetSimpleTableReference("this", entity);

			IModel _metaModel = this.Model;


            // The null tests need no binding and look only at the ModelID column, so a root with
            // no Model matches IS_NULL without any Model object being resolved.
            if (criteria.Model.Operator == PredicateOperator.IS_NULL)
            {
               IConditional predicate =
                  AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ModelID"), tableRef),
                     PredicateOperator.IS_NULL);

               return predicate;
            }
            else if (criteria.Model.Operator == PredicateOperator.IS_NOT_NULL)
            {
               IConditional predicate =
                  AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ModelID"), tableRef),
                     PredicateOperator.IS_NOT_NULL);

               return predicate;
            }
            else if (criteria.Model.Operator == PredicateOperator.EQUAL_TO)
            {
               // The parameter operand is created with the current binding count before the Id is
               // appended, which keeps the index and the value aligned in parameterBindings.
               IConditional predicate =
                  AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ModelID"), tableRef),
                     PredicateOperator.EQUAL_TO,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1", 0));

               // The root part is requested with EntityCreateOption.WillBeUsed, and its integer Id
               // is what gets bound. A facade that does not resolve to a ModelSeabedImpl throws
               // InvalidCastException at the cast.
               parameterBindings.Add(
                  AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((ModelSeabedImpl) 
 this.ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue)).GetRootPart(EntityCreateOption.WillBeUsed).GetInt("Id"))));

               return predicate;
            }
            else if (criteria.Model.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
               IConditional predicate =
                  AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ModelID"), tableRef),
                     PredicateOperator.NOT_EQUAL_TO,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1", 0));

               parameterBindings.Add(
                  AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((ModelSeabedImpl) 
 this.ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue)).GetRootPart(EntityCreateOption.WillBeUsed).GetInt("Id"))));                                                 

               return predicate;
            }
            else if (criteria.Model.Operator == PredicateOperator.IN)
            {
               IConditional predicate =
                  AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ModelID"), tableRef),
                     PredicateOperator.IN, 
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1", 0));

               // IN accepts either a set or a single value. With a set, every Model is turned into
               // its root-part Id: Models whose parts carry Ids 7 and 12 bind the array {7, 12}.
               // Without a set, the singleton value is bound as one Id.
               if (null != criteria.Model.SetConstraintValues)
               {
                  int[] intValues = new int[criteria.Model.SetConstraintValues.Count]; 
                  // Members are fetched by index through a cast to IList<Model>, so the
                  // criterion's set must implement that interface. The resulting array has exactly
                  // as many entries as the set, in the same order.
                  for (int i = 0; i < criteria.Model.SetConstraintValues.Count; i++)
                  {
                     intValues[i] = 
                        ((ModelSeabedImpl) 
 this.ToImpl<ModelSeabedImpl>(((IList<Model>)criteria.Model.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.WillBeUsed).GetInt("Id");
                  }

                  parameterBindings.Add(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(intValues)));
               }
               else
               {
                  parameterBindings.Add(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((ModelSeabedImpl) 
 this.ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue)).GetRootPart(EntityCreateOption.WillBeUsed).GetInt("Id"))));
               }

               return predicate;
            }
            else if (criteria.Model.Operator == PredicateOperator.NOT_IN)
            {
               // Mirrors the IN branch with the operator negated. The same per-member Id
               // extraction and the same singleton fallback apply.
               IConditional predicate =
                  AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ModelID"), tableRef),
                     PredicateOperator.NOT_IN,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1", 0));

               if (null != criteria.Model.SetConstraintValues)
               {
                  int[] intValues = new int[criteria.Model.SetConstraintValues.Count]; 
                  for (int i = 0; i < criteria.Model.SetConstraintValues.Count; i++)
                  {
                     intValues[i] = 
                        ((ModelSeabedImpl) 
 this.ToImpl<ModelSeabedImpl>(((IList<Model>)criteria.Model.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.WillBeUsed).GetInt("Id");
                  }

                  parameterBindings.Add(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(intValues)));
               }
               else
               {
                  parameterBindings.Add(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((ModelSeabedImpl) 
 this.ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue)).GetRootPart(EntityCreateOption.WillBeUsed).GetInt("Id"))));
               }

               return predicate;
            }

            // Reached for BETWEEN, NOT_BETWEEN or any other operator not listed above. The caller
            // treats this null as a criterion that cannot be expressed.
            return null;
         }

         protected IConditional GetName(WorkspaceDataRootAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional condition = null;
            ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));
            if ((criteria.Name.Operator == PredicateOperator.IS_NULL) ||
                (criteria.Name.Operator == PredicateOperator.IS_NOT_NULL))
            {
               //no constraint value(s) needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Name"), tableRef), criteria.Name.Operator);
            }
            else if ((criteria.Name.Operator != PredicateOperator.BETWEEN) &&
                     (criteria.Name.Operator != PredicateOperator.NOT_BETWEEN))
            {
               //at least one constraint value is needed; set the predicate operator
               if (criteria.Name.IsCaseInsensitive)
               {
                  condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(
                     ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Name"), tableRef)),
                     criteria.Name.Operator,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "0")
                     );
                  //set the constraint value(s)
                  if (null != criteria.Name.SetConstraintValues)
                  {
                     //IN
                     string[] tempValues = new string[criteria.Name.SetConstraintValues.Count];
                     criteria.Name.SetConstraintValues.CopyTo(tempValues, 0);
                     for (int i = 0; i < tempValues.Length; ++i)
                     {
                        tempValues[i] = tempValues[i].ToUpper();
                     }
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(tempValues)));
                  }
                  else
                  {
                     //EQUAL_TO
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
                  }
               }
               else
               {
                  condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Name"), tableRef),
                     criteria.Name.Operator,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "0")
                     );
                  //set the constraint value(s)
                  if (null != criteria.Name.SetConstraintValues)
                  {
                     //IN
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.Name.SetConstraintValues)));
                  }
                  else
                  {
                     //EQUAL_TO
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue)));
                  }
               }
               return condition;
            }
            
            return condition;
         }

         /// <summary>
         /// Same scheme as GetModel, but for the OpenStudy reference. Study facades are mapped to
         /// StudySeabedImpl, and their root-part Id is compared against the OpenStudyID column,
         /// using the same six operators.
         /// </summary>
         protected IConditional GetOpenStudy(WorkspaceDataRootAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IEntityDefinition entity = Model.GetEntity("WorkspaceDataRoot");
            ISimpleTableReference tableRef = GetSimpleTableReference("this", entity);

			IModel _metaModel = this.Model;


            if (criteria.OpenStudy.Operator == PredicateOperator.IS_NULL)
            {
               IConditional predicate =
                  AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("OpenStudyID"), tableRef),
                     PredicateOperator.IS_NULL);

               return predicate;
            }
            else if (criteria.OpenStudy.Operator == PredicateOperator.IS_NOT_NULL)
            {
               IConditional predicate =
                  AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("OpenStudyID"), tableRef),
                     PredicateOperator.IS_NOT_NULL);

               return predicate;
            }
            else if (criteria.OpenStudy.Operator == PredicateOperator.EQUAL_TO)
            {
               IConditional predicate =
                  AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("OpenStudyID"), tableRef),
                     PredicateOperator.EQUAL_TO,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1", 0));

               // The single Study is resolved to its root-part Id at query-build time. The bound
               // value is therefore a plain integer, not the facade itself.
               parameterBindings.Add(
                  AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((StudySeabedImpl) 
 this.ToImpl<StudySeabedImpl>(criteria.OpenStudy.SingletonConstraintValue)).GetRootPart(EntityCreateOption.WillBeUsed).GetInt("Id"))));

               return predicate;
            }
            else if (criteria.OpenStudy.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
               IConditional predicate =
                  AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("OpenStudyID"), tableRef),
                     PredicateOperator.NOT_EQUAL_TO,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1", 0));

               parameterBindings.Add(
                  AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((StudySeabedImpl) 
 this.ToImpl<StudySeabedImpl>(criteria.OpenStudy.SingletonConstraintValue)).GetRootPart(EntityCreateOption.WillBeUsed).GetInt("Id"))));                                                 

               return predicate;
            }
            else if (criteria.OpenStudy.Operator == PredicateOperator.IN)
            {
               IConditional predicate =
                  AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("OpenStudyID"), tableRef),
                     PredicateOperator.IN, 
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1", 0));

               // With a set, each Study becomes its Id in list order. Example: one Study whose
               // root part has Id 3 binds {3}. Without a set, the singleton Study is bound on its
               // own.
               if (null != criteria.OpenStudy.SetConstraintValues)
               {
                  int[] intValues = new int[criteria.OpenStudy.SetConstraintValues.Count]; 
                  for (int i = 0; i < criteria.OpenStudy.SetConstraintValues.Count; i++)
                  {
                     intValues[i] = 
                        ((StudySeabedImpl) 
 this.ToImpl<StudySeabedImpl>(((IList<Study>)criteria.OpenStudy.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.WillBeUsed).GetInt("Id");
                  }

                  parameterBindings.Add(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(intValues)));
               }
               else
               {
                  parameterBindings.Add(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((StudySeabedImpl) 
 this.ToImpl<StudySeabedImpl>(criteria.OpenStudy.SingletonConstraintValue)).GetRootPart(EntityCreateOption.WillBeUsed).GetInt("Id"))));
               }

               return predicate;
            }
            else if (criteria.OpenStudy.Operator == PredicateOperator.NOT_IN)
            {
               IConditional predicate =
                  AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("OpenStudyID"), tableRef),
                     PredicateOperator.NOT_IN,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1", 0));

               // NOT_IN negates the IN branch; its Id resolution, set cast to IList<Study> and
               // singleton fallback are identical.
               if (null != criteria.OpenStudy.SetConstraintValues)
               {
                  int[] intValues = new int[criteria.OpenStudy.SetConstraintValues.Count]; 
                  for (int i = 0; i < criteria.OpenStudy.SetConstraintValues.Count; i++)
                  {
                     intValues[i] = 
                        ((StudySeabedImpl) 
 this.ToImpl<StudySeabedImpl>(((IList<Study>)criteria.OpenStudy.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.WillBeUsed).GetInt("Id");
                  }

                  parameterBindings.Add(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(intValues)));
               }
               else
               {
                  parameterBindings.Add(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((StudySeabedImpl) 
 this.ToImpl<StudySeabedImpl>(criteria.OpenStudy.SingletonConstraintValue)).GetRootPart(EntityCreateOption.WillBeUsed).GetInt("Id"))));
               }

               return predicate;
            }

            // Any other operator leaves no predicate, and MakeQueryFromCriteria then abandons the
            // whole query by returning false.
            return null;
         }

         protected IConditional GetStudies(WorkspaceDataRootAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IEntityDefinition entity = Model.GetEntity("WorkspaceDataRoot");
            ISimpleTableReference tableRef = GetSimpleTableReference("this", entity);

			IModel _metaModel = this.Model;


            return null;
         }

         /// <summary>
         /// Mirrors GetInsertDate for the UpdateDate column: a DATE-typed parameter, DateTime or
         /// DateTime[] values, and no case folding.
         /// </summary>
         protected IConditional GetUpdateDate(WorkspaceDataRootAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional condition = null;
            ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));
            if ((criteria.UpdateDate.Operator == PredicateOperator.IS_NULL) ||
                (criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL))
            {
               //no constraint value(s) needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("UpdateDate"), tableRef), criteria.UpdateDate.Operator);
            }
            else if ((criteria.UpdateDate.Operator != PredicateOperator.BETWEEN) &&
                     (criteria.UpdateDate.Operator != PredicateOperator.NOT_BETWEEN))
            {
               //at least one constraint value is needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                  AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("UpdateDate"), tableRef),
                  criteria.UpdateDate.Operator,
                  AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, "date")
                  );
               //set the constraint value(s)
               if (null != criteria.UpdateDate.SetConstraintValues)
               {
                  //IN
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((DateTime[])criteria.UpdateDate.SetConstraintValues)));
               }
               else
               {
                  //EQUAL_TO
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue)));
               }
               return condition;
            }
            
            return condition;
         }

         /// <summary>
         /// Mirrors GetInsertUser against the UpdateUser column. The case-insensitive path binds
         /// upper-cased copies, so the caller's values are left as given.
         /// </summary>
         protected IConditional GetUpdateUser(WorkspaceDataRootAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional condition = null;
            ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));
            if ((criteria.UpdateUser.Operator == PredicateOperator.IS_NULL) ||
                (criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL))
            {
               //no constraint value(s) needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("UpdateUser"), tableRef), criteria.UpdateUser.Operator);
            }
            else if ((criteria.UpdateUser.Operator != PredicateOperator.BETWEEN) &&
                     (criteria.UpdateUser.Operator != PredicateOperator.NOT_BETWEEN))
            {
               //at least one constraint value is needed; set the predicate operator
               if (criteria.UpdateUser.IsCaseInsensitive)
               {
                  condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(
                     ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("UpdateUser"), tableRef)),
                     criteria.UpdateUser.Operator,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "0")
                     );
                  //set the constraint value(s)
                  if (null != criteria.UpdateUser.SetConstraintValues)
                  {
                     //IN
                     string[] tempValues = new string[criteria.UpdateUser.SetConstraintValues.Count];
                     criteria.UpdateUser.SetConstraintValues.CopyTo(tempValues, 0);
                     for (int i = 0; i < tempValues.Length; ++i)
                     {
                        tempValues[i] = tempValues[i].ToUpper();
                     }
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(tempValues)));
                  }
                  else
                  {
                     //EQUAL_TO
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
                  }
               }
               else
               {
                  condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("UpdateUser"), tableRef),
                     criteria.UpdateUser.Operator,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "0")
                     );
                  //set the constraint value(s)
                  if (null != criteria.UpdateUser.SetConstraintValues)
                  {
                     //IN
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.UpdateUser.SetConstraintValues)));
                  }
                  else
                  {
                     //EQUAL_TO
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue)));
                  }
               }
               return condition;
            }
            
            return condition;
         }

         /// <summary>
         /// The workspace identifier is handled as text: an NVARCHAR parameter with string values.
         /// A case-insensitive criterion therefore upper-cases both the column and the values; for
         /// example "ab-cd" is bound as "AB-CD".
         /// </summary>
         protected IConditional GetWorkspaceGuid(WorkspaceDataRootAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional condition = null;
            ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));
            if ((criteria.WorkspaceGuid.Operator == PredicateOperator.IS_NULL) ||
                (criteria.WorkspaceGuid.Operator == PredicateOperator.IS_NOT_NULL))
            {
               //no constraint value(s) needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("WorkspaceGuid"), tableRef), criteria.WorkspaceGuid.Operator);
            }
            else if ((criteria.WorkspaceGuid.Operator != PredicateOperator.BETWEEN) &&
                     (criteria.WorkspaceGuid.Operator != PredicateOperator.NOT_BETWEEN))
            {
               //at least one constraint value is needed; set the predicate operator
               if (criteria.WorkspaceGuid.IsCaseInsensitive)
               {
                  condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(
                     ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("WorkspaceGuid"), tableRef)),
                     criteria.WorkspaceGuid.Operator,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "0")
                     );
                  //set the constraint value(s)
                  if (null != criteria.WorkspaceGuid.SetConstraintValues)
                  {
                     //IN
                     string[] tempValues = new string[criteria.WorkspaceGuid.SetConstraintValues.Count];
                     criteria.WorkspaceGuid.SetConstraintValues.CopyTo(tempValues, 0);
                     for (int i = 0; i < tempValues.Length; ++i)
                     {
                        tempValues[i] = tempValues[i].ToUpper();
                     }
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(tempValues)));
                  }
                  else
                  {
                     //EQUAL_TO
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.WorkspaceGuid.SingletonConstraintValue.ToUpper())));
                  }
               }
               else
               {
                  condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                     AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("WorkspaceGuid"), tableRef),
                     criteria.WorkspaceGuid.Operator,
                     AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "0")
                     );
                  //set the constraint value(s)
                  if (null != criteria.WorkspaceGuid.SetConstraintValues)
                  {
                     //IN
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.WorkspaceGuid.SetConstraintValues)));
                  }
                  else
                  {
                     //EQUAL_TO
                     parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.WorkspaceGuid.SingletonConstraintValue)));
                  }
               }
               return condition;
            }
            
            return condition;
         }

         /// <summary>
         /// Enum-valued term held in a text column. Constraint values are turned into strings with
         /// WorkspaceDataRootSeabedImpl.ConvertToString before binding, because the parameter is
         /// NVARCHAR. There is no case-insensitive branch here.
         /// </summary>
         protected IConditional GetWorkspaceType(WorkspaceDataRootAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional condition = null;
            ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));
            if ((criteria.WorkspaceType.Operator == PredicateOperator.IS_NULL) ||
                (criteria.WorkspaceType.Operator == PredicateOperator.IS_NOT_NULL))
            {
               //no constraint value(s) needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("WorkspaceType"), tableRef), criteria.WorkspaceType.Operator);
            }
            else if ((criteria.WorkspaceType.Operator != PredicateOperator.BETWEEN) &&
                     (criteria.WorkspaceType.Operator != PredicateOperator.NOT_BETWEEN))
            {
               //at least one constraint value is needed; set the predicate operator
               condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                  AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("WorkspaceType"), tableRef),
                  criteria.WorkspaceType.Operator,
                  AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "0")
                  );
               //set the constraint value(s)
               if (null != criteria.WorkspaceType.SetConstraintValues)
               {
                  //IN
				  var tempValues = new string[criteria.WorkspaceType.SetConstraintValues.Count];
				  // The set is cast to List<WorkspaceType>, so any other collection type throws
				  // InvalidCastException. Each enum is then converted in list order into
				  // tempValues.
				  var constraintValues = (List<WorkspaceType>)criteria.WorkspaceType.SetConstraintValues;
				  for (int i = 0; i < criteria.WorkspaceType.SetConstraintValues.Count; ++i)
				  {
					  tempValues[i] = WorkspaceDataRootSeabedImpl.ConvertToString(constraintValues[i]);
				  }
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(tempValues)));
               }
               else
               {
                  //EQUAL_TO
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(WorkspaceDataRootSeabedImpl.ConvertToString(criteria.WorkspaceType.SingletonConstraintValue))));
               }
               return condition;
            }
            
            return condition;
         }

         /// <summary>
         /// The key is the single Id column of alias "this", returned as a one-element operand
         /// array built against the same entity lookup as the getters.
         /// </summary>
         public override IOperand[] GetPrimaryKeyAttributes()
         {
            IEntityDefinition entity = Model.GetEntity("WorkspaceDataRoot");
            return new IOperand[]
               {
                  AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), GetSimpleTableReference("this", entity))

               };
         }

         /// <summary>
         /// Visits the criterion terms in a fixed sequence: Id, InsertUser, InsertDate, UpdateUser,
         /// UpdateDate, Name, WorkspaceGuid, CoordSystem, WorkspaceType, OpenStudy, Model, Studies.
         /// That sequence decides both the order of conditions and the parameter indices, because
         /// each getter numbers its parameter from parameterBindings.Count. The scalar terms add a
         /// condition only when an operator is set and register their ordering whenever the term
         /// exists. OpenStudy and Model end the method with false when no predicate can be built.
         /// </summary>
         public override bool MakeQueryFromCriteria(
            AbstractQueryCriteria xcriteria,
            IList<IConditional> conditions,
            IList<IValueOperand> parameterBindings)
         {
            IStructuredQueryFactory structuredQueryFactory = (IStructuredQueryFactory) new StructuredQueryFactory();

            // The downcast throws InvalidCastException if a criteria object built for another type
            // is passed in.
            WorkspaceDataRootAccessor.QueryCriteria criteria = (WorkspaceDataRootAccessor.QueryCriteria)xcriteria;

            // Validity of criteria
            bool valid = true;

            IEntityDefinition queryEntity;


            if (null != criteria.Id)
            {
               // A term may carry only an ordering. With a null Operator no condition is added,
               // but the sort on Id below is still registered because that call sits outside this
               // check.
               if (null != (criteria.Id.Operator))
               {
                  AddIfNonNull(conditions, GetId(criteria, parameterBindings));

               }

               ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));

               // Ordering and OrderRank are passed on as given. AddOrderingIfNotNone is called
               // whenever the Id term exists, whether or not it also filters.
               AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Id"), tableRef), criteria.Id.Ordering, criteria.Id.OrderRank);
            }

            if (null != criteria.InsertUser)
            {
               if (null != (criteria.InsertUser.Operator))
               {
                  AddIfNonNull(conditions, GetInsertUser(criteria, parameterBindings));

               }

               ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));

               AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("InsertUser"), tableRef), criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank);
            }

            if (null != criteria.InsertDate)
            {
               if (null != (criteria.InsertDate.Operator))
               {
                  AddIfNonNull(conditions, GetInsertDate(criteria, parameterBindings));

               }

               ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));

               AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("InsertDate"), tableRef), criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank);
            }

            if (null != criteria.UpdateUser)
            {
               if (null != (criteria.UpdateUser.Operator))
               {
                  AddIfNonNull(conditions, GetUpdateUser(criteria, parameterBindings));

               }

               ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));

               AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("UpdateUser"), tableRef), criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank);
            }

            if (null != criteria.UpdateDate)
            {
               if (null != (criteria.UpdateDate.Operator))
               {
                  AddIfNonNull(conditions, GetUpdateDate(criteria, parameterBindings));

               }

               ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));

               AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("UpdateDate"), tableRef), criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank);
            }

            if (null != criteria.Name)
            {
               if (null != (criteria.Name.Operator))
               {
                  AddIfNonNull(conditions, GetName(criteria, parameterBindings));

               }

               ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));

               AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Name"), tableRef), criteria.Name.Ordering, criteria.Name.OrderRank);
            }

            if (null != criteria.WorkspaceGuid)
            {
               if (null != (criteria.WorkspaceGuid.Operator))
               {
                  AddIfNonNull(conditions, GetWorkspaceGuid(criteria, parameterBindings));

               }

               ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));

               AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("WorkspaceGuid"), tableRef), criteria.WorkspaceGuid.Ordering, criteria.WorkspaceGuid.OrderRank);
            }

            if (null != criteria.CoordSystem)
            {
               if (null != (criteria.CoordSystem.Operator))
               {
                  AddIfNonNull(conditions, GetCoordSystem(criteria, parameterBindings));

               }

               ISimpleTableReference tableRef = GetSimpleTableReference("this", Model.GetEntity("WorkspaceDataRoot"));

               AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("CoordSystem"), tableRef), criteria.CoordSystem.Ordering, criteria.CoordSystem.OrderRank);
            }

            if (null != criteria.WorkspaceType)
            {
               if (null != criteria.WorkspaceType.Operator)
               {
                  AddIfNonNull(conditions, GetWorkspaceType(criteria, parameterBindings));
               }
               // Unlike the scalar terms above, WorkspaceType, OpenStudy, Model and Studies cannot
               // be sorted. Asking for any ordering other than NONE throws
               // NotImplementedException, after that term's condition and binding have already
               // been added to the lists.
               if (Ordering.NONE != criteria.WorkspaceType.Ordering)
               {
                  throw new NotImplementedException();
               }
            }

            if (null != criteria.OpenStudy)
            {
               // OpenStudy is evaluated whenever the term exists, with no separate operator check.
               // A null predicate returns false at once, leaving earlier conditions and bindings
               // in the lists and skipping the table-reference registration at the end.
               IConditional termCondition = GetOpenStudy(criteria, parameterBindings);
               if (null != termCondition) AddIfNonNull(conditions, termCondition); else return false;
               if (Ordering.NONE != criteria.OpenStudy.Ordering)
               {
                  throw new NotImplementedException();
               }
            }

            if (null != criteria.Model)
            {
               // Model follows the same rule. Example: a Model term with operator BETWEEN gets
               // null from GetModel, and the method returns false before Studies is looked at.
               IConditional termCondition = GetModel(criteria, parameterBindings);
               if (null != termCondition) AddIfNonNull(conditions, termCondition); else return false;
               if (Ordering.NONE != criteria.Model.Ordering)
               {
                  throw new NotImplementedException();
               }
            }

            if (null != criteria.Studies)
            {
               if (null != criteria.Studies.Operator)
               {
                  AddIfNonNull(conditions, GetStudies(criteria, parameterBindings));
               }
               if (Ordering.NONE != criteria.Studies.Ordering)
               {
                  throw new NotImplementedException();
               }
            }

            // Registers the main table under the alias "this", the alias that every
            // GetSimpleTableReference call above relies on. This is done only after all terms were
            // processed, and is reached only when no term returned early.
            TableReferences["this"] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("WorkspaceDataRoot"), "this");
            queryEntity = Model.GetEntity("WorkspaceDataRoot");
            ISimpleTableReference rdm_given_part = GetSimpleTableReference("this", queryEntity);
    
            return valid;
         }

         /// <summary>
         /// Lists the concrete types a WorkspaceDataRoot query may return; its single entry is the
         /// root type itself.
         /// </summary>
         private static string[] ms_ConcreteSubtypeNames = new string[] 
         {
            "WorkspaceDataRoot",


         };
         #endregion 
      }
   }
}
