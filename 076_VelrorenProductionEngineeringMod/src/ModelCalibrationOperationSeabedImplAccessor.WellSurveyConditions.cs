/*
 * Builds query conditions for four attributes of a model calibration operation (WellSurveyName,
 * WellSurveyOilRate, WellSurveyPhase and WellSurveyType), each read from the
 * ModelCalibrationOperationProperties table reference. Each method checks the operator on its
 * criterion. It then produces either a null-test predicate that binds no value, or a binary
 * predicate whose right side is a parameter operand, and appends the matching value to the shared
 * parameterBindings list. The parameter's index is the list's count just before that append, so
 * the order in which callers invoke these methods on one list fixes the parameter positions. The
 * three text attributes can compare case-insensitively, while the oil rate binds doubles; for
 * BETWEEN and NOT_BETWEEN no branch runs and null is returned.
 */
#region Imports

using System;
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>ModelCalibrationOperationSeabedImplAccessor</b> is the implementation accessor for
    /// IImplModelCalibrationOperation mapped to the Seabed data store.
    /// </summary>
    public partial class ModelCalibrationOperationSeabedImplAccessor :
        ImplAccessor<IImplModelCalibrationOperation>,
        IAbstractEntityImplAccessor<IImplModelCalibrationOperation>,
        IAbstractEntityImplAccessor<IImplSingleBranchOperation>,
        IAbstractEntityImplAccessor<IImplOperation>,
        IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Query processing

        /// <summary>
        /// The implementation of IImplAccessorQueryProcessor to query attributes of IImplModelCalibrationOperation mapped to Seabed.
        /// </summary>
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            #region Criteria conditional factories

            /// <summary>
            /// Generates a condition for the criterion on attribute WellSurveyName of IImplModelCalibrationOperation.
            /// </summary>
            /// <param name="criteria"> The criteria set (or to be set) on the operation. </param>
            /// <param name="parameterBindings"> The parameters bound to the operation. </param>
            /// <returns> A condition to be applied to the criteria. </returns>
            protected IConditional GetWellSurveyName(
                ModelCalibrationOperationAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Stays null unless a branch below assigns it, so a BETWEEN or NOT_BETWEEN
                // criterion makes this method return null and bind nothing.
                IConditional condition = null;
                // The attribute is resolved against the ModelCalibrationOperationProperties table
                // reference for the ModelCalibrationOperation entity, and every operand built
                // below points at that same reference.
                var queryTable = this.GetSimpleTableReference(@"ModelCalibrationOperationProperties", this.Model.GetEntity(@"ModelCalibrationOperation"));
                // Null tests need no comparison value, so this branch adds nothing to
                // parameterBindings and leaves its count unchanged.
                if (criteria.WellSurveyName.Operator == PredicateOperator.IS_NULL
                    || criteria.WellSurveyName.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // A unary predicate on the column alone; the criterion's constraint values are
                    // not read here.
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute(@"WellSurveyName"), queryTable),
                        criteria.WellSurveyName.Operator);
                }
                else
                if (criteria.WellSurveyName.Operator != PredicateOperator.BETWEEN
                    && criteria.WellSurveyName.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Case-insensitive matching upper-cases both sides: the column through the
                    // UPPER scalar function and the bound values through ToUpper below.
                    if (criteria.WellSurveyName.IsCaseInsensitive)
                    {
                        // The parameter index is parameterBindings.Count taken before the value is
                        // added, so it points at the slot the Add below fills; for example, with
                        // two bindings already present the operand gets index 2 and the new value
                        // lands at position 2.
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER,
                                StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute(@"WellSurveyName"), queryTable)),
                            criteria.WellSurveyName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"@1"));
                        // A non-null set means the operator takes several values, and these are
                        // bound together as one array value; otherwise the single value is used.
                        if (criteria.WellSurveyName.SetConstraintValues != null)
                        {
                            // The values are copied into a new array so that upper-casing does not
                            // change the set held by the criteria.
                            string[] tmp = new string[criteria.WellSurveyName.SetConstraintValues.Count];
                            // CopyTo fills the array from index 0, so its length equals the set's
                            // Count and every slot is filled.
                            criteria.WellSurveyName.SetConstraintValues.CopyTo(tmp, 0);
                            // Every entry must be non-null, because ToUpper is called on each one.
                            for (int i = 0; i < tmp.Length; i++)
                            {
                                // ToUpper uses the current culture's casing rules.
                                tmp[i] = tmp[i].ToUpper();
                            }
                            // Exactly one binding is appended for the whole set, matching the
                            // single parameter operand created above.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmp)));
                        }
                        else
                        {
                            // When no set is given, the singleton value is upper-cased before
                            // binding and must therefore be non-null on this path.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellSurveyName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // The case-sensitive form compares the raw column with the parameter, with
                        // no UPPER wrapper.
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute(@"WellSurveyName"), queryTable),
                            criteria.WellSurveyName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"@1"));
                        // The set is bound as given, without copying, because no value has to be
                        // changed.
                        if (criteria.WellSurveyName.SetConstraintValues != null)
                        {
                            // The cast succeeds only when the set object is actually a string
                            // array at runtime.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.WellSurveyName.SetConstraintValues)));
                        }
                        else
                        {
                            // The singleton value is bound unchanged; unlike the case-insensitive
                            // path, nothing is called on it here.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellSurveyName.SingletonConstraintValue)));
                        }
                    }
                }
                // Returns the built predicate, or null when the operator matched no branch.
                return condition;
            }

            /// <summary>
            /// Generates a condition for the criterion on attribute WellSurveyOilRate of IImplModelCalibrationOperation.
            /// </summary>
            /// <param name="criteria"> The criteria set (or to be set) on the operation. </param>
            /// <param name="parameterBindings"> The parameters bound to the operation. </param>
            /// <returns> A condition to be applied to the criteria. </returns>
            protected IConditional GetWellSurveyOilRate(
                ModelCalibrationOperationAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Starts as null and is returned unchanged if the operator is BETWEEN or
                // NOT_BETWEEN.
                IConditional condition = null;
                // Uses the same table reference and entity as the text attributes, so all four
                // conditions target one table reference.
                var queryTable = this.GetSimpleTableReference(@"ModelCalibrationOperationProperties", this.Model.GetEntity(@"ModelCalibrationOperation"));
                // IS_NULL and IS_NOT_NULL are handled before any value is read, so the constraint
                // values can be absent for them.
                if (criteria.WellSurveyOilRate.Operator == PredicateOperator.IS_NULL
                    || criteria.WellSurveyOilRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // The null-test predicate binds no parameter, so the next method called on the
                    // same list reuses the current count as its index.
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute(@"WellSurveyOilRate"), queryTable),
                        criteria.WellSurveyOilRate.Operator);
                }
                else
                if (criteria.WellSurveyOilRate.Operator != PredicateOperator.BETWEEN
                    && criteria.WellSurveyOilRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // A numeric attribute has no case-insensitive form; the parameter is typed
                    // DOUBLE and again takes its index from the count before the append.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute(@"WellSurveyOilRate"), queryTable),
                        criteria.WellSurveyOilRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"@3"));
                    // A set of rates, as used by set-membership operators, is bound as a single
                    // array value; otherwise the single rate is used.
                    if (criteria.WellSurveyOilRate.SetConstraintValues != null)
                    {
                        // The cast requires the set to be a double array at runtime, and the array
                        // is bound directly as one value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.WellSurveyOilRate.SetConstraintValues)));
                    }
                    else
                    {
                        // Exactly one binding is added on every non-null-test path, keeping the
                        // list aligned with the parameter index chosen above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellSurveyOilRate.SingletonConstraintValue)));
                    }
                }
                // Null here means the criterion produced no condition and added no binding.
                return condition;
            }

            /// <summary>
            /// Generates a condition for the criterion on attribute WellSurveyPhase of IImplModelCalibrationOperation.
            /// </summary>
            /// <param name="criteria"> The criteria set (or to be set) on the operation. </param>
            /// <param name="parameterBindings"> The parameters bound to the operation. </param>
            /// <returns> A condition to be applied to the criteria. </returns>
            protected IConditional GetWellSurveyPhase(
                ModelCalibrationOperationAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Remains null for BETWEEN and NOT_BETWEEN, since neither branch handles range
                // operators.
                IConditional condition = null;
                // Resolves WellSurveyPhase on the same properties table reference used by the
                // other three attributes.
                var queryTable = this.GetSimpleTableReference(@"ModelCalibrationOperationProperties", this.Model.GetEntity(@"ModelCalibrationOperation"));
                // A null check on the phase column needs neither a value nor case handling.
                if (criteria.WellSurveyPhase.Operator == PredicateOperator.IS_NULL
                    || criteria.WellSurveyPhase.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // No binding is appended, so parameterBindings.Count is unchanged after this
                    // branch.
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute(@"WellSurveyPhase"), queryTable),
                        criteria.WellSurveyPhase.Operator);
                }
                else
                if (criteria.WellSurveyPhase.Operator != PredicateOperator.BETWEEN
                    && criteria.WellSurveyPhase.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The case-insensitive path keeps the operator unchanged and only wraps both
                    // sides in upper-casing.
                    if (criteria.WellSurveyPhase.IsCaseInsensitive)
                    {
                        // UPPER is applied to the column, and the bound values are upper-cased
                        // below so both sides use the same casing.
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER,
                                StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute(@"WellSurveyPhase"), queryTable)),
                            criteria.WellSurveyPhase.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"@1"));
                        // A non-null set is bound as one array parameter; otherwise the singleton
                        // value is bound.
                        if (criteria.WellSurveyPhase.SetConstraintValues != null)
                        {
                            // A new array sized to the set's Count receives the copies.
                            string[] tmp = new string[criteria.WellSurveyPhase.SetConstraintValues.Count];
                            // Copying keeps the caller's set unmodified while the copies are
                            // upper-cased.
                            criteria.WellSurveyPhase.SetConstraintValues.CopyTo(tmp, 0);
                            // Each element is replaced in place in the copy; a null element would
                            // throw here.
                            for (int i = 0; i < tmp.Length; i++)
                            {
                                // The upper-cased copy, not the original value, is what gets
                                // compared.
                                tmp[i] = tmp[i].ToUpper();
                            }
                            // One binding holds the whole upper-cased array.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmp)));
                        }
                        else
                        {
                            // The singleton value must be non-null because ToUpper is called on it
                            // directly.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellSurveyPhase.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // The column is compared as stored, so the match is only as
                        // case-insensitive as the store's own comparison.
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute(@"WellSurveyPhase"), queryTable),
                            criteria.WellSurveyPhase.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"@1"));
                        // Set-valued criteria bind one array value, and single-valued criteria
                        // bind one scalar.
                        if (criteria.WellSurveyPhase.SetConstraintValues != null)
                        {
                            // The set must be a string array at runtime for this cast to succeed.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.WellSurveyPhase.SetConstraintValues)));
                        }
                        else
                        {
                            // The value is bound exactly as supplied on the criterion.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellSurveyPhase.SingletonConstraintValue)));
                        }
                    }
                }
                // Returns the phase condition, or null when a range operator was given.
                return condition;
            }

            /// <summary>
            /// Generates a condition for the criterion on attribute WellSurveyType of IImplModelCalibrationOperation.
            /// </summary>
            /// <param name="criteria"> The criteria set (or to be set) on the operation. </param>
            /// <param name="parameterBindings"> The parameters bound to the operation. </param>
            /// <returns> A condition to be applied to the criteria. </returns>
            protected IConditional GetWellSurveyType(
                ModelCalibrationOperationAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Null is returned for BETWEEN and NOT_BETWEEN because neither branch below
                // assigns the condition.
                IConditional condition = null;
                // The WellSurveyType column is read from the same
                // ModelCalibrationOperationProperties reference.
                var queryTable = this.GetSimpleTableReference(@"ModelCalibrationOperationProperties", this.Model.GetEntity(@"ModelCalibrationOperation"));
                // Null tests skip the value handling entirely and read no constraint values.
                if (criteria.WellSurveyType.Operator == PredicateOperator.IS_NULL
                    || criteria.WellSurveyType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Builds the null check on the type column and appends no binding.
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute(@"WellSurveyType"), queryTable),
                        criteria.WellSurveyType.Operator);
                }
                else
                if (criteria.WellSurveyType.Operator != PredicateOperator.BETWEEN
                    && criteria.WellSurveyType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Chooses between comparing upper-cased text and comparing the column as
                    // stored.
                    if (criteria.WellSurveyType.IsCaseInsensitive)
                    {
                        // The parameter index, taken from the current count, must match the
                        // position of the Add below; any binding appended in between would shift
                        // it.
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER,
                                StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute(@"WellSurveyType"), queryTable)),
                            criteria.WellSurveyType.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"@1"));
                        // Several values are bound as one upper-cased array; otherwise one
                        // upper-cased scalar is bound.
                        if (criteria.WellSurveyType.SetConstraintValues != null)
                        {
                            // The copy has the same length as the set, so none of the set's values
                            // is dropped.
                            string[] tmp = new string[criteria.WellSurveyType.SetConstraintValues.Count];
                            // Copying leaves the criteria's set unmodified.
                            criteria.WellSurveyType.SetConstraintValues.CopyTo(tmp, 0);
                            // Each copied entry is upper-cased and must be non-null.
                            for (int i = 0; i < tmp.Length; i++)
                            {
                                // Casing follows the current culture's ToUpper rules.
                                tmp[i] = tmp[i].ToUpper();
                            }
                            // A single binding carries the whole array for the one parameter
                            // operand.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmp)));
                        }
                        else
                        {
                            // Upper-cases the singleton value so it matches the UPPER applied to
                            // the column.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellSurveyType.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // The case-sensitive comparison uses the bare column operand.
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute(@"WellSurveyType"), queryTable),
                            criteria.WellSurveyType.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"@1"));
                        // Array-valued criteria bind one array value, and single-valued criteria
                        // bind one scalar.
                        if (criteria.WellSurveyType.SetConstraintValues != null)
                        {
                            // The runtime cast needs the set to be a string array.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.WellSurveyType.SetConstraintValues)));
                        }
                        else
                        {
                            // Binds the single type value unchanged.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellSurveyType.SingletonConstraintValue)));
                        }
                    }
                }
                // Returns the type condition, or null when no branch applied.
                return condition;
            }
            #endregion
        }
        #endregion
    }
}
