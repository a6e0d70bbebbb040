/*
 * Turns three fields of a VFPTablesOperationAccessor.QueryCriteria (GasRateCondition,
 * GenerateInjectionTable and GLRatioType) into query conditions on the VFPTablesOperationOTable
 * entity, one QueryProcessor method per field. Each method looks up the entity, takes its "Table"
 * reference and picks a predicate shape from the criterion's Operator. Where a value is compared,
 * it creates a parameter operand whose index is the current count of parameterBindings, then
 * appends the matching value to that same list. A caller that passes one list through several of
 * these calls therefore fixes each parameter's index by the order of the calls. Null checks add no
 * binding, and operators a method does not handle yield null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

using JetBrains.Annotations;



namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>VFPTablesOperationSeabedImplAccessor</b> is the implementation accessor for IImplVFPTablesOperation mapped to the Seabed data store.
    /// </summary>
    public partial class VFPTablesOperationSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplVFPTablesOperation>
    {
        #region Accessor Query Processor 

        internal new partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
            
        {


            /// <summary>
            /// Builds the condition on the IVarKeywordDOGInt1Impl column from GasRateCondition.
            /// Compared values are sensitivity variables, and the query matches the integer ValueId
            /// read from each one's root part, not the variable object itself.
            /// </summary>
            protected IConditional GetGasRateCondition(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                var queryEntity = this.Model.GetEntity(@"VFPTablesOperationOTable");
                var referredTable = this.GetSimpleTableReference(@"Table", queryEntity);
                IConditional retVal;
                // IS_NULL and IS_NOT_NULL become unary predicates, so nothing is appended to
                // parameterBindings for them.
                if (criteria.GasRateCondition.Operator == PredicateOperator.IS_NULL)
                {
                    IOperand columnReference = StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(@"IVarKeywordDOGInt1Impl"), referredTable);
                    retVal = StarfishQueryFactory.CreatePredicate(columnReference, PredicateOperator.IS_NULL);
                    return retVal;    
                    
                }

            
                if (criteria.GasRateCondition.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IOperand columnReference = StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(@"IVarKeywordDOGInt1Impl"), referredTable);
                    retVal = StarfishQueryFactory.CreatePredicate(columnReference, PredicateOperator.IS_NOT_NULL);
                    return retVal;    
                    
                }

            
                if (criteria.GasRateCondition.Operator == PredicateOperator.EQUAL_TO)
                {
                    IOperand leftOperand = StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(@"IVarKeywordDOGInt1Impl"), referredTable);
                    // Converts the constraint value to its SensitivityVariableSeabedImpl and reads
                    // ValueId from the root part, which is requested with
                    // EntityCreateOption.CreateIfNotExists.
                    var queryParameter = this.ToImpl<SensitivityVariableSeabedImpl>(criteria.GasRateCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(@"ValueId");
                    // The parameter index is taken before the Add below, so it points at the slot
                    // the new binding will fill. For example, with two bindings already in the
                    // list, the operand gets index 2 and the ValueId becomes the third entry.
                    IOperand rightOperand = StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"P_Int32", 0);
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(leftOperand, PredicateOperator.EQUAL_TO, rightOperand);
                    // Must stay after the operand is created; adding first would shift Count by
                    // one and misalign the index.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(queryParameter)));
                    return retVal;
                }

                // Same as EQUAL_TO except for the operator, including the index and binding order.
                if (criteria.GasRateCondition.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IOperand leftOperand = StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(@"IVarKeywordDOGInt1Impl"), referredTable);
                    var queryParameter = this.ToImpl<SensitivityVariableSeabedImpl>(criteria.GasRateCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(@"ValueId");
                    IOperand rightOperand = StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"P_Int32", 0);
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(leftOperand, PredicateOperator.NOT_EQUAL_TO , rightOperand);
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(queryParameter)));
                    return retVal;
                }

                // IN compares against a single parameter, so the whole set is bound as one value,
                // not one binding per member.
                if (criteria.GasRateCondition.Operator == PredicateOperator.IN)
                {
                    IOperand leftOperand = StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(@"IVarKeywordDOGInt1Impl"), referredTable);
                    IOperand rightOperand = StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"P_Int32", 0);
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(leftOperand, PredicateOperator.IN , rightOperand);
                   
                    // A non-null SetConstraintValues takes priority; only when it is null does the
                    // single SingletonConstraintValue become the bound value.
                    if (criteria.GasRateCondition.SetConstraintValues != null)
                    {
                        // For example, three sensitivity variables give an int[3] of their
                        // ValueIds in list order, added as one binding, so Count grows by exactly
                        // one.
                        int[] queryParameter = new int[criteria.GasRateCondition.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.GasRateCondition.SetConstraintValues.Count; i++)
                        {
                            queryParameter[i] = this.ToImpl<SensitivityVariableSeabedImpl>(criteria.GasRateCondition.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(@"ValueId");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(queryParameter)));
                    }
                    else
                    {
                        var queryParameter = this.ToImpl<SensitivityVariableSeabedImpl>(criteria.GasRateCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(@"ValueId");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(queryParameter)));
                    }
                    return  retVal;
                }

                // Mirrors the IN branch with NOT_IN: same single parameter, same set-or-singleton
                // choice.
                if (criteria.GasRateCondition.Operator == PredicateOperator.NOT_IN)
                {
                    IOperand leftOperand = StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(@"IVarKeywordDOGInt1Impl"), referredTable);
                    IOperand rightOperand = StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"P_Int32", 0);
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(leftOperand, PredicateOperator.NOT_IN , rightOperand);
                   
                    if (criteria.GasRateCondition.SetConstraintValues != null)
                    {
                        int[] queryParameter = new int[criteria.GasRateCondition.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.GasRateCondition.SetConstraintValues.Count; i++)
                        {
                            queryParameter[i] = this.ToImpl<SensitivityVariableSeabedImpl>(criteria.GasRateCondition.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(@"ValueId");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(queryParameter)));
                    }
                    else
                    {
                        var queryParameter = this.ToImpl<SensitivityVariableSeabedImpl>(criteria.GasRateCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(@"ValueId");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(queryParameter)));
                    }
                    return  retVal;
                }
                // Reached for every operator not tested above, such as BETWEEN; no binding has
                // been added on this path.
                return null; 
            }
            
            /// <summary>
            /// Builds the condition on the SB_Injection column from the boolean
            /// GenerateInjectionTable criterion. The booleans are bound as INTEGER values after
            /// conversion by OperationSeabedImpl.ConvertToInt32Internal.
            /// </summary>
            protected IConditional GetGenerateInjectionTable(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
        
                IConditional retVal = null;
                var queryEntity = this.Model.GetEntity(@"VFPTablesOperationOTable");
                var referredTable = this.GetSimpleTableReference(@"Table", queryEntity);
                // Both null checks pass the criterion's own operator straight to a unary predicate
                // and bind nothing.
                if (criteria.GenerateInjectionTable.Operator == PredicateOperator.IS_NULL
                    || criteria.GenerateInjectionTable.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retVal = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(referredTable.QueryEntity.GetAttribute(@"SB_Injection"), referredTable), criteria.GenerateInjectionTable.Operator);
                    return retVal;
                }
                // Every operator except BETWEEN and NOT_BETWEEN is passed through unchanged to a
                // binary predicate against one parameter. The BETWEEN pair skips this block and
                // ends at the final return with null.
                if (!(criteria.GenerateInjectionTable.Operator == PredicateOperator.BETWEEN || criteria.GenerateInjectionTable.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(referredTable.QueryEntity.GetAttribute(@"SB_Injection"), referredTable)
                                                                        , criteria.GenerateInjectionTable.Operator
                                                                        , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"P_Int32"));
                    if (criteria.GenerateInjectionTable.SetConstraintValues != null)
                    {
                        int[] queryParameter = new int[criteria.GenerateInjectionTable.SetConstraintValues.Count];
                        // The cast requires SetConstraintValues to be a List<bool> at runtime; any
                        // other IList implementation throws InvalidCastException here.
                        var constraintList = (List<bool>)criteria.GenerateInjectionTable.SetConstraintValues;
                        for (int i = 0; i < criteria.GenerateInjectionTable.SetConstraintValues.Count; i++)
                        {
                                    // Each flag is converted in list order, so queryParameter[i]
                                    // lines up with constraintList[i].
                                    queryParameter[i] = OperationSeabedImpl.ConvertToInt32Internal(constraintList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(queryParameter)));
                    }
                    else
                    {
                        // With no set, the single value is converted and bound alone; the
                        // operand's index still equals the position of this binding.
                        var queryParameter = OperationSeabedImpl.ConvertToInt32Internal(criteria.GenerateInjectionTable.SingletonConstraintValue);
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(queryParameter)));
                    }
                    return retVal;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, leaving retVal null and
                // parameterBindings unchanged.
                return retVal;
            }
            
            /// <summary>
            /// Builds the condition on the SB_GLRatioType column from the GLRatioType criterion.
            /// Follows the same branching as GetGenerateInjectionTable, but binds text values as
            /// NVARCHAR.
            /// </summary>
            protected IConditional GetGLRatioType(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
        
                IConditional retVal = null;
                var queryEntity = this.Model.GetEntity(@"VFPTablesOperationOTable");
                var referredTable = this.GetSimpleTableReference(@"Table", queryEntity);
                if (criteria.GLRatioType.Operator == PredicateOperator.IS_NULL
                    || criteria.GLRatioType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Null checks reuse the criterion's operator and add no binding.
                    retVal = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(referredTable.QueryEntity.GetAttribute(@"SB_GLRatioType"), referredTable), criteria.GLRatioType.Operator);
                    return retVal;
                }
                if (!(criteria.GLRatioType.Operator == PredicateOperator.BETWEEN || criteria.GLRatioType.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter is typed NVARCHAR, so every bound value below must be a string
                    // produced by VFPTablesOperationSeabedImpl.ConvertToString.
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(referredTable.QueryEntity.GetAttribute(@"SB_GLRatioType"), referredTable)
                                                                        , criteria.GLRatioType.Operator
                                                                        , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"P_String"));
                    if (criteria.GLRatioType.SetConstraintValues != null)
                    {
                        string[] queryParameter = new string[criteria.GLRatioType.SetConstraintValues.Count];
                        // Requires the set to be a List<GasOilRatioType> at runtime, or the cast
                        // throws.
                        var constraintList = (List<GasOilRatioType>)criteria.GLRatioType.SetConstraintValues;
                        for (int i = 0; i < criteria.GLRatioType.SetConstraintValues.Count; i++)
                        {
                                    // Converts each enum value to its stored string form, keeping
                                    // list order.
                                    queryParameter[i] = VFPTablesOperationSeabedImpl.ConvertToString(constraintList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(queryParameter)));
                    }
                    else
                    {
                        // Singleton case: one converted string becomes one binding at the index
                        // the operand already recorded.
                        var queryParameter = VFPTablesOperationSeabedImpl.ConvertToString(criteria.GLRatioType.SingletonConstraintValue);
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(queryParameter)));
                    }
                    return retVal;
                }
                // BETWEEN and NOT_BETWEEN end here with null and no binding added.
                return retVal;
            }
        }
        #endregion
    }
}
