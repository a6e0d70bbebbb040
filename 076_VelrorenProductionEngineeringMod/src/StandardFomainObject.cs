/*
 * Maps the Result domain entity onto its backing data store and turns Result query criteria into
 * structured query conditions. ResultSeabedImplAccessor creates, registers and deletes IImplResult
 * instances, lets the facade accessor veto a removal, and reports which root-part attribute holds
 * each property. Its nested QueryProcessor is built by MakeQueryProcessor for a given meta model.
 * Its MakeQueryFromCriteria walks the criteria fields in a fixed order, calls one Get builder for
 * each field that is set, collects the conditions and registers orderings. Each builder gives a
 * parameter operand the index parameterBindings.Count and then appends the matching value, so
 * parameters and bindings line up by position.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region ###ImplAccessor###
    /// <summary>
    /// <b>ResultSeabedImplAccessor</b> is the implementation accessor for IImplResult mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ResultSeabedImplAccessor : ImplAccessor<IImplResult>
    {
        /// <summary>
        /// One instance is shared by every accessor and keyed by Result.ClassTypeName.
        /// DataModelType hands out this same object, so all ResultSeabedImplAccessor instances
        /// report an identical data model type.
        /// </summary>
        private static readonly StringDataModelType DataModelTypes_ = new StringDataModelType(Result.ClassTypeName);

        // The attribute of each property, named as the query processor names it.
        private const string Comments_attribute_name = "Comments_attribute_name";
        private const string ContentType_attribute_name = "ContentType_attribute_name";
        private const string Description_attribute_name = "Description_attribute_name";
        private const string EndTime_attribute_name = "EndTime_attribute_name";
        private const string HasSpotReport_attribute_name = "HasSpotReport_attribute_name";
        private const string Id_attribute_name = "Id_attribute_name";
        private const string InsertDate_attribute_name = "InsertDate_attribute_name";
        private const string InsertUser_attribute_name = "InsertUser_attribute_name";
        private const string Name_attribute_name = "Name_attribute_name";
        private const string ResultType_attribute_name = "ResultType_attribute_name";
        private const string StartTime_attribute_name = "StartTime_attribute_name";
        private const string UpdateDate_attribute_name = "UpdateDate_attribute_name";
        private const string UpdateUser_attribute_name = "UpdateUser_attribute_name";

        /// <summary>
        /// Returns the static DataModelTypes_ object on every call instead of building a new one.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return DataModelTypes_; }
        }

        /// <summary>
        /// The constructor is private, so instances come only from Create. The base constructor
        /// receives the data source, host and association service before the removal handler is
        /// attached.
        /// </summary>
        private ResultSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // The method group conversion picks the OnImplRemoving overload whose parameters match
            // the event's delegate. That is the private (sender, ImplDeletingEventArgs) handler
            // further down, not the internal bool hook, so the facade veto runs before any removal
            // this accessor raises.
            ImplRemoving += OnImplRemoving;
        }

        #region ### Association Hooks ###

        /// <summary>
        /// This hook adds no checks of its own. It passes the impl to the base hook and returns the
        /// base result unchanged, so true or false carries only the base accessor's decision.
        /// </summary>
        internal bool OnImplRemoving(IImplResult impl)
        {
            return base.OnImplRemoving(impl);
        }
        #endregion

        /// <summary>
        /// Each call builds a new accessor, and with it a new subscription of the removal handler
        /// to that accessor's own ImplRemoving event.
        /// </summary>
        internal static ResultSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ResultSeabedImplAccessor(dataSource, host, associationService);
        }

        #region ### Part Creation ###

        /// <summary>
        /// Each of the thirteen mapped properties resolves to a null part name, meaning the root
        /// part, and a one-element list holding its attribute constant. For example,
        /// PropertyName_Name yields (null, [Name_attribute_name]) and true. Names outside the
        /// chain, such as the related TaskExecution, ResultItems and InvolvedEntities, reach the
        /// final fallback.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // The string == operator compares ordinal values, so the case must match exactly and a
            // null propertyName matches no branch.
            if (PropertyName_Id == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    Id_attribute_name
                };
                return true;
            }
            if (PropertyName_InsertUser == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    InsertUser_attribute_name
                };
                return true;
            }
            if (PropertyName_InsertDate == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    InsertDate_attribute_name
                };
                return true;
            }
            if (PropertyName_UpdateUser == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    UpdateUser_attribute_name
                };
                return true;
            }
            if (PropertyName_UpdateDate == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    UpdateDate_attribute_name
                };
                return true;
            }
            if (PropertyName_Name == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    Name_attribute_name
                };
                return true;
            }
            if (PropertyName_ResultType == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    ResultType_attribute_name
                };
                return true;
            }
            if (PropertyName_HasSpotReport == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    HasSpotReport_attribute_name
                };
                return true;
            }
            if (PropertyName_Description == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    Description_attribute_name
                };
                return true;
            }
            if (PropertyName_Comments == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    Comments_attribute_name
                };
                return true;
            }
            if (PropertyName_StartTime == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    StartTime_attribute_name
                };
                return true;
            }
            if (PropertyName_EndTime == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    EndTime_attribute_name
                };
                return true;
            }
            if (PropertyName_ContentType == propertyName)
            {
                partName = null;
                attributeNames = new[]
                {
                    ContentType_attribute_name
                };
                return true;
            }
            // A miss returns false with an empty part name and an empty, writable list rather than
            // nulls. Callers that still read the out values after false do not dereference null.
            partName = String.Empty;
            attributeNames = new List<string>();
            return false;
        }
        #endregion

        #region ### Part conditions ###
        /// <summary>
        /// This method creates the simple table reference for the result entity.
        /// No part conditions or parameters are added.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName,
                                                                   IModel metaModel,
                                                                   IStructuredQueryFactory queryFactory,
                                                                   GetSimpleTableReference getSimpleTableReference,
                                                                   IDictionary<string, ISimpleTableReference> tableReferences,
                                                                   IList<IValueOperand> parameterBindings,
                                                                   IList<IConditional> conditions,
                                                                   IList<IJoinedTableReference> joins,
                                                                   IList<string> otherAttributes)
        {
            var resultEntity = metaModel.GetEntity(Result.ClassTypeName);
            var resultTableRef = getSimpleTableReference(Tuple_Table_Name, resultEntity);
            if (String.IsNullOrEmpty(partName))
            {
                return new string[]{};
            }
            
            return new string[]{};
        }
        #endregion
        #region ### SessionInactive event handler to cater for Model deletion ###

        /// <summary>
        /// Runs each time the base accessor raises ImplRemoving. It looks up the facade that wraps
        /// the impl being removed, along with its facade accessor, and lets OnFacadeDeleting
        /// decide. When that method answers false, SetCancelled marks the event arguments as
        /// cancelled. Otherwise the handler returns without touching them, and the removal goes on.
        /// </summary>
        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplResult> e)
        {
            var facade = Host.Admin.ToFacade<Result>(e.Impl);
            // The direct cast requires the facade accessor for this impl to be an Accessor<Result,
            // IImplResult>, and any other type throws InvalidCastException. The lookup runs even
            // when facade is null.
            var facadeAccessor = (Accessor<Result, IImplResult>)Host.Admin.GetFacadeAccessor(e.Impl);
            
            // Because && short-circuits, OnFacadeDeleting is called only for a non-null facade. A
            // missing facade therefore never cancels, and a false answer is the only path that
            // does.
            if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
                return;
            }
            
        }
        #endregion

        #region ### Miscellaneous methods ###

        /// <summary>
        /// Builds an impl from initial name/value pairs with this accessor's cache and data source.
        /// Unlike the root-part overload, it neither registers the new impl in ImplCache nor builds
        /// a facade for it.
        /// </summary>
        protected override IImplResult MakeNewImpl (object[] initValuePairs)
        {
            return new ResultSeabedImpl(Cache, this, DataSource, initValuePairs);
        }
        protected override IImplResult MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The root part must be a DataObject at run time; any other IDictionaryObjectEx makes
            // this cast throw InvalidCastException.
            var newImpl = new ResultSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            // Registration happens before ToFacade, so the impl is already in ImplCache when the
            // facade is built for it.
            ImplCache.Register(newImpl);
            //we need to make the facade to trigger the new facade events
            Host.Admin.ToFacade<Result>(newImpl);
            return newImpl;
        }

        /// <summary>
        /// Each call builds a new QueryProcessor bound to the given meta model. Table references
        /// written by MakeQueryFromCriteria stay with that instance.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletion stops at the first false. An impl whose IsGood is false returns false at once.
        /// Otherwise the impl deletes itself, and the base accessor removes it only if that
        /// succeeded. The cast assumes every impl passed here is a ResultSeabedImpl and throws
        /// InvalidCastException for any other IImplResult.
        /// </summary>
        public override Boolean DeleteImpl(IImplResult impl)
        {
            return impl.IsGood && ((ResultSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
        }

        #endregion

    #region ###QueryProcessor###
    /// <summary>
    /// <b>ResultSeabedImplAccessor.QueryProcessor</b> is the custom query processor that is invoked by the accessor whenever a query is performed on the DAG.
    /// </summary>
	[ExcludeFromCodeCoverage]
    internal partial class QueryProcessor : AbstractQueryProcessor
    {
        public QueryProcessor(IModel metaModel) : base(metaModel) { }

		/// <summary>
		/// Every builder below resolves this same name through Model.GetEntity, so the root entity
		/// and the filtered table are always the Result entity.
		/// </summary>
		protected override string RootEntityTypeName
        {
            get { return Result.ClassTypeName; }
        }

        /// <summary>
        /// Builds the Comments condition. IS_NULL and IS_NOT_NULL become a unary predicate with no
        /// parameter and no binding. Other operators compare the Comments attribute with one
        /// NVARCHAR parameter. Its index is parameterBindings.Count, read before the matching value
        /// is added. With two bindings already present, the operand takes index 2 and the appended
        /// value becomes binding 2.
        /// </summary>
        protected IConditional GetComments(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            // Every builder fetches the table reference under the same Tuple_Table_Name, so all
            // the conditions it builds point at one table alias.
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.Comments.Operator == PredicateOperator.IS_NULL ||
                        criteria.Comments.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Comments_attribute_name), resultTableRef),
						        criteria.Comments.Operator);
                return condition;
	        }
	        else if(criteria.Comments.Operator == PredicateOperator.BETWEEN || criteria.Comments.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        // For case-insensitive matching, the column is wrapped in UPPER and the bound
		        // values are upper-cased in code. A criterion of "abc" is bound as "ABC" and
		        // compared with UPPER(Comments). String.ToUpper uses the current culture.
		        if(criteria.Comments.IsCaseInsensitive)
		        {
			        // The parameter operand is created before the value is appended, which is what
			        // keeps its index equal to the position that value will take.
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
											        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Comments_attribute_name), resultTableRef)),
		                            criteria.Comments.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Comments_attribute_name));
				
			        // A non-null SetConstraintValues takes precedence over
			        // SingletonConstraintValue. The whole set is wrapped in one data value, so a
			        // single parameter stands for every member.
			        if(criteria.Comments.SetConstraintValues != null)
			        {
				        // The set is copied into a new array before upper-casing, so the
				        // criteria's own collection keeps its original text. A null member makes
				        // ToUpper throw NullReferenceException.
				        var setConstraintValues = new String[criteria.Comments.SetConstraintValues.Count];
				        criteria.Comments.SetConstraintValues.CopyTo(setConstraintValues, 0);
				        for (int i = 0; i < setConstraintValues.Length; i++)
				        {
					        setConstraintValues[i] = setConstraintValues[i].ToUpper();
				        }
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
			        }
			        else
			        {
				        // The singleton must be non-null on this path, because ToUpper on null
				        // throws NullReferenceException.
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Comments.SingletonConstraintValue.ToUpper())));
			        }
		        }
		        else
		        {
			        // On the case-sensitive path the bare column is compared, and values are bound
			        // exactly as given.
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Comments_attribute_name), resultTableRef),
		                            criteria.Comments.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Comments_attribute_name));
			        if(criteria.Comments.SetConstraintValues != null)
			        {
				        // The cast requires the set to be a String[] at run time, and any other
				        // collection throws InvalidCastException. The case-insensitive path copies
				        // through CopyTo instead.
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])criteria.Comments.SetConstraintValues)));
			        }
			        else
			        {
				        parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Comments.SingletonConstraintValue))));
			        }
		        }
		        return condition;
	        }
            return condition;
        }

        /// <summary>
        /// Result is the only concrete subtype reported, so this processor never widens a query to
        /// other types.
        /// </summary>
        protected override string[] GetConcreteSubtypeNames()
        {
            return ms_ConcreteSubtypeNames;
        }

        /// <summary>
        /// One static array is shared by every processor, and GetConcreteSubtypeNames returns it
        /// directly. Writing into the returned array changes the answer for all instances.
        /// </summary>
        private static string[] ms_ConcreteSubtypeNames = new string[]{ Result.ClassTypeName };

        /// <summary>
        /// Builds the ContentType condition in the same way as Comments. IS_NULL and IS_NOT_NULL
        /// need no binding. Otherwise it binds one NVARCHAR parameter at the current binding count
        /// and applies UPPER to both the column and the values when the criterion is
        /// case-insensitive.
        /// </summary>
        protected IConditional GetContentType(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.ContentType.Operator == PredicateOperator.IS_NULL ||
                        criteria.ContentType.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(ContentType_attribute_name), resultTableRef),
						        criteria.ContentType.Operator);
                return condition;
	        }
	        else if(criteria.ContentType.Operator == PredicateOperator.BETWEEN || criteria.ContentType.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        if(criteria.ContentType.IsCaseInsensitive)
		        {
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
											        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(ContentType_attribute_name), resultTableRef)),
		                            criteria.ContentType.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ContentType_attribute_name));
				
			        if(criteria.ContentType.SetConstraintValues != null)
			        {
				        // Filling a new array leaves the criteria's set unchanged while the
				        // upper-cased copy is bound.
				        var setConstraintValues = new String[criteria.ContentType.SetConstraintValues.Count];
				        criteria.ContentType.SetConstraintValues.CopyTo(setConstraintValues, 0);
				        for (int i = 0; i < setConstraintValues.Length; i++)
				        {
					        setConstraintValues[i] = setConstraintValues[i].ToUpper();
				        }
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
			        }
			        else
			        {
				        // SingletonConstraintValue must be non-null here, or ToUpper throws
				        // NullReferenceException.
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ContentType.SingletonConstraintValue.ToUpper())));
			        }
		        }
		        else
		        {
			        // Values are bound verbatim, so the comparison follows the column's own case
			        // rules.
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(ContentType_attribute_name), resultTableRef),
		                            criteria.ContentType.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ContentType_attribute_name));
			        if(criteria.ContentType.SetConstraintValues != null)
			        {
				        // This needs a String[] at run time; a list or any other collection throws
				        // InvalidCastException.
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])criteria.ContentType.SetConstraintValues)));
			        }
			        else
			        {
				        parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ContentType.SingletonConstraintValue))));
			        }
		        }
		        return condition;
	        }
            return condition;
        }

        /// <summary>
        /// Builds the Description condition with the text pattern used for Comments and
        /// ContentType: a unary null test, or an NVARCHAR comparison whose parameter index is the
        /// binding count before its value is appended.
        /// </summary>
        protected IConditional GetDescription(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.Description.Operator == PredicateOperator.IS_NULL ||
                        criteria.Description.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Description_attribute_name), resultTableRef),
						        criteria.Description.Operator);
                return condition;
	        }
	        else if(criteria.Description.Operator == PredicateOperator.BETWEEN || criteria.Description.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        // Both sides are upper-cased together, so "Pump A" and "PUMP a" both match a
		        // stored "pump a".
		        if(criteria.Description.IsCaseInsensitive)
		        {
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
											        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Description_attribute_name), resultTableRef)),
		                            criteria.Description.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Description_attribute_name));
				
			        if(criteria.Description.SetConstraintValues != null)
			        {
				        // Upper-casing happens on this copy only, so the caller's criteria set is
				        // not changed.
				        var setConstraintValues = new String[criteria.Description.SetConstraintValues.Count];
				        criteria.Description.SetConstraintValues.CopyTo(setConstraintValues, 0);
				        for (int i = 0; i < setConstraintValues.Length; i++)
				        {
					        setConstraintValues[i] = setConstraintValues[i].ToUpper();
				        }
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
			        }
			        else
			        {
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue.ToUpper())));
			        }
		        }
		        else
		        {
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Description_attribute_name), resultTableRef),
		                            criteria.Description.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Description_attribute_name));
			        if(criteria.Description.SetConstraintValues != null)
			        {
				        // The cast requires a String[] and throws InvalidCastException for any
				        // other collection.
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])criteria.Description.SetConstraintValues)));
			        }
			        else
			        {
				        parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue))));
			        }
		        }
		        return condition;
	        }
            return condition;
        }

        /// <summary>
        /// EndTime has no case handling. After the unary null checks, it binds one DATE parameter
        /// at index parameterBindings.Count. It then appends either the whole set as a DateTime[]
        /// or the single value.
        /// </summary>
        protected IConditional GetEndTime(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.EndTime.Operator == PredicateOperator.IS_NULL ||
                        criteria.EndTime.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(EndTime_attribute_name), resultTableRef),
						        criteria.EndTime.Operator);
                return condition;
	        }
	        else if(criteria.EndTime.Operator == PredicateOperator.BETWEEN || criteria.EndTime.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        // The date criterion is bound without conversion; the DATE type on the parameter
		        // operand is the only typing applied.
		        condition = StarfishQueryFactory.CreateBinaryPredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(EndTime_attribute_name), resultTableRef),
		                            criteria.EndTime.Operator,
						        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, EndTime_attribute_name));
		        if(criteria.EndTime.SetConstraintValues != null)
		        {
			        // The cast requires the set to be a DateTime[] at run time and throws
			        // InvalidCastException otherwise.
			        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[])criteria.EndTime.SetConstraintValues)));
		        }
		        else
		        {
			        parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.EndTime.SingletonConstraintValue))));
		        }
		        return condition;
	        }
            return condition;
        }

        /// <summary>
        /// HasSpotReport is compared through an INTEGER parameter. Every Boolean criterion value
        /// passes through ResultSeabedImpl.ConvertToInt32Internal before binding, so the column is
        /// never compared with a raw bool.
        /// </summary>
        protected IConditional GetHasSpotReport(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.HasSpotReport.Operator == PredicateOperator.IS_NULL ||
                        criteria.HasSpotReport.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(HasSpotReport_attribute_name), resultTableRef),
						        criteria.HasSpotReport.Operator);
                return condition;
	        }
	        else if(criteria.HasSpotReport.Operator == PredicateOperator.BETWEEN || criteria.HasSpotReport.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        condition = StarfishQueryFactory.CreateBinaryPredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(HasSpotReport_attribute_name), resultTableRef),
		                            criteria.HasSpotReport.Operator,
						        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, HasSpotReport_attribute_name));
		        if(criteria.HasSpotReport.SetConstraintValues != null)
		        {
                    // The set becomes an Int32 array of the same length, holding one converted
                    // value per Boolean in the same order.
                    var setConstraintValues = new Int32[criteria.HasSpotReport.SetConstraintValues.Count];
                    // The cast requires SetConstraintValues to be a List<Boolean> at run time;
                    // another collection type throws InvalidCastException.
                    var boolSetConstraintValues = (List<Boolean>) criteria.HasSpotReport.SetConstraintValues;
			        for(int i=0; i<criteria.HasSpotReport.SetConstraintValues.Count; i++)
			        {
				        setConstraintValues[i] = ResultSeabedImpl.ConvertToInt32Internal(boolSetConstraintValues[i]);
			        }
			        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
		        }
		        else
		        {
                    // A single value uses the same conversion, so singleton and set comparisons
                    // see one integer encoding.
                    parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ResultSeabedImpl.ConvertToInt32Internal(criteria.HasSpotReport.SingletonConstraintValue)))));
		        }
		        return condition;
	        }
            return condition;
        }

        /// <summary>
        /// Builds the Id condition with an INTEGER parameter. After the unary null checks, it binds
        /// the set as an Int32[] or the single value as it is.
        /// </summary>
        protected IConditional GetId(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.Id.Operator == PredicateOperator.IS_NULL ||
                        criteria.Id.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Id_attribute_name), resultTableRef),
						        criteria.Id.Operator);
                return condition;
	        }
	        else if(criteria.Id.Operator == PredicateOperator.BETWEEN || criteria.Id.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        condition = StarfishQueryFactory.CreateBinaryPredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Id_attribute_name), resultTableRef),
		                            criteria.Id.Operator,
						        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Id_attribute_name));
		        if(criteria.Id.SetConstraintValues != null)
		        {
			        // The set must be an Int32[] at run time; any other collection throws
			        // InvalidCastException.
			        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Int32[])criteria.Id.SetConstraintValues)));
		        }
		        else
		        {
			        parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue))));
		        }
		        return condition;
	        }
            return condition;
        }

        /// <summary>
        /// Builds the InsertDate condition with the same DATE handling as EndTime. The parameter
        /// index is the binding count before the value is appended, and a set is cast to
        /// DateTime[].
        /// </summary>
        protected IConditional GetInsertDate(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.InsertDate.Operator == PredicateOperator.IS_NULL ||
                        criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(InsertDate_attribute_name), resultTableRef),
						        criteria.InsertDate.Operator);
                return condition;
	        }
	        else if(criteria.InsertDate.Operator == PredicateOperator.BETWEEN || criteria.InsertDate.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        condition = StarfishQueryFactory.CreateBinaryPredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(InsertDate_attribute_name), resultTableRef),
		                            criteria.InsertDate.Operator,
						        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, InsertDate_attribute_name));
		        if(criteria.InsertDate.SetConstraintValues != null)
		        {
			        // The set must be a DateTime[] at run time; any other collection throws
			        // InvalidCastException.
			        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[])criteria.InsertDate.SetConstraintValues)));
		        }
		        else
		        {
			        parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue))));
		        }
		        return condition;
	        }
            return condition;
        }

        /// <summary>
        /// Builds the InsertUser condition with the NVARCHAR pattern: a unary null test, or an
        /// optional UPPER comparison with its value or set appended right after the parameter
        /// operand is made.
        /// </summary>
        protected IConditional GetInsertUser(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.InsertUser.Operator == PredicateOperator.IS_NULL ||
                        criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(InsertUser_attribute_name), resultTableRef),
						        criteria.InsertUser.Operator);
                return condition;
	        }
	        else if(criteria.InsertUser.Operator == PredicateOperator.BETWEEN || criteria.InsertUser.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        // Case-insensitive mode upper-cases both the column and each bound value, so the
		        // stored user text compares without regard to case.
		        if(criteria.InsertUser.IsCaseInsensitive)
		        {
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
											        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(InsertUser_attribute_name), resultTableRef)),
		                            criteria.InsertUser.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, InsertUser_attribute_name));
				
			        if(criteria.InsertUser.SetConstraintValues != null)
			        {
				        // The copy is what gets upper-cased and bound; the criteria's set is left
				        // as given, and a null member throws NullReferenceException.
				        var setConstraintValues = new String[criteria.InsertUser.SetConstraintValues.Count];
				        criteria.InsertUser.SetConstraintValues.CopyTo(setConstraintValues, 0);
				        for (int i = 0; i < setConstraintValues.Length; i++)
				        {
					        setConstraintValues[i] = setConstraintValues[i].ToUpper();
				        }
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
			        }
			        else
			        {
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper())));
			        }
		        }
		        else
		        {
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(InsertUser_attribute_name), resultTableRef),
		                            criteria.InsertUser.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, InsertUser_attribute_name));
			        if(criteria.InsertUser.SetConstraintValues != null)
			        {
				        // The cast requires a String[] at run time.
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])criteria.InsertUser.SetConstraintValues)));
			        }
			        else
			        {
				        parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue))));
			        }
		        }
		        return condition;
	        }
            return condition;
        }

        protected IConditional GetInvolvedEntities(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            var metaModel = Model;
            return null;
        }

        /// <summary>
        /// Builds the Name condition with the NVARCHAR pattern. IS_NULL and IS_NOT_NULL bind
        /// nothing. Other operators bind one value or one set at index parameterBindings.Count,
        /// with UPPER on both sides when IsCaseInsensitive is set.
        /// </summary>
        protected IConditional GetName(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.Name.Operator == PredicateOperator.IS_NULL ||
                        criteria.Name.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Name_attribute_name), resultTableRef),
						        criteria.Name.Operator);
                return condition;
	        }
	        else if(criteria.Name.Operator == PredicateOperator.BETWEEN || criteria.Name.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        if(criteria.Name.IsCaseInsensitive)
		        {
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
											        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Name_attribute_name), resultTableRef)),
		                            criteria.Name.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Name_attribute_name));
				
			        if(criteria.Name.SetConstraintValues != null)
			        {
				        // The upper-cased values go into a new array sized to the set, leaving the
				        // criteria's collection unchanged.
				        var setConstraintValues = new String[criteria.Name.SetConstraintValues.Count];
				        criteria.Name.SetConstraintValues.CopyTo(setConstraintValues, 0);
				        for (int i = 0; i < setConstraintValues.Length; i++)
				        {
					        setConstraintValues[i] = setConstraintValues[i].ToUpper();
				        }
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
			        }
			        else
			        {
				        // The singleton must be non-null, or ToUpper throws
				        // NullReferenceException.
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
			        }
		        }
		        else
		        {
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Name_attribute_name), resultTableRef),
		                            criteria.Name.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Name_attribute_name));
			        if(criteria.Name.SetConstraintValues != null)
			        {
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])criteria.Name.SetConstraintValues)));
			        }
			        else
			        {
				        parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue))));
			        }
		        }
		        return condition;
	        }
            return condition;
        }

        protected IConditional GetResultItems(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            var metaModel = Model;
            return null;
        }

        /// <summary>
        /// Builds the ResultType condition, which is treated as text. Case-insensitive criteria
        /// compare UPPER(ResultType) with upper-cased values, while others compare the raw column
        /// with values bound verbatim.
        /// </summary>
        protected IConditional GetResultType(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.ResultType.Operator == PredicateOperator.IS_NULL ||
                        criteria.ResultType.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(ResultType_attribute_name), resultTableRef),
						        criteria.ResultType.Operator);
                return condition;
	        }
	        else if(criteria.ResultType.Operator == PredicateOperator.BETWEEN || criteria.ResultType.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        if(criteria.ResultType.IsCaseInsensitive)
		        {
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
											        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(ResultType_attribute_name), resultTableRef)),
		                            criteria.ResultType.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ResultType_attribute_name));
				
			        if(criteria.ResultType.SetConstraintValues != null)
			        {
				        // The set is copied before upper-casing, so the criteria object keeps its
				        // original values.
				        var setConstraintValues = new String[criteria.ResultType.SetConstraintValues.Count];
				        criteria.ResultType.SetConstraintValues.CopyTo(setConstraintValues, 0);
				        for (int i = 0; i < setConstraintValues.Length; i++)
				        {
					        setConstraintValues[i] = setConstraintValues[i].ToUpper();
				        }
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
			        }
			        else
			        {
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ResultType.SingletonConstraintValue.ToUpper())));
			        }
		        }
		        else
		        {
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(ResultType_attribute_name), resultTableRef),
		                            criteria.ResultType.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ResultType_attribute_name));
			        if(criteria.ResultType.SetConstraintValues != null)
			        {
				        // The cast requires a String[] and throws InvalidCastException otherwise.
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])criteria.ResultType.SetConstraintValues)));
			        }
			        else
			        {
				        parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ResultType.SingletonConstraintValue))));
			        }
		        }
		        return condition;
	        }
            return condition;
        }

        /// <summary>
        /// Builds the StartTime condition with the DATE handling used by EndTime and InsertDate: a
        /// unary null test, or one DATE parameter followed by a DateTime[] set or a single value.
        /// </summary>
        protected IConditional GetStartTime(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.StartTime.Operator == PredicateOperator.IS_NULL ||
                        criteria.StartTime.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(StartTime_attribute_name), resultTableRef),
						        criteria.StartTime.Operator);
                return condition;
	        }
	        else if(criteria.StartTime.Operator == PredicateOperator.BETWEEN || criteria.StartTime.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        condition = StarfishQueryFactory.CreateBinaryPredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(StartTime_attribute_name), resultTableRef),
		                            criteria.StartTime.Operator,
						        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, StartTime_attribute_name));
		        if(criteria.StartTime.SetConstraintValues != null)
		        {
			        // The set must be a DateTime[] at run time; any other collection throws
			        // InvalidCastException.
			        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[])criteria.StartTime.SetConstraintValues)));
		        }
		        else
		        {
			        parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.StartTime.SingletonConstraintValue))));
		        }
		        return condition;
	        }
            return condition;
        }

        /// <summary>
        /// Compares the TaskExecution reference column with the integer Id of the related object's
        /// root part. Only six operators are handled. IS_NULL and IS_NOT_NULL add no binding,
        /// EQUAL_TO and NOT_EQUAL_TO bind one Id, and IN and NOT_IN bind a set of Ids or a single
        /// Id. Any other operator, including none, returns null, which makes MakeQueryFromCriteria
        /// return false.
        /// </summary>
        protected IConditional GetTaskExecution(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            var metaModel = Model;
            if (criteria.TaskExecution.Operator == PredicateOperator.IS_NULL)
            {
                // The attribute is looked up on resultEntity itself, while the scalar builders go
                // through resultTableRef.QueryEntity.
                var condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(resultEntity.GetAttribute(TaskExecution_attribute_name), resultTableRef),
                        PredicateOperator.IS_NULL);
                return condition;
            }
            else if (criteria.TaskExecution.Operator == PredicateOperator.IS_NOT_NULL)
            {
                var condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(resultEntity.GetAttribute(TaskExecution_attribute_name), resultTableRef),
                        PredicateOperator.IS_NOT_NULL);
                return condition;
            }
            else if (criteria.TaskExecution.Operator == PredicateOperator.EQUAL_TO)
            {
                var condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(resultEntity.GetAttribute(TaskExecution_attribute_name), resultTableRef),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, TaskExecution_attribute_name, 0));
                
                // ToImpl turns the related TaskExecution into its TaskExecutionSeabedImpl, and the
                // integer stored under "Id" in its root part is bound. GetRootPart is called with
                // CREATE_IF_NEEDED. The query therefore compares Ids, not objects.
                parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(ToImpl<TaskExecutionSeabedImpl>(criteria.TaskExecution.SingletonConstraintValue)
                                        .GetRootPart(EntityCreateOption.CREATE_IF_NEEDED).GetInt("Id"))) );
                return condition;
            }
            else if (criteria.TaskExecution.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
                var condition = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(resultEntity.GetAttribute(TaskExecution_attribute_name), resultTableRef),
                            PredicateOperator.NOT_EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, TaskExecution_attribute_name, 0));
                
                // NOT_EQUAL_TO resolves and binds the related Id in the same way as EQUAL_TO; only
                // the operator differs.
                parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(ToImpl<TaskExecutionSeabedImpl>(criteria.TaskExecution.SingletonConstraintValue)
							            .GetRootPart(EntityCreateOption.CREATE_IF_NEEDED).GetInt("Id"))));
                return condition;
            }
            else if (criteria.TaskExecution.Operator == PredicateOperator.IN)
            {
                var condition = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(resultEntity.GetAttribute(TaskExecution_attribute_name), resultTableRef),
                    PredicateOperator.IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,TaskExecution_attribute_name, 0));
                if (criteria.TaskExecution.SetConstraintValues != null)
                {
                    // Each member of the set is resolved to its Id in order, so a set of three
                    // executions binds an array of their three Ids in the same positions. The list
                    // cast requires the set to be an IList<TaskExecution>.
                    var setValues = new int[criteria.TaskExecution.SetConstraintValues.Count];
                    for (int i = 0; i < criteria.TaskExecution.SetConstraintValues.Count; i++)
                    {
                        setValues[i] = ToImpl<TaskExecutionSeabedImpl>(((IList<TaskExecution>)criteria.TaskExecution.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CREATE_IF_NEEDED).GetInt("Id");
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
                }
                else
                {
                    // Without a set, IN binds the singleton's Id as a single value under the same
                    // parameter.
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<TaskExecutionSeabedImpl>(criteria.TaskExecution.SingletonConstraintValue)
                                .GetRootPart(EntityCreateOption.CREATE_IF_NEEDED).GetInt("Id"))));
                }
                return condition;
            }
            else if (criteria.TaskExecution.Operator == PredicateOperator.NOT_IN)
            {
                var condition = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(resultEntity.GetAttribute(TaskExecution_attribute_name), resultTableRef),
                    PredicateOperator.NOT_IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,TaskExecution_attribute_name, 0));
                if (criteria.TaskExecution.SetConstraintValues != null)
                {
                    // NOT_IN builds its Id array in the same way as IN, one resolved Id per set
                    // member in set order.
                    var setValues = new int[criteria.TaskExecution.SetConstraintValues.Count];
                    for (int i = 0; i < criteria.TaskExecution.SetConstraintValues.Count; i++)
                    {
                        setValues[i] = ToImpl<TaskExecutionSeabedImpl>(((IList<TaskExecution>)criteria.TaskExecution.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CREATE_IF_NEEDED).GetInt("Id");
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
                }
                else
                {
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<TaskExecutionSeabedImpl>(criteria.TaskExecution.SingletonConstraintValue)
                                .GetRootPart(EntityCreateOption.CREATE_IF_NEEDED).GetInt("Id"))));
                }
                return condition;
            }
            return null;
        }

        /// <summary>
        /// Builds the UpdateDate condition with DATE handling. The parameter index is taken before
        /// its value is appended, and a set must arrive as a DateTime[].
        /// </summary>
        protected IConditional GetUpdateDate(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.UpdateDate.Operator == PredicateOperator.IS_NULL ||
                        criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(UpdateDate_attribute_name), resultTableRef),
						        criteria.UpdateDate.Operator);
                return condition;
	        }
	        else if(criteria.UpdateDate.Operator == PredicateOperator.BETWEEN || criteria.UpdateDate.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        condition = StarfishQueryFactory.CreateBinaryPredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(UpdateDate_attribute_name), resultTableRef),
		                            criteria.UpdateDate.Operator,
						        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, UpdateDate_attribute_name));
		        if(criteria.UpdateDate.SetConstraintValues != null)
		        {
			        // The cast throws InvalidCastException unless the set is a DateTime[] at run
			        // time.
			        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[])criteria.UpdateDate.SetConstraintValues)));
		        }
		        else
		        {
			        parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue))));
		        }
		        return condition;
	        }
            return condition;
        }

        /// <summary>
        /// Builds the UpdateUser condition with the NVARCHAR pattern, including the
        /// case-insensitive path that applies UPPER to the column and upper-cases the values.
        /// </summary>
        protected IConditional GetUpdateUser(ResultAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional condition = null;
            var resultEntity = Model.GetEntity(Result.ClassTypeName);
            var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
            if(criteria.UpdateUser.Operator == PredicateOperator.IS_NULL ||
                        criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL)
	        {
		        condition = StarfishQueryFactory.CreatePredicate(
						        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(UpdateUser_attribute_name), resultTableRef),
						        criteria.UpdateUser.Operator);
                return condition;
	        }
	        else if(criteria.UpdateUser.Operator == PredicateOperator.BETWEEN || criteria.UpdateUser.Operator == PredicateOperator.NOT_BETWEEN)
	        {
	        }
	        else
	        {
		        if(criteria.UpdateUser.IsCaseInsensitive)
		        {
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
											        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(UpdateUser_attribute_name), resultTableRef)),
		                            criteria.UpdateUser.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, UpdateUser_attribute_name));
				
			        if(criteria.UpdateUser.SetConstraintValues != null)
			        {
				        // The copy is upper-cased and bound, leaving the criteria's collection
				        // untouched; a null member throws NullReferenceException.
				        var setConstraintValues = new String[criteria.UpdateUser.SetConstraintValues.Count];
				        criteria.UpdateUser.SetConstraintValues.CopyTo(setConstraintValues, 0);
				        for (int i = 0; i < setConstraintValues.Length; i++)
				        {
					        setConstraintValues[i] = setConstraintValues[i].ToUpper();
				        }
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
			        }
			        else
			        {
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
			        }
		        }
		        else
		        {
			        condition = StarfishQueryFactory.CreateBinaryPredicate(
							        StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(UpdateUser_attribute_name), resultTableRef),
		                            criteria.UpdateUser.Operator,
							        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, UpdateUser_attribute_name));
			        if(criteria.UpdateUser.SetConstraintValues != null)
			        {
				        // The cast requires a String[] at run time.
				        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])criteria.UpdateUser.SetConstraintValues)));
			        }
			        else
			        {
				        parameterBindings.Add((StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue))));
			        }
		        }
		        return condition;
	        }
            return condition;
        }

		/// <summary>
		/// Returns one operand, so the primary key is the single Id attribute of the Result entity
		/// on the shared table reference. The attribute name comes from
		/// ResultSeabedImpl.Id_attribute_name rather than the constant in this file.
		/// </summary>
		public override IOperand[] GetPrimaryKeyAttributes()
		{
			var resultEntity = Model.GetEntity(Result.ClassTypeName);
			var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, resultEntity);
			return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(resultEntity.GetAttribute(ResultSeabedImpl.Id_attribute_name), resultTableRef)};
		}

        /// <summary>
		/// This method makes a Query from a Criteria
        /// This method can be customised if necessary
        /// </summary>
        public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
		{
			// The criteria fields are visited in a fixed order: Id, InsertUser, InsertDate,
			// UpdateUser, UpdateDate, Name, ResultType, HasSpotReport, Description, Comments,
			// StartTime, EndTime, ContentType, TaskExecution, ResultItems and InvolvedEntities.
			// Builders append bindings as they run, so this order is also the order of values in
			// parameterBindings.
			var queryFactory = new StructuredQueryFactory();
			// The cast requires a ResultAccessor.QueryCriteria; any other criteria type throws
			// InvalidCastException.
			var criteria = (ResultAccessor.QueryCriteria)xcriteria;
			bool success = true;
			// A non-null field with a null Operator adds no condition, but its ordering is still
			// registered, so a field can be set only to sort the results.
			if (criteria.Id != null)
			{
				if (criteria.Id.Operator != null)
				{
					// Id comes first. Starting from empty bindings, with Id EQUAL_TO 5 and Name
					// EQUAL_TO "X" set, 5 becomes binding 0 and "X" becomes binding 1.
					AddIfNonNull(conditions, GetId(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				// The ordering uses the same column the condition filtered on, and passes the
				// field's Ordering and OrderRank through unchanged.
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Id_attribute_name), resultTableRef), criteria.Id.Ordering, criteria.Id.OrderRank);
			}
			if (criteria.InsertUser != null)
			{
				if (criteria.InsertUser.Operator != null)
				{
					AddIfNonNull(conditions, GetInsertUser(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(InsertUser_attribute_name), resultTableRef), criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank);
			}
			if (criteria.InsertDate != null)
			{
				if (criteria.InsertDate.Operator != null)
				{
					AddIfNonNull(conditions, GetInsertDate(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(InsertDate_attribute_name), resultTableRef), criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank);
			}
			if (criteria.UpdateUser != null)
			{
				if (criteria.UpdateUser.Operator != null)
				{
					AddIfNonNull(conditions, GetUpdateUser(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(UpdateUser_attribute_name), resultTableRef), criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank);
			}
			if (criteria.UpdateDate != null)
			{
				if (criteria.UpdateDate.Operator != null)
				{
					AddIfNonNull(conditions, GetUpdateDate(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(UpdateDate_attribute_name), resultTableRef), criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank);
			}
			if (criteria.Name != null)
			{
				if (criteria.Name.Operator != null)
				{
					AddIfNonNull(conditions, GetName(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Name_attribute_name), resultTableRef), criteria.Name.Ordering, criteria.Name.OrderRank);
			}
			if (criteria.ResultType != null)
			{
				if (criteria.ResultType.Operator != null)
				{
					AddIfNonNull(conditions, GetResultType(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(ResultType_attribute_name), resultTableRef), criteria.ResultType.Ordering, criteria.ResultType.OrderRank);
			}
			// HasSpotReport orders on its stored integer column, not on a Boolean value.
			if (criteria.HasSpotReport != null)
			{
				if (criteria.HasSpotReport.Operator != null)
				{
					AddIfNonNull(conditions, GetHasSpotReport(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(HasSpotReport_attribute_name), resultTableRef), criteria.HasSpotReport.Ordering, criteria.HasSpotReport.OrderRank);
			}
			if (criteria.Description != null)
			{
				if (criteria.Description.Operator != null)
				{
					AddIfNonNull(conditions, GetDescription(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Description_attribute_name), resultTableRef), criteria.Description.Ordering, criteria.Description.OrderRank);
			}
			if (criteria.Comments != null)
			{
				if (criteria.Comments.Operator != null)
				{
					AddIfNonNull(conditions, GetComments(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(Comments_attribute_name), resultTableRef), criteria.Comments.Ordering, criteria.Comments.OrderRank);
			}
			if (criteria.StartTime != null)
			{
				if (criteria.StartTime.Operator != null)
				{
					AddIfNonNull(conditions, GetStartTime(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(StartTime_attribute_name), resultTableRef), criteria.StartTime.Ordering, criteria.StartTime.OrderRank);
			}
			if (criteria.EndTime != null)
			{
				if (criteria.EndTime.Operator != null)
				{
					AddIfNonNull(conditions, GetEndTime(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(EndTime_attribute_name), resultTableRef), criteria.EndTime.Ordering, criteria.EndTime.OrderRank);
			}
			if (criteria.ContentType != null)
			{
				if (criteria.ContentType.Operator != null)
				{
					AddIfNonNull(conditions, GetContentType(criteria, parameterBindings));			
				}
				
				var resultTableRef = GetSimpleTableReference(Tuple_Table_Name, Model.GetEntity(Result.ClassTypeName));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(resultTableRef.QueryEntity.GetAttribute(ContentType_attribute_name), resultTableRef), criteria.ContentType.Ordering, criteria.ContentType.OrderRank);
			}
			// TaskExecution is handled differently from the scalar fields. Its builder runs
			// whenever the field is non-null, even with no operator. A null result makes the whole
			// method return false at once, leaving later fields unprocessed and the conditions and
			// bindings already added in place.
			if (criteria.TaskExecution != null)
			{
			    var condition = GetTaskExecution(criteria, parameterBindings);
				if (condition != null)
				{
					AddIfNonNull(conditions, condition);
				}
				else
				{
					return false;
				}
				// Ordering by TaskExecution throws NotSupportedException, and this happens after
				// its condition has already been added to conditions.
				if (criteria.TaskExecution.Ordering != Ordering.NONE)
				{
					throw new NotSupportedException();
				}
			}
			// ResultItems is checked only when non-null. Any Ordering other than NONE throws
			// NotSupportedException, so these results can be filtered by this field but never
			// sorted by it.
			if (criteria.ResultItems != null)
			{
				if (criteria.ResultItems.Operator != null)
				{
					AddIfNonNull(conditions, GetResultItems(criteria, parameterBindings));			
				}
				if (criteria.ResultItems.Ordering != Ordering.NONE)
				{
					throw new NotSupportedException();
				}
			}
			// InvolvedEntities follows the ResultItems rules: a condition is requested only when
			// Operator is set, and any Ordering other than NONE throws NotSupportedException.
			if (criteria.InvolvedEntities != null)
			{
				if (criteria.InvolvedEntities.Operator != null)
				{
					AddIfNonNull(conditions, GetInvolvedEntities(criteria, parameterBindings));			
				}
				if (criteria.InvolvedEntities.Ordering != Ordering.NONE)
				{
					throw new NotSupportedException();
				}
			}
			
			// After all fields are processed, the TableReferences entry for Tuple_Table_Name is
			// set to a newly created simple table reference for the Result entity, replacing any
			// entry already stored under that name.
			TableReferences[Tuple_Table_Name] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(Result.ClassTypeName), Tuple_Table_Name);	
			var rootEntity = Model.GetEntity(Result.ClassTypeName);
            var rootTableRef = GetSimpleTableReference(Tuple_Table_Name, rootEntity);
            return success;
		}

    }
    #endregion
    }
    #endregion
}
