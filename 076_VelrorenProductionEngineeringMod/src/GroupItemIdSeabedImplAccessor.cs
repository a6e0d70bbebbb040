/*
 * Maps the GroupItemId domain object onto entity "G" of an OdtDataSource and turns query criteria
 * into filter conditions for it. The accessor creates and deletes GroupItemIdSeabedImpl objects,
 * maps facade property names to column attributes, and intercepts impl removal so the facade layer
 * can refuse it. Its nested QueryProcessor turns a GroupItemIdAccessor.QueryCriteria into
 * conditions, ordering entries and positional parameter bindings against a single table alias "T".
 * Each condition builder numbers its parameter operand with parameterBindings.Count before it
 * appends the matching value, so conditions and bindings must be appended in the same order, one
 * binding per parameter operand.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{    
    using System;   
    using System.Collections.Generic;   
    using System.ComponentModel;    
    using System.Diagnostics.CodeAnalysis;  
    
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache; 
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting; 
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;  
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;  
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;   
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;   
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;  
    
    /// <summary>
    /// Instances come only from Create because the constructor is private, and every instance
    /// reports the same static DATA_MODEL_TYPE and works on entity "G".
    /// </summary>
    [Description("<b>GroupItemIdSeabedImplAccessor</b> is the implementation accessor for IImplGroupItemId mapped to the Seabed data store.")]    
    [ExcludeFromCodeCoverage]
    public class GroupItemIdSeabedImplAccessor : ImplAccessor<IImplGroupItemId>  
    {   
        /// <summary>
        /// Passes the data source, host and association service to the base accessor. Host and
        /// DataSource are used later by the facade lookups and by the impl constructors below.
        /// </summary>
        private GroupItemIdSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) :
            base(dataSource, host, associationService)
        {   
            // Subscribing here routes every removal raised by the base accessor for this instance
            // through OnImplRemoving first, where the facade layer can cancel it.
            base.ImplRemoving += this.OnImplRemoving;   
        }   
            
        /// <summary>
        /// Gives the base accessor its data model group. The getter returns one static instance
        /// built from "G", so every accessor of this type reports the same object.
        /// </summary>
        protected override StringDataModelType DataModelType   
        {   
            get    
            {
return DATA_MODEL_TYPE;    
            }   
        } 
           
        /// <summary>
        /// Lets internal callers in the assembly run the base class's protected removal step for an
        /// impl, and passes on whatever result that step reports.
        /// </summary>
        internal bool InvokeOnImplRemoving(IImplGroupItemId impl)      
        {
return base.OnImplRemoving(impl);
        }
        
        /// <summary>
        /// Because the constructor is private, this is the only way to build an accessor. Each call
        /// yields a new instance with its own ImplRemoving subscription.
        /// </summary>
        internal static GroupItemIdSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)    
        {
return new GroupItemIdSeabedImplAccessor(dataSource, host, associationService);    
        }   
        
        /// <summary>
        /// Maps a facade property name to the attribute that stores it on entity "G". The match is
        /// an exact, case-sensitive string comparison. For example, "InsertDate" yields a null
        /// part, the single attribute "INSERT_TS" and true, while "insertdate" matches nothing and
        /// falls through. Every matched property gets a null part name because
        /// GetPartConditionsAndParameters defines no parts.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)  
        {   
            if ("Id" == propertyName) 
            {   
                partName = null;   
                attributeNames = new[] { "ID" }; 
                return true;
            }    
            if ("GroupEntity" == propertyName)   
            {   
                partName = null; 
                attributeNames = new[] { "GROUP_ENTITY_L" };
                return true;
            }    
            if ("InsertDate" == propertyName)    
            {   
                partName = null;
                attributeNames = new[] { "INSERT_TS" };   
                return true;   
            }    
            if ("InsertUser" == propertyName)    
            {   
                partName = null;
                attributeNames = new[] { "INSERT_USER_ID_C" };    
                return true;   
            }    
            if ("UpdateDate" == propertyName)    
            {   
                partName = null;
                attributeNames = new[] { "UPDATE_TS" }; 
                return true;   
            }    
            if ("UpdateUser" == propertyName)    
            {   
                partName = null;   
                attributeNames = new[] { "UPDATE_USER_ID_C" };    
                return true;   
            }    
            if ("Value" == propertyName) 
            {   
                partName = null;   
                attributeNames = new[] { "VALUE_R" };    
                return true;   
            }    
                
            // An unknown property gets an empty part name and an empty list rather than null.
            // Callers can therefore read both outputs without a null check and must rely on the
            // false result to detect the miss.
            partName = string.Empty; 
            attributeNames = new List<string>();  
            
            return false; 
        } 
 
        /// <summary>
        /// Only registers the root alias "T" through the getSimpleTableReference callback. The
        /// condition, join, binding and attribute lists passed in are left unchanged.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes) 
        { 
            var entityG = metaModel.GetEntity("G");

            // Create unreferenced reference to root entity so that the query processor has something with which to start the query.
            var rootEntity = getSimpleTableReference("T", entityG);

            // Since there are no part queries, an empty array is returned.
            return new string[] { }; 
        } 
  
        /// <summary>
        /// Runs for each removal of an impl from this accessor. It maps the impl back to its
        /// GroupItemId facade and that facade's accessor, then asks the accessor whether the facade
        /// may be deleted; a false answer cancels the removal. When the impl has no facade, the
        /// removal goes ahead without a check.
        /// </summary>
        void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplGroupItemId> e)    
        {   
            var topLevelFacade = Host.Admin.ToFacade<GroupItemId>(e.Impl);
            // The cast expects the host to return an Accessor<GroupItemId, IImplGroupItemId>. Any
            // other accessor type throws InvalidCastException here, before the facade null check
            // is reached.
            var rootImplAccessor = (Accessor<GroupItemId, IImplGroupItemId>)Host.Admin.GetFacadeAccessor(e.Impl);   
            if (null != topLevelFacade) 
            {   
                if (false == rootImplAccessor.OnFacadeDeleting(topLevelFacade))    
                {   
                    e.SetCancelled(); 
                }    
            }   
        }   
        
        /// <summary>
        /// Builds an impl from initial value pairs. Unlike the root-part overload, this one neither
        /// registers the impl in ImplCache nor calls ToFacade for it.
        /// </summary>
        protected override IImplGroupItemId MakeNewImpl(object[] initValuePairs)   
        {
return new GroupItemIdSeabedImpl(Cache, this, DataSource, initValuePairs); 
        }   
       
        /// <summary>
        /// Wraps an existing root data object, which must be a DataObject or the cast throws. The
        /// new impl is registered in ImplCache and then passed to ToFacade, whose returned facade
        /// is not kept here.
        /// </summary>
        protected override IImplGroupItemId MakeNewImpl(IDictionaryObjectEx rootPart) 
        {   
            var newImpl = new GroupItemIdSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);  
            ImplCache.Register(newImpl); 
            Host.Admin.ToFacade<GroupItemId>(newImpl);    
            return newImpl; 
        } 

        /// <summary>
        /// Each call creates a new QueryProcessor bound to the given meta model.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
return new QueryProcessor(metaModel);
        } 

        /// <summary>
        /// Deletion proceeds in three short-circuited steps. An impl that is not IsGood is refused
        /// at once; otherwise the Seabed impl deletes its own data, and the base accessor completes
        /// the removal only if that succeeds. The cast means impl must be a GroupItemIdSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplGroupItemId impl)
        {
            return impl.IsGood && ((GroupItemIdSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        // Data Object Group name: G    
        private static StringDataModelType DATA_MODEL_TYPE = new StringDataModelType("G"); 

        /// <summary>
        /// Translates GroupItemId query criteria into conditions on entity "G" under alias "T".
        /// Each Get* builder returns one condition for its property, or null, and appends any
        /// parameter values that condition refers to.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : AbstractQueryProcessor
        {
            public QueryProcessor(IModel metaModel) :
                    base(metaModel)
            {
            }

            /// <summary>
            /// Names "G" as the entity the base processor starts from, which is the only entry in
            /// ms_ConcreteSubtypeNames.
            /// </summary>
            protected override string RootEntityTypeName => "G";

            protected override string[] GetConcreteSubtypeNames() => ms_ConcreteSubtypeNames;

            /// <summary>
            /// Builds the condition for the GROUP_ENTITY_L link column. Each facade value is
            /// converted to its GroupEntitySeabedImpl, and the integer "ID" of that impl's root
            /// part is bound in place of the object. IS_NULL and IS_NOT_NULL bind nothing, while
            /// EQUAL_TO and NOT_EQUAL_TO bind one integer. IN and NOT_IN bind an int array, or a
            /// single integer when no set is given. Any other operator yields null, which
            /// MakeQueryFromCriteria turns into a false result.
            /// </summary>
            protected IConditional GetGroupEntity(GroupItemIdAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var rootEntity = Model.GetEntity("G");
                var tableReference = GetSimpleTableReference("T", rootEntity);
                var model = Model;
                
                if (criteria.GroupEntity.Operator == PredicateOperator.IS_NULL)
                {
                    // IS_NULL and IS_NOT_NULL need no value, so no binding is added and the
                    // parameter count stays as it was.
                    return StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("GROUP_ENTITY_L"), tableReference),PredicateOperator.IS_NULL);
                }
                else if (criteria.GroupEntity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("GROUP_ENTITY_L"), tableReference),PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.GroupEntity.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter operand takes index parameterBindings.Count before the value
                    // is added, so it points at the binding appended just below. For example, with
                    // two bindings already present, the operand uses index 2 and the entity's ID
                    // becomes binding 2.
                    IConditional pred = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("GROUP_ENTITY_L"), tableReference),PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "bt"));
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<GroupEntitySeabedImpl>(criteria.GroupEntity.SingletonConstraintValue).GetRootPart(EntityCreateOption.YES_DIRTY_FALSE).GetInt("ID"))));
                    return pred;
                }
                else if (criteria.GroupEntity.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional pred = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("GROUP_ENTITY_L"), tableReference),PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "bt"));
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<GroupEntitySeabedImpl>(criteria.GroupEntity.SingletonConstraintValue).GetRootPart(EntityCreateOption.YES_DIRTY_FALSE).GetInt("ID"))));
                    return pred;
                }
                else if (criteria.GroupEntity.Operator == PredicateOperator.IN)
                {
                    IConditional pred = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("GROUP_ENTITY_L"), tableReference),PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "bt"));
                    if (criteria.GroupEntity.SetConstraintValues != null)
                    {
                        // Each entity in the set is resolved in order to its root part's ID.
                        // Entities with IDs 5 and 9 become {5, 9}, which is bound as one array
                        // parameter at the operand's index.
                        int[] newArray = new int[criteria.GroupEntity.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.GroupEntity.SetConstraintValues.Count; i++)
                        {
                            newArray[i] = ToImpl<GroupEntitySeabedImpl>(criteria.GroupEntity.SetConstraintValues[i]).GetRootPart(EntityCreateOption.YES_DIRTY_FALSE).GetInt("ID");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(newArray)));
                    }
                    else
                    {
                        // With no set given, the single constraint value is bound as a plain
                        // integer under the same IN operand.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(ToImpl<GroupEntitySeabedImpl>(criteria.GroupEntity.SingletonConstraintValue).GetRootPart(EntityCreateOption.YES_DIRTY_FALSE).GetInt("ID"))));
                    }
                    return pred;
                }
                else if (criteria.GroupEntity.Operator == PredicateOperator.NOT_IN)
                {
                    // Follows the IN branch, with the same ID resolution and single-binding rule,
                    // but negates the membership test.
                    IConditional pred = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("GROUP_ENTITY_L"), tableReference),PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "bt"));
                    if (criteria.GroupEntity.SetConstraintValues != null)
                    {
                        int[] newArray = new int[criteria.GroupEntity.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.GroupEntity.SetConstraintValues.Count; i++)
                        {
                            newArray[i] = ToImpl<GroupEntitySeabedImpl>(criteria.GroupEntity.SetConstraintValues[i]).GetRootPart(EntityCreateOption.YES_DIRTY_FALSE).GetInt("ID");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(newArray)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(ToImpl<GroupEntitySeabedImpl>(criteria.GroupEntity.SingletonConstraintValue).GetRootPart(EntityCreateOption.YES_DIRTY_FALSE).GetInt("ID"))));
                    }
                    return pred;
                }

                return null;
            }

            /// <summary>
            /// Builds the condition for the integer ID column. IS_NULL and IS_NOT_NULL become a
            /// unary predicate with no binding. Other operators, except BETWEEN and NOT_BETWEEN,
            /// become a binary predicate with one integer binding, taken from the set when there is
            /// one and from the singleton otherwise.
            /// </summary>
            protected IConditional GetId(GroupItemIdAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                var tableReference = GetSimpleTableReference("T", Model.GetEntity("G"));

                if (criteria.Id.Operator == PredicateOperator.IS_NULL || criteria.Id.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Passing the criterion's own operator works here because only IS_NULL or
                    // IS_NOT_NULL can reach this branch.
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ID"), tableReference), criteria.Id.Operator);
                    return result;
                }
                else if (criteria.Id.Operator != PredicateOperator.BETWEEN && criteria.Id.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Any remaining operator is passed through unchanged to the binary predicate.
                    // The parameter index is the binding count taken before the value is appended.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ID"), tableReference), criteria.Id.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "bt"));
                    if (criteria.Id.SetConstraintValues != null)
                    {
                        // The set is cast directly to int[], so the criteria must hold its values
                        // in an int array; any other list type throws InvalidCastException.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.Id.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue)));
                    }
                    return result;
                }
                return result;
            }

            /// <summary>
            /// Has the same shape as GetId, but for the INSERT_TS timestamp column with DATE
            /// parameters. A set must be held as a DateTime[] for its cast to succeed.
            /// </summary>
            protected IConditional GetInsertDate(GroupItemIdAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                var tableReference = GetSimpleTableReference("T", Model.GetEntity("G"));

                if (criteria.InsertDate.Operator == PredicateOperator.IS_NULL || criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("INSERT_TS"), tableReference), criteria.InsertDate.Operator);
                    return result;
                }
                else if (criteria.InsertDate.Operator != PredicateOperator.BETWEEN && criteria.InsertDate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The DATE parameter is numbered by the binding count before the append, like
                    // the integer parameter in GetId.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("INSERT_TS"), tableReference), criteria.InsertDate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, "dt"));
                    if (criteria.InsertDate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[])criteria.InsertDate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue)));
                    }
                    return result;
                }
                return result;
            }

            /// <summary>
            /// Builds the condition for the INSERT_USER_ID_C text column. When the criterion is
            /// case-insensitive, the column is wrapped in UPPER and every bound value is
            /// upper-cased, so "smith" matches a stored "Smith" because both sides compare as
            /// "SMITH". Otherwise the column and the values are compared as given.
            /// </summary>
            protected IConditional GetInsertUser(GroupItemIdAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                var tableReference = GetSimpleTableReference("T", Model.GetEntity("G"));

                if (criteria.InsertUser.Operator == PredicateOperator.IS_NULL || criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("INSERT_USER_ID_C"), tableReference), criteria.InsertUser.Operator);
                    return result;
                }
                else if (criteria.InsertUser.Operator != PredicateOperator.BETWEEN && criteria.InsertUser.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    if(criteria.InsertUser.IsCaseInsensitive)
                    {
                        // UPPER is applied only to the column here; the matching values are folded
                        // in code below, so both sides end up in upper case.
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("INSERT_USER_ID_C"), tableReference)), criteria.InsertUser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "nstr"));
                        if (criteria.InsertUser.SetConstraintValues != null)
                        {
                            // The values are copied into a new array before upper-casing, so the
                            // criteria's own list keeps its original text. A null entry would
                            // throw on ToUpper.
                            string[] uppercaseValues = new string[criteria.InsertUser.SetConstraintValues.Count];
                            criteria.InsertUser.SetConstraintValues.CopyTo(uppercaseValues, 0);
                            for (int i = 0; i < uppercaseValues.Length; i++)
                            {
                                uppercaseValues[i] = uppercaseValues[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(uppercaseValues)));
                        }
                        else
                        {
                            // ToUpper follows the current culture's casing rules, and a null
                            // singleton throws here.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("INSERT_USER_ID_C"), tableReference), criteria.InsertUser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "nstr"));
                        if (criteria.InsertUser.SetConstraintValues != null)
                        {
                            // Without case folding, the set is cast straight to string[], so it
                            // must already be a string array.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.InsertUser.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue)));
                        }
                    }
                    return result;
                }
                return result;
            }

            /// <summary>
            /// Has the same shape as GetInsertDate, applied to the UPDATE_TS column.
            /// </summary>
            protected IConditional GetUpdateDate(GroupItemIdAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                var tableReference = GetSimpleTableReference("T", Model.GetEntity("G"));

                if (criteria.UpdateDate.Operator == PredicateOperator.IS_NULL || criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UPDATE_TS"), tableReference), criteria.UpdateDate.Operator);
                    return result;
                }
                else if (criteria.UpdateDate.Operator != PredicateOperator.BETWEEN && criteria.UpdateDate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UPDATE_TS"), tableReference), criteria.UpdateDate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, "dt"));
                    if (criteria.UpdateDate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[])criteria.UpdateDate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue)));
                    }
                    return result;
                }
                return result;
            }

            /// <summary>
            /// Follows the same case-folding rules as GetInsertUser, applied to the
            /// UPDATE_USER_ID_C column.
            /// </summary>
            protected IConditional GetUpdateUser(GroupItemIdAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                var tableReference = GetSimpleTableReference("T", Model.GetEntity("G"));

                if (criteria.UpdateUser.Operator == PredicateOperator.IS_NULL || criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UPDATE_USER_ID_C"), tableReference), criteria.UpdateUser.Operator);
                    return result;
                }
                else if (criteria.UpdateUser.Operator != PredicateOperator.BETWEEN && criteria.UpdateUser.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    if(criteria.UpdateUser.IsCaseInsensitive)
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UPDATE_USER_ID_C"), tableReference)), criteria.UpdateUser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "nstr"));
                        if (criteria.UpdateUser.SetConstraintValues != null)
                        {
                            // As in GetInsertUser, the values are copied before upper-casing so
                            // the criteria list is not changed.
                            string[] uppercaseValues = new string[criteria.UpdateUser.SetConstraintValues.Count];
                            criteria.UpdateUser.SetConstraintValues.CopyTo(uppercaseValues, 0);
                            for (int i = 0; i < uppercaseValues.Length; i++)
                            {
                                uppercaseValues[i] = uppercaseValues[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(uppercaseValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UPDATE_USER_ID_C"), tableReference), criteria.UpdateUser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "nstr"));
                        if (criteria.UpdateUser.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.UpdateUser.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue)));
                        }
                    }
                    return result;
                }
                return result;
            }

            /// <summary>
            /// Builds the condition for the VALUE_R column, bound as NVARCHAR text and following
            /// the same case-folding rules as GetInsertUser.
            /// </summary>
            protected IConditional GetValue(GroupItemIdAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                var tableReference = GetSimpleTableReference("T", Model.GetEntity("G"));

                if (criteria.Value.Operator == PredicateOperator.IS_NULL || criteria.Value.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("VALUE_R"), tableReference), criteria.Value.Operator);
                    return result;
                }
                else if (criteria.Value.Operator != PredicateOperator.BETWEEN && criteria.Value.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    if(criteria.Value.IsCaseInsensitive)
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("VALUE_R"), tableReference)), criteria.Value.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "nstr"));
                        if (criteria.Value.SetConstraintValues != null)
                        {
                            string[] uppercaseValues = new string[criteria.Value.SetConstraintValues.Count];
                            criteria.Value.SetConstraintValues.CopyTo(uppercaseValues, 0);
                            for (int i = 0; i < uppercaseValues.Length; i++)
                            {
                                uppercaseValues[i] = uppercaseValues[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(uppercaseValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Value.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("VALUE_R"), tableReference), criteria.Value.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "nstr"));
                        if (criteria.Value.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Value.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Value.SingletonConstraintValue)));
                        }
                    }
                    return result;
                }
                return result;
            }

            /// <summary>
            /// The primary key is the single ID attribute of entity "G" under alias "T", so one
            /// column identifies each result row.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var rootEntity = Model.GetEntity("G");
                return new IOperand[] 
                {
                    StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("ID"), GetSimpleTableReference("T", rootEntity))
                };
            }

            /// <summary>
            /// Walks the criteria property by property in a fixed order: Id, InsertUser,
            /// InsertDate, UpdateUser, UpdateDate, Value and GroupEntity. A present property adds
            /// its ordering even without an operator, but adds a condition only when it has one.
            /// Because each builder numbers its parameter by the current binding count, this order
            /// also fixes the order of conditions and bindings. The result is true unless the
            /// GroupEntity condition cannot be built.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

                // The cast requires criteria built for GroupItemId; any other
                // AbstractQueryCriteria throws InvalidCastException.
                var criteria = (GroupItemIdAccessor.QueryCriteria)xcriteria;
                bool queryStatus = true;

                // Id
                if (null != criteria.Id)
                {
                    if (null != criteria.Id.Operator)
                    {
                        AddIfNonNull(conditions, GetId(criteria, parameterBindings));
                    }
                    // Every property resolves the same alias "T" on entity "G", so all conditions
                    // and orderings refer to one table.
                    var tableReference = GetSimpleTableReference("T", Model.GetEntity("G"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ID"), tableReference), criteria.Id.Ordering, criteria.Id.OrderRank);
                }
                
                // InsertUser
                if (null != criteria.InsertUser)
                {
                    if (null != criteria.InsertUser.Operator)
                    {
                        AddIfNonNull(conditions, GetInsertUser(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("T", Model.GetEntity("G"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("INSERT_USER_ID_C"), tableReference), criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank);
                }

                // InsertDate
                if (null != criteria.InsertDate)
                {
                    if (null != criteria.InsertDate.Operator)
                    {
                        AddIfNonNull(conditions, GetInsertDate(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("T", Model.GetEntity("G"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("INSERT_TS"), tableReference), criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank);
                }

                // UpdateUser
                if (null != criteria.UpdateUser)
                {
                    if (null != criteria.UpdateUser.Operator)
                    {
                        AddIfNonNull(conditions, GetUpdateUser(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("T", Model.GetEntity("G"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UPDATE_USER_ID_C"), tableReference), criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank);
                }

                // UpdateDate
                if (null != criteria.UpdateDate)
                {
                    if (null != criteria.UpdateDate.Operator)
                    {
                        AddIfNonNull(conditions, GetUpdateDate(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("T", Model.GetEntity("G"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UPDATE_TS"), tableReference), criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank);
                }

                // Value
                if (null != criteria.Value)
                {
                    if (null != criteria.Value.Operator)
                    {
                        AddIfNonNull(conditions, GetValue(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("T", Model.GetEntity("G"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("VALUE_R"), tableReference), criteria.Value.Ordering, criteria.Value.OrderRank);
                }
                
                // GroupEntity                
                if (null != criteria.GroupEntity)
                {
                    // GroupEntity is handled differently from the other properties. Its builder is
                    // called without first checking for an operator, and a null result ends the
                    // whole translation.
                    var opt = GetGroupEntity(criteria, parameterBindings);
                    if (null != opt)
                    {
                        AddIfNonNull(conditions, opt);
                    }
                    else {
                        // Returning false here leaves in the caller's lists any conditions and
                        // bindings already added for earlier properties.
                        return false; 
                    }                    
                    
                    if (Ordering.NONE != criteria.GroupEntity.Ordering)
                    {
                        throw new NotImplementedException(); 
                    }                   
                }
                
                // Stores a new simple table reference for entity "G" under key "T", replacing any
                // reference already held for that alias.
                TableReferences["T"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("G"), "T");
                var entityG = Model.GetEntity("G");
                var rootEntity = GetSimpleTableReference("T", entityG);
                
                // Reaching this point means every present criterion was translated, and the method
                // reports true.
                return queryStatus;
            }

            // This is a list of the concrete subtypes of G.
            private static string[] ms_ConcreteSubtypeNames = new string[] {
                "G",
            };
        }
    }
}
