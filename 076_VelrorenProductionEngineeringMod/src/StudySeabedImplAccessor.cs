/*
 * Maps the Study domain type onto the Seabed data store. The outer accessor creates, registers and
 * deletes StudySeabedImpl objects, and its nested QueryProcessor turns a
 * StudyAccessor.QueryCriteria into query conditions over the "Study" entity under the table alias
 * "T". MakeQueryFromCriteria walks the criteria properties in a fixed order. For each property
 * that is set, it calls that property's builder, which returns an IConditional and appends the
 * matching values to the shared parameterBindings list, and then it registers any ordering. Each
 * builder numbers its parameter operand with the current count of parameterBindings before
 * appending, so operand indexes and binding positions stay aligned across all builders.
 * GetPartAndAttributeForProperty holds the same property-to-attribute map that the builders use,
 * such as InsertDate to "EBPSI_28", and removals pass through onImplDeleting, which lets the
 * facade cancel them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using OrderedDictionary = System.Collections.Specialized.OrderedDictionary;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    // impl accessor for IImplStudy
    [Description("<b>StudySeabedImplAccessor</b> is the implementation accessor for IImplStudy mapped to the Seabed data store."),ExcludeFromCodeCoverage]
    public class StudySeabedImplAccessor : ImplAccessor<IImplStudy>
    {
        /// <summary>
        /// Builds the conditions, parameter bindings and ordering for Study queries; every
        /// condition refers to the Study entity through the table alias "T", which
        /// MakeQueryFromCriteria also writes into TableReferences once all conditions are built.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : AbstractQueryProcessor
        {
            /// <summary>
            /// Only forwards metaModel to the base class; the builders below read the Study entity
            /// definition through the inherited Model property.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Names the entity type at the root of these queries; it matches the entity name that
            /// every builder passes to Model.GetEntity.
            /// </summary>
            protected override string RootEntityTypeName { get { return "Study"; } }

            /// <summary>
            /// Study has no further concrete subtypes here, so the returned list holds the root
            /// type alone.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the condition on the Description attribute. IS_NULL and IS_NOT_NULL need no
            /// value, so they produce a unary predicate and leave parameterBindings untouched. The
            /// final else branch always produces a binary predicate against one parameter and
            /// appends exactly one binding, whether the value is a single string or a set.
            /// </summary>
            protected IConditional GetDescription(StudyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional rval = null;
                // The attribute operands below are created from this reference's QueryEntity, so
                // the column is qualified by the same "T" alias that the query registers.
                ISimpleTableReference stableref0 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                if (criteria.Description.Operator == PredicateOperator.IS_NULL || criteria.Description.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    
                    // A null check carries no parameter, so nothing is appended and the parameter
                    // numbering of the builders that run later is unaffected.
                    rval = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("Description"),stableref0)
						,criteria.Description.Operator);
                    return rval;
                }
                else if (criteria.Description.Operator == PredicateOperator.BETWEEN || criteria.Description.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    return rval;
                }
                else
                {
                    // Case-insensitive matching wraps the column in UPPER and uppercases the
                    // supplied values, so both sides compare in upper case; for example, a stored
                    // "Pump A" and a search value "pump a" both become "PUMP A".
                    if (criteria.Description.IsCaseInsensitive)
                    {
                        // The parameter operand takes parameterBindings.Count as its index before
                        // the value is added, so it points at the slot that the Add below fills;
                        // with two bindings already present, the operand is index 2 and the value
                        // lands at position 2. Creating the operand after the Add would shift the
                        // index by one.
                        rval = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("Description"),stableref0)),
						criteria.Description.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));

                        // A non-null set of values is bound as a single array parameter, so the
                        // operator still uses only one binding slot.
                        if (criteria.Description.SetConstraintValues != null)
                        {                            
                            // The values are copied into a fresh array before uppercasing, so the
                            // loop rewrites only this copy and the criteria's own collection keeps
                            // its original casing.
                            string[] values = new string[criteria.Description.SetConstraintValues.Count];
                            criteria.Description.SetConstraintValues.CopyTo(values, 0);
                            for (var i = 0; i < values.Length; i++)
                            {
                                // ToUpper uses the current culture; a null entry in the set throws
                                // NullReferenceException here.
                                values[i] = values[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            // Without a set, the single value is uppercased, so a null
                            // SingletonConstraintValue throws here and case-insensitive
                            // comparisons need a value.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive path: the column is compared as stored and the values are
                        // bound unchanged.
                        rval = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("Description"),stableref0)
						,criteria.Description.Operator
						,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));

                        if (criteria.Description.SetConstraintValues != null)
                        {                            
                            // This cast needs SetConstraintValues to be an actual string[]; any
                            // other collection type raises InvalidCastException.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[]) criteria.Description.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue)));
                        }                  
                    }
                    return rval;
                }
            }

            /// <summary>
            /// Builds the condition on the integer Id attribute. Id has no case handling, so the
            /// value path has a single branch; as in GetDescription, the parameter index is taken
            /// before the binding is appended, and null checks add no binding.
            /// </summary>
            protected IConditional GetId(StudyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional rval = null;
                ISimpleTableReference stableref0 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                if (criteria.Id.Operator == PredicateOperator.IS_NULL || criteria.Id.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    
                    rval = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("Id"),stableref0)
						,criteria.Id.Operator);
                    return rval;
                }
                else if (criteria.Id.Operator == PredicateOperator.BETWEEN || criteria.Id.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    return rval;
                }
                else
                {
                   
                     // The operand is typed INTEGER with the type name "Int32", which matches the
                     // int values bound below.
                     rval = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("Id"),stableref0)
						,criteria.Id.Operator
						,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int32"));

					if (criteria.Id.SetConstraintValues != null)
					{
						// Set values must arrive as an int[] for this cast to succeed, and they
						// are bound together as one array parameter.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) criteria.Id.SetConstraintValues)));
					}
					else
					{
						// A single value is bound as it stands, with no conversion.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue)));
					}                    
                    return rval;
                }
            }

            /// <summary>
            /// Builds the condition for InsertDate, which is stored in attribute "EBPSI_28" (the
            /// same mapping that GetPartAndAttributeForProperty reports) and bound as a DATE
            /// parameter.
            /// </summary>
            protected IConditional GetInsertDate(StudyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional rval = null;
                ISimpleTableReference stableref0 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                if (criteria.InsertDate.Operator == PredicateOperator.IS_NULL || criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    
                    rval = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("EBPSI_28"),stableref0)
						,criteria.InsertDate.Operator);
                    return rval;
                }
                else if (criteria.InsertDate.Operator == PredicateOperator.BETWEEN || criteria.InsertDate.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    return rval;
                }
                else
                {
                   
                     // The DATE operand is named with the type name "DateTimeOffset"; its index
                     // again equals the slot that the Add below fills.
                     rval = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("EBPSI_28"),stableref0)
						,criteria.InsertDate.Operator
						,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, "DateTimeOffset"));

					if (criteria.InsertDate.SetConstraintValues != null)
					{
						// Set values must be a DateTime[] for this cast, and the whole array
						// occupies one binding slot.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[]) criteria.InsertDate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue)));
					}                    
                    return rval;
                }
            }

            /// <summary>
            /// Applies the same string-matching logic as GetDescription to InsertUser, which is
            /// stored in attribute "EBPSI_29"; this includes wrapping the column in UPPER and
            /// uppercasing the values when IsCaseInsensitive is set.
            /// </summary>
            protected IConditional GetInsertUser(StudyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional rval = null;
                ISimpleTableReference stableref0 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                if (criteria.InsertUser.Operator == PredicateOperator.IS_NULL || criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    
                    rval = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("EBPSI_29"),stableref0)
						,criteria.InsertUser.Operator);
                    return rval;
                }
                else if (criteria.InsertUser.Operator == PredicateOperator.BETWEEN || criteria.InsertUser.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    return rval;
                }
                else
                {
                    if (criteria.InsertUser.IsCaseInsensitive)
                    {
                        rval = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("EBPSI_29"),stableref0)),
						criteria.InsertUser.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));

                        if (criteria.InsertUser.SetConstraintValues != null)
                        {                            
                            // Copies the set before uppercasing so that the caller's collection is
                            // not rewritten.
                            string[] values = new string[criteria.InsertUser.SetConstraintValues.Count];
                            criteria.InsertUser.SetConstraintValues.CopyTo(values, 0);
                            for (var i = 0; i < values.Length; i++)
                            {
                                values[i] = values[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            // The single value is uppercased, so a null value throws
                            // NullReferenceException here.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        rval = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("EBPSI_29"),stableref0)
						,criteria.InsertUser.Operator
						,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));

                        if (criteria.InsertUser.SetConstraintValues != null)
                        {                            
                            // Requires a genuine string[], which is bound unchanged.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[]) criteria.InsertUser.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue)));
                        }                  
                    }
                    return rval;
                }
            }

            /// <summary>
            /// Builds the string condition on the Name attribute, following the GetDescription
            /// pattern: null checks add no binding, and every other handled operator adds exactly
            /// one.
            /// </summary>
            protected IConditional GetName(StudyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional rval = null;
                ISimpleTableReference stableref0 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                if (criteria.Name.Operator == PredicateOperator.IS_NULL || criteria.Name.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    
                    rval = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("Name"),stableref0)
						,criteria.Name.Operator);
                    return rval;
                }
                else if (criteria.Name.Operator == PredicateOperator.BETWEEN || criteria.Name.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    return rval;
                }
                else
                {
                    if (criteria.Name.IsCaseInsensitive)
                    {
                        // UPPER on the column plus uppercased values make Name matching ignore
                        // case; for example, "valve" and "Valve" both compare as "VALVE".
                        rval = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("Name"),stableref0)),
						criteria.Name.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));

                        if (criteria.Name.SetConstraintValues != null)
                        {                            
                            string[] values = new string[criteria.Name.SetConstraintValues.Count];
                            criteria.Name.SetConstraintValues.CopyTo(values, 0);
                            for (var i = 0; i < values.Length; i++)
                            {
                                values[i] = values[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        rval = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("Name"),stableref0)
						,criteria.Name.Operator
						,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));

                        if (criteria.Name.SetConstraintValues != null)
                        {                            
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[]) criteria.Name.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue)));
                        }                  
                    }
                    return rval;
                }
            }

            protected IConditional GetTaskExecutions(StudyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entitydef = Model.GetEntity("Study");
                ISimpleTableReference stableref0 = GetSimpleTableReference("T", entitydef);
                IModel model = Model;               
                return null;
                
            }

            /// <summary>
            /// Builds the DATE condition on UpdateDate, which is stored in attribute "EBPSI_31"; it
            /// matches GetInsertDate apart from the attribute name.
            /// </summary>
            protected IConditional GetUpdateDate(StudyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional rval = null;
                ISimpleTableReference stableref0 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                if (criteria.UpdateDate.Operator == PredicateOperator.IS_NULL || criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    
                    rval = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("EBPSI_31"),stableref0)
						,criteria.UpdateDate.Operator);
                    return rval;
                }
                else if (criteria.UpdateDate.Operator == PredicateOperator.BETWEEN || criteria.UpdateDate.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    return rval;
                }
                else
                {
                   
                     rval = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("EBPSI_31"),stableref0)
						,criteria.UpdateDate.Operator
						,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, "DateTimeOffset"));

					if (criteria.UpdateDate.SetConstraintValues != null)
					{
						// The set must be a DateTime[] and is bound as one array parameter.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[]) criteria.UpdateDate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue)));
					}                    
                    return rval;
                }
            }

            /// <summary>
            /// Builds the string condition on UpdateUser, which is stored in attribute "EBPSI_32";
            /// it matches GetInsertUser, including the case-insensitive branch.
            /// </summary>
            protected IConditional GetUpdateUser(StudyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional rval = null;
                ISimpleTableReference stableref0 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                if (criteria.UpdateUser.Operator == PredicateOperator.IS_NULL || criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    
                    rval = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("EBPSI_32"),stableref0)
						,criteria.UpdateUser.Operator);
                    return rval;
                }
                else if (criteria.UpdateUser.Operator == PredicateOperator.BETWEEN || criteria.UpdateUser.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    return rval;
                }
                else
                {
                    if (criteria.UpdateUser.IsCaseInsensitive)
                    {
                        // The column is wrapped in UPPER here, and the values are uppercased
                        // below, so the comparison ignores case.
                        rval = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("EBPSI_32"),stableref0)),
						criteria.UpdateUser.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));

                        if (criteria.UpdateUser.SetConstraintValues != null)
                        {                            
                            string[] values = new string[criteria.UpdateUser.SetConstraintValues.Count];
                            criteria.UpdateUser.SetConstraintValues.CopyTo(values, 0);
                            for (var i = 0; i < values.Length; i++)
                            {
                                values[i] = values[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        rval = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(stableref0.QueryEntity.GetAttribute("EBPSI_32"),stableref0)
						,criteria.UpdateUser.Operator
						,StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));

                        if (criteria.UpdateUser.SetConstraintValues != null)
                        {                            
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[]) criteria.UpdateUser.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue)));
                        }                  
                    }
                    return rval;
                }
            }

            /// <summary>
            /// Builds the condition on the Workspace reference, which the Study row holds as an
            /// integer in attribute "EBPSI_23". Each WorkspaceDataRoot is converted to the integer
            /// "Id" of its root part, so the comparison is on that number rather than on the
            /// object. Only IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN are
            /// handled; any other operator, a null one included, falls through to null, which makes
            /// MakeQueryFromCriteria return false.
            /// </summary>
            protected IConditional GetWorkspace(StudyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entitydef = Model.GetEntity("Study");
                ISimpleTableReference stableref0 = GetSimpleTableReference("T", entitydef);
                IModel model = Model;               
                
                if (criteria.Workspace.Operator == PredicateOperator.IS_NULL)
                {
                    // Null tests are made on the stored reference attribute directly and add no
                    // binding.
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entitydef.GetAttribute("EBPSI_23"), stableref0), PredicateOperator.IS_NULL);
                }
                else if (criteria.Workspace.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entitydef.GetAttribute("EBPSI_23"), stableref0), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.Workspace.Operator == PredicateOperator.EQUAL_TO)
                {
                    // Converts the single workspace to its implementation, reads its root part
                    // with DoNotCreate and binds that part's integer "Id"; the parameter index is
                    // again taken before the Add, so it names this binding's slot.
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entitydef.GetAttribute("EBPSI_23"), stableref0), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int32", 0));
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WorkspaceDataRootSeabedImpl>(criteria.Workspace.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
                    
                    return result;
                }
                else if (criteria.Workspace.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Performs the same conversion as EQUAL_TO; only the operator passed to the
                    // predicate differs.
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entitydef.GetAttribute("EBPSI_23"), stableref0), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int32", 0));
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WorkspaceDataRootSeabedImpl>(criteria.Workspace.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
                    return result;
                }
                else if (criteria.Workspace.Operator == PredicateOperator.IN)
                {
                    // IN compares against a list: for a set of workspaces whose root Ids are 4 and
                    // 9, the loop below builds {4, 9} and binds it as one array parameter.
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entitydef.GetAttribute("EBPSI_23"), stableref0), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int32", 0));
                    if (criteria.Workspace.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.Workspace.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.Workspace.SetConstraintValues.Count; i++)
                        {
                            // The set is indexed through a cast to IList<WorkspaceDataRoot>, so
                            // SetConstraintValues must implement that interface; each element is
                            // converted in turn, so array positions match positions in the set.
                            values[i] = ToImpl<WorkspaceDataRootSeabedImpl>(((IList<WorkspaceDataRoot>) criteria.Workspace.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // Without a set, IN binds the single workspace's Id, the same value that
                        // EQUAL_TO would bind.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WorkspaceDataRootSeabedImpl>(criteria.Workspace.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
                    }
                    return result;
                }
                else if (criteria.Workspace.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN matches the IN branch except for the operator passed to the
                    // predicate.
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entitydef.GetAttribute("EBPSI_23"), stableref0), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int32", 0));
                    if (criteria.Workspace.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.Workspace.SetConstraintValues.Count];
                        // Indexes the set as IList<WorkspaceDataRoot>, just as the IN branch does.
                        for (var i = 0; i < criteria.Workspace.SetConstraintValues.Count; i++)
                        {
                            values[i] = ToImpl<WorkspaceDataRootSeabedImpl>(((IList<WorkspaceDataRoot>) criteria.Workspace.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WorkspaceDataRootSeabedImpl>(criteria.Workspace.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
                    }
                    return result;
                }               
                
                return null;
            }
            
            

            /// <summary>
            /// The primary key is the Id attribute qualified by the "T" alias, so the returned
            /// array holds exactly one operand.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entitydef = Model.GetEntity("Study");
                return new IOperand[]{
                    StarfishQueryFactory.CreateAttributeOperand(entitydef.GetAttribute("Id"), GetSimpleTableReference("T", entitydef))
                };
            }

            /// <summary>
            /// Fills conditions and parameterBindings from the criteria one property at a time, in
            /// the fixed order Id, InsertUser, InsertDate, UpdateUser, UpdateDate, Name,
            /// Description, Workspace, TaskExecutions. Because each builder appends its bindings
            /// when it is called, this order sets both the order of the conditions and the
            /// positions of the bound values. A property whose criterion is null is skipped
            /// entirely. The cast below needs xcriteria to be a StudyAccessor.QueryCriteria.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory factory = new StructuredQueryFactory();
                StudyAccessor.QueryCriteria criteria = (StudyAccessor.QueryCriteria) xcriteria;
                var needCrossProduct = true;

                if (criteria.Id != null)
                {
                    if (criteria.Id.Operator != null)
                    {
                        // GetId runs only when an Operator is set, so a criterion that carries
                        // only an ordering adds no condition and no binding.
                        AddIfNonNull(conditions, GetId(criteria, parameterBindings));
                    }

                    // handle any ordering constraint
                    ISimpleTableReference attrref1 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                    // The ordering is passed on with the criterion's Ordering and OrderRank
                    // whether or not a condition was added above, so a property can be sorted on
                    // without being filtered.
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand(attrref1.QueryEntity.GetAttribute("Id"), attrref1), criteria.Id.Ordering, criteria.Id.OrderRank);
                }

                // The scalar properties from here to Description follow the Id pattern: a
                // condition only when Operator is set, and the ordering always passed to
                // AddOrderingIfNotNone.
                if (criteria.InsertUser != null)
                {
                    if (criteria.InsertUser.Operator != null) 
                    {
                        AddIfNonNull(conditions, GetInsertUser(criteria, parameterBindings));
                    }

                    // handle any ordering constraint
                    ISimpleTableReference attrref2 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand(attrref2.QueryEntity.GetAttribute("EBPSI_29"), attrref2), criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank);
                }

                if (criteria.InsertDate != null)
                {
                    if (criteria.InsertDate.Operator != null) 
                    {
                        AddIfNonNull(conditions, GetInsertDate(criteria, parameterBindings));
                    }

                    // handle any ordering constraint
                    ISimpleTableReference attrref3 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand(attrref3.QueryEntity.GetAttribute("EBPSI_28"), attrref3), criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank);
                }

                if (criteria.UpdateUser != null)
                {
                    if (criteria.UpdateUser.Operator != null) 
                    {
                        AddIfNonNull(conditions, GetUpdateUser(criteria, parameterBindings));
                    }

                    // handle any ordering constraint
                    ISimpleTableReference attrref4 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand(attrref4.QueryEntity.GetAttribute("EBPSI_32"), attrref4), criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank);
                }

                if (criteria.UpdateDate != null)
                {
                    if (criteria.UpdateDate.Operator != null) 
                    {
                        AddIfNonNull(conditions, GetUpdateDate(criteria, parameterBindings));
                    }

                    // handle any ordering constraint
                    ISimpleTableReference attrref5 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand(attrref5.QueryEntity.GetAttribute("EBPSI_31"), attrref5), criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank);
                }

                if (criteria.Name != null)
                {
                    if (criteria.Name.Operator != null) 
                    {
                        AddIfNonNull(conditions, GetName(criteria, parameterBindings));
                    }

                    // handle any ordering constraint
                    ISimpleTableReference attrref0 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand(attrref0.QueryEntity.GetAttribute("Name"), attrref0), criteria.Name.Ordering, criteria.Name.OrderRank);
                }

                if (criteria.Description != null)
                {
                    if (criteria.Description.Operator != null) 
                    {
                        AddIfNonNull(conditions, GetDescription(criteria, parameterBindings));
                    }                                
                    // handle any ordering constraint
                    ISimpleTableReference attrref7 = GetSimpleTableReference("T", Model.GetEntity("Study"));
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand(attrref7.QueryEntity.GetAttribute("Description"), attrref7), criteria.Description.Ordering, criteria.Description.OrderRank);
                }

                // Workspace is handled differently: GetWorkspace is called without first checking
                // Operator, and a null result ends the method with false. When that happens, the
                // conditions and bindings added for earlier properties stay in the lists, and the
                // "T" alias below is not registered.
                if (criteria.Workspace != null)
                {
                    IConditional workspaceConstraint = GetWorkspace(criteria, parameterBindings);
                    if (workspaceConstraint != null)
                    {
                        AddIfNonNull(conditions, workspaceConstraint);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.Workspace.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                if (criteria.TaskExecutions != null)
                {
                    if (criteria.TaskExecutions.Operator != null)
                    {
                        AddIfNonNull(conditions, GetTaskExecutions(criteria, parameterBindings));
                    }
                    if (criteria.TaskExecutions.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();

                    }
                }

                // The "T" alias is written into TableReferences only after all conditions are
                // built; the indexer replaces any earlier entry under that key, so repeated calls
                // leave one reference for the alias.
                TableReferences["T"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("Study"), "T");
                IEntityDefinition entitydef = Model.GetEntity("Study");
                ISimpleTableReference stableref0 = GetSimpleTableReference("T", entitydef);
                return needCrossProduct;
            }

            /// <summary>
            /// Holds the single concrete subtype name, shared by all QueryProcessor instances
            /// through this static field.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = {"Study"};
        }

        /// <summary>
        /// The constructor is private, so instances come only from Create. Subscribing
        /// onImplDeleting here means every ImplRemoving event raised for this accessor reaches the
        /// handler, which may cancel it.
        /// </summary>
        private StudySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
        {
            ImplRemoving += onImplDeleting;
        }

        /// <summary>
        /// Reports the shared static data model type that is built for "Study".
        /// </summary>
        protected override StringDataModelType DataModelType { get { return dataModelType;  } }

        /// <summary>
        /// Lets other code in the assembly start the base removal notification for impl; it returns
        /// whatever OnImplRemoving returns.
        /// </summary>
        internal bool NotifyImplDeleting(IImplStudy impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Forwards its arguments unchanged to the private constructor, so each call yields a new
        /// accessor.
        /// </summary>
        internal static StudySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> service)
        {
            return new StudySeabedImplAccessor(dataSource, host, service);
        }

        /// <summary>
        /// Maps a Study property name to where it is stored: every known property lives on the root
        /// (partName null) in exactly one attribute. Names are compared with case-sensitive
        /// equality, so "name" finds nothing; for example, "UpdateUser" yields null and
        /// {"EBPSI_32"}. An unknown name sets partName to the empty string and attributeNames to an
        /// empty list and returns false, so callers receive non-null outputs either way.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("Description" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"Description"};
                return true;
            }
            if ("Id" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"Id"};
                return true;
            }
            if ("InsertDate" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"EBPSI_28"};
                return true;
            }
            if ("InsertUser" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"EBPSI_29"};
                return true;
            }
            if ("Name" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"Name"};
                return true;
            }
            if ("TaskExecutions" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"TaskExecutions"};
                return true;
            }
            if ("UpdateDate" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"EBPSI_31"};
                return true;
            }
            if ("UpdateUser" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"EBPSI_32"};
                return true;
            }
                        
            partName = string.Empty;
            attributeNames =  new List<string>();
            return false;
        }

        /// <summary>
        /// Returns an empty array for every partName, empty or not, and adds nothing to conditions,
        /// joins, parameterBindings or otherAttributes; this agrees with
        /// GetPartAndAttributeForProperty, which places every Study property on the root.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters( string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entityDefinition0 = metaModel.GetEntity("Study");
            ISimpleTableReference tableReference0 = getSimpleTableReference("T", entityDefinition0);
            
            if (String.IsNullOrEmpty(partName))
            {
                return new string[0];
            }
            return new string[0];
        }

        /// <summary>
        /// A single instance shared by every accessor; DataModelType returns it.
        /// </summary>
        private static StringDataModelType dataModelType = new StringDataModelType("Study");
        
        /// <summary>
        /// Handles ImplRemoving: it looks up the facade and the facade accessor for e.Impl and
        /// cancels the removal only when a facade exists and OnFacadeDeleting returns false. When
        /// there is no facade, the event is left as it is.
        /// </summary>
        private void onImplDeleting(object sender, ImplDeletingEventArgs<IImplStudy> e)
        {

            Study facade = Host.Admin.ToFacade<Study>(e.Impl);
            Accessor<Study, IImplStudy> facadeAccessor = (Accessor<Study, IImplStudy>)Host.Admin.GetFacadeAccessor(e.Impl);
            if (facade != null && !facadeAccessor.OnFacadeDeleting(facade)) // give facade a chance to handle the deletion before we cascade
            {
                e.SetCancelled();
            }
        }
        
        /// <summary>
        /// Creates an impl from initial value pairs; unlike the root-part overload, it does not
        /// register the impl in ImplCache or ask the host for a facade.
        /// </summary>
        protected override IImplStudy MakeNewImpl(object[] initValuePairs)
        {
            return new StudySeabedImpl(Cache,this,DataSource,initValuePairs); 
        }

        protected override IImplStudy MakeNewImpl(IDictionaryObjectEx rootPart)
        {
			// The root part is cast through DataObject to IDictionaryObject, so rootPart must be a
			// DataObject that can be cast to that interface.
			IImplStudy newImpl = new StudySeabedImpl(Cache, this, DataSource, (IDictionaryObject)(DataObject)(rootPart));
			// Registers the new impl in ImplCache before the facade is requested, so the impl is
			// already in the cache when ToFacade runs.
			ImplCache.Register(newImpl);
            // The facade returned here is discarded; the method returns the impl itself.
            Host.Admin.ToFacade<Study>(newImpl);
            return newImpl;
        }

        /// <summary>
        /// Each call returns a new QueryProcessor bound to the given meta model.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new StudySeabedImplAccessor.QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletion runs in three short-circuited steps: the impl must report IsGood, its own
        /// Delete must succeed, and only then does the base DeleteImpl run. If IsGood is false, the
        /// method returns false without calling Delete; if Delete returns false, the base step is
        /// skipped. The cast needs impl to be a StudySeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplStudy impl)
        {
            return (impl.IsGood && ((StudySeabedImpl)impl).Delete()) && base.DeleteImpl(impl);
        }            
    }
}
