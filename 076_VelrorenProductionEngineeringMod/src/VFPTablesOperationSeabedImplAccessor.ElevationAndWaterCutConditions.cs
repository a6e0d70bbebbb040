/*
 * Builds query conditions on three columns of the T_VFP_OPERATIONS table (USE_ELEVATION,
 * WATER_CUT_CONDITION and WHD), one method per criterion, each turning the criterion's operator
 * and values into an IConditional. For operators that compare against a value, the method creates
 * a parameter operand whose index is the current parameterBindings.Count and then appends the
 * matching value to parameterBindings, so the operand index and the list position line up. Callers
 * therefore share one bindings list across calls and must not add to it between operand creation
 * and the append. IS_NULL and IS_NOT_NULL give unary predicates and add no binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class VFPTablesOperationSeabedImplAccessor : ImplAccessor<IImplVFPTablesOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Query

        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// USE_ELEVATION is compared as an INTEGER parameter, so each bool criterion value is
            /// converted with ConvertToInt32Internal before binding. BETWEEN and NOT_BETWEEN fall
            /// through and yield null with no binding added.
            /// </summary>
            protected IConditional GetUseElevation(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional result = null;

                ISimpleTableReference tableReference1 = GetSimpleTableReference("T_VFP_OPERATIONS", this.Model.GetEntity("IImplVFPTablesOperation"));

                // The criterion's own operator goes straight into the unary predicate, and
                // parameterBindings is left unchanged.
                if (criteria.UseElevation.Operator == PredicateOperator.IS_NULL
                    || criteria.UseElevation.Operator == PredicateOperator.IS_NOT_NULL) {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("USE_ELEVATION"), tableReference1), criteria.UseElevation.Operator);
                    return result;

                }
                else if (criteria.UseElevation.Operator != PredicateOperator.BETWEEN
                    && criteria.UseElevation.Operator != PredicateOperator.NOT_BETWEEN) {

                    // The index is taken from parameterBindings.Count before the Add below. With
                    // two bindings already present, this operand gets index 2 and the value
                    // appended next becomes element 2. Adding first would point the operand one
                    // past its value.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("USE_ELEVATION"), tableReference1), criteria.UseElevation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "USE_ELEVATION"));

                    // Every operator except the null checks and the BETWEEN pair reaches here, so
                    // whether a set or a single value is bound depends only on SetConstraintValues
                    // being non-null, not on the operator.
                    if (criteria.UseElevation.SetConstraintValues != null) {
                        var constraintValues = new int[criteria.UseElevation.SetConstraintValues.Count];
                        // The set is cast to IList<bool>, which throws InvalidCastException if its
                        // runtime type is not that list type. Values are converted one by one into
                        // an int array of the same length, so an empty set binds an empty array.
                        var constraintValuesAsList = (IList<bool>)criteria.UseElevation.SetConstraintValues;
                        for (int i = 0; i < criteria.UseElevation.SetConstraintValues.Count; i++) {
                            constraintValues[i] = OperationSeabedImpl.ConvertToInt32Internal(constraintValuesAsList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
                    } else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.UseElevation.SingletonConstraintValue))));
                    }
                    return result;
                }

                // Reached only for BETWEEN and NOT_BETWEEN, where result is still null.
                return result;
            }

            /// <summary>
            /// Water cut criterion values are converted with
            /// ToImpl&lt;SensitivityVariableSeabedImpl&gt;, and the bound integer is the SEQ_NUM_01
            /// of their root part, so the column is matched by that sequence number. Only IS_NULL,
            /// IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN are handled, and any other
            /// operator returns null.
            /// </summary>
            protected IConditional GetWaterCutCondition(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IEntityDefinition operationEntity1 = this.Model.GetEntity("IImplVFPTablesOperation");
                ISimpleTableReference tableReference1 = GetSimpleTableReference("T_VFP_OPERATIONS", operationEntity1);
                IModel model = this.Model;
                // Null checks build a unary predicate and add no binding.
                if (criteria.WaterCutCondition.Operator == PredicateOperator.IS_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationEntity1.GetAttribute("WATER_CUT_CONDITION"), tableReference1), PredicateOperator.IS_NULL);
                }
                else if (criteria.WaterCutCondition.Operator == PredicateOperator.IS_NOT_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationEntity1.GetAttribute("WATER_CUT_CONDITION"), tableReference1), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.WaterCutCondition.Operator == PredicateOperator.EQUAL_TO) {
                    // As in the other branches, the index is the bindings count read just before
                    // the single Add that follows, keeping operand and value at the same position.
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationEntity1.GetAttribute("WATER_CUT_CONDITION"), tableReference1), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "WATER_CUT_CONDITION", 0));

                    // The root part is fetched with EntityCreateOption.Update, and SEQ_NUM_01 is
                    // read from it as the single bound value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<SensitivityVariableSeabedImpl>(criteria.WaterCutCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Update).GetInt("SEQ_NUM_01"))));
                    return result;
                }
                else if (criteria.WaterCutCondition.Operator == PredicateOperator.NOT_EQUAL_TO) {
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationEntity1.GetAttribute("WATER_CUT_CONDITION"), tableReference1), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "WATER_CUT_CONDITION", 0));

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<SensitivityVariableSeabedImpl>(criteria.WaterCutCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Update).GetInt("SEQ_NUM_01"))));
                    return result;
                }
                else if (criteria.WaterCutCondition.Operator == PredicateOperator.IN) {
                    // IN binds a whole array when a set is given, and falls back to a single
                    // sequence number otherwise.
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationEntity1.GetAttribute("WATER_CUT_CONDITION"), tableReference1), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "WATER_CUT_CONDITION", 0));

                    // Each set element is mapped, in order, to its SEQ_NUM_01. An empty set yields
                    // a zero-length int array as the one binding.
                    if (criteria.WaterCutCondition.SetConstraintValues != null) {
                        var constraintValues = new int[criteria.WaterCutCondition.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.WaterCutCondition.SetConstraintValues.Count; i++)
                            constraintValues[i] = this.ToImpl<SensitivityVariableSeabedImpl>(criteria.WaterCutCondition.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Update).GetInt("SEQ_NUM_01");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
                    }

                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<SensitivityVariableSeabedImpl>(criteria.WaterCutCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Update).GetInt("SEQ_NUM_01")))); ;
                    }
                    return result;

                }
                else if (criteria.WaterCutCondition.Operator == PredicateOperator.NOT_IN) {
                    // NOT_IN follows the same steps as IN, differing only in the operator passed
                    // to the predicate.
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationEntity1.GetAttribute("WATER_CUT_CONDITION"), tableReference1), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "WATER_CUT_CONDITION", 0));

                    if (criteria.WaterCutCondition.SetConstraintValues != null) {
                        var constraintValues = new int[criteria.WaterCutCondition.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.WaterCutCondition.SetConstraintValues.Count; i++)
                            constraintValues[i] = this.ToImpl<SensitivityVariableSeabedImpl>(criteria.WaterCutCondition.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Update).GetInt("SEQ_NUM_01");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
                    }

                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<SensitivityVariableSeabedImpl>(criteria.WaterCutCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Update).GetInt("SEQ_NUM_01"))));
                    }
                    return result;
                }

                // Any other operator, BETWEEN or LESS_THAN for example, ends here with null and
                // leaves parameterBindings untouched.
                return null;
            }
            /// <summary>
            /// Same branching as GetUseElevation but on the WHD column, with a DOUBLE parameter and
            /// values bound without conversion. BETWEEN and NOT_BETWEEN return null.
            /// </summary>
            protected IConditional GetWellHeadDepth(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional result = null;

                ISimpleTableReference tableReference1 = GetSimpleTableReference("T_VFP_OPERATIONS", this.Model.GetEntity("IImplVFPTablesOperation"));

                if (criteria.WellHeadDepth.Operator == PredicateOperator.IS_NULL
                    || criteria.WellHeadDepth.Operator == PredicateOperator.IS_NOT_NULL) {
                    // The criterion's operator is passed through unchanged, and no binding is
                    // added.
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("WHD"), tableReference1), criteria.WellHeadDepth.Operator);
                    return result;

                }
                else if (criteria.WellHeadDepth.Operator != PredicateOperator.BETWEEN
                    && criteria.WellHeadDepth.Operator != PredicateOperator.NOT_BETWEEN) {

                    // The parameter index is parameterBindings.Count before the Add below, so the
                    // appended value lands at that index.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("WHD"), tableReference1), criteria.WellHeadDepth.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "WHD"));

                    if (criteria.WellHeadDepth.SetConstraintValues != null) {
                        // The set is cast through object to double[], so this succeeds only when
                        // the collection's runtime type is a double array; any other list type
                        // throws InvalidCastException. Unlike the elevation case, no
                        // element-by-element copy is made.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.WellHeadDepth.SetConstraintValues)));
                    } else {
                        // Without a set, the single value is bound as is.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellHeadDepth.SingletonConstraintValue)));
                    }
                    return result;
                }

                // Only BETWEEN and NOT_BETWEEN arrive here, and result is still null.
                return result;
            }
        }

        #endregion
    }
}
