/*
 * Builds filter conditions over the PerforationAnalysisOperation entity from a query criteria
 * object, one method per criterion field. Each method returns an IConditional and appends any
 * values it binds to the shared parameterBindings list. The methods that build a predicate pick
 * the entity's table under the primary alias and then branch on the criterion's operator. Null
 * tests give a unary predicate with no parameter, BETWEEN forms give null, and every other
 * operator gives a binary predicate against a numbered parameter. That number is the list's count
 * just before the matching value is appended. Callers must therefore pass one list through the
 * calls in turn and leave its entries in place between them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>PerforationAnalysisOperationSeabedImplAccessor</b> is the implementation accessor for IImplPerforationAnalysisOperation mapped to the Seabed data store.
    /// </summary>
    public partial class PerforationAnalysisOperationSeabedImplAccessor : ImplAccessor<IImplPerforationAnalysisOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// QueryProcessor for PerforationAnalysisOperationAccessor
        /// </summary>
        internal partial class QueryProcessor
        : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Gets conditional expression for GeneratedFor field
            /// </summary>
            /// <param name="criteria">Accessor query criteria</param>
            /// <param name="parameterBindings">Added parameters</param>
            /// <returns>Conditional expression for GeneratedFor field</returns>
            protected IConditional GetGeneratedFor(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Left null on the BETWEEN path, so that branch hands the caller null and adds no
                // binding for this field.
                IConditional predicate = null;
                // Attribute operands below are tied to this table reference, so the column is read
                // through the primary alias of the PerforationAnalysisOperation entity.
                ISimpleTableReference table = GetSimpleTableReference(SEABED_PRIMARY_ALIAS, Model.GetEntity("PerforationAnalysisOperation"));
                // A null test compares the column with nothing, so it needs no parameter and
                // parameterBindings is left as it was.
                if (criteria.GeneratedFor.Operator == PredicateOperator.IS_NULL || criteria.GeneratedFor.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GeneratedFor"), table), criteria.GeneratedFor.Operator);
                    return predicate;
                }
                else if (criteria.GeneratedFor.Operator == PredicateOperator.BETWEEN || criteria.GeneratedFor.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    //ignore this criterion since the relational engine can't handle it and will provide wrong answer
                    return predicate;
                }
                else
                {
                    // Case-insensitive matching upper-cases both sides: the column through the
                    // UPPER scalar function and each bound value through ToUpper. A stored value
                    // "well-a" and a filter value "Well-A" then both compare as "WELL-A".
                    if (criteria.GeneratedFor.IsCaseInsensitive)
                    {
                        // The parameter number is parameterBindings.Count read before the value is
                        // appended below, so it names the slot that value will fill. With two
                        // bindings already present, the operand is number 2 and the value lands at
                        // index 2. Appending first would point the operand one slot past its
                        // value.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GeneratedFor"), table)), criteria.GeneratedFor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Accessor Query/filter/PerforationAnalysisOperation/GeneratedFor"));

                        // A non-null set wins over the singleton value, and the whole set is bound
                        // as one array parameter, so the list grows by exactly one entry on either
                        // path.
                        if (criteria.GeneratedFor.SetConstraintValues != null)
                        {
                            // The set is copied into a new array before upper-casing, so the
                            // strings in the caller's collection keep their casing.
                            string[] stringArray = new string[criteria.GeneratedFor.SetConstraintValues.Count];
                            criteria.GeneratedFor.SetConstraintValues.CopyTo(stringArray, 0);
                            for (int i = 0; i < stringArray.Length; i++)
                                stringArray[i] = stringArray[i].ToUpper();
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(stringArray)));
                        }
                        else
                        {
                            // Singleton case: the one value is upper-cased to match the UPPER
                            // applied to the column.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GeneratedFor.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // On the case-sensitive path the raw column is compared with the value as
                        // given, using the same count-before-append numbering.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GeneratedFor"), table), criteria.GeneratedFor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Accessor Query/filter/PerforationAnalysisOperation/GeneratedFor"));

                        if (criteria.GeneratedFor.SetConstraintValues != null)
                        {
                            // The set is cast to a string array and bound as one array-valued
                            // parameter.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.GeneratedFor.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GeneratedFor.SingletonConstraintValue)));
                        }
                    }
                    // Reached after exactly one binding has been added for this predicate.
                    return predicate;
                }
            }

            /// <summary>
            /// Gets conditional expression for Guns field
            /// </summary>
            /// <param name="criteria">Accessor query criteria</param>
            /// <param name="parameterBindings">Added parameters</param>
            /// <returns>Conditional expression for Guns field</returns>
            protected IConditional GetGuns(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition Aentity = Model.GetEntity("PerforationAnalysisOperation");
                ISimpleTableReference table = GetSimpleTableReference(SEABED_PRIMARY_ALIAS, Aentity);
            
                return null;
            }

            /// <summary>
            /// Gets conditional expression for LiquidFlowRate field
            /// </summary>
            /// <param name="criteria">Accessor query criteria</param>
            /// <param name="parameterBindings">Added parameters</param>
            /// <returns>Conditional expression for LiquidFlowRate field</returns>
            protected IConditional GetLiquidFlowRate(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same operator dispatch as GetGeneratedFor, but the parameter is typed DOUBLE and
                // there is no case-insensitive branch.
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(SEABED_PRIMARY_ALIAS, Model.GetEntity("PerforationAnalysisOperation"));
                // For IS_NULL and IS_NOT_NULL no value is bound and the count stays unchanged.
                if (criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NULL || criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("LiquidFlowRate"), table), criteria.LiquidFlowRate.Operator);
                    return predicate;
                }
                else if (criteria.LiquidFlowRate.Operator == PredicateOperator.BETWEEN || criteria.LiquidFlowRate.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    //ignore this criterion since the relational engine can't handle it and will provide wrong answer
                    return predicate;
                }
                else
                {
                    // The parameter number is read from the count before the append below, which
                    // keeps operand and value at the same index.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("LiquidFlowRate"), table), criteria.LiquidFlowRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Accessor Query/filter/PerforationAnalysisOperation/LiquidFlowRate"));

                    
                        // A set is bound as one double-array parameter. Otherwise the single value
                        // is bound: with three earlier bindings and a value of 12.5, parameter 3
                        // is bound to 12.5 and the count becomes 4.
                        if (criteria.LiquidFlowRate.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.LiquidFlowRate.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidFlowRate.SingletonConstraintValue)));
                        }
                    // Exactly one binding has been added on this path.
                    return predicate;
                }
            }

            /// <summary>
            /// Gets conditional expression for PerforationDepth field
            /// </summary>
            /// <param name="criteria">Accessor query criteria</param>
            /// <param name="parameterBindings">Added parameters</param>
            /// <returns>Conditional expression for PerforationDepth field</returns>
            protected IConditional GetPerforationDepth(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same structure as GetLiquidFlowRate, applied to the PerforationDepth column with
                // a DOUBLE parameter.
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(SEABED_PRIMARY_ALIAS, Model.GetEntity("PerforationAnalysisOperation"));
                // The null tests bind nothing, so the next predicate built on this list reuses the
                // current count.
                if (criteria.PerforationDepth.Operator == PredicateOperator.IS_NULL || criteria.PerforationDepth.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PerforationDepth"), table), criteria.PerforationDepth.Operator);
                    return predicate;
                }
                else if (criteria.PerforationDepth.Operator == PredicateOperator.BETWEEN || criteria.PerforationDepth.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    //ignore this criterion since the relational engine can't handle it and will provide wrong answer
                    return predicate;
                }
                else
                {
                    // The operand number is taken before the value is appended, as in the other
                    // binary predicates.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PerforationDepth"), table), criteria.PerforationDepth.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Accessor Query/filter/PerforationAnalysisOperation/PerforationDepth"));

                    
                        // Either the double set as one array parameter or the single double; both
                        // paths add one entry.
                        if (criteria.PerforationDepth.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.PerforationDepth.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PerforationDepth.SingletonConstraintValue)));
                        }
                    return predicate;
                }
            }

            /// <summary>
            /// Gets conditional expression for PerforationFlowRateType field
            /// </summary>
            /// <param name="criteria">Accessor query criteria</param>
            /// <param name="parameterBindings">Added parameters</param>
            /// <returns>Conditional expression for PerforationFlowRateType field</returns>
            protected IConditional GetPerforationFlowRateType(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // An enum-valued criterion is matched against a text column by turning each enum
                // value into its stored string form.
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(SEABED_PRIMARY_ALIAS, Model.GetEntity("PerforationAnalysisOperation"));
                // The criterion is named PerforationFlowRateType, but the attribute looked up is
                // FlowRateType. The two names are kept apart here and must stay in step with the
                // entity definition.
                if (criteria.PerforationFlowRateType.Operator == PredicateOperator.IS_NULL || criteria.PerforationFlowRateType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("FlowRateType"), table), criteria.PerforationFlowRateType.Operator);
                    return predicate;
                }
                else if (criteria.PerforationFlowRateType.Operator == PredicateOperator.BETWEEN || criteria.PerforationFlowRateType.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    //ignore this criterion since the relational engine can't handle it and will provide wrong answer
                    return predicate;
                }
                else
                {
                    // The parameter is typed NVARCHAR because the bound values are the strings
                    // produced by ConvertToString, not enum values.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("FlowRateType"), table), criteria.PerforationFlowRateType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Accessor Query/filter/PerforationAnalysisOperation/PerforationFlowRateType"));

                    if (criteria.PerforationFlowRateType.SetConstraintValues != null)
                    {

                            // Builds a string array in the same order as the set. Element i is
                            // ConvertToString of the i-th enum value, so a two-value set gives a
                            // two-string array bound as one parameter.
                            string[] strings = new string[criteria.PerforationFlowRateType.SetConstraintValues.Count];
                            List<PerforationFlowRateType> list = criteria.PerforationFlowRateType.SetConstraintValues as List<PerforationFlowRateType>;
                            for (int i = 0; i < criteria.PerforationFlowRateType.SetConstraintValues.Count; i++) strings[i] = PerforationAnalysisOperationSeabedImpl.ConvertToString(list[i]);
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(strings)));
                    }
                    else
                    {
                        // The singleton enum value goes through the same ConvertToString, so set
                        // and single filters compare with the same text form.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(PerforationAnalysisOperationSeabedImpl.ConvertToString(criteria.PerforationFlowRateType.SingletonConstraintValue))));
                    }
                    // One binding has been added for the parameter number read above.
                    return predicate;
                }
            }

            /// <summary>
            /// Gets conditional expression for PerforationName field
            /// </summary>
            /// <param name="criteria">Accessor query criteria</param>
            /// <param name="parameterBindings">Added parameters</param>
            /// <returns>Conditional expression for PerforationName field</returns>
            protected IConditional GetPerforationName(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same structure as GetGeneratedFor, applied to the PerforationName column with an
                // NVARCHAR parameter.
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(SEABED_PRIMARY_ALIAS, Model.GetEntity("PerforationAnalysisOperation"));
                // For null tests no parameter is created, so the binding count is left for the
                // next predicate.
                if (criteria.PerforationName.Operator == PredicateOperator.IS_NULL || criteria.PerforationName.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PerforationName"), table), criteria.PerforationName.Operator);
                    return predicate;
                }
                else if (criteria.PerforationName.Operator == PredicateOperator.BETWEEN || criteria.PerforationName.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    //ignore this criterion since the relational engine can't handle it and will provide wrong answer
                    return predicate;
                }
                else
                {
                    // With IsCaseInsensitive set, the column is wrapped in UPPER and every bound
                    // string is upper-cased, so "perf-1" and "PERF-1" match.
                    if (criteria.PerforationName.IsCaseInsensitive)
                    {
                        // The operand number equals the current count, which is the index the
                        // value appended just below will take.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PerforationName"), table)), criteria.PerforationName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Accessor Query/filter/PerforationAnalysisOperation/PerforationName"));

                        // A non-null set is preferred over the singleton and is bound as one array
                        // parameter.
                        if (criteria.PerforationName.SetConstraintValues != null)
                        {
                            // The set is copied into a fresh array and upper-cased there, so the
                            // caller's collection is not altered.
                            string[] stringArray = new string[criteria.PerforationName.SetConstraintValues.Count];
                            criteria.PerforationName.SetConstraintValues.CopyTo(stringArray, 0);
                            for (int i = 0; i < stringArray.Length; i++)
                                stringArray[i] = stringArray[i].ToUpper();
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(stringArray)));
                        }
                        else
                        {
                            // The single name is upper-cased to line up with UPPER on the column.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PerforationName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive comparison against the raw column, numbered from the
                        // count before the append below.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PerforationName"), table), criteria.PerforationName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Accessor Query/filter/PerforationAnalysisOperation/PerforationName"));

                        if (criteria.PerforationName.SetConstraintValues != null)
                        {
                            // The set is cast to a string array and bound as a single array-valued
                            // parameter.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.PerforationName.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PerforationName.SingletonConstraintValue)));
                        }
                    }
                    // Reached after exactly one value has been appended for this predicate's
                    // parameter.
                    return predicate;
                }
            }

        }

    }
}
