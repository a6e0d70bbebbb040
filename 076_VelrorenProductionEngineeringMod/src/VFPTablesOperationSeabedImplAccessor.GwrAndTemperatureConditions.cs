/*
 * Builds query conditions for three criteria of a VFP tables operation query against the Seabed
 * store: the constant ratio, the desired pressure variable and the temperature dependence of the
 * operation. Each method gets a table reference aliased "Operation" for the
 * GasWaterOperationSeabed entity and maps the criterion's operator to a predicate on one attribute
 * of it. Where the predicate compares against a value, the method creates a parameter operand
 * whose index is the current count of parameterBindings, then appends exactly one value to that
 * list. Because the index comes from the count, placeholders and bound values stay aligned only
 * while each placeholder is followed by exactly one Add, across every call that shares the same
 * list.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>VFPTablesOperationSeabedImplAccessor</b> is the implementation accessor for IImplVFPTablesOperation mapped to the Seabed data store.
    /// </summary>
    public partial class VFPTablesOperationSeabedImplAccessor : ImplAccessor<IImplVFPTablesOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : StandardDomain.SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Gets the GWRatio condition for given condition criteria.
            /// </summary>
            protected IConditional GetGWRatioType(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null for BETWEEN and NOT_BETWEEN, because neither branch below handles
                // them, so the caller receives no condition for a range criterion.
                IConditional condition = null;
                ISimpleTableReference parentTable = GetSimpleTableReference("Operation", Model.GetEntity("GasWaterOperationSeabed"));
                // Null checks take no operand, so this branch adds nothing to parameterBindings.
                if (criteria.GWRatioType.Operator == PredicateOperator.IS_NULL || criteria.GWRatioType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(parentTable.QueryEntity.GetAttribute("ConstantRatio"), parentTable), criteria.GWRatioType.Operator);
                }
                else if (criteria.GWRatioType.Operator != PredicateOperator.BETWEEN && criteria.GWRatioType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is read before the value is added, so it points at the
                    // slot the Add below fills; for example, if the list already holds 2 values,
                    // the operand refers to index 2 and the new value lands at index 2. The
                    // parameter is typed NVARCHAR, which is why every constraint value is
                    // converted to a string.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(parentTable.QueryEntity.GetAttribute("ConstantRatio"), parentTable), criteria.GWRatioType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Operation.ConstantRatio"));
                    // When set values are present, as for IN or NOT_IN, each is converted to a
                    // string and all are bound together as one array under the single placeholder;
                    // otherwise the singleton value is bound.
                    if ((criteria.GWRatioType).SetConstraintValues != null)
                    {
                        String[] arr = new String[(criteria.GWRatioType).SetConstraintValues.Count];
                        for (int i = 0; i < (criteria.GWRatioType).SetConstraintValues.Count; i++)
                        {   arr[i] = VFPTablesOperationSeabedImpl.ConvertToString((criteria.GWRatioType).SetConstraintValues[i]);  }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                    }
                    else 
                    {
                        // Only one value is bound here, so the operator must be one that compares
                        // against a single value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(VFPTablesOperationSeabedImpl.ConvertToString(criteria.GWRatioType.SingletonConstraintValue))));
                    }
                }
        
                return condition;
            }
            /// <summary>
            /// Gets the condition for given condition criteria.
            /// </summary>
            protected IConditional GetGWRCondition(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The predicates below compare the DesiredPressureVariable attribute against
                // integer ids, not against the constraint objects themselves.
                IEntityDefinition reqEntity = Model.GetEntity("GasWaterOperationSeabed");
                ISimpleTableReference tableRef = GetSimpleTableReference("Operation", reqEntity);
                IModel model = Model;
                // Each supported operator has its own branch that returns at once; any operator
                // not listed, such as BETWEEN, falls through to the null return at the end.
                if (criteria.GWRCondition.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(reqEntity.GetAttribute("DesiredPressureVariable"), tableRef), PredicateOperator.IS_NULL);
                }
                else if (criteria.GWRCondition.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(reqEntity.GetAttribute("DesiredPressureVariable"), tableRef), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.GWRCondition.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The constraint value is converted to a SensitivityVariableSeabedImpl, and
                    // the integer "Id" of its root part is bound as the value matched by the
                    // INTEGER placeholder.
                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(reqEntity.GetAttribute("DesiredPressureVariable"), tableRef), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "null.Id", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.GWRCondition.SingletonConstraintValue).GetRootPart().GetInt("Id"))));
                    return condition;
                }
                else if (criteria.GWRCondition.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Same as EQUAL_TO except for the operator; the binding is again the single id
                    // at the index taken before the Add.
                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(reqEntity.GetAttribute("DesiredPressureVariable"), tableRef), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "null.Id", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.GWRCondition.SingletonConstraintValue).GetRootPart().GetInt("Id"))));
                    return condition;
                }
                else if (criteria.GWRCondition.Operator == PredicateOperator.IN)
                {
                    // For IN, every set member is converted to its root part's id and all ids go
                    // into one int array under one placeholder; for example, variables with ids 4,
                    // 7 and 9 bind [4, 7, 9] at a single index.
                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(reqEntity.GetAttribute("DesiredPressureVariable"), tableRef), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "null.Id", 0));
                    if ((criteria.GWRCondition).SetConstraintValues != null)
                    {
                        int[] arr = new int[(criteria.GWRCondition).SetConstraintValues.Count];
                        for (int i = 0; i < (criteria.GWRCondition).SetConstraintValues.Count; i++)
                        { arr[i] = ToImpl<SensitivityVariableSeabedImpl>((criteria.GWRCondition).SetConstraintValues[i]).GetRootPart().GetInt("Id"); }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                    }
                    else
                    {
                        // With no set values, only the singleton's id is bound, so IN then matches
                        // one id.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.GWRCondition.SingletonConstraintValue).GetRootPart().GetInt("Id"))));
                    }
                    return condition;
                }
                else if (criteria.GWRCondition.Operator == PredicateOperator.NOT_IN)
                {
                    // Mirrors the IN branch with NOT_IN, building the same id array or single id.
                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(reqEntity.GetAttribute("DesiredPressureVariable"), tableRef), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "null.Id", 0));
                    if ((criteria.GWRCondition).SetConstraintValues != null)
                    {
                        int[] arr = new int[(criteria.GWRCondition).SetConstraintValues.Count];
                        for (int i = 0; i < (criteria.GWRCondition).SetConstraintValues.Count; i++)
                        { arr[i] = ToImpl<SensitivityVariableSeabedImpl>((criteria.GWRCondition).SetConstraintValues[i]).GetRootPart().GetInt("Id"); }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.GWRCondition.SingletonConstraintValue).GetRootPart().GetInt("Id"))));
                    }
                    return condition;
                }

                // Reached only for operators with no branch above; no binding has been added, so
                // the list's count is unchanged.
                return null;
            }
            /// <summary>
            /// Gets the IsTempDependent condition for given condition criteria.
            /// </summary>
            protected IConditional GetIncludeTemperature(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Follows the same shape as GetGWRatioType, but tests the TemperatureDependent
                // attribute and binds integers instead of strings.
                IConditional condition = null;
                ISimpleTableReference parentTable = GetSimpleTableReference("Operation", Model.GetEntity("GasWaterOperationSeabed"));
                // IS_NULL and IS_NOT_NULL are passed straight through as a unary predicate with no
                // binding.
                if (criteria.IncludeTemperature.Operator == PredicateOperator.IS_NULL || criteria.IncludeTemperature.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(parentTable.QueryEntity.GetAttribute("TemperatureDependent"), parentTable), criteria.IncludeTemperature.Operator);
                }
                else if (criteria.IncludeTemperature.Operator != PredicateOperator.BETWEEN && criteria.IncludeTemperature.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder is typed INTEGER, so each constraint value is converted with
                    // OperationSeabedImpl.ConvertToInt32Internal before binding.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(parentTable.QueryEntity.GetAttribute("TemperatureDependent"), parentTable), criteria.IncludeTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "null.Id"));
                    // A set of values is bound as one int array; otherwise the single converted
                    // value is bound.
                    if ((criteria.IncludeTemperature).SetConstraintValues != null)
                    {
                        int[] arr = new int[(criteria.IncludeTemperature).SetConstraintValues.Count];
                        for (int i = 0; i < (criteria.IncludeTemperature).SetConstraintValues.Count; i++)
                        {   arr[i] = OperationSeabedImpl.ConvertToInt32Internal((criteria.IncludeTemperature).SetConstraintValues[i]);  }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                    }
                    else 
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.IncludeTemperature.SingletonConstraintValue))));
                    }
                }
        
                // Null here means a BETWEEN or NOT_BETWEEN criterion, for which no condition or
                // binding was produced.
                return condition;
            }

        }
    }
}
